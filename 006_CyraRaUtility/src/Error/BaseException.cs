namespace CyraRa.Utility.Error
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Root of this library's exception types. It derives from ApplicationException, so callers can
    /// catch every library error with this one type.
    /// </summary>
    [Serializable]
    public class BaseException : ApplicationException
    {
        public BaseException()
        {
        }

        public BaseException(string message) : base(message)
        {
        }

        /// <summary>
        /// Serialization constructor. The [Serializable] attribute alone is not enough without it.
        /// </summary>
        protected BaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public BaseException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
