using System;

namespace CyraRa.Core
{
	public delegate void ProcessingEventHandler(object sender, ProcessingEventArgs e);

	/// <summary>
	/// Names the file the controller begins to process.
	/// </summary>
	public class ProcessingEventArgs : EventArgs
	{
		private string file;

		public ProcessingEventArgs(string file)
		{
			this.file = file;
		}

		public string File
		{
			get { return file; }
		}
	}
}
