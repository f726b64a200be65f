/*
 * Shared helpers for a backup application: byte counts to and from short size strings, a registry
 * friendly-name lookup, fixed-key DES encryption of strings to hex and back, serializable
 * exception types, an uploadable error report and a process-wide ConfigManager singleton.
 * ErrorFeedback reads ConfigManager.Instance while collecting system info, so building a report
 * can trigger the singleton's static constructor and the loading of backup.ini. A report is built
 * by a constructor and extended with AddItem, and it is only turned into form fields when Send
 * runs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.ComponentModel;
using System.Management;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Drawing.Printing;
using Microsoft.Win32;
using CyraRa.Utility.Config;
using CyraRa.Utility.Security;
using CyraRa.Utility.Error;

namespace CyraRa.Utility
{
	[CLSCompliant(false)]
	public class SpaceSizeFormatter
	{
		/// <summary>
		/// Picks the unit by binary thresholds and formats with the current culture: 0 gives "0 K",
		/// 1 to 1023 round up to "1 K", 1536 gives "1.5 K", 5242880 gives "5.0 MB", and from
		/// 1073741824 up the result is in GB with two decimals, e.g. "1.00 GB".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string B2KMB(ulong size)
		{
			string display;

			if (size < 0)
				return "";
			else if (size == 0)
				return "0 K";
			else if (size > 0 && size < 1024)
				return "1 K";
			else if (size >= 1024 && size < 1048576)
			{
				// One rounded decimal means 1023999 bytes shows as "1000.0 K", because the MB
				// branch only starts at 1048576.
				float d = (float)size / 1024f;
				display = d.ToString("0.0") + " K";
			}
			else if (size >= 1048576 && size < 1073741824)
			{
				float d = (float)size / (1024f * 1024f);
				display = d.ToString("0.0") + " MB";
			}
			else
			{
				float d = (float)size / (1024f * 1024f * 1024f);
				display = d.ToString("0.00") + " GB";
			}
			return display;
		}

		/// <summary>
		/// Inverse of B2KMB: strips a " KB", " K", " MB" or " GB" suffix with its leading space,
		/// multiplies the parsed number by 1024, 1048576 or 1073741824, and truncates to ulong.
		/// "1.5 MB" gives 1572864. B2KMB rounds, so a round trip is only approximate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ulong KMB2B(string sizeStr)
		{
			ulong unit = 1;
			ulong size;

			if (sizeStr.EndsWith(" KB"))
			{
				unit = 1024;
				sizeStr = sizeStr.Substring(0, sizeStr.Length - 3);
			}
			else if (sizeStr.EndsWith(" K"))
			{
				unit = 1024;
				sizeStr = sizeStr.Substring(0, sizeStr.Length - 2);
			}
			else if (sizeStr.EndsWith(" MB"))
			{
				unit = 1024 * 1024;
				sizeStr = sizeStr.Substring(0, sizeStr.Length - 3);
			}
			else if (sizeStr.EndsWith(" GB"))
			{
				unit = 1024 * 1024 * 1024;
				sizeStr = sizeStr.Substring(0, sizeStr.Length - 3);
			}
			else
			{
				//can not convert
				Tracer.ERROR("Can not parse size string: " + sizeStr);
				// An unrecognised suffix, such as plain bytes or "10MB" without a space, is logged
				// and yields 0 instead of throwing.
				sizeStr = "0";
			}

			// float.Parse uses the current culture, like B2KMB's formatting, and throws when the
			// text left after the suffix is not a number, e.g. "abc K".
			size = (ulong)(float.Parse(sizeStr) * unit);

			return size;
		}


		/// <summary>
		/// Reads the default value of the HKEY_CLASSES_ROOT subkey named programId. A null id
		/// returns String.Empty, but a missing key, an absent or non-string default value, or any
		/// exception returns null, so callers must handle both.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ProgramIdToFriendlyName(string programId)
		{
			string value = null;
			if (programId == null) return String.Empty;

			try
			{
				RegistryKey k = Registry.ClassesRoot.OpenSubKey(programId, false);
				if (k != null)
				{
					value = (string)k.GetValue("");
					k.Close();
				}
			}
			catch (Exception //paranoia
			) { }

			return value;
		}
	}

}

namespace CyraRa.Utility.Security
{
	/// <summary>
	/// Fixed-key string encryption: the output of Encrypto is the input of Decrypto.
	/// </summary>
	public class EncryptSymmetric
	{
		/// <summary>
		/// Its ASCII bytes serve as both the DES key and the IV, so it must stay exactly eight
		/// ASCII characters to match DES's 8-byte key and block.
		/// </summary>
		private static string KEY_64 = "bckupisb";
		//加密指定字符串
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Encrypto(string pToEncrypt)
		{
			// Key and IV never change, so the same plaintext always produces the same hex string.
			string str = EncryptTextByDES(pToEncrypt, KEY_64);

			return str;
		}

		/// <summary>  
		/// 加密一个字符串  
		/// </summary>  
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string EncryptTextByDES(string StrText, string StrEncrKey)
		{
			// Encrypts the UTF-8 bytes with the provider's default CBC mode and padding, then
			// writes each cipher byte as two lowercase hex digits. A 3-byte input pads to one
			// 8-byte block, giving 16 hex characters.
			DESCryptoServiceProvider objDESCrypto = new DESCryptoServiceProvider();
			byte[] byt = System.Text.Encoding.GetEncoding("utf-8").GetBytes(StrText);
			objDESCrypto.Key = System.Text.Encoding.ASCII.GetBytes(StrEncrKey);
			objDESCrypto.IV = System.Text.Encoding.ASCII.GetBytes(StrEncrKey);
			MemoryStream ms = new MemoryStream();
			CryptoStream cst = new CryptoStream(ms, objDESCrypto.CreateEncryptor(), CryptoStreamMode.Write);
			cst.Write(byt, 0, byt.Length);
			// Input shorter than a block is only written out here, together with its padding.
			cst.FlushFinalBlock();
			StringBuilder sb = new StringBuilder();
			foreach (byte b in ms.ToArray())
			{
				sb.AppendFormat("{0:X2}", b);
			}
			sb.ToString();
			string str = sb.ToString().ToLower();
			return str;
		}


		//解密指定字符串
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Decrypto(string pToDecrypt)
		{
			// Expects hex as produced by Encrypto. Text not made that way with this key fails
			// during decryption.
			string str = Decode_DES(pToDecrypt, KEY_64);

			return str;
		}
		/// <summary>
		/// Turns each pair of hex digits into a byte ("0a" gives 10), decrypts and decodes the
		/// result as UTF-8. An odd trailing digit is dropped by the integer halving, and a non-hex
		/// pair makes Convert.ToInt32 throw FormatException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string Decode_DES(string StrText, string StrDecrKey)
		{
			DESCryptoServiceProvider objDESCrypto = new
			System.Security.Cryptography.DESCryptoServiceProvider();
			byte[] byt = new byte[StrText.Length / 2];
			for (int x = 0; x < StrText.Length / 2; x++)
			{
				int i = (Convert.ToInt32(StrText.Substring(x * 2,
				2), 16));
				byt[x] = (byte)i;
			}
			objDESCrypto.Key = System.Text.Encoding.ASCII.GetBytes(StrDecrKey);
			objDESCrypto.IV = System.Text.Encoding.ASCII.GetBytes(StrDecrKey);
			MemoryStream ms = new MemoryStream();
			CryptoStream cst = new CryptoStream(ms, objDESCrypto.CreateDecryptor(),
			CryptoStreamMode.Write);
			cst.Write(byt, 0, byt.Length);
			// Removes the padding. Data that is not a whole number of 8-byte blocks cannot be
			// decrypted.
			cst.FlushFinalBlock();
			StringBuilder sb = new StringBuilder();
			string str = System.Text.Encoding.GetEncoding("utf-8").GetString(ms.ToArray());
			return str;
		}

	}
}

namespace CyraRa.Utility.Error
{
	/// <summary>
	/// Carries only a log entry: the message passed to BackupItemException is always empty, and
	/// logEntry goes as the second argument.
	/// </summary>
	[Serializable]
	public class RenameFileException:BackupItemException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RenameFileException(string logEntry):base(
			"",
			logEntry
			)
		{
		}

		//serialization methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RenameFileException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):base(info,context) 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RenameFileException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
namespace CyraRa.Utility.Error
{
	/// <summary>
	/// Forwards every constructor unchanged to FileIOException. The serialization constructor lets
	/// this [Serializable] type be rebuilt after deserialization.
	/// </summary>
	[Serializable]
	public class NoSpaceException : FileIOException
	{
		//standard 4 constructor methods:
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NoSpaceException()
		{
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public NoSpaceException(string message)
			: base(message)
		{
		}

		//serialization methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NoSpaceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NoSpaceException(string message, Exception inner)
			: base(message, inner)
		{
		}

		//custom constructors for the log entry
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NoSpaceException(string message, string logEntry)
			: base(message, logEntry)
		{
		}
	}


}
namespace CyraRa.Utility
{
	/// <summary>
	/// Collects debug info and posts it to Url when Send is called.
	/// </summary>
	public class ErrorFeedback
	{
		/// <summary>
		/// ListDictionary keeps insertion order, so Assemble renders items in the order they were
		/// added.
		/// </summary>
		ListDictionary infoFields;
		string desc;
		/// <summary>
		/// Filled by Assemble. NameValueCollection joins repeated values for one key with commas.
		/// </summary>
		NameValueCollection formParams;
		string url;
		string rawdata;
		string pingResult;

		public string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string desc;
				desc = this.desc;
				return desc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				desc = value;
			}
		}

		public string Url
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string url;
				url = this.url;
				return url;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				url = value;
			}
		}

		/// <summary>
		/// Rendered as the [Description] line inside the detail field, apart from Description,
		/// which is sent as its own field.
		/// </summary>
		internal string RawData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string rawdata;
				rawdata = this.rawdata;
				return rawdata;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				rawdata = value;
			}
		}

		/// <summary>
		/// Sent unchanged as error_02_pingResult; empty unless set.
		/// </summary>
		internal string PingResult
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string pingResult;
				pingResult = this.pingResult;
				return pingResult;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pingResult = value;
			}
		}

		/// <summary>
		/// Description starts empty, and only environment details are collected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ErrorFeedback()
		{
			desc = "";
			pingResult = "";

			rawdata = "";

			formParams = new NameValueCollection();
			infoFields = new ListDictionary();
			AddSystemInfo();
		}


		/// <summary>
		/// Builds Description from the HRESULT, the rewritten stack trace and the product version,
		/// and stores the full exception text and its source as items. The exception needs a stack
		/// trace, because Regex.Replace throws on a null input.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ErrorFeedback(Exception e)
		{
			desc = "";
			pingResult = "";
			rawdata = "";
			formParams = new NameValueCollection();
			infoFields = new ListDictionary();


			StringBuilder sb = new StringBuilder();

			string stackTrace = Regex.Replace(e.StackTrace, @"in (?<Path>.*):line (?<Line>\d*)",
				"[File]:${Path}  \n[Line]: ${Line}",
				RegexOptions.IgnoreCase | RegexOptions.Singleline);
			// Written as eight lowercase hex digits, so -2146233088 shows as 80131500.
			int iHRForEx = Marshal.GetHRForException(e);
			sb.AppendFormat(
				"[ErrCode]:{0}\n\n[Stacktrace]:{1}\n\n[Version]:{2}\n",
				iHRForEx.ToString("x8"),
				stackTrace, Application.ProductVersion);
			desc = sb.ToString();

			// Added before AddSystemInfo so these two entries lead the rendered detail list.
			infoFields.Add("Message", e.ToString());
			infoFields.Add("Source", e.Source);

			AddSystemInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ErrorFeedback(string message)
		{
			desc = "";
			pingResult = "";
			rawdata = "";
			formParams = new NameValueCollection();
			infoFields = new ListDictionary();

			desc = message;
			AddSystemInfo();
		}

		/// <summary>
		/// Overwrites an existing field instead of adding a duplicate, so it can also replace
		/// collected entries such as ProductVersion.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddItem(string field, string info)
		{
			if (infoFields.Contains(field))
				infoFields[field] = info;
			else
				infoFields.Add(field, info);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetEmailAddress(string email)
		{
			AddItem("EmailAddress", email);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFax(string fax)
		{
			AddItem("Fax", fax);
		}

		/// <summary>
		/// Records product, runtime and OS details plus one numbered entry per loaded assembly
		/// (Assembly0, Assembly1, ...). Any exception, including a duplicate key from
		/// ListDictionary.Add, is swallowed, and every entry after the failing step is left out.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddSystemInfo()
		{
			try
			{
				infoFields.Add("ProductName", Application.ProductName);
				infoFields.Add("ProductVersion", Application.ProductVersion);
				infoFields.Add("CLRVersion", Environment.Version.ToString());
				infoFields.Add("OSVersion", Environment.OSVersion.ToString());
				// The first access to ConfigManager.Instance runs its static constructor. If that
				// throws, the catch below drops the shutdown flag and the assembly list.
				Settings settings = ConfigManager.Instance.Settings;
				
				infoFields.Add("HasShutdownStart", Environment.HasShutdownStarted.ToString());

				//get all assemblies loaded
				Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
				int i = 0;
				foreach (Assembly assembly in loadedAssemblies)
				{
					infoFields.Add("Assembly"+i, assembly.FullName);
					i ++;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds the three posted fields: Description; a detail block of RawData followed by each
		/// item as "[key]: value"; and PingResult.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Assemble()
		{
			//assemble at the form params that will be posted
			StringBuilder renderedInfo = new StringBuilder();
			renderedInfo.AppendFormat("[Description]: {0}\n", rawdata);
			foreach (DictionaryEntry pair in infoFields)
			{
				renderedInfo.AppendFormat("[{0}]: {1}\n", pair.Key, pair.Value);
			}
			// Add appends rather than replaces, so a second Send on the same report sends each
			// field's values joined by commas.
			formParams.Add("error_00_ExceptionDescription", desc);
			formParams.Add("error_01_detail", renderedInfo.ToString());
			formParams.Add("error_02_pingResult", pingResult);
		}

		/// <summary>
		/// Network errors from WebClient reach the caller, and the finally block still disposes the
		/// client.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Send()
		{
			//this writes the exception to the specified URL.
			Assemble();
			WebClient client = new WebClient();
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendLine();
				// Body layout: a leading blank line, then for each field a "<name>" line followed
				// by its value.
				foreach (object key in formParams.Keys)
				{
					sb.AppendLine("<" + key.ToString() + ">");
					sb.AppendLine(formParams[key.ToString()]);
				}

				// Posts the plain-text body. The machine code is appended with "?" as hwcode,
				// which assumes Url has no query string of its own.
				client.UploadString(url + "?hwcode=" + Security.License.instance.getMachineCode(), sb.ToString());
			}
			finally
			{
				client.Dispose();
			}
		}
	}
}
namespace CyraRa.Utility
{
	/// <summary>
	/// Holds the application paths and settings.
	/// </summary>
	public sealed class ConfigManager
	{
		/// <summary>
		/// localAppDataPath is fixed at construction under the machine-wide CommonApplicationData
		/// folder.
		/// </summary>
		private string applicationPath;
		private string localAppDataPath;
		private bool nativeTerm;
		private Config.Settings settings;
		public static string CONFIGREGPATH = @"SOFTWARE\ElnoDex\OneKeyBackup\";

		/// <summary>
		/// Created once by the static constructor; the private constructor leaves no other way to
		/// get an instance.
		/// </summary>
		public static readonly ConfigManager Instance;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ConfigManager()
		{
			Instance = new ConfigManager();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ConfigManager()
		{
			nativeTerm = false;

			// backup.ini is read from this base directory, and InstallDir and PathToConfig return
			// paths under it.
			applicationPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
			settings = new Config.Settings(Path.Combine(applicationPath, "backup.ini"));
			
			this.localAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), GetAppDataSubDir());
		}

		/// <summary>
		/// Returns the shared data directory, creating it if it is missing on any call. A non-empty
		/// file name is appended; a null or empty one returns the directory itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string AppDataPath(string file)
		{
			string res = localAppDataPath;
			if (!Directory.Exists(res))
			{
				//create the dir for user
				Directory.CreateDirectory(res);
			}
			if (file != null && file.Length > 0)
				res = Path.Combine(res, file);
			return res;
		}

		/// <summary>
		/// Unlike AppDataPath, this uses the per-user LocalApplicationData folder with the same
		/// subdirectory and never creates it.
		/// </summary>
		public string LocalApplicationData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string res = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), GetAppDataSubDir());
				return res;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetAppDataSubDir()
		{
			string dir = @"Elnodex\1KeyBackup";
			return dir;
		}

		/// <summary>
		/// Reads the settings loaded at startup; a missing key yields an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSetting(string section, string key)
		{
			string value = settings.GetKeyString(section, key, "");
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveSetting(string section, string key, string value)
		{
			settings.SaveKeyString(section, key, value);
		}


		/// <summary>
		/// Opens a new Settings object on every call, separate from the cached backup.ini settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Config.Settings GetSettings(string settingsFileName)
		{
			Config.Settings settings = new Config.Settings(settingsFileName);
			return settings;
		}
		/// <summary>
		/// A null name returns the application directory. A rooted name replaces that directory
		/// entirely, as Path.Combine does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string PathToConfig(string fileName)
		{
			string res = (fileName == null) ? applicationPath : Path.Combine(applicationPath, fileName);
			return res;
		}

		public string InstallDir
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string installDir = applicationPath;
				return installDir;
			}
		}

		/// <summary>
		/// The getter always returns the same constant, and the setter ignores its value.
		/// </summary>
		public string ProductKey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string key = "1234123412341234";
				return key;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				//!!!NEVER!!!
			}
		}

		public Config.Settings Settings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				Config.Settings set = settings;
				return set;
			}
		}
		/// <summary>
		/// Held only in memory, starts false and is never written to the settings file.
		/// </summary>
		public bool AutoDeletion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool iAutoDeletion = nativeTerm;
				return iAutoDeletion;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				nativeTerm = value;
			}
		}

	} 
}

namespace CyraRa.Utility.Error
{
	/// <summary>
	/// Forwards all five constructors, including the message-plus-log-entry form, to
	/// ProcessingException.
	/// </summary>
	[Serializable]
    public class UnReadyException: ProcessingException
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnReadyException()
		{
		} 


		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnReadyException(string message)
            : base(message)
		{
		} 

        //serialization methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnReadyException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
		{
		} 

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnReadyException(string message, Exception inner)
            : base(message, inner)
		{
		} 

        //custom constructors for the log entry
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnReadyException(string message, string logEntry) : base(message, logEntry)
		{
		}
    }
	
    
}
