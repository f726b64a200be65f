using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CyraRa.Tests
{
	/// <summary>
	/// Runs stubs/web/webserver.py on the port until disposed; posted reports go to the feedback folder
	/// (the temp folder when none is given).
	/// </summary>
	internal class WebStandIn : IDisposable
	{
		private Process mProcess;

		public WebStandIn(int port, string newest, string file, string feedback = null)
		{
			string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "web", "webserver.py");
			string args = string.Format("\"{0}\" {1} {2} \"{3}\" \"{4}\"", script, port, newest, file, feedback ?? Path.GetTempPath());
			mProcess = Process.Start(new ProcessStartInfo("python3", args) { UseShellExecute = false });
			for (int i = 0; i < 100; i++)
			{
				try
				{
					using (TcpClient client = new TcpClient("127.0.0.1", port))
						return;
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
		}

		public static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public void Dispose()
		{
			mProcess.Kill();
			mProcess.WaitForExit();
		}
	}
}
