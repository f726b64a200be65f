/*
 * Shows a small, fixed-size error notice with a title, a caption and a feedback link, placed just
 * above the bottom-right corner of the screen's working area. Callers can set lbTitle and
 * lbCaption directly before showing it. Clicking the link closes the notice and opens
 * frmLicenseRegister as a modal dialog.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

#endregion

namespace CyraRa.Logic
{
    /// <summary>
    /// Summary description for FrmBalloonTrial.
    /// </summary>
    public class frmBalloonTrial : Form
    {
        private Label lbDesc;
        public Label lbCaption;
        private LinkLabel llFeedback;
        public Label lbTitle;
        private Container _container = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmBalloonTrial()
        {
            // Required for Windows Form Designer support
            _container = null;
            InitializeComponent();

            // This must come after InitializeComponent, which sets CenterParent; otherwise the
            // Location below would be ignored.
            StartPosition = FormStartPosition.Manual;
            // For example, a 1920x1040 working area and a 300x120 form put the top-left corner at
            // (1620, 890).
            Location = new Point(SystemInformation.WorkingArea.Width - Width,
                SystemInformation.WorkingArea.Height - Height - 30);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(Boolean disposing)
        {
            // _container stays null here, so normally only the base disposal runs.
            if (disposing && _container != null)
            {
                _container.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBalloonTrial));
            lbDesc = new Label();
            lbCaption = new Label();
            llFeedback = new LinkLabel();
            lbTitle = new Label();
            SuspendLayout();
            // 
            // lbDesc
            // 
            lbDesc.AutoSize = true;
            lbDesc.Location = new Point(-1, 9);
            lbDesc.Name = "lbDesc";
            lbDesc.Size = new Size(103, 13);
            lbDesc.TabIndex = 0;
            lbDesc.Text = "Resource Issue!!!";
            // 
            // lbCaption
            // 
            lbCaption.AutoSize = true;
            lbCaption.Location = new Point(2, 37);
            lbCaption.Name = "lbCaption";
            lbCaption.Size = new Size(35, 13);
            lbCaption.TabIndex = 1;
            lbCaption.Text = "label1";
            // 
            // llFeedback
            // 
            llFeedback.AutoSize = true;
            llFeedback.Location = new Point(119, 37);
            llFeedback.Name = "llFeedback";
            llFeedback.Size = new Size(79, 13);
            llFeedback.TabIndex = 2;
            llFeedback.TabStop = true;
            llFeedback.Text = "Tell us about it!";
            llFeedback.LinkClicked += llFeedback_LinkClicked;
            // 
            // lbTitle
            // 
            lbTitle.AutoSize = true;
            lbTitle.Location = new Point(98, 9);
            lbTitle.Name = "lbTitle";
            lbTitle.Size = new Size(31, 13);
            lbTitle.TabIndex = 3;
            lbTitle.Text = "Error";
            // 
            // FrmBalloonTrial
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(288, 84);
            Controls.Add(lbTitle);
            Controls.Add(llFeedback);
            Controls.Add(lbCaption);
            Controls.Add(lbDesc);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmBalloonTrial";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Error Reporting";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void llFeedback_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closing first keeps the notice from staying behind the dialog; the handler
            // continues, and ShowDialog blocks until registration is dismissed.
            Close();
            frmLicenseRegister frmLicenseRegister = new frmLicenseRegister();
            frmLicenseRegister.ShowDialog();
        }
    }
}
