using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CyraRa.Utility;
using CyraRa.Utility.Error;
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

		[Fact]
		public void DlgFeedbackHandsTheReportersInputToTheReport()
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

			using (DlgFeedback dialog = new DlgFeedback(error))
			{
				dialog.AddInfo("Job file", "<job/>");
				dialog.Show();
				dialog.Controls["txtName"].Text = "Ann";
				dialog.Controls["txtContact"].Text = "ann@example.org";
				dialog.Controls["txtOther"].Text = "It stopped.";
				((Button)dialog.Controls["m_btnSend"]).PerformClick();

				Assert.Equal(DialogResult.OK, dialog.DialogResult);
				ErrorFeedback feedback = (ErrorFeedback)typeof(DlgFeedback).GetField("Feedback", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
				Assert.Equal("http://127.0.0.1:18080/sendFeedback.php", feedback.Url);
				typeof(ErrorFeedback).GetMethod("Assemble", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(feedback, null);
				NameValueCollection form = (NameValueCollection)typeof(ErrorFeedback).GetField("formParams", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(feedback);

				Assert.Equal("It stopped.", form["error_00_ExceptionDescription"]);
				string detail = form["error_01_detail"];
				Assert.Contains("[EmailAddress]: ann@example.org", detail);
				Assert.Contains("[Fax]: Ann", detail);
				Assert.Contains("[Job file]: <job/>", detail);
				Assert.Contains("[Message]: System.InvalidOperationException: boom", detail);
			}
		}
	}
}
