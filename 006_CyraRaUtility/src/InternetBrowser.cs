/*
 * Reads the command registered under HKEY_CLASSES_ROOT for opening HTTP links, cuts it down to the
 * executable path, and starts that program with a quoted URL. LaunchBrowser gets the path from
 * GetDefaultBrowser, uses EXPLORER.EXE when it is empty, and logs then rethrows any failure.
 */
using System;

using Microsoft.Win32;
using System.Diagnostics;

namespace CyraRa.Utility
{
    public class InternetBrowser
    {
        /// <summary>
        /// get default browser
        /// </summary>
        /// <returns>default browser</returns>
        public static string GetDefaultBrowser()
        {
            string browser = string.Empty;
            RegistryKey key = null;

            try
            {
                key = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

                //trim off quotes
                browser = key.GetValue(null).ToString().ToLower().Replace("\"", "");
                // Example: "C:\App\app.exe" -url "%1" becomes c:\app\app.exe -url %1 after
                // lowercasing and quote removal; it doesn't end in .exe, so the text is cut just
                // after the last ".exe", giving c:\app\app.exe.
                if (!browser.EndsWith(".exe"))
                {
                    browser = browser.Substring(0, browser.LastIndexOf(".exe") + 4);
                }
            }
            finally
            {
                if (key != null) key.Dispose();
            }            
            return browser;
        }


        /// <summary>
        /// launch default browser to specific url.
        /// </summary>
        /// <param name="url">specific url address to launch</param>
        /// <returns>process id of this process, if failed the id is 0</returns>
        public static int LaunchBrowser(string url)
        {
            try
            {
                string strbrowser = GetDefaultBrowser();
                if (strbrowser.Equals(string.Empty))
                {
                    strbrowser = "EXPLORER.EXE";
                }

                Process process = new Process();
                process.StartInfo.FileName = strbrowser;
                // Wrapping the URL in quotes and encoding inner quotes as %22 keeps it one
                // argument.
                process.StartInfo.Arguments = url == null ? null : "\"" + url.Replace("\"", "%22") + "\"";

                process.Start();

                return process.Id;
            }
            catch (Exception ce)
            {
                Tracer.ERROR(ce.ToString());
                throw;
            }

        }


    }


}
