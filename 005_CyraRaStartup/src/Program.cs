/*
 * Checks a server for a newer version, offers to install it, then starts the main program. The
 * constructor builds the query URL from registry values and configuration. startup calls
 * checkUpdate, which stores the download address that is handed to frmProgress if the user
 * accepts.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Net;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using CyraRa.Utility;
 
namespace CyraRa.Startup
{
    class Program
    {
        [STAThread]
        static void  Main(string[] args)
        {
            Launcher laun = new Launcher();
            laun.startup();

        }
    }

    public class Launcher
    {
        public Launcher()
        {
            // Installed version and product type come from the local-machine registry key named by
            // ConfigManager; missing values become empty strings.
            using (Microsoft.Win32.RegistryKey config = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH))
            {
                mInstalledVersion = (string)config.GetValue("installedVersion", "");
                mProductType = (string)config.GetValue("productType", "");
            }

            mURL = ConfigManager.Instance.GetSetting("Behavior", "ServUrl") + "/version.jsp";
            mLang = ConfigManager.Instance.GetSetting("Behavior", "lang");
            // Keeps any query string already in the server URL: "&" is appended if it contains
            // "?", otherwise "?" starts the query.
            if (mURL.IndexOf("?") > 0)
                mURL += "&";
            else
                mURL += "?";

            // With version 2.1, product type "pro" and lang "en", the URL ends in
            // "version.jsp?version=2.1&producttype=pro&lang=en".
            mURL = string.Format("{0}version={1}&producttype={2}&lang={3}", mURL, mInstalledVersion, mProductType, mLang);
        }

        /// <summary>
        /// Returns true only when the reply starts with "url:", keeping the remainder as the
        /// download address; any exception is logged and gives false.
        /// </summary>
        public bool checkUpdate()
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(mURL);
                req.Timeout = 5000;
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                System.IO.Stream stream = resp.GetResponseStream();
                byte[] data = new byte[1024];
                StringBuilder sb = new StringBuilder();
                StringWriter sr = new StringWriter(sb);
                MemoryStream strem = new MemoryStream();

                int ret = 0;
                // Buffers the whole response in 1024-byte chunks until Read returns zero, then
                // rewinds so the text is read from the start.
                while (true)
                {
                    ret = stream.Read(data, 0, 1024);
                    strem.Write(data, 0, ret);
                    if (ret <= 0)
                        break;
                }

                strem.Seek(0, SeekOrigin.Begin);
                StreamReader reader = new StreamReader(strem);
                string str = reader.ReadToEnd();

                if (str.StartsWith("url:"))
                {
                    mDownLoadUrl = str.Substring(4);
                    return true;
                }

            }
            catch (System.Net.WebException ex)
            {
                Tracer.ERROR("update version exception -Status =" + ex.Status + ",Error:" + ex.Message);
            }
            catch (Exception ex)
            {
                Tracer.ERROR("update version exception - " + ex.Message);
            }

            return false;
        }

        public void startup()
        {
            if (checkUpdate())
            {
                if (DialogResult.Yes == MessageBox.Show("有新版本需要更新，是否现在就执行升级?", "提示", MessageBoxButtons.YesNo))
                {
                    // ShowDialog is modal, so the launch below waits until the download window
                    // closes.
                    frmProgress p = new frmProgress();
                    p.mDownLoadUrl = mDownLoadUrl;
                    p.ShowDialog();
                }
            }

            // Runs with "/s" whether or not an update was found or accepted.
            ProcessStartInfo process = new ProcessStartInfo(ConfigManager.Instance.PathToConfig("CyraRa.exe"));
            process.Arguments = "/s";
            process.ErrorDialog = true;
            process.UseShellExecute = true;
            System.Diagnostics.Process.Start(process);

        }

        private string mURL;
        private string mDownLoadUrl = string.Empty;
        private string mInstalledVersion;
        private string mProductType = "";
        private string mLang = "";
    }
}
