/*
 * Shows one text message in a top-most, fading tool window placed at the lower-right of the
 * working area under the mouse cursor. The constructor applies the configured UI culture before
 * InitializeComponent so culture-specific form resources load, then positions the window. Setting
 * Message writes the label on the UI thread and, when AutoShow is true, starts the inherited
 * FadeIn. Dispose releases the components container and swallows errors from the base form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using CyraRa.Core.UI;
using CyraRa.Utility.Config;
using System.Resources;

namespace CyraRa.Utility
{
	public class BalloonAlert : FlashForm
	{		
		private System.ComponentModel.Container components = null;
		private bool autoShow;

		private delegate void MessageHandler( string message );
		private MessageHandler setMessageDelegate = null;
		private System.Windows.Forms.Label messageLabel;

		ResourceManager resourceManager = null;

		/// <summary>
		/// this ctor.
		/// </summary>
		public BalloonAlert()
		{
			// init
			this.autoShow  = true;
			components = null;
			resourceManager = new ResourceManager("CyraRa.Utility.Resources.Strings", ResourcesAssembly.instance);

			if (IsDisposed) 
			{
				throw new ObjectDisposedException("This BalloonAlert has already been disposed of," +
					"and therefore cannot be initialized.");
			}

			// This must precede InitializeComponent, because the ResourceManager built there from
			// typeof(BalloonAlert) reads label and form values for the current UI culture. It
			// changes the culture of the calling thread, not just this form.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo( CyraRa.Utility.ConfigManager.Instance.GetSetting(ShellSettings.UI_CULTURE, ShellSettings.UI_CULTURE_default) );

			InitializeComponent();
			// Runs after InitializeComponent, because the placement uses the Width and Height that
			// the loaded ClientSize gives the form.
			MoveToDesktopLowerRight();
			
			setMessageDelegate = new MessageHandler( SetMessageText );
		}
		
		/// <summary>
		/// Dispose this control.
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			if (!IsDisposed) 
			{
				try 
				{
					if(disposing && components != null) 
						components.Dispose();
				}
				finally 
				{
					try 
					{
						base.Dispose(disposing);
					} 
					catch(Exception ex) 
					{
						Tracer.ERROR(ex.ToString() );
					}
				}
			}
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BalloonAlert));
			this.messageLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.AccessibleDescription = resources.GetString("messageLabel.AccessibleDescription");
			this.messageLabel.AccessibleName = resources.GetString("messageLabel.AccessibleName");
			this.messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("messageLabel.Anchor")));
			this.messageLabel.AutoSize = ((bool)(resources.GetObject("messageLabel.AutoSize")));
			this.messageLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("messageLabel.Dock")));
			this.messageLabel.Enabled = ((bool)(resources.GetObject("messageLabel.Enabled")));
			this.messageLabel.Font = ((System.Drawing.Font)(resources.GetObject("messageLabel.Font")));
			this.messageLabel.Image = ((System.Drawing.Image)(resources.GetObject("messageLabel.Image")));
			this.messageLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("messageLabel.ImageAlign")));
			this.messageLabel.ImageIndex = ((int)(resources.GetObject("messageLabel.ImageIndex")));
			this.messageLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("messageLabel.ImeMode")));
			this.messageLabel.Location = ((System.Drawing.Point)(resources.GetObject("messageLabel.Location")));
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("messageLabel.RightToLeft")));
			this.messageLabel.Size = ((System.Drawing.Size)(resources.GetObject("messageLabel.Size")));
			this.messageLabel.TabIndex = ((int)(resources.GetObject("messageLabel.TabIndex")));
			this.messageLabel.Text = resources.GetString("messageLabel.Text");
			this.messageLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("messageLabel.TextAlign")));
			this.messageLabel.Visible = ((bool)(resources.GetObject("messageLabel.Visible")));
			// 
			// BalloonAlert
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;

			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.messageLabel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MaxOpacity = 0.9F;
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "BalloonAlert";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TopMost = true;
			this.WindowLifetime = 2500;
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// SetDestkopLocation
		/// </summary>
		private void MoveToDesktopLowerRight()
		{
			// The working area leaves out the taskbar. For example, with a working area whose
			// right edge is 1280 and bottom is 994, and a 300x100 form, the top-left corner lands
			// at (980, 894).
			Rectangle screen = Screen.GetWorkingArea(Cursor.Position);
			this.SetDesktopLocation( screen.Right  - Width , screen.Bottom - Height  );
		}

		/// <summary>
		/// Display balloon alert or not.
		/// </summary>
		[DefaultValue("True"),
			Category("Behavior"),
			Description("Whether the form appears when the Message field is changed")]
		public bool AutoShow 
		{
			get
			{
				if (IsDisposed) 
				{
					throw new ObjectDisposedException("This balloon alert has been disposed of.  " + 
						"Setting the AutoShow property is no longer allowed.");
				}
				return autoShow;
			}

			set 
			{
				if (IsDisposed) 
				{
					throw new ObjectDisposedException("This balloon alert has been disposed of.  " + 
						"Setting the AutoShow property is no longer allowed.");
				}
				autoShow = value;
			}
		}

		/// <summary>
		/// SetMessageText with string format.
		/// </summary>
		private void SetMessageText( string message )
		{
			// This writes the label directly, so callers must be on the UI thread, or the assert
			// fires.
			Trace.Assert( !InvokeRequired,"MessageText");
			messageLabel.Text = message;
			// When AutoShow is false the text still changes, but the form is not faded in.
			if (autoShow)
			{
				FadeIn();
			}
		}

		/// <summary>
		/// Message property
		/// </summary>
		[
			Description("Message displayed in the form"),
			Category("Behavior")
			]
		public string Message 
		{
			// Write-only: the text lives only in messageLabel, and there is no getter.
			set
			{
				if (IsDisposed) 
				{
					throw new ObjectDisposedException("This balloon alert has been disposed of.  " + 
						"Setting the Message property is no longer allowed.");
				}
				SetMessageText( value );
			}
		}
	}
}
