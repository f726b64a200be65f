/*
 * Shows a progress dialog that other threads drive through Begin, SetProgress, SetCaption, GoTo
 * and End. Each of these blocks until OnLoad has signalled, then marshals its work onto the UI
 * thread with Invoke. Closing the form sets stopEvent, and workers poll that event through
 * Aborting. Bar updates also refresh the title with a percentage appended to the caption that was
 * captured when the bar was initialized.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace CyraRa.Utility
{
	public class DlgProgress : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set once in OnLoad, so callers never Invoke before the window handle exists.
		/// </summary>
		private System.Threading.ManualResetEvent statusInitEvent;
		/// <summary>
		/// Manual-reset, so once closing starts every later Aborting check reports true.
		/// </summary>
		private System.Threading.ManualResetEvent stopEvent;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ProgressBar sbarProgress;
		private System.Windows.Forms.Label lblCaption;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.PictureBox pbStop;
		private bool stopped;
		private string caption_general;

		public DlgProgress()
		{
			components = null;
			caption_general = "";

			statusInitEvent = new ManualResetEvent(false);
			stopEvent = new ManualResetEvent(false);
			// True until the form starts closing, so End acts only before that point and does
			// nothing afterward.
			stopped = true;

			InitializeComponent();
		}

		private void RequestStopThread()
		{
			stopEvent.Set();
		}

		public void Begin(int minimum, int maximum)
		{
			// Enables Cancel and the control box that OnLoad hid, then resets the bar to the given
			// range.
			statusInitEvent.WaitOne();
			Invoke(new MethodInvoker(delegate() { Init_MemberVariables(minimum, maximum); }));
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			// Exceptions from base disposal are logged and swallowed rather than rethrown.
			try
			{
				base.Dispose( disposing );
			}
			catch (Exception e)
			{
				Tracer.ERROR(e.ToString());
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgProgress));
			this.sbarProgress = new System.Windows.Forms.ProgressBar();
			this.lblCaption = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pbStop = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pbStop)).BeginInit();
			this.SuspendLayout();
			// 
			// sbarProgress
			// 
			resources.ApplyResources(this.sbarProgress, "sbarProgress");
			this.sbarProgress.Name = "sbarProgress";
			// 
			// lblCaption
			// 
			resources.ApplyResources(this.lblCaption, "lblCaption");
			this.lblCaption.Name = "lblCaption";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// pbStop
			// 
			resources.ApplyResources(this.pbStop, "pbStop");
			this.pbStop.Name = "pbStop";
			this.pbStop.TabStop = false;
			// 
			// DlgProgress
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.pbStop);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.sbarProgress);
			this.Controls.Add(this.lblCaption);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgProgress";
			((System.ComponentModel.ISupportInitialize)(this.pbStop)).EndInit();
			this.ResumeLayout(false);

		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// The flag is cleared before the stop request, so a later End skips closing again.
			stopped = false;
			RequestStopThread();

			base.OnClosing (e);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			ControlBox = false;
			statusInitEvent.Set();
		}

		private void Init_Controls()
		{
			btnCancel.Enabled = true;
			ControlBox = true;
		}

		private void Init_MemberVariables(int minimum, int maximum)
		{
			Init_Controls();

			Init_ProgressBar(minimum, maximum);
		}

		private delegate void SetProgressCallback(int minimum, int maximum);
		public void SetProgress(int minimum, int maximum)
		{
			statusInitEvent.WaitOne();
			object[] parameters = new object[2];
			parameters[0] = minimum;
			parameters[1] = maximum;
			Invoke(new SetProgressCallback(Init_ProgressBar), parameters);
		}

		public bool Aborting
		{
			get
			{
				// A zero timeout makes this a non-blocking check.
				return stopEvent.WaitOne(0, false);
			}
		}

		// for anynous dg calling remotely
		private void EndProgress()
		{
			Close();
		}

		private delegate void IncrementCallback(int value);
		private void Increment_ProgressBar(int value)
		{
			sbarProgress.Increment(value);
			Update_Dialog_Text();
		}

		private void Init_ProgressBar(int minimum, int maximum)
		{
			sbarProgress.Minimum = minimum;
			sbarProgress.Maximum = maximum;
			sbarProgress.Value = minimum;
			// Stores the current title as the base text that Update_Dialog_Text adds the
			// percentage to.
			caption_general = this.Text;
		}

		private delegate void SetMsgCallback(string text);
		public void SetCaption(string text)
		{
			statusInitEvent.WaitOne();
			object[] parameters = new object[1];
			parameters[0] = text;
			Invoke(new SetMsgCallback(SetLabelText), parameters);
		}

		private void SetLabelText(string text)
		{
			lblCaption.Text = text;
		}

		private delegate void GoToCallback(int val);
		public void GoTo(int val)
		{
			statusInitEvent.WaitOne();
			object[] parameters = new object[1];
			parameters[0] = val;
            Invoke(new GoToCallback(GoTo_ProgressBar), parameters);
		}

		private void GoTo_ProgressBar(int val)
		{
			sbarProgress.Value = val;
			Update_Dialog_Text();
		}

		public void End()
		{
			// Closes the form once, only while closing has not begun.
			statusInitEvent.WaitOne();
			if (stopped)
				Invoke(new MethodInvoker(EndProgress));
		}

		private void Update_Dialog_Text()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgProgress));
            // The percentage is Value*100 over the range. For example, min 0, max 200 and value 50
            // give 25, which is formatted through the "$this" resource string.
            this.Text = caption_general + String.Format(resources.GetString("$this"), sbarProgress.Value*100/(sbarProgress.Maximum-sbarProgress.Minimum));
		}
	}
}
