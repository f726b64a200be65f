using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyraRa.Addin;
using CyraRa.Core.Providers;
using CyraRa.Core.UI;
using CyraRa.Utility.Config;
using CyraRa.Utility.Error;
using DriveInfo = CyraRa.Utility.Drive.DriveInfo;
using Xunit;

namespace CyraRa.Tests.Addins
{
	public class DestinationPanelTests : IDisposable
	{
		private Timer timer = new Timer();
		private List<string> captions = new List<string>();
		private List<string> folders = new List<string>();

		private string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			folders.Add(dir);
			return dir;
		}

		private static Control Find(Control parent, string name)
		{
			return parent.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Each message box the code under test shows is closed at once and its caption kept.
		/// </summary>
		public DestinationPanelTests()
		{
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					if (form.GetType().Name == "MessageBoxForm")
					{
						captions.Add(form.Text);
						form.Close();
					}
				}
			};
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
			folders.ForEach(f => Directory.Delete(f, true));
		}

		[Fact]
		public void AddinsAreFoundByAttributeWithTheirPanels()
		{
			List<Type> providers = AddinAttribute.FindProviders(AppDomain.CurrentDomain.BaseDirectory);
			List<string> panels = providers.ConvertAll(delegate(Type t) { return AddinAttribute.CreateConfigPanel(t).GetType().Name; });
			panels.Sort();
			Assert.Equal(new[] { "HardDiskConfigPanel", "NetworkConfigPanel", "USBDeviceConfigPanel" }, panels);
		}

		[Fact]
		public void ApplyConfigurationTagsTheStore()
		{
			string dest = NewFolder();
			Hashtable config = new Hashtable();
			config["BaseDirectory"] = dest;
			config["UserDirectory"] = "Job1";
			config["JobIdentifier"] = "id-1";
			NetworkProvider.ApplyConfiguration(config);
			Assert.Equal(new[] { "Job1" }, NetworkProvider.GetExistingStoreInstanceNames(dest));
			Assert.Contains("id-1", NetworkProvider.GetExistingStoreInstanceNamesEx(dest).Values.Cast<string>());

			// Another product key has set up the store: connecting is refused.
			File.WriteAllText(Path.Combine(Path.Combine(dest, CyraRa.Core.RewritableFileStore2.kStoreRoot), "store.key"), "other");
			Assert.Throws<TaskSetupException>(() => NetworkProvider.ApplyConfiguration(config));
			config.Remove("BaseDirectory");
			Assert.Throws<TaskSetupException>(() => NetworkProvider.ApplyConfiguration(config));
		}

		[Fact]
		public void HardDiskJobIsSavedTaggedAndReopened()
		{
			string jobFile = Path.Combine(NewFolder(), "BckupJob1.xml");
			string dest = NewFolder();
			using (DlgBackupJob dlg = new DlgBackupJob(typeof(HardDiskProvider), jobFile, NewFolder()))
			{
				dlg.Show();
				Find(dlg, "mTxtStorePath").Text = dest;
				Find(dlg, "mTxtRestoreDays").Text = "14";
				Assert.True(dlg.Save());
			}
			Assert.Equal(new[] { "BckupJob1" }, NetworkProvider.GetExistingStoreInstanceNames(dest));

			using (DlgBackupJob dlg = new DlgBackupJob(typeof(HardDiskProvider), jobFile, null))
			{
				dlg.Show();
				Assert.Equal(dest, Find(dlg, "mTxtStorePath").Text);
				Assert.Equal("14", Find(dlg, "mTxtRestoreDays").Text);
			}
		}

		[Fact]
		public void NetworkJobIsSavedTaggedAndReopened()
		{
			string jobFile = Path.Combine(NewFolder(), "BckupJob2.xml");
			string dest = NewFolder();
			using (DlgBackupJob dlg = new DlgBackupJob(typeof(NetworkProvider), jobFile, NewFolder()))
			{
				dlg.Show();
				Find(dlg, "tbPahtView").Text = dest;
				Find(dlg, "tbCount").Text = "5";
				Assert.True(dlg.Save());
			}
			Assert.Equal(new[] { "BckupJob2" }, NetworkProvider.GetExistingStoreInstanceNames(dest));
			Settings saved = new Settings(jobFile);
			Assert.Equal("BckupJob2", saved.GetKeyString("BaseDirectory", "", null));
			Assert.Equal(dest, saved.GetKeyString(Values.CYRARA_JOB_INFO, Values.KEY_VAL_BASEDIRECTORY, null));

			using (DlgBackupJob dlg = new DlgBackupJob(typeof(NetworkProvider), jobFile, null))
			{
				dlg.Show();
				Assert.Equal(dest, Find(dlg, "tbPahtView").Text);
				Assert.Equal("5", Find(dlg, "tbCount").Text);
			}
		}

		[Fact]
		public void UsbPanelListsDrivesAndReloadsItsSettings()
		{
			using (Form form = new Form())
			{
				USBDeviceConfigPanel first = new USBDeviceConfigPanel();
				form.Controls.Add(first);
				form.Show();
				first.SetInitializeData(null);
				ComboBox drives = (ComboBox)Find(first, "backupPathComboBox");
				Assert.NotEmpty(drives.Items);
				drives.SelectedIndex = 0;
				Find(first, "maxBackSetsPageVariateTextBox").Text = "4";
				Settings saved = (Settings)first.SerializeSettings();

				USBDeviceConfigPanel second = new USBDeviceConfigPanel();
				form.Controls.Add(second);
				second.SetInitializeData(saved);
				// The drive by its root: the text shown also holds the free space, which may change between the two reads.
				Assert.Equal(((DriveInfo)drives.Items[0]).Name, ((DriveInfo)((ComboBox)Find(second, "backupPathComboBox")).SelectedItem).Name);
				Assert.Equal("4", Find(second, "maxBackSetsPageVariateTextBox").Text);

				// Settings that hold no count yet give the panel's default count.
				USBDeviceConfigPanel fresh = new USBDeviceConfigPanel();
				form.Controls.Add(fresh);
				fresh.SetInitializeData(new Settings(Path.Combine(NewFolder(), "BckupJob4.xml")));
				Assert.Equal("3", Find(fresh, "maxBackSetsPageVariateTextBox").Text);
			}
		}

		[Fact]
		public void RefusedEntryShowsThePanelsMessageAndSavesNothing()
		{
			string jobFile = Path.Combine(NewFolder(), "BckupJob3.xml");
			using (DlgBackupJob dlg = new DlgBackupJob(typeof(HardDiskProvider), jobFile, NewFolder()))
			{
				dlg.Show();
				Find(dlg, "mTxtStorePath").Text = string.Empty;
				Assert.False(dlg.Save());

				Find(dlg, "mTxtStorePath").Text = NewFolder();
				Find(dlg, "mTxtRestoreDays").Text = "x";
				Assert.False(dlg.Save());
				Assert.Equal("7", Find(dlg, "mTxtRestoreDays").Text);

				Assert.Equal(new[] { "Hard Disk", "Hard Disk" }, captions);
				Assert.False(File.Exists(jobFile));
			}
		}
	}
}
