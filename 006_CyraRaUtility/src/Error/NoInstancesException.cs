using System;

namespace CyraRa.Utility.Error
    {
    /// <summary>
    /// Class NoInstancesException
    /// </summary>
    [Serializable]
    public class NoInstancesException : BaseException
        {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the NoInstancesException class.
        /// </summary>
        public NoInstancesException() : base()
            {
            }
        /// <summary>
        /// Initializes a new instance of the NoInstancesException class.
        /// </summary>
        /// <param name="message">message</param>
        public NoInstancesException(string message) : base(message)
            {
            }
        /// <summary>
        /// Initializes a new instance of the NoInstancesException class.
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        public NoInstancesException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
            {
            }
        /// <summary>
        /// Initializes a new instance of the NoInstancesException class.
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="inner">inner</param>
        public NoInstancesException(string message, Exception inner) : base(message, inner)
            {
            }
        #endregion
        }
    }
