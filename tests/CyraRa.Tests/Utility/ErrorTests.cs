using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CyraRa.Utility;
using CyraRa.Utility.Error;
using CyraRa.Utility.Security;
using Xunit;

namespace CyraRa.Tests.Utility
{
	[Collection("Utility")]
	public class ErrorTests
	{
		private static T RoundTrip<T>(T exception)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream, exception);
				stream.Position = 0;
				return (T)formatter.Deserialize(stream);
			}
		}

		[Fact]
		public void ExceptionsKeepTheirLogEntryAcrossSerialization()
		{
			Assert.Equal("no space on /mnt", RoundTrip(new NoSpaceException("Disk full", "no space on /mnt")).LogEntry);
			Assert.Equal("store offline", RoundTrip(new UnReadyException("Not ready", "store offline")).LogEntry);
			Assert.Equal("Disk full", RoundTrip(new NoSpaceException("Disk full", "no space on /mnt")).Message);
		}
	}

	[Collection("Installation")]
	public class CrashReportTests
	{
		[Fact]
		public void DlgFeedbackSendsTheReportersInputToTheWebServer()
		{
			Exception error;
			try
			{
				throw new InvalidOperationException("boom");
			}
			catch (InvalidOperationException e)
			{
				error = e;
			}

			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			int port = WebStandIn.FreePort();
			try
			{
				using (WebStandIn web = new WebStandIn(port, "1.0", "", folder))
				using (DlgFeedback dialog = new DlgFeedback(error))
				{
					dialog.AddInfo("Configs: ABCDEJob1", "<job/>");
					dialog.Show();
					dialog.Controls["txtName"].Text = "Ann";
					dialog.Controls["txtContact"].Text = "ann@example.org";
					dialog.Controls["txtOther"].Text = "It stopped.";
					((Button)dialog.Controls["m_btnSend"]).PerformClick();
					Assert.Equal(DialogResult.OK, dialog.DialogResult);

					// backup.ini's address, on the stand-in's port.
					ErrorFeedback feedback = (ErrorFeedback)typeof(DlgFeedback).GetField("Feedback", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
					feedback.Url = new UriBuilder(feedback.Url) { Port = port }.ToString();
					dialog.Send();
				}

				string report = File.ReadAllText(Directory.GetFiles(folder).Single());
				Assert.StartsWith("POST /sendFeedback.php?hwcode=" + Uri.EscapeUriString(License.instance.getMachineCode()) + "\n", report);
				Assert.Contains("<error_00_ExceptionDescription>\nIt stopped.\n", report);
				Assert.Contains("[EmailAddress]: ann@example.org", report);
				Assert.Contains("[Fax]: Ann", report);
				Assert.Contains("[Configs: ABCDEJob1]: <job/>", report);
				Assert.Contains("[Message]: System.InvalidOperationException: boom", report);
			}
			finally
			{
				if (Directory.Exists(folder))
					Directory.Delete(folder, true);
			}
		}
	}
}
