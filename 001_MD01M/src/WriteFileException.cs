using System;

namespace MD01M
{
    /// <summary>
    /// Represents an error that is throwed when writing to a file occurs.
    /// </summary>

    public class WriteFileException : Exception
    {
        /// <summary>
        /// Initializes a new instance of class.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="fileName">Name of file where problem occured.</param>

        public WriteFileException(string message, string fileName)
            : base(message)
        {
            FileName = fileName;
        }

        /// <summary>
        /// Gets the name of file.
        /// </summary>
        
        public string FileName { get; private set; }
    }
}
