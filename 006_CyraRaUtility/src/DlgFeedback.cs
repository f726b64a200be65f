/*
 * Shows a localized dialog that collects a user's contact details and a free-text description for
 * an error report, and hands them to an ErrorFeedback object sent to a URL built from
 * configuration. Both constructors set the thread's UI culture before building the controls,
 * create the ErrorFeedback from a timestamped title or from an exception, set its URL and adjust
 * the title label. Callers can attach extra fields through AddInfo or AddItem. Clicking Send
 * copies the text boxes into the feedback, and the public Send method then submits it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CyraRa.Utility.Error;

namespace CyraRa.Utility
{
    /// <summary>
	/// Summary description for DlgFeedback.
	/// </summary>
	public class DlgFeedback : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label m_lblCompany;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtOther;
        private ErrorFeedback Feedback;
		private System.Windows.Forms.Label m_lblOther;
		private System.Windows.Forms.Label m_lblContact;
		private System.Windows.Forms.TextBox txtContact;
		private System.Windows.Forms.Button m_btnSend;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Culture named by configuration; every form resource and resource lookup in this dialog
        /// follows it.
        /// </summary>
        private System.Globalization.CultureInfo ci;
        private System.ComponentModel.Container components = null;
        private System.Resources.ResourceManager rm;
        public DlgFeedback()
        {
            components = null;
            ci = new CultureInfo(ConfigManager.Instance.GetSetting("TARGETLANGUAGE", "tl"));
            rm = new System.Resources.ResourceManager("RESOURCE_BASE_NAME", ResourcesAssembly.instance);
            // Must come before InitializeComponent so ApplyResources loads the text and layout for
            // this culture. It also changes the UI culture of the calling thread for everything
            // that runs on it afterwards.
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            InitializeComponent();
            // Without an exception, the report title is a fixed prefix followed by the current
            // local time.
            Feedback = new ErrorFeedback("Programmfehler " + DateTime.Now);
            // The feedback endpoint is the configured base address with the script name appended,
            // so the setting is expected to end with a slash.
            Feedback.Url = ConfigManager.Instance.GetSetting("FEEDBACK", "FEEDBACKURL") + "sendFeedback.php";
            SetText();
            PopulateList();
        }
        /// <summary>
        /// Same setup as the parameterless constructor, except that the feedback is built from the
        /// given exception.
        /// </summary>
        public DlgFeedback(Exception e)
        {
            components = null;
            ci = new CultureInfo(ConfigManager.Instance.GetSetting("TARGETLANGUAGE", "tl"));
            rm = new System.Resources.ResourceManager("RESOURCE_BASE_NAME", ResourcesAssembly.instance);
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            InitializeComponent();
            Feedback = new ErrorFeedback(e);
            Feedback.Url = ConfigManager.Instance.GetSetting("FEEDBACK", "FEEDBACKURL") + "sendFeedback.php";
            SetText();
            PopulateList();
        }
        /// <summary>
        /// Same effect as AddItem: both forward to the feedback, so fields added before Send is
        /// clicked travel with the report.
        /// </summary>
        public void AddInfo(string field, string info)
        {
            Feedback.AddItem(field,info);
        }
        public void AddItem(string field, string info)
        {
            Feedback.AddItem(field, info);
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
                components.Dispose();

            base.Dispose(disposing);
		}

        /// <summary>
        /// Runs after InitializeComponent, because the label text it edits comes from the form
        /// resources.
        /// </summary>
        private void SetText()
        {
            // Replaces the literal "CyraRa" in the designer title with the running application's
            // product name.
            lblTitle.Text = lblTitle.Text.Replace("CyraRa", Application.ProductName);
        }
        private void PopulateList()
        {
            ResourceManager rm = new ResourceManager(typeof(DlgFeedback));
            string s = rm.GetString("SOCounted");

            if (s != null)
            {
                int counter = s.LastIndexOf(',') + 1;
            }
        }


		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgFeedback));
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtContact = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.m_btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.m_lblCompany = new System.Windows.Forms.Label();
            this.m_lblContact = new System.Windows.Forms.Label();
            this.m_lblOther = new System.Windows.Forms.Label();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // txtContact
            // 
            resources.ApplyResources(this.txtContact, "txtContact");
            this.txtContact.Name = "txtContact";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblName.Name = "lblName";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Name = "panel1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // m_btnSend
            // 
            resources.ApplyResources(this.m_btnSend, "m_btnSend");
            this.m_btnSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnSend.Name = "m_btnSend";
            this.m_btnSend.Click += new System.EventHandler(this.m_btnSend_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // m_lblCompany
            // 
            resources.ApplyResources(this.m_lblCompany, "m_lblCompany");
            this.m_lblCompany.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblCompany.Name = "m_lblCompany";
            // 
            // m_lblContact
            // 
            resources.ApplyResources(this.m_lblContact, "m_lblContact");
            this.m_lblContact.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblContact.Name = "m_lblContact";
            // 
            // m_lblOther
            // 
            resources.ApplyResources(this.m_lblOther, "m_lblOther");
            this.m_lblOther.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblOther.Name = "m_lblOther";
            // 
            // txtOther
            // 
            resources.ApplyResources(this.txtOther, "txtOther");
            this.txtOther.Name = "txtOther";
            // 
            // DlgFeedback
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.txtOther);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtContact);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.m_lblContact);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_btnSend);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.m_lblCompany);
            this.Controls.Add(this.m_lblOther);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DlgFeedback";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// The button's DialogResult is OK, so the dialog closes with OK unless the check below
		/// changes it.
		/// </summary>
		private void m_btnSend_Click(object sender, System.EventArgs e)
		{
			// With neither a contact nor a description, the result becomes Cancel so the caller
			// can skip sending. The fields below are still copied either way.
			if(this.txtContact.Text.Length == 0 && this.txtOther.Text.Length == 0)				
				DialogResult = DialogResult.Cancel;				
			
			Feedback.SetEmailAddress(this.txtContact.Text);
			Feedback.SetFax(this.txtName.Text);
			// An empty description leaves the feedback's existing Description as it was.
			if(this.txtOther.Text.Length != 0)
				Feedback.Description = this.txtOther.Text;							
		}

		/// <summary>
		/// Submits the feedback as filled in by the constructor, AddInfo/AddItem and the Send
		/// button handler.
		/// </summary>
		public void Send(string title = null)
		{        
            CurrentFeedback.Send();			
		}

        private ErrorFeedback CurrentFeedback
        {
            get { return Feedback; }
            set { Feedback = value; }
        }
	}
}
