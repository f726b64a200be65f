using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CyraRa.Core.Providers;
using CyraRa.Utility.Config;
using CyraRa.Utility.Security;

namespace CyraRa.Core.UI
{
	/// <summary>
	/// Shows the settings panel of a backup job's add-in with OK and Cancel. OK validates,
	/// serializes and applies the panel's settings, then saves them in the job file together with
	/// the job's own keys (section Values.CYRARA_JOB_INFO). A refused entry keeps the dialog open
	/// and saves nothing.
	/// </summary>
	public class DlgBackupJob : Form
	{
		public const string kJobIdentifier = "JobIdentifier";
		public const string kProviderId = "ProviderId";
		public const string kSourceFolder = "SourceFolder";

		private Type provider;
		private IDestinationConfigPanel panel;
		private string jobFile;
		private string jobIdentifier;
		private string sourceFolder;
		private string password;
		private Button btnOK;
		private Button btnCancel;

		/// <summary>
		/// Opens the job file when it exists, otherwise a new job backing up sourceFolder.
		/// </summary>
		public DlgBackupJob(Type provider, string jobFile, string sourceFolder)
		{
			this.provider = provider;
			this.jobFile = jobFile;
			this.sourceFolder = sourceFolder;
			jobIdentifier = Guid.NewGuid().ToString();
			if (File.Exists(jobFile))
			{
				Settings job = new Settings(jobFile);
				jobIdentifier = job.GetKeyString(Values.CYRARA_JOB_INFO, kJobIdentifier, jobIdentifier);
				this.sourceFolder = job.GetKeyString(Values.CYRARA_JOB_INFO, kSourceFolder, sourceFolder);
				string stored = job.GetKeyString(Values.CYRARA_JOB_INFO, BackupAddinBase.kPassword, null);
				password = (stored == null) ? null : EncryptSymmetric.Decrypto(stored);
			}

			panel = AddinAttribute.CreateConfigPanel(provider);
			panel.PasswordChangHandler += new ActivityEventHandler(panel_PasswordChang);
			Control view = (Control)panel;
			btnOK = new Button();
			btnCancel = new Button();
			btnOK.Text = "OK";
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;

			Controls.Add(view);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Text = AddinAttribute.Of(provider).Name + " - " + JobName;
		}

		public IDestinationConfigPanel Panel
		{
			get { return panel; }
		}

		/// <summary>
		/// The job's password, or null when none is set.
		/// </summary>
		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		/// <summary>
		/// The job file's name without extension.
		/// </summary>
		public string JobName
		{
			get { return Path.GetFileNameWithoutExtension(jobFile); }
		}

		/// <summary>
		/// The provider among the add-ins whose id the job file names, or null.
		/// </summary>
		public static Type ProviderOf(string jobFile, List<Type> providers)
		{
			string id = new Settings(jobFile).GetKeyString(Values.CYRARA_JOB_INFO, kProviderId, string.Empty);
			return providers.Find(delegate(Type t) { return AddinAttribute.Of(t).Id == id; });
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The panel sits on this form now, which the removable-disk panel needs. The form then
			// fits the panel as it has laid itself out, grown by what its client area still lacks:
			// under Mono the removable-disk panel's drive hook on the form makes it count borders.
			panel.SetBackupTaskName(JobName);
			panel.SetInitializeData(File.Exists(jobFile) ? new Settings(jobFile) : null);
			Control view = (Control)panel;
			btnOK.SetBounds(view.Width - 170, view.Height + 8, 75, 23);
			btnCancel.SetBounds(view.Width - 87, view.Height + 8, 75, 23);
			Size fit = new Size(view.Width, view.Height + 39);
			ClientSize = fit;
			Size += fit - ClientSize;
		}

		/// <summary>
		/// Validates, serializes and applies the panel's settings and saves the job file. The
		/// panel's own section gets the job's identifier and store user (its name), which the
		/// provider reads; the job's section gets the store location too, from the section that
		/// holds one, where GetSpaceInfo reads it.
		/// A password set for the job goes, encrypted, to both.
		/// </summary>
		public bool Save()
		{
			if (!panel.ValidateConfiguration(new Hashtable(), jobIdentifier, JobName, password != null))
				return false;

			Settings settings = (Settings)panel.SerializeSettings();
			foreach (string section in settings.GetSectionNames())
			{
				if (section == Values.CYRARA_JOB_INFO)
					continue;
				settings.SaveKeyString(section, kJobIdentifier, jobIdentifier);
				settings.SaveKeyString(section, Values.KEY_VAL_USERDIRECTORY, JobName);
				string storeLocation = settings.GetKeyString(section, Values.KEY_VAL_BASEDIRECTORY, string.Empty);
				if (storeLocation.Length > 0)
					settings.SaveKeyString(Values.CYRARA_JOB_INFO, Values.KEY_VAL_BASEDIRECTORY, storeLocation);
				if (password != null)
					settings.SaveKeyString(section, BackupAddinBase.kPassword, EncryptSymmetric.Encrypto(password));
			}
			if (password != null)
				settings.SaveKeyString(Values.CYRARA_JOB_INFO, BackupAddinBase.kPassword, EncryptSymmetric.Encrypto(password));
			settings.SaveKeyString(Values.CYRARA_JOB_INFO, Values.KEY_VAL_USERDIRECTORY, JobName);
			settings.SaveKeyString(Values.CYRARA_JOB_INFO, kJobIdentifier, jobIdentifier);
			settings.SaveKeyString(Values.CYRARA_JOB_INFO, kProviderId, AddinAttribute.Of(provider).Id);
			settings.SaveKeyString(Values.CYRARA_JOB_INFO, kSourceFolder, sourceFolder);

			try
			{
				panel.ApplyConfiguration(settings);
			}
			catch (Exception x)
			{
				CyraRa.Utility.Tracer.ERROR(x.ToString());
				MessageBox.Show(x.InnerException == null ? x.Message : x.InnerException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			File.Copy(settings.XMLFileName, jobFile, true);
			return true;
		}

		/// <summary>
		/// The panel's password link: asks for the job's password. The reply "Close" tells the Hard
		/// Disk panel that it is set.
		/// </summary>
		private void panel_PasswordChang(object sender, ActivityEventArgs e)
		{
			using (DlgPassword dlg = new DlgPassword())
			{
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				password = dlg.Password;
				e.Message = "Close";
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (Save())
				DialogResult = DialogResult.OK;
		}
	}
}
