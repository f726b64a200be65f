/*
 * Starts the application. Main sets up tracing and handlers for uncaught exceptions, then runs
 * MainWork only in the single running instance; otherwise it calls RaiseOtherProcess. MainWork
 * sets the UI culture and visual styles, builds a BalloonShell from the parsed arguments, and runs
 * a message loop without a main form. Both exception handlers log the error and skip some
 * exception types. For the rest, they gather job config files plus the current and previous log
 * files into a feedback dialog the user may send. Only the UI-thread handler then exits the
 * application.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Collections.Specialized;

using CyraRa.Utility.Config;

namespace CyraRa.Utility
{
	public sealed class MainApp
	{
		/// <summary>
		/// This is created in MainWork and disposed in its finally block.
		/// </summary>
		static BalloonShell shell;

		public MainApp()
		{
		}

		static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			Tracer.ERROR("\r\n ============ Application ThreadException ===========\r\n" + e.Exception.ToString());
			
			// The checks use 'is', so subclasses match too. These types are only logged: no dialog
			// appears and the application keeps running.
			if(e.Exception is System.Runtime.InteropServices.ExternalException )
			{
				Tracer.INFO("Return with System.Runtime.InteropServices.ExternalException");
				return;
			}
			if(e.Exception is System.ArithmeticException )
			{
				Tracer.INFO("Return with System.ArithmeticException");
				return;
			}
				
			try
			{
				DlgFeedback df = new DlgFeedback(e.Exception);

				#region Config Info
				try
				{
						// All config info..
						string [] configFiles;
						// Each matching config file's full text is attached, labelled with its
						// name without the extension. A failure here only skips the config
						// section, and the log section still runs.
						configFiles = Directory.GetFiles( ConfigManager.Instance.PathToConfig("")  ,  "?????Job*.xml");
						for(int i = 0; i < configFiles.Length;i++)
						{
							string aFile = configFiles[i];
							using( StreamReader reader = new StreamReader( aFile ) )
							{
								df.AddInfo(  "Configs: " + Path.GetFileNameWithoutExtension( aFile),  reader.ReadToEnd());
							}
						}
				}
				catch( Exception e1)
				{
					Tracer.ERROR( e1.ToString() );
				}
				#endregion

				#region Last log file
				// add log files, backup temp file at first...
				try
				{
					// The current log is read from a temp copy rather than from the log file
					// itself. If the copy or read fails, the rest of the region is skipped,
					// including the previous log.
					string tempFile = Path.GetTempFileName();
					File.Copy( TurboTraceListener.GetUsingLogFileName( StringLookup.Get(170), DateTime.Now),tempFile, true);

					using( StreamReader reader = new StreamReader( tempFile) )
					{
						df.AddInfo( "Log file: ",  reader.ReadToEnd() );
					}

					tempFile = Path.GetTempFileName();
					
					string previousLogFile = TurboTraceListener.GetUsingLogFileName( StringLookup.Get(216), DateTime.Now);
					// The previous log is optional, so a missing file is not treated as an error.
					if( File.Exists( previousLogFile ) )
					{
						File.Copy( previousLogFile,tempFile, true);
						using( StreamReader reader = new StreamReader( tempFile) )
						{
							df.AddInfo( "Previous Log file: ",  reader.ReadToEnd() );
						}
					}
				}
				catch( Exception e1)
				{
					Tracer.ERROR( e1.ToString() );
				}
				#endregion
				
				// Send runs only on OK, under a wait cursor. If Send throws, the cursor reset is
				// skipped and the outer catch logs a fixed marker instead of the exception.
				if( df.ShowDialog() == DialogResult.OK )
				{
					Cursor.Current= Cursors.WaitCursor;
					df.Send();
					Cursor.Current= Cursors.Default;
				}
			}
			catch( Exception )
			{
				Tracer.ERROR( "jhdjskghfjejlcjhhfjhje" );
			}

			// This is reached whether or not the report was sent, and also when building the
			// dialog failed. Only the early-return types above leave the application running.
			Application.Exit();
		}

		/// <summary>
		/// Runs for exceptions no code caught on any thread. Unlike the UI handler, it also skips
		/// ThreadAbortException and IOException, and it does not call Application.Exit. A
		/// non-Exception ExceptionObject fails the cast and ends in the outer catch.
		/// </summary>
		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Tracer.ERROR("\r\n ============ CurrentDomain_UnhandledException Exception ============\r\n" + e.ExceptionObject.ToString());


			if( e.ExceptionObject is System.Threading.ThreadAbortException  )
			{
				Tracer.INFO("\r\n Return with ThreadAbortException" + e.ExceptionObject.ToString());
				return;
			}

			if(e.ExceptionObject is System.ArithmeticException )
			{
				Tracer.INFO("\r\n Return with  ArithmeticException");
				return;
			}
			
			if( e.ExceptionObject is System.IO.IOException )
			{
				Tracer.INFO("\r\n Return for IOException for mass IO , next version will handle this exception:" + e.ExceptionObject.ToString());
				return;
			}

			try
			{
				DlgFeedback df = new DlgFeedback((System.Exception)e.ExceptionObject);

				#region Config Info
				try
				{
					// All config info..
					string [] configFiles;
					configFiles = Directory.GetFiles( ConfigManager.Instance.PathToConfig("")  ,  "?????Job*.xml");
					for(int i = 0; i < configFiles.Length;i++)
					{
						string aFile = configFiles[i];
						using( StreamReader reader = new StreamReader( aFile ) )
						{
							df.AddInfo(  "Configs: " + Path.GetFileNameWithoutExtension( aFile),  reader.ReadToEnd());
						}
					}
				}
				catch( Exception e1)
				{
					Tracer.WARNING( e1.ToString() );
				}
				#endregion

				#region Last log file
				// add log files, backup temp file at first...
				try
				{
					string tempFile = Path.GetTempFileName();
					File.Copy( TurboTraceListener.GetUsingLogFileName( StringLookup.Get(538), DateTime.Now),tempFile, true);

					using( StreamReader reader = new StreamReader( tempFile) )
					{
						df.AddInfo( "Log file: ",  reader.ReadToEnd() );
					}

					tempFile = Path.GetTempFileName();
					
					string previousLogFile = TurboTraceListener.GetUsingLogFileName( StringLookup.Get(584), DateTime.Now);
					if( File.Exists( previousLogFile ) )
					{
						File.Copy( previousLogFile,tempFile, true);
						using( StreamReader reader = new StreamReader( tempFile) )
						{
							df.AddInfo( "Previous Log file: ",  reader.ReadToEnd() );
						}
					}
				}
				catch( Exception e1)
				{
					Tracer.ERROR( e1.ToString() );
				}
				#endregion
				
				if( df.ShowDialog() == DialogResult.OK )
				{
					Cursor.Current= Cursors.WaitCursor;
					df.Send();
					Cursor.Current= Cursors.Default;
				}
			}
			catch( Exception )
			{
				Tracer.ERROR( "jhdjskghfjejlcjhhfjhje" );
			}
		}

		[STAThread]
		static void Main(string[] args)
		{
			// Tracing is added before the handlers are attached, so anything they report can be
			// logged.
			Tracer.AddListener( TurboTraceListener.GetUsingLogFileName( StringLookup.Get(892) ) );

			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException); 

			// The thread is named only when it has no name yet, because a thread's name can be set
			// only once.
			if( Thread.CurrentThread.Name == null)
			{
				Thread.CurrentThread.Name = "MainUIThread";
			}
			
			// Single instance control
			SingleInstance si = new SingleInstance( StringLookup.Get(934) );

			try
			{
				// Either branch leaves through the finally block, so the SingleInstance object is
				// always disposed.
				if( si.IsSingleInstance )
				{
					MainWork( args);
				}
				else
					si.RaiseOtherProcess();
			}
			finally
			{
				if( si != null)
					si.Dispose();
			}
		}
	

		static void MainWork( string [] args )
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo( CyraRa.Utility.ConfigManager.Instance.GetSetting(ShellSettings.UI_CULTURE, ShellSettings.UI_CULTURE_default) );

			// Windows XP visual effects
			ResourceManager resManager = new ResourceManager("CyraRa.Utility.Resources.Strings", ResourcesAssembly.instance);
			// Visual styles are enabled only on NT 5.1 or later: for example 5.1 and 6.0 pass,
			// while 5.0 does not.
			if( Environment.OSVersion.Platform == PlatformID.Win32NT &&
				(Environment.OSVersion.Version.Major > 5 ||
				(Environment.OSVersion.Version.Major == 5 &&
				Environment.OSVersion.Version.Minor > 0)))
				Application.EnableVisualStyles();


			Application.DoEvents();
			try
			{
				HybridDictionary  argsTable = Arguments.Parse(args);
				Arguments  ar = new Arguments(args);

				shell = new BalloonShell(argsTable);

				// Show then Hide creates the shell's window handle without leaving it on screen.
				shell.Show();
				shell.Hide();

				// If the backup check fails, the process ends at once with exit code 0.
				// Environment.Exit does not return, so the finally block below does not run in
				// that case.
				if( !shell.CheckBackupInsExists() )
				{
					// return, may exit
					System.Environment.Exit(0);
					return;
				}

				
				// The jobs monitor is shown unless the NoBalloon command was passed.
				if( ! argsTable.Contains(Commands.NoBalloon) )
					shell.ShowJobsMonitor();

				shell.RegisterQuitMessage();

				// This loop has no main form. It returns only after Application.Exit or ExitThread
				// is called somewhere, and then finally disposes the shell.
				Application.Run();
			}
			catch( TypeInitializationException tiex)
			{
				Tracer.ERROR(tiex.ToString() );
				//unable to find resources
				MessageBox.Show(null, resManager.GetString("ErrorUnableToViewResource"), resManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			catch (ObjectDisposedException bdex)
			{
				Tracer.ERROR( bdex.ToString() );
				return;
			}
			finally
			{
				if( shell != null)
					shell.Dispose();
				Tracer.INFO("finishing to MainApp");
			}
		}
	}
}
