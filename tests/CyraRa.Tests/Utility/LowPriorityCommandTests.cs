using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using CyraRa.Utility;
using Xunit;

namespace CyraRa.Tests.Utility
{
	[Collection("Utility")]
	public class LowPriorityCommandTests
	{
		private class Steps : LowPriorityCommand
		{
			public readonly ManualResetEvent Started = new ManualResetEvent(false);
			public readonly ManualResetEvent Go = new ManualResetEvent(false);
			public readonly ManualResetEvent Finished = new ManualResetEvent(false);
			public readonly List<int> Ratios = new List<int>();

			public Steps()
			{
				Notify += (sender, args) => { lock (Ratios) Ratios.Add(args.Ratio); };
			}

			protected override void DoCommand()
			{
				ShowProgress("start", 0, 0);
				Started.Set();
				Go.WaitOne();
				for (int i = 1; i <= 3; i++)
				{
					WaitOne();
					if (Cancelled)
						break;
					ShowProgress(new ProgressEventArgs("step", i * 33));
				}
				Finished.Set();
			}
		}

		[Fact]
		public void PausedCommandWaitsAndResumesWithRun()
		{
			Steps command = new Steps();
			command.Run();
			Assert.True(command.Started.WaitOne(5000));
			command.Pause();
			command.Go.Set();

			Assert.False(command.Finished.WaitOne(300));
			Assert.Equal(new[] { 0 }, command.Ratios);
			command.Run();
			Assert.True(command.Finished.WaitOne(5000));
			Assert.Equal(new[] { 0, 33, 66, 99 }, command.Ratios);
		}

		[Fact]
		public void CancelledCommandStopsAtItsNextWait()
		{
			Steps command = new Steps();
			command.Run();
			Assert.True(command.Started.WaitOne(5000));
			command.Pause();
			command.Go.Set();
			command.Cancel();

			Assert.True(command.Finished.WaitOne(5000));
			Assert.True(command.Cancelled);
			Assert.Equal(new[] { 0 }, command.Ratios);
		}

		[Fact]
		public void DlgProgressShowsTheCommandsProgress()
		{
			DlgProgress dialog = new DlgProgress();
			Thread ui = new Thread(() => Application.Run(dialog));
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			try
			{
				dialog.Begin(0, 100);
				Steps command = new Steps();
				command.Notify += (sender, args) => dialog.GoTo(args.Ratio);
				command.Go.Set();
				command.Run();
				Assert.True(command.Finished.WaitOne(5000));

				Assert.Equal("Progress 99%", (string)dialog.Invoke(new Func<string>(() => dialog.Text)));
				Assert.False(dialog.Aborting);
			}
			finally
			{
				// A modal dialog of a test running alongside holds a close back until it is gone.
				for (int i = 0; i < 100 && ui.IsAlive; i++)
				{
					try
					{
						dialog.BeginInvoke(new MethodInvoker(dialog.Close));
					}
					catch (InvalidOperationException)
					{
					}
					ui.Join(100);
				}
			}
			Assert.False(ui.IsAlive);
			Assert.True(dialog.Aborting);
		}
	}
}
