/*
 * Defines serializable exception types for the utility's error handling. ProcessingException is
 * abstract and carries an optional log entry next to the message. It keeps that entry across
 * serialization by writing it in GetObjectData and reading it back in its deserialization
 * constructor. AttentionRequiredException adds a public Result that defaults to Error.
 * ServiceConnecttionException derives directly from BaseException and adds no state.
 */
using System;
using System.Runtime.Serialization;

namespace CyraRa.Utility.Error
{
    [Serializable]
    public abstract class ProcessingException : BaseException
    {
        string m_strLogEntry;
        public ProcessingException()
            : base()
        {
        }
        public ProcessingException(string message)
            : base(message)
        {
        }
        public ProcessingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the key written in GetObjectData, so the two key strings must stay identical.
            m_strLogEntry = info.GetString("LogEntry");
        }
        public ProcessingException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Only this constructor and deserialization set the log entry; with the other constructors
        /// it stays null.
        /// </summary>
        public ProcessingException(string message, string logEntry)
            : base(message)
        {
            m_strLogEntry = logEntry;
        }

        public string LogEntry
        {
            get { return m_strLogEntry; }
        } 

        /// <summary>
        /// LogEntry is written into the serialized data, and the deserialization constructor reads
        /// it back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Values are looked up by name, so writing before or after the base data makes no
            // difference.
            info.AddValue("LogEntry", m_strLogEntry, typeof(string));
            base.GetObjectData(info, context);

        }
    }
    [Serializable]
    public class AttentionRequiredException : ProcessingException
    {
        public enumResult Result = enumResult.Error;

        public AttentionRequiredException()
        {
        }
        /// <summary>
        /// The message is empty and only the log entry is given; Result keeps its Error default.
        /// </summary>
        public AttentionRequiredException(string logEntry)
            : base("", logEntry)
        {
        }
        /// <summary>
        /// Result is not written to the serialized data, so a deserialized instance always starts
        /// with Result set to Error.
        /// </summary>
        public AttentionRequiredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public AttentionRequiredException(string message, Exception inner)
            : base(message, inner)
        {
        }
        public AttentionRequiredException(string message, string logEntry)
            : base(message, logEntry)
        {
        }
        /// <summary>
        /// The only constructor that sets Result to a value other than the Error default.
        /// </summary>
        public AttentionRequiredException(enumResult result, string message, string logEntry)
            : base(message, logEntry)
        {
            Result = result;
        }
    }
    [Serializable]
	public class ServiceConnecttionException:BaseException
	{
        public ServiceConnecttionException ()
			:base()
		{
		}
        public ServiceConnecttionException(string message)
			:base(message)
		{
		}
        /// <summary>
        /// Protected, so only the serialization machinery and derived types can call it.
        /// </summary>
        protected ServiceConnecttionException(SerializationInfo info, StreamingContext context)
			:base(info,context)
		{
		}
        public ServiceConnecttionException(string message,Exception inner)
			:base(message,inner)
		{
		}
	}
}
