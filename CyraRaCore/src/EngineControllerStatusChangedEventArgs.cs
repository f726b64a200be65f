using System;

namespace CyraRa.Core
{
	public delegate void EngineControllerStatusChangedHandler(object sender, EngineControllerStatusChangedEventArgs e);

	/// <summary>
	/// The controller's status is a set of flags; listeners test single bits of it.
	/// </summary>
	[Flags]
	public enum EngineControllerStatus
	{
		Terminated = 1
	}

	/// <summary>
	/// Carries the controller's new status.
	/// </summary>
	public class EngineControllerStatusChangedEventArgs : EventArgs
	{
		private EngineControllerStatus status;

		public EngineControllerStatusChangedEventArgs(EngineControllerStatus status)
		{
			this.status = status;
		}

		public EngineControllerStatus Status
		{
			get { return status; }
		}
	}
}
