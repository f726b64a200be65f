using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyraRa.Addin;
using CyraRa.Core;
using CyraRa.Core.UI;
using Xunit;

namespace CyraRa.Tests.Backup
{
	/// <summary>
	/// Each backup is a set in the store; after a backup the sets beyond the job's setting go,
	/// with the file versions no remaining set holds.
	/// </summary>
	public class BackupSetTests : IDisposable
	{
		private string source = NewFolder();
		private string store = NewFolder();
		private string jobs = NewFolder();

		private static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		public void Dispose()
		{
			foreach (string dir in new[] { source, store, jobs })
				Directory.Delete(dir, true);
		}

		/// <summary>
		/// A job over the source folder saved through its add-in's job dialog, with the store
		/// folder and the sets or days to keep typed into the panel.
		/// </summary>
		private EngineController NewJob(Type provider, string storeBox, string keepBox, string keep)
		{
			string jobFile = Path.Combine(jobs, "BckupJob1.xml");
			using (DlgBackupJob dlg = new DlgBackupJob(provider, jobFile, source))
			{
				dlg.Show();
				((Control)dlg.Panel).Controls.Find(storeBox, true)[0].Text = store;
				((Control)dlg.Panel).Controls.Find(keepBox, true)[0].Text = keep;
				Assert.True(dlg.Save());
			}
			return new EngineController(jobFile, new List<Type> { provider });
		}

		private void BackUp(EngineController job, string text)
		{
			File.WriteAllText(Path.Combine(source, "a.txt"), text);
			job.Backup();
			Assert.Null(job.Error);
		}

		private string[] Sets()
		{
			return Directory.GetFiles(store, "*.set", SearchOption.AllDirectories);
		}

		/// <summary>
		/// The texts of the file versions the store holds (its own files aside).
		/// </summary>
		private string[] StoredTexts()
		{
			return Directory.GetFiles(store, "*", SearchOption.AllDirectories).Where(f => Path.GetExtension(f).Length == 0)
				.Select(f => File.ReadAllText(f)).OrderBy(t => t).ToArray();
		}

		[Fact]
		public void OnlyTheNewestSetsToKeepStayWithTheirVersions()
		{
			EngineController job = NewJob(typeof(NetworkProvider), "tbPahtView", "tbCount", "2");
			BackUp(job, "one");
			BackUp(job, "two");
			BackUp(job, "three");
			Assert.Equal(2, Sets().Length);
			Assert.Equal(new[] { "three", "two" }, StoredTexts());

			string target = Path.Combine(jobs, "restored");
			job.Restore(target);
			Assert.Equal("three", File.ReadAllText(Path.Combine(target, "a.txt")));
		}

		[Fact]
		public void HardDiskDropsSetsOlderThanItsDaysAndKeepsTheNewest()
		{
			EngineController job = NewJob(typeof(HardDiskProvider), "mTxtStorePath", "mTxtRestoreDays", "1");
			BackUp(job, "old");
			string set = Sets().Single();
			string old = Path.Combine(Path.GetDirectoryName(set), DateTime.UtcNow.AddDays(-2).ToString("yyyyMMddHHmmssfffffff") + ".set");
			File.Move(set, old);

			BackUp(job, "new");
			Assert.NotEqual(old, Sets().Single());
			Assert.Equal(new[] { "new" }, StoredTexts());
		}
	}
}
