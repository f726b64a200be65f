/*
 * Signals a failure tied to one backup item, adding no state of its own. Every constructor
 * forwards its arguments to ProcessingException.
 */
namespace CyraRa.Utility.Error {

  [System.Serializable]
	public class BackupItemException : ProcessingException {
		
    public BackupItemException() {
		}
  
		public BackupItemException(string message) : base(message) {
		}

		/// <summary>
		/// This constructor lets the exception be rebuilt during deserialization, to go with the
		/// Serializable attribute.
		/// </summary>
		public BackupItemException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
		}

		public BackupItemException(string message, System.Exception inner) : base(message,inner) {
		}

		public BackupItemException(string message, string logEntry) : base(message, logEntry) {

		}
	}

}
