using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

using CyraRa.Logic;
using CyraRa.Utility.Security;

namespace CyraRa.Utility
{
	/// <summary>
	/// The program's hidden window. It owns the tray icon and its menu, shows the jobs monitor
	/// balloon and the trial notice, and ends the message loop on Exit or on the quit message.
	/// </summary>
	public partial class BalloonShell : Form
	{
		/// <summary>
		/// Name of the window message another process sends to make the program quit.
		/// </summary>
		public const string QuitMessageName = "CyraRaQuit";

		private HybridDictionary argsTable;
		private NotifyIcon trayIcon;
		private ContextMenu trayMenu;
		private BalloonAlert jobsMonitor;
		private uint quitMessage;

		public BalloonShell(HybridDictionary argsTable)
		{
			this.argsTable = argsTable;

			// A tiny window off screen and out of the taskbar: Show and Hide only create its handle.
			ShowInTaskbar = false;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			Location = new Point(-2000, -2000);
			Size = new Size(1, 1);
			Text = Application.ProductName;

			trayMenu = new ContextMenu();
			trayMenu.Popup += new EventHandler(trayMenu_Popup);
			BuildTrayMenu();

			trayIcon = new NotifyIcon();
			trayIcon.Icon = Icon;
			trayIcon.Text = Text;
			trayIcon.ContextMenu = trayMenu;
			trayIcon.Visible = true;
		}

		/// <summary>
		/// Adds the entries for the backup jobs and add-ins; they stand above Exit.
		/// </summary>
		partial void AddJobMenuItems(ContextMenu menu);

		/// <summary>
		/// The menu is built again each time it opens, so its entries follow the jobs as they are.
		/// </summary>
		private void BuildTrayMenu()
		{
			trayMenu.MenuItems.Clear();
			AddJobMenuItems(trayMenu);
			trayMenu.MenuItems.Add("Exit", new EventHandler(exitMenuItem_Click));
		}

		private void trayMenu_Popup(object sender, EventArgs e)
		{
			BuildTrayMenu();
		}

		private void exitMenuItem_Click(object sender, EventArgs e)
		{
			Quit();
		}

		private void Quit()
		{
			trayIcon.Visible = false;
			Application.Exit();
		}

		/// <summary>
		/// True when the program is installed: backup.ini in the program folder and the
		/// installer's registry key; the trial notice is then posted, to show once the message
		/// loop runs. Otherwise the user is told, and the result is false.
		/// </summary>
		public bool CheckBackupInsExists()
		{
			if( InstallationExists( ConfigManager.Instance.PathToConfig("backup.ini"), ConfigManager.CONFIGREGPATH ) )
			{
				BeginInvoke( new MethodInvoker( ShowTrialNotice ) );
				return true;
			}

			MessageBox.Show(null, Text + " is not installed. Please run its setup first.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		public static bool InstallationExists( string iniFile, string regPath )
		{
			if( !File.Exists( iniFile ) )
				return false;
			using( RegistryKey key = Registry.LocalMachine.OpenSubKey( regPath ) )
			{
				return key != null;
			}
		}

		/// <summary>
		/// Shows the balloon naming the backup jobs found in the program folder.
		/// </summary>
		public void ShowJobsMonitor()
		{
			JobsMonitor.Message = JobsMessage( ConfigManager.Instance.PathToConfig("") );
		}

		/// <summary>
		/// The jobs monitor balloon, made when first needed.
		/// </summary>
		private BalloonAlert JobsMonitor
		{
			get
			{
				if( jobsMonitor == null )
					jobsMonitor = new BalloonAlert();
				return jobsMonitor;
			}
		}

		/// <summary>
		/// The job files of a folder, sorted: the files matching the pattern the crash report uses.
		/// </summary>
		public static string [] JobFiles( string folder )
		{
			string [] jobFiles = Directory.GetFiles( folder, "?????Job*.xml" );
			Array.Sort( jobFiles );
			return jobFiles;
		}

		/// <summary>
		/// Names each job by its file name without extension.
		/// </summary>
		public static string JobsMessage( string folder )
		{
			string [] jobFiles = JobFiles( folder );
			if( jobFiles.Length == 0 )
				return "No backup jobs.";

			StringBuilder message = new StringBuilder( "Backup jobs:" );
			foreach( string jobFile in jobFiles )
				message.Append( "\n" + Path.GetFileNameWithoutExtension( jobFile ) );
			return message.ToString();
		}

		/// <summary>
		/// Registers the message another process sends to make the program quit. Under Mono no
		/// other process can send it to this window, and Exit is the way out.
		/// </summary>
		public void RegisterQuitMessage()
		{
			quitMessage = WinApi.RegisterWindowMessage( QuitMessageName );
		}

		protected override void WndProc( ref Message m )
		{
			if( quitMessage != 0 && m.Msg == (int)quitMessage )
			{
				Quit();
				return;
			}
			base.WndProc( ref m );
		}

		private void ShowTrialNotice()
		{
			int days;
			try
			{
				days = License.instance.getTrialInterval();
			}
			catch( Exception e )
			{
				Tracer.ERROR( e.ToString() );
				return;
			}
			// int.MaxValue: a valid key is stored, the copy is registered.
			if( days != int.MaxValue )
				CreateTrialNotice( days ).Show();
		}

		public static frmBalloonTrial CreateTrialNotice( int days )
		{
			frmBalloonTrial notice = new frmBalloonTrial();
			notice.lbTitle.Text = "Trial version";
			notice.lbCaption.Text = string.Format( "{0} days left", Math.Max( days, 0 ) );
			return notice;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				trayIcon.Dispose();
				if( jobsMonitor != null )
					jobsMonitor.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
