using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

using CyraRa.Utility;

namespace CyraRa.Startup
{
    /// <summary>
    /// Downloads the file at mDownLoadUrl into the program's data folder (ConfigManager.AppDataPath,
    /// under its own file name) with a progress bar, and closes when the download is done or has
    /// failed; a failure is logged with Tracer.
    /// </summary>
    public class frmProgress : Form
    {
        public string mDownLoadUrl = string.Empty;

        private ProgressBar mProgressBar;
        private Label mLabel;

        public frmProgress()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.mLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mLabel
            // 
            this.mLabel.Location = new System.Drawing.Point(12, 9);
            this.mLabel.Name = "mLabel";
            this.mLabel.Size = new System.Drawing.Size(360, 20);
            this.mLabel.Text = "正在下载新版本...";
            // 
            // mProgressBar
            // 
            this.mProgressBar.Location = new System.Drawing.Point(12, 32);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Size = new System.Drawing.Size(360, 23);
            // 
            // frmProgress
            // 
            this.ClientSize = new System.Drawing.Size(384, 67);
            this.Controls.Add(this.mProgressBar);
            this.Controls.Add(this.mLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "升级";
            this.ResumeLayout(false);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                Uri uri = new Uri(mDownLoadUrl.Trim());
                WebClient client = new WebClientNoKeepAlive();
                client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                client.DownloadFileAsync(uri, ConfigManager.Instance.AppDataPath(Path.GetFileName(uri.LocalPath)));
            }
            catch (Exception ex)
            {
                Tracer.ERROR("download exception - " + ex.Message);
                Close();
            }
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            mProgressBar.Value = e.ProgressPercentage;
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
                Tracer.ERROR("download exception - " + mDownLoadUrl + " - " + e.Error.Message);
            ((WebClient)sender).Dispose();
            Close();
        }
    }
}
