using System;

namespace MD01M
{
    /// <summary>
    /// Represents an error that is throwed when device related error occurs.
    /// </summary>
    
    public class DeviceException : Exception
    {
        /// <summary>
        /// Initializes a new instance of class.
        /// </summary>
        /// <param name="message">Message.</param>

        public DeviceException(string message)
            : base(message)
        {
        }
    }
}
