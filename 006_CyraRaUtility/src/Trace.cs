/*
 * Sends timestamped, level-filtered log lines to the process-wide Trace listeners, and supplies a
 * listener that writes a dated file in a Logs folder under the application base directory. ERROR,
 * WARNING, INFO and VERBOSE all go through one formatter, which writes a start-up header once and
 * then drops messages more detailed than the configured level. TurboTraceListener checks the date
 * before each WriteLine and reopens its file when the day changes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CyraRa.Utility
{
	public class Tracer
	{
		#region Fields (3)

		/// <summary>
		/// Created under the display name Level, so its starting value can come from the
		/// application configuration switches section; the Level property can override it at run
		/// time.
		/// </summary>
		public static System.Diagnostics.TraceSwitch sDebugLevel;
		static bool sIsFirstTrace;
		public static System.Diagnostics.BooleanSwitch sStackTrace;

		#endregion

		#region Structors (2)

		static Tracer()
		{
			sDebugLevel = new System.Diagnostics.TraceSwitch("Level", "BraveVia_Utility.Tracer.sDebugLevel");

			sStackTrace = new System.Diagnostics.BooleanSwitch("StackTrace", "BraveVia_Utility.Tracer.sStackTrace");

			sIsFirstTrace = true;
		}

		public Tracer()
		{
		}

		#endregion

		#region Methods (13) 

		/// <summary>
		/// Listeners are not de-duplicated: adding the same destination twice writes each line
		/// twice.
		/// </summary>
		public static void AddListener(TraceListener listener)
		{
			Trace.Listeners.Add(listener);
		}

		public static void AddListener(Stream s)
		{
			TextWriterTraceListener listener = new TextWriterTraceListener(s);
			Trace.Listeners.Add(listener);
		}

		public static void AddListener(TextWriter w)
		{
			TextWriterTraceListener listener = new TextWriterTraceListener(w);
			Trace.Listeners.Add(listener);
		}

		public static void AddListener(string path)
		{
			TurboTraceListener listener = new TurboTraceListener(path);
			Trace.Listeners.Add(listener);
		}

		public static void ASSERT_ERROR(bool condition, string error)
		{
			Trace.Assert(condition, error);
		}

		public static void ASSERT_FATAL(bool condition, string fatalError)
		{
			Trace.Assert(condition, fatalError);
		}

		private static void TALK_INTERNAL(TraceLevel level, string content)
		{
			try
			{
				// The header goes out before the level test, so it appears even when the first
				// message is itself filtered out.
				if (sIsFirstTrace)
				{
					Trace.WriteLine("");
					Trace.WriteLine("System started at: " + DateTime.Now.ToString());
					Trace.WriteLine("Operation System Version: " + Environment.OSVersion);
					Trace.WriteLine("Executing Program: " + Application.ExecutablePath);
					Trace.WriteLine("Version: " + Application.ProductVersion);
					Trace.WriteLine("");

					sIsFirstTrace = false;
				}

				// TraceLevel rises with detail (Off 0, Error 1, Warning 2, Info 3, Verbose 4);
				// with the switch at Warning, ERROR and WARNING pass, INFO and VERBOSE are
				// skipped, and Off suppresses all.
				if (level <= sDebugLevel.Level)
				{
					object[] arg = { level.ToString().Substring(0, 1), DateTime.Now.ToString("HH:mm:ss.fff"), Thread.CurrentThread.Name, content };
					Trace.WriteLine(string.Format("[{0}] [{1}] [{2}]{3}", arg));
				}
			}
			catch (Exception e)
			{
				Debugger.Log(1, "[Tracer]", e.Message);
				if (!Debugger.IsAttached)
				{
					return;
				}
			}
		}

		public static void ERROR(string error)
		{
			TALK_INTERNAL(TraceLevel.Error, error);
		}

		public static void INFO(string info)
		{
			TALK_INTERNAL(TraceLevel.Info, info);
		}

		public static void VERBOSE(string cruft)
		{
			TALK_INTERNAL(TraceLevel.Verbose, cruft);
		}

		public static void WARNING(string warning)
		{
			TALK_INTERNAL(TraceLevel.Warning, warning);
		}

		#endregion

		#region Properties (2) 

		public static TraceLevel Level
		{
			get
			{
				TraceLevel level = sDebugLevel.Level;
				return level;
			}
			set { sDebugLevel.Level = value; }
		}

		public static bool StackTrace
		{
			get
			{
				bool enabled = sStackTrace.Enabled;
				return enabled;
			}
			set { sStackTrace.Enabled = value; }
		}

		#endregion
	}

	public class TurboTraceListener : TextWriterTraceListener
	{
		#region Fields (3) 

		private string _baseName;
		private DateTime _currentDate;
		private string _currentLogFile;

		#endregion

		#region Structors (2) 

		public TurboTraceListener()
		{
		}

		public TurboTraceListener(string filename)
			: base(filename)
		{
			_baseName = filename;

			Refresh();
		}

		#endregion

		#region Methods (8) 

		public static string GetUsingLogFileName(string baseName)
		{
			string using_file_name = GetUsingLogFileName(baseName, DateTime.MinValue);
			return using_file_name;
		}

		public static string GetUsingLogFileName(string baseName, DateTime date)
		{
			// The Logs folder is created on demand, checked on every call.
			string log_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
			if (!Directory.Exists(log_path))
			{
				Directory.CreateDirectory(log_path);
			}

			StringBuilder file_name = new StringBuilder();
			// MinValue means no date: baseName is combined with the folder as given, and a rooted
			// baseName replaces the folder entirely.
			if (DateTime.Compare(DateTime.MinValue, date) == 0)
			{
				file_name.Append(baseName);
			}
			else
			{
				// Only the file-name part of baseName is kept and the numbers are unpadded, so
				// base name app with month 3 and day 5 gives .app.<year>.3.5.txt.
				object[] arg = { Path.GetFileName(baseName), date.Year, date.Month, date.Day };
				file_name.AppendFormat(".{0}.{1}.{2}.{3}.txt", arg);
			}
			string using_file_name = Path.Combine(log_path, file_name.ToString());

			return using_file_name;
		}

		private void CheckRollover()
		{
			// Comparing against the stored day makes the first write after midnight switch to a
			// new file.
			if (DateTime.Today > _currentDate)
			{
				Refresh();
			}
		}

		private void Refresh()
		{
			// Close releases the current writer before a new one is assigned; exceptions from
			// opening the file or setting its System attribute are caught below.
			Close();
			_currentDate = DateTime.Today;
			_currentLogFile = GetUsingLogFileName(_baseName, _currentDate);
			try
			{
				// Opened in append mode, so a restart on the same day continues the existing file.
				Writer = new StreamWriter(_currentLogFile, true);

				FileInfo fileInfo = new FileInfo(_currentLogFile);
				fileInfo.Attributes |= FileAttributes.System;
			}
			catch (Exception)
			{
			}
		}

		public override void WriteLine(object o)
		{
			CheckRollover();
			base.WriteLine(o);
		}

		public override void WriteLine(string message)
		{
			CheckRollover();
			base.WriteLine(message);
		}

		public override void WriteLine(object o, string category)
		{
			CheckRollover();
			base.WriteLine(o, category);
		}

		public override void WriteLine(string message, string category)
		{
			CheckRollover();
			base.WriteLine(message, category);
		}
		#endregion
	}
}
