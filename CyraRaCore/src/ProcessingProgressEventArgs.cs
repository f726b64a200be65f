using System;

namespace CyraRa.Core
{
	public delegate void ProcessingProgressEventHandler(object sender, ProcessingProgressEventArgs e);

	/// <summary>
	/// Progress within the file being processed, in percent.
	/// </summary>
	public class ProcessingProgressEventArgs : EventArgs
	{
		private string file;
		private int progress;

		public ProcessingProgressEventArgs(string file, int progress)
		{
			this.file = file;
			this.progress = progress;
		}

		public string File
		{
			get { return file; }
		}

		public int Progress
		{
			get { return progress; }
		}
	}
}
