#region

using System;
using System.Drawing;
using System.Windows.Forms;
using CyraRa.Utility;
using CyraRa.Utility.Security;
using Microsoft.Win32;

#endregion

namespace CyraRa.Logic
{
    /// <summary>
    /// Takes a licence key and stores it only when License accepts it for this machine.
    /// </summary>
    public class frmLicenseRegister : Form
    {
        private Label lbKey;
        private TextBox tbKey;
        private Button btnOK;
        private Button btnCancel;

        public frmLicenseRegister()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lbKey = new Label();
            tbKey = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // lbKey
            // 
            lbKey.AutoSize = true;
            lbKey.Location = new Point(12, 15);
            lbKey.Name = "lbKey";
            lbKey.Text = "Licence key:";
            // 
            // tbKey
            // 
            tbKey.Location = new Point(90, 12);
            tbKey.Name = "tbKey";
            tbKey.Size = new Size(230, 20);
            tbKey.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(164, 44);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "Register";
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(245, 44);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            // 
            // frmLicenseRegister
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(332, 79);
            Controls.Add(lbKey);
            Controls.Add(tbKey);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmLicenseRegister";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Register";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Stores the key beside the installer's values when License.isValid accepts it, and
        /// returns whether it did. A key that cannot be checked is refused.
        /// </summary>
        public bool Register(string key)
        {
            bool valid = false;
            try
            {
                valid = License.instance.isValid(key);
            }
            catch (Exception e)
            {
                Tracer.ERROR(e.ToString());
            }
            if (valid)
            {
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH, true))
                {
                    regKey.SetValue("BBT_CC_K", key);
                }
            }
            return valid;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Register(tbKey.Text.Trim()))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, "This key is not valid for this computer.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
