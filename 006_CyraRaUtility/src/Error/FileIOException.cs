namespace CyraRa.Utility.Error
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// File error that can carry an extra log text next to the user-facing message.
    /// </summary>
    [Serializable]
    public class FileIOException : BaseException
    {
        private string logEntry;

        public FileIOException()
        {
        }

        public FileIOException(string message) : base(message)
        {
        }

        public FileIOException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.logEntry = info.GetString("LogEntry");
        }

        public FileIOException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// The message is what gets shown, and logEntry holds the detail meant for the log. Only
        /// this constructor sets LogEntry; every other one leaves it null.
        /// </summary>
        public FileIOException(string message, string logEntry) : base(message)
        {
            this.logEntry = logEntry;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // This is stored under the name "LogEntry" so that the serialized data keeps the extra
            // field next to the base exception data.
            info.AddValue("LogEntry", this.logEntry, typeof(string));
            base.GetObjectData(info, context);
        }

        public string LogEntry
        {
            get
            {
                return this.logEntry;
            }
        }
    }
}
