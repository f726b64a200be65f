/*
 * Opens a URL in the browser registered for the http protocol and returns the started process id.
 */
using System;
using Microsoft.Win32;

namespace CyraRa.Utility  {
	public class WebBrowser {
		public WebBrowser() {}

		private static string GetBrowserPath() {
			string s = string.Empty;
			using(RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command",false)) {
				// The command value has its quotes removed and is lowercased. Anything after the
				// last ".exe" is then cut, so arguments are dropped.
				s = regKey.GetValue(null).ToString().ToLower().Replace(@"""","");
				if (!s.EndsWith(".exe")) {
					s = s.Substring(0, s.LastIndexOf(".exe") + 4);
				}
			}
			return s;
		}

		public static int Go(string url) {
			try {
				string browserPath = GetBrowserPath();
				if(browserPath.Equals(string.Empty)) {
					browserPath = @"C:\Program Files\Internet Explorer\IEXPLORE.EXE";
				}
	
				System.Diagnostics.Process p = new System.Diagnostics.Process();
				p.StartInfo.FileName = browserPath;
				// The URL is wrapped in quotes, with any embedded quote encoded as %22.
				p.StartInfo.Arguments = url == null ? url : "\"" + url.Replace("\"", "%22") + "\"";
				p.Start();
				return p.Id;
			} catch(Exception ex) {
        // Errors are logged and rethrown.
        Tracer.ERROR(ex.ToString());
				throw;
			}
		}
	}
}
