using System;

namespace MD01M
{
    /// <summary>
    /// Represents an error that is throwed when problem occurs with command line arguments.
    /// </summary>
    
    public class CommandLineArgumentException : Exception
    {
        /// <summary>
        /// Initializes a new instance of class.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="argumentName">Name of argument.</param>

        public CommandLineArgumentException(string message, string argumentName)
            : base(message)
        {
            ArgumentName = argumentName;
        }

        /// <summary>
        /// Gets the name of argument.
        /// </summary>
        
        public string ArgumentName { get; private set; }
    }
}
