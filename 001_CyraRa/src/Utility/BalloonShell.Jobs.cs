using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using CyraRa.Core.Providers;
using CyraRa.Core.UI;

namespace CyraRa.Utility
{
	/// <summary>
	/// The tray menu's backup jobs: a new job for each add-in in the program folder, and each job
	/// saved there, reopened in its add-in's panel, backed up or restored.
	/// </summary>
	public partial class BalloonShell
	{
		/// <summary>
		/// Job files are this prefix and a number, so the pattern ?????Job*.xml finds them.
		/// </summary>
		private const string JobFilePrefix = "BckupJob";

		partial void AddJobMenuItems( ContextMenu menu )
		{
			List<Type> providers = AddinAttribute.FindProviders( ConfigManager.Instance.PathToConfig("") );

			MenuItem newJob = menu.MenuItems.Add( "New backup job" );
			foreach( Type provider in providers )
			{
				Type addin = provider;
				AddinAttribute attribute = AddinAttribute.Of( addin );
				newJob.MenuItems.Add( attribute.Name + " - " + attribute.Description, delegate( object sender, EventArgs e ) { NewJob( addin ); } );
			}

			foreach( string jobFile in JobFiles( ConfigManager.Instance.PathToConfig("") ) )
			{
				string job = jobFile;
				menu.MenuItems.Add( "Open " + Path.GetFileNameWithoutExtension( job ), delegate( object sender, EventArgs e ) { OpenJob( job, providers ); } );
				menu.MenuItems.Add( "Back up " + Path.GetFileNameWithoutExtension( job ) + " now", delegate( object sender, EventArgs e ) { BackupJob( job, providers ); } );
				menu.MenuItems.Add( "Restore " + Path.GetFileNameWithoutExtension( job ) + " to...", delegate( object sender, EventArgs e ) { RestoreJob( job, providers ); } );
			}
			menu.MenuItems.Add( "-" );
		}

		/// <summary>
		/// Asks for the folder to back up, then opens the add-in's panel for a new job file.
		/// </summary>
		private void NewJob( Type provider )
		{
			using( FolderBrowserDialog folder = new FolderBrowserDialog() )
			{
				folder.Description = "Select the folder to back up.";
				if( folder.ShowDialog() != DialogResult.OK )
					return;

				int n = 1;
				while( File.Exists( ConfigManager.Instance.PathToConfig( JobFilePrefix + n + ".xml" ) ) )
					n++;
				ShowJob( provider, ConfigManager.Instance.PathToConfig( JobFilePrefix + n + ".xml" ), folder.SelectedPath );
			}
		}

		private void OpenJob( string jobFile, List<Type> providers )
		{
			Type provider = DlgBackupJob.ProviderOf( jobFile, providers );
			if( provider == null )
			{
				MessageBox.Show( "The add-in of this job is missing.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			ShowJob( provider, jobFile, null );
		}

		private void ShowJob( Type provider, string jobFile, string sourceFolder )
		{
			using( DlgBackupJob dlg = new DlgBackupJob( provider, jobFile, sourceFolder ) )
			{
				if( dlg.ShowDialog() == DialogResult.OK )
					ShowJobsMonitor();
			}
		}
	}
}
