using System;
using System.Linq;

namespace Smugmug
{
    /// <summary>
    /// Represents an error from Smugmug.
    /// </summary>
    [Serializable]
    public class SmugmugException : Exception
    {
        /// <summary>
        /// Constructs a default SmugmugException.
        /// </summary>
        public SmugmugException() { }

        /// <summary>
        /// Constructs a SmugmugException with an error code.
        /// </summary>
        /// <param name="error">The error code returned by Smugmug.</param>
        public SmugmugException(FaultCode error) : this("", error, null) { }

        /// <summary>
        /// Constructs a SmugmugException with an error code and inner exception.
        /// </summary>
        /// <param name="error">The error code returned by Smugmug.</param>
        /// <param name="innerException">The inner exception related to this exception.</param>
        public SmugmugException(FaultCode error, Exception innerException) : this("", error, innerException) { }

        /// <summary>
        /// Constructs a SmugmugException with a message, error code, and inner exception.
        /// </summary>
        /// <param name="message">A message to be included with the exception.</param>
        /// <param name="error">The error code returned by Smugmug.</param>
        /// <param name="innerException">The inner exception related to this exception.</param>
        public SmugmugException(string message, FaultCode error, Exception innerException) : base(message, innerException)
        {
            Error = error;
        }

        /// <summary>
        /// The error code.
        /// </summary>
        public FaultCode Error { get; set; }
    }
}
