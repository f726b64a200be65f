using System;

namespace CyraRa.Core.UI
{
	public delegate void ActivityEventHandler(object sender, ActivityEventArgs e);

	/// <summary>
	/// Carries a text to the handler; the handler answers through Message.
	/// </summary>
	public class ActivityEventArgs : EventArgs
	{
		private string message;

		public ActivityEventArgs(string message)
		{
			this.message = message;
		}

		public string Message
		{
			get { return message; }
			set { message = value; }
		}
	}
}
