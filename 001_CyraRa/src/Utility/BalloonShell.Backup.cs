using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using CyraRa.Core;
using CyraRa.Utility.Security;

namespace CyraRa.Utility
{
	/// <summary>
	/// The tray menu's backup and restore of a job. Each runs on a pool thread through the job's
	/// controller, followed by a BackupDestinationActivity; when it ends, the balloon says so.
	/// Neither starts once the trial has ended without a registered key.
	/// </summary>
	public partial class BalloonShell
	{
		private void BackupJob( string jobFile, List<Type> providers )
		{
			EngineController controller = TrialValid() ? NewController( jobFile, providers ) : null;
			if( controller != null )
				Start( controller, Path.GetFileNameWithoutExtension( jobFile ) + " backup", delegate( object state ) { controller.Backup(); } );
		}

		/// <summary>
		/// Asks for an empty folder and restores the job's last backup into it.
		/// </summary>
		private void RestoreJob( string jobFile, List<Type> providers )
		{
			if( !TrialValid() )
				return;
			string target;
			using( FolderBrowserDialog folder = new FolderBrowserDialog() )
			{
				folder.Description = "Select an empty folder to restore into.";
				if( folder.ShowDialog() != DialogResult.OK )
					return;
				target = folder.SelectedPath;
			}
			if( Directory.GetFileSystemEntries( target ).Length > 0 )
			{
				MessageBox.Show( "The folder is not empty.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			EngineController controller = NewController( jobFile, providers );
			if( controller != null )
				Start( controller, Path.GetFileNameWithoutExtension( jobFile ) + " restore", delegate( object state ) { controller.Restore( target ); } );
		}

		/// <summary>
		/// True while the trial lasts or a registered key is stored; otherwise the trial notice
		/// shows with 0 days left.
		/// </summary>
		private bool TrialValid()
		{
			if( License.instance.isValid() )
				return true;
			CreateTrialNotice( 0 ).Show();
			return false;
		}

		private EngineController NewController( string jobFile, List<Type> providers )
		{
			try
			{
				return new EngineController( jobFile, providers );
			}
			catch( Exception x )
			{
				Tracer.ERROR( x.ToString() );
				MessageBox.Show( x.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return null;
			}
		}

		private void Start( EngineController controller, string what, WaitCallback work )
		{
			BackupDestinationActivity activity = new BackupDestinationActivity( controller );
			activity.NotifyOnBackupFinished = true;
			controller.OnStatusChanged += delegate( object sender, EngineControllerStatusChangedEventArgs e )
			{
				if( (e.Status & EngineControllerStatus.Terminated) == EngineControllerStatus.Terminated )
					BeginInvoke( new MethodInvoker( delegate { Finished( activity, controller, what ); } ) );
			};
			ThreadPool.QueueUserWorkItem( work );
		}

		private void Finished( BackupDestinationActivity activity, EngineController controller, string what )
		{
			if( activity.NotifyOnBackupFinished )
			{
				JobsMonitor.Message = (controller.Error == null) ? what + " finished." : what + " failed: " + controller.Error.Message;
			}
			activity.Dispose();
		}
	}
}
