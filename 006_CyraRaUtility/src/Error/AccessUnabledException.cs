/*
 * Exception type built on FileIOException that adds no state; each constructor only hands its
 * arguments to the base constructor with the same parameters.
 */
using System;
using System.Runtime.Serialization;

namespace CyraRa.Utility.Error
{
    [Serializable]
    public class AccessUnabledException : FileIOException
    {
        public AccessUnabledException()
        {
        }

        public AccessUnabledException(string message) : base(message)
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data through the base class, as runtime
        /// serialization of a Serializable exception expects.
        /// </summary>
        public AccessUnabledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public AccessUnabledException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// 로그여부에 따라 예외를 생성한다.
        /// </summary>
        /// <param name="message">예외 메세지</param>
        /// <param name="logEntry">로그 여부</param>
        public AccessUnabledException(string message, string logEntry)
            : base(message, logEntry)
        {
        }

    }
}
