using System;

namespace CyraRa.Core
{
	/// <summary>
	/// The side of a backup controller that listeners such as BackupDestinationActivity subscribe
	/// to: one event when a file begins, progress within it, and each change of the controller's
	/// status.
	/// </summary>
	public interface IMessageSinkController
	{
		event ProcessingEventHandler OnProcessingBegin;
		event ProcessingProgressEventHandler OnProcessingProgress;
		event EngineControllerStatusChangedHandler OnStatusChanged;

		EngineControllerStatus GetStatus();
	}
}
