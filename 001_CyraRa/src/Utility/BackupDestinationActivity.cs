/*
 * Tracks a message sink controller's processing events for a backup run. The constructor that
 * takes a controller subscribes three handlers: two record the file and progress value last
 * reported, and one sets isFinished once a status carrying the Terminated flag arrives while
 * NotifyOnBackupFinished is on. Dispose removes the same delegate instances before disposing the
 * base control. After disposal the property accessors throw ObjectDisposedException instead of
 * returning state.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using CyraRa.Core;
using CyraRa.Utility.Config;
using CyraRa.Core.UI;

namespace CyraRa.Utility
{
	public class BackupDestinationActivity : System.Windows.Forms.Control
	{
		public static int statusRenderIndex = 1;

		/// <summary>
		/// The delegates are kept in fields so Dispose can remove the exact instances that were
		/// added. They stay null when only the parameterless constructor runs.
		/// </summary>
		ProcessingEventHandler			processingEventHandler= null;
		EngineControllerStatusChangedHandler		engineControllerStatusChangedHandler = null;
		ProcessingProgressEventHandler	processingProgressEventHandler = null; 
		
		IMessageSinkController		outController = null;

		/// <summary>
		/// These hold the latest file name and progress value from the controller, overwritten on
		/// every begin or progress event.
		/// </summary>
		string			currentFile = "";
		int				currentProgress = 0;
		/// <summary>
		/// Set by a Terminated status only while notification is enabled; nothing in this class
		/// resets it.
		/// </summary>
		bool			isFinished = false;
		bool			notifyOnBackupFinished= false;
		private MainForm mainForm;
		CyraRa.Utility.Config.Settings settings ;

		ResourceManager resourceManager;

		public BackupDestinationActivity()
		{
			this.resourceManager = new System.Resources.ResourceManager(StringLookup.Get(2904), ResourcesAssembly.instance);
		}

		/// <summary>
		/// Chains to the parameterless constructor for the resource manager, then subscribes. The
		/// controller must be non-null, or the first += throws NullReferenceException.
		/// </summary>
		public BackupDestinationActivity(IMessageSinkController controller) : this()
		{
			outController = controller;
			processingEventHandler = new ProcessingEventHandler(EngineController_OnProcessingBegin);
			processingProgressEventHandler = new ProcessingProgressEventHandler(EngineController_OnProcessingProgress);
			engineControllerStatusChangedHandler = new EngineControllerStatusChangedHandler(EngineController_OnStatusChanged);
			outController.OnProcessingBegin += processingEventHandler;
			outController.OnProcessingProgress += processingProgressEventHandler;
			outController.OnStatusChanged += engineControllerStatusChangedHandler;
		}
		
		void EngineController_OnProcessingBegin(object sender, ProcessingEventArgs e)
		{
			Tracer.VERBOSE( "Begin to process:" + e.File );
			Tracer.VERBOSE( "status:  " + outController.GetStatus().ToString() );
			currentFile = e.File;
		}

		void EngineController_OnProcessingProgress(object sender, ProcessingProgressEventArgs e)
		{
			currentFile = e.File;
			currentProgress = e.Progress;
		}

		/// <summary>
		/// Status is tested as a bit flag, so a combined value that includes Terminated still
		/// counts. Statuses that arrive while notification is off are ignored, not remembered for
		/// later.
		/// </summary>
		void EngineController_OnStatusChanged(object sender, EngineControllerStatusChangedEventArgs e)
		{
			if( NotifyOnBackupFinished)
			{
				if( (e.Status & EngineControllerStatus.Terminated) == EngineControllerStatus.Terminated )
				{
					isFinished = true;
				}
			}
		}

		public bool NotifyOnBackupFinished 
		{
			get 
			{ 
				if (IsDisposed) 
				{
					throw new ObjectDisposedException("This balloon alert has been disposed of.  " + 
						"Getting the NotifyOnBackupFinished property is no longer allowed.");
				}

				return notifyOnBackupFinished;
			}
			set 
			{
				if (IsDisposed) 
				{
					throw new ObjectDisposedException("This balloon alert has been disposed of.  " + 
						"Setting the NotifyOnBackupFinished property is no longer allowed.");
				}
				notifyOnBackupFinished = value;
			}
		}

		/// <summary>
		/// Handlers are removed only when disposing is true and a controller exists. When disposing
		/// is false, the early return still passes through the finally block, so base.Dispose runs.
		/// Failures while unsubscribing or in base.Dispose are logged and swallowed, so disposal
		/// does not throw.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( !IsDisposed)
			{
				try
				{
					if( !disposing)
						return;

					if( outController == null )
						return;

					try
					{
						if( processingEventHandler != null)
							outController.OnProcessingBegin -= processingEventHandler ;
						if( processingProgressEventHandler != null)
							outController.OnProcessingProgress -= processingProgressEventHandler ;
						if( engineControllerStatusChangedHandler != null)
							outController.OnStatusChanged -= engineControllerStatusChangedHandler ;
					}
					catch( Exception e)
					{
						Tracer.WARNING("Dispose in back activity: ... got exception, ignore it" + e.ToString() );
					}
				}
				finally
				{
					try 
					{
						base.Dispose( disposing);
					} 
					catch(Exception ex) 
					{
						Tracer.ERROR(ex.ToString() );
					}
				}
			}
		}

		public IMessageSinkController MessageSinkController
		{
			get
			{
				if (IsDisposed) 
				{
					throw new ObjectDisposedException("This balloon alert has been disposed of.  " + 
						"Getting the MessageSinkController property is no longer allowed.");
				}
				return outController;
			}
		}
	}
}
