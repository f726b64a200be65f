// Stand-in for PipeIOException of the named-pipe remoting channel sample
// (Microsoft.Samples.Runtime.Remoting.Channels.Pipe), caught by CyraRa.Addin.NetworkProvider.
// The exception type only.
using System;
using System.IO;

namespace Microsoft.Samples.Runtime.Remoting.Channels.Pipe
{
	[Serializable]
	public class PipeIOException : IOException
	{
		public PipeIOException()
		{
		}

		public PipeIOException(string message) : base(message)
		{
		}
	}
}
