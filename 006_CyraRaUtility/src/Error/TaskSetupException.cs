namespace CyraRa.Utility.Error
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Error raised while setting up a task. It sits directly under BaseException, not under the
    /// file errors.
    /// </summary>
    [Serializable]
    public class TaskSetupException : BaseException
    {
        public TaskSetupException()
        {
        }

        public TaskSetupException(string message) : base(message)
        {
        }

        /// <summary>
        /// Needed so this exception can be deserialized, since the type is marked [Serializable].
        /// </summary>
        protected TaskSetupException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public TaskSetupException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
