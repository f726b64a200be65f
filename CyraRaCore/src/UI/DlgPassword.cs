using System;
using System.Windows.Forms;

namespace CyraRa.Core.UI
{
	/// <summary>
	/// Asks for a job's password twice; OK is taken only when both entries match and are not empty.
	/// </summary>
	public class DlgPassword : Form
	{
		private TextBox txtPassword;
		private TextBox txtConfirm;
		private Button btnOK;
		private Button btnCancel;

		public DlgPassword()
		{
			txtPassword = new TextBox();
			txtConfirm = new TextBox();
			btnOK = new Button();
			btnCancel = new Button();

			txtPassword.SetBounds(8, 8, 276, 20);
			txtPassword.UseSystemPasswordChar = true;
			txtConfirm.SetBounds(8, 36, 276, 20);
			txtConfirm.UseSystemPasswordChar = true;
			btnOK.SetBounds(128, 64, 75, 23);
			btnOK.Text = "OK";
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.SetBounds(209, 64, 75, 23);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;

			ClientSize = new System.Drawing.Size(292, 95);
			Controls.Add(txtPassword);
			Controls.Add(txtConfirm);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Password";
		}

		public string Password
		{
			get { return txtPassword.Text; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtPassword.Text.Length > 0 && txtPassword.Text == txtConfirm.Text)
				DialogResult = DialogResult.OK;
			else
				MessageBox.Show(this, "The two passwords differ or are empty.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
