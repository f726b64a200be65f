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
			public DlgProgress Dialog;
			public Exception EndError;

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
				try
				{
					if (Dialog != null)
						Dialog.End();
				}
				catch (Exception x)
				{
					EndError = x;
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

		/// <summary>
		/// The command's progress dialog on its own UI thread, shown as a caller shows it; the command reports to it
		/// and ends it when it stops.
		/// </summary>
		private static Thread ShowDialogOf(Steps command)
		{
			command.Dialog = new DlgProgress();
			Thread ui = new Thread(() => command.Dialog.ShowDialog());
			ui.SetApartmentState(ApartmentState.STA);
			ui.IsBackground = true;
			ui.Start();
			command.Dialog.Begin(0, 100);
			command.Notify += (sender, args) => command.Dialog.GoTo(args.Ratio);
			return ui;
		}

		[Fact]
		public void DlgProgressShowsTheCommandsProgressAndEndsWithIt()
		{
			Steps finished = new Steps();
			Thread ui = ShowDialogOf(finished);
			finished.Go.Set();
			finished.Run();
			Assert.True(finished.Finished.WaitOne(5000));
			Assert.True(ui.Join(5000));
			Assert.Null(finished.EndError);
			Assert.Equal("Progress 99%", finished.Dialog.Text);

			Steps cancelled = new Steps();
			ui = ShowDialogOf(cancelled);
			cancelled.Run();
			Assert.True(cancelled.Started.WaitOne(5000));
			cancelled.Dialog.Invoke(new MethodInvoker(((Button)cancelled.Dialog.Controls["btnCancel"]).PerformClick));
			Assert.True(ui.Join(5000));
			Assert.True(cancelled.Dialog.Aborting);
			cancelled.Cancel();
			cancelled.Go.Set();
			Assert.True(cancelled.Finished.WaitOne(5000));
			Assert.Null(cancelled.EndError);

			// A worker may report before the dialog has loaded: it waits for the dialog.
			DlgProgress early = new DlgProgress();
			Exception error = null;
			Thread worker = new Thread(() =>
			{
				try { early.SetCaption("copying"); early.GoTo(50); early.End(); }
				catch (Exception x) { error = x; }
			});
			worker.IsBackground = true;
			worker.Start();
			Thread.Sleep(200);
			ui = new Thread(() => early.ShowDialog());
			ui.SetApartmentState(ApartmentState.STA);
			ui.IsBackground = true;
			ui.Start();
			Assert.True(worker.Join(5000) && ui.Join(5000));
			Assert.Null(error);
			Assert.Equal("copying", early.Controls["lblCaption"].Text);
		}
	}
}
