using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyraRa.Addin;
using CyraRa.Core.UI;
using CyraRa.Logic;
using CyraRa.Utility;
using CyraRa.Utility.Security;
using Xunit;

namespace CyraRa.Tests.App
{
	[Collection("Installation")]
	public class TrialTests
	{
		private static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// The tray menu's "Back up ... now" of the job, with the trial days as the trial notice at start reads them.
		/// </summary>
		private static void BackUp(BalloonShell shell, string jobFile, int firstRunDaysBack)
		{
			InstallationFixture.SetFirstRun(firstRunDaysBack);
			License.instance.getTrialInterval();
			typeof(BalloonShell).GetMethod("BackupJob", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(shell, new object[] { jobFile, new List<Type> { typeof(HardDiskProvider) } });
		}

		[Fact]
		public void BackupRunsOnlyWhileTheTrialLasts()
		{
			string source = NewFolder(), store = NewFolder(), jobs = NewFolder();
			string jobFile = Path.Combine(jobs, "BckupJob1.xml");
			try
			{
				File.WriteAllText(Path.Combine(source, "a.txt"), "first file");
				using (DlgBackupJob dlg = new DlgBackupJob(typeof(HardDiskProvider), jobFile, source))
				{
					dlg.Show();
					((Control)dlg.Panel).Controls.Find("mTxtStorePath", true)[0].Text = store;
					Assert.True(dlg.Save());
				}
				string[] storeFiles = Directory.GetFiles(store, "*", SearchOption.AllDirectories);

				using (BalloonShell shell = new BalloonShell(new HybridDictionary()))
				{
					shell.Show();
					shell.Hide();
					BackUp(shell, jobFile, 40);
					frmBalloonTrial notice = Application.OpenForms.OfType<frmBalloonTrial>().Single();
					Assert.Equal("0 days left", notice.lbCaption.Text);
					notice.Close();
					Assert.Equal(storeFiles, Directory.GetFiles(store, "*", SearchOption.AllDirectories));

					BackUp(shell, jobFile, 12);
					// The balloon shows when the backup has ended.
					for (int i = 0; i < 200 && !Application.OpenForms.OfType<BalloonAlert>().Any(); i++)
					{
						Application.DoEvents();
						System.Threading.Thread.Sleep(50);
					}
					Assert.Contains(Directory.GetFiles(store, "*", SearchOption.AllDirectories).Except(storeFiles),
						f => File.ReadAllText(f) == "first file");
				}
			}
			finally
			{
				InstallationFixture.SetFirstRun(null);
				foreach (string dir in new[] { source, store, jobs })
					Directory.Delete(dir, true);
			}
		}
	}
}
