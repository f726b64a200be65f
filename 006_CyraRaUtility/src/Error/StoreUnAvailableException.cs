namespace CyraRa.Utility.Error
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Thrown when the backup store cannot be used. Because it inherits FileIOException, a handler
    /// for file errors also catches it.
    /// </summary>
    [Serializable]
    public class StoreUnAvailableException : FileIOException
    {
        public StoreUnAvailableException()
        {
        }

        public StoreUnAvailableException(string message) : base(message)
        {
        }

        public StoreUnAvailableException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public StoreUnAvailableException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// The logEntry passes through unchanged to FileIOException.LogEntry.
        /// </summary>
        public StoreUnAvailableException(string message, string logEntry) : base(message, logEntry)
        {
        }
    }
}
