using System;
using System.Diagnostics;
using System.IO;
using CyraRa.Utility;
using Xunit;

namespace CyraRa.Tests.Utility
{
	[Collection("Utility")]
	public class TracerTests
	{
		[Fact]
		public void TurboTraceListenerWritesTheDatedLogUnderLogs()
		{
			string name = "tracer" + Guid.NewGuid().ToString("N");
			string log = TurboTraceListener.GetUsingLogFileName(name, DateTime.Today);
			// As MainApp adds it: the listener is given the undated file name under Logs.
			string undated = TurboTraceListener.GetUsingLogFileName(name);
			TurboTraceListener listener = new TurboTraceListener(undated);
			TraceLevel level = Tracer.Level;
			Tracer.AddListener(listener);
			Tracer.Level = TraceLevel.Warning;
			try
			{
				Tracer.WARNING("disk full");
				Tracer.VERBOSE("chatter");
				Trace.Flush();
			}
			finally
			{
				Tracer.Level = level;
				Trace.Listeners.Remove(listener);
				listener.Close();
				File.Delete(undated);
			}

			string text = File.ReadAllText(log);
			File.Delete(log);
			Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"), Path.GetDirectoryName(log));
			Assert.Matches(@"\[W\] \[\d\d:\d\d:\d\d\.\d{3}\] \[[^\]]*\]disk full", text);
			Assert.DoesNotContain("chatter", text);
		}
	}
}
