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
	public class BackupRestoreTests : IDisposable
	{
		private List<string> folders = new List<string>();
		private string source;
		private string store;
		private string jobFile;

		public BackupRestoreTests()
		{
			source = NewFolder();
			store = NewFolder();
		}

		public void Dispose()
		{
			folders.ForEach(f => Directory.Delete(f, true));
		}

		private string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			folders.Add(dir);
			return dir;
		}

		/// <summary>
		/// A two-level tree, and a Hard Disk job over it saved through the job dialog, with the
		/// password option on when a password is given.
		/// </summary>
		private EngineController NewJob(string password)
		{
			File.WriteAllText(Path.Combine(source, "a.txt"), "first file");
			File.WriteAllBytes(Path.Combine(source, "b.bin"), new byte[] { 0, 1, 2, 255, 7 });
			Directory.CreateDirectory(Path.Combine(source, "sub"));
			File.WriteAllText(Path.Combine(source, "sub", "c.txt"), "second level");

			jobFile = Path.Combine(NewFolder(), "BckupJob1.xml");
			using (DlgBackupJob dlg = new DlgBackupJob(typeof(HardDiskProvider), jobFile, source))
			{
				dlg.Show();
				((Control)dlg.Panel).Controls.Find("mTxtStorePath", true)[0].Text = store;
				((CheckBox)((Control)dlg.Panel).Controls.Find("mCbxEnablePassword", true)[0]).Checked = (password != null);
				dlg.Password = password;
				Assert.True(dlg.Save());
			}
			return new EngineController(jobFile, new List<Type> { typeof(HardDiskProvider) });
		}

		private static string[] Files(string root)
		{
			return Directory.GetFiles(root, "*", SearchOption.AllDirectories).Select(f => f.Substring(root.Length)).OrderBy(f => f).ToArray();
		}

		/// <summary>
		/// The contents the store holds (its own files aside).
		/// </summary>
		private string[] StoredContents()
		{
			return Directory.GetFiles(store, "*", SearchOption.AllDirectories).Where(f => Path.GetExtension(f).Length == 0)
				.Select(f => Convert.ToBase64String(File.ReadAllBytes(f))).OrderBy(c => c).ToArray();
		}

		private string[] SourceContents()
		{
			return Files(source).Select(f => Convert.ToBase64String(File.ReadAllBytes(source + f))).OrderBy(c => c).ToArray();
		}

		private void AssertRestoredInto(string target)
		{
			Assert.Equal(Files(source), Files(target));
			foreach (string f in Files(source))
			{
				Assert.Equal(File.ReadAllBytes(source + f), File.ReadAllBytes(target + f));
				// Mono sets file times to the microsecond.
				Assert.InRange((File.GetLastWriteTimeUtc(source + f) - File.GetLastWriteTimeUtc(target + f)).Ticks, 0, 9);
			}
		}

		[Fact]
		public void BackupPutsEveryFileOfTheTreeIntoTheStore()
		{
			EngineController controller = NewJob(null);
			controller.Backup();
			Assert.Null(controller.Error);
			Assert.Equal(SourceContents(), StoredContents());
		}

		[Fact]
		public void RestoreGivesEveryFileBackWithItsTime()
		{
			EngineController controller = NewJob(null);
			controller.Backup();
			string target = NewFolder();
			File.WriteAllText(Path.Combine(target, "a.txt"), "an older, longer first file");
			new EngineController(jobFile, new List<Type> { typeof(HardDiskProvider) }).Restore(target);
			AssertRestoredInto(target);
		}

		[Fact]
		public void WithThePasswordStoredCopiesDifferAndStillRestore()
		{
			EngineController controller = NewJob("secret");
			controller.Backup();
			Assert.Null(controller.Error);
			Assert.Equal(3, StoredContents().Length);
			Assert.Empty(StoredContents().Intersect(SourceContents()));

			string target = NewFolder();
			controller.Restore(target);
			Assert.Null(controller.Error);
			AssertRestoredInto(target);
		}

		[Fact]
		public void ControllerRaisesEachFileThenTerminated()
		{
			EngineController controller = NewJob(null);
			List<string> events = new List<string>();
			controller.OnProcessingBegin += (s, e) => events.Add("begin " + Path.GetFileName(e.File));
			controller.OnProcessingProgress += (s, e) => events.Add(e.Progress + " " + Path.GetFileName(e.File));
			controller.OnStatusChanged += (s, e) => events.Add(e.Status.ToString());
			controller.Backup();

			string[] files = events.Where(e => e.StartsWith("begin ")).Select(e => e.Substring(6)).ToArray();
			Assert.Equal(new[] { "a.txt", "b.bin", "c.txt" }, files.OrderBy(f => f));
			Assert.Equal(files.SelectMany(f => new[] { "begin " + f, "100 " + f }).Concat(new[] { "Terminated" }), events);
			Assert.Equal(EngineControllerStatus.Terminated, controller.GetStatus());
		}
	}
}
