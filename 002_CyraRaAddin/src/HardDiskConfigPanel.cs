/*
 * A Windows Forms panel that edits a local-disk backup destination: a store folder, whether
 * backups are password-encrypted, and how many days to keep. SetInitializeData loads this panel's
 * own section of a Settings object (the section is keyed by the class name) into the controls and
 * into comparison caches. ValidateConfiguration checks the controls before SerializeSettings
 * copies the current settings file to a temporary file and writes the control values back into
 * that section. ApplyConfiguration, GetSpaceInfo and SerializeExAttachedSettings hand their work
 * to NetworkProvider. SetRestoreFlag switches to restore mode, and two links raise password events
 * for the host.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using System.Reflection;
using System.IO;

using CyraRa.Core.Providers;
using CyraRa.Core.Utility;

namespace CyraRa.Addin
{
	public class HardDiskConfigPanel : System.Windows.Forms.UserControl, IDestinationConfigPanel 
	{
        /// <summary>
        /// Raised by the password-change link; a handler that sets args.Message to "Close" makes
        /// the panel lock encryption on.
        /// </summary>
        public event CyraRa.Core.UI.ActivityEventHandler PasswordChangHandler;
        /// <summary>
        /// Raised by the feedback link, which SetInitializeData shows only when the loaded settings
        /// have encryption on.
        /// </summary>
        public event CyraRa.Core.UI.ActivityEventHandler PasswordFeedbackHandler;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.LinkLabel browse;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

		/// <summary>
		/// Settings given to SetInitializeData, null until then; SerializeSettings copies its XML
		/// file as a base and both password links read a value from it.
		/// </summary>
		private CyraRa.Utility.Config.Settings _currentSetting;

		/// <summary>
		/// 存储区名称缓存
		/// </summary>
		private string __storage_value;
		/// <summary>
		/// 备份集名称缓存
		/// </summary>
		private string __backupSetName_value;

		/// <summary>
		/// 备份任务名称
		/// </summary>
		private string _backupTaskName = "";

		/// <summary>
		/// 加密压缩标志的值
		/// </summary>
		private bool _passwordEncryption = false;
		/// <summary>
		/// 保留天数
		/// </summary>
		private int _restoreDays = 0;
		private System.Windows.Forms.PictureBox pictureBox1;

        private QuasaVex.Controls.TextBoxX mTxtStorePath;
        private QuasaVex.Controls.TextBoxX mTxtRestoreDays;
        private QuasaVex.Controls.CheckBoxX mCbxEnablePassword;
		/// <summary>
		/// Culture taken from the "Locale" setting (zh-CN when absent), used for every resource
		/// lookup and for the case-insensitive path comparisons.
		/// </summary>
		private System.Globalization.CultureInfo __pl;	//Plugin Locale
        /// <summary>
        /// rm holds general UI and error strings; rm2 below holds the password-validation messages.
        /// </summary>
        private System.Resources.ResourceManager rm;
        private System.Resources.ResourceManager rm2;

        private LinkLabel mLkbPasswordFeedback;
        private Panel panel1;
        private LinkLabel mLklPasswordChange;
        /// <summary>
        /// Set by SetRestoreFlag; switches ValidateConfiguration from change tracking to checking
        /// that the folder already holds store instances.
        /// </summary>
        private bool _restore = false;
		public HardDiskConfigPanel()
		{
			__storage_value = string.Empty;
			__backupSetName_value = string.Empty;
			_restoreDays = 0;
			_passwordEncryption = false;
			_backupTaskName = string.Empty;

			string _cultureName = CyraRa.Utility.ConfigManager.Instance.GetSetting("Locale","zh-CN");
			__pl = new CultureInfo( _cultureName,false);
            rm = new System.Resources.ResourceManager("CyraRa.Addin.FileSystemLocalDestProvider.i18n.HardDiskResource",
                    CyraRa.Utility.ResourcesAssembly.instance);
            rm2 = new System.Resources.ResourceManager("CyraRa.Addin.FileSystemLocalDestProvider.i18n.HardDiskPasswordValidation",
                CyraRa.Utility.ResourcesAssembly.instance);
            // This sets the UI culture of the whole calling thread, not just this control, and
            // must run before InitializeComponent so ApplyResources picks localized layouts and
            // texts.
            Thread.CurrentThread.CurrentUICulture = __pl;
            

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}




		#region IDestinationConfigPanel 成员
		/// <summary>
		/// 读取设置并交给网络备份提供者应用。
		/// </summary>
		/// <param name="settings">好存储级设置参数</param>
		public bool ApplyConfiguration(CyraRa.Utility.Config.Settings settings)
		{
			bool bRet = true;
			if(this.IsDisposed)
				throw new ObjectDisposedException("HardDiskConfigPanel");

			try	//2005-2-25
			{	//由于我们的UserSettings类的这个ApplyConfiguration函数传进来的参数类型改变，所以需要在这里
				//对传进来的类型做一个处理，然后传一个网络备份用的Hashtable

				Hashtable _settings = new Hashtable();
				// Each row is a key/value pair from this panel's section; a null result sends an
				// empty table, and a repeated key keeps its last value.
				string [,] _array	= settings.GetKeyAll(this.GetType().Name);
				if(_array!=null)
				{
					for(int i=0; i<_array.GetLength(0); i++)
						_settings[_array[i,0]] = _array[i,1];
				}

				NetworkProvider.ApplyConfiguration(_settings);
			}
			catch(Exception e)
			{
				// The error is logged and rethrown, so the caller sees a failed apply as an
				// exception rather than a false return.
				CyraRa.Utility.Tracer.ERROR(e.ToString());
				bRet = false;
				throw;
			}
			return bRet;
		}


		/// <summary>
		/// 清除正在使用的所有资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(!this.IsDisposed)
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
			}
			// Exceptions from base disposal are logged and swallowed.
			try
			{
				base.Dispose( disposing );
			}
			catch( Exception e)
			{
				CyraRa.Utility.Tracer.ERROR(e.ToString());
			}
		}

		/// <summary>
		/// Name of backup task
		/// </summary>
		/// <returns></returns>
		public string GetBackupTaskName()
		{
			return _backupTaskName;
		}

		private void LoadControl(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// 加载设置。
		/// </summary>
		/// <param name="settings"></param>
		public void SetInitializeData(CyraRa.Utility.Config.Settings settings)
		{
			string jobID;
			bool pe;

			if(this.IsDisposed)
				throw new ObjectDisposedException("HardDiskConfigPanel");

			_currentSetting = settings;
			if(_currentSetting!=null)
			{
				//1.1 Load Commanly configurations
				__backupSetName_value = settings.GetKeyString(this.GetType().Name,"BackupSpace",rm.GetString("DefaultBackupSpace",__pl));	//默认备份空间
				// BaseDirectory fills the path box first; a DestinationStore value below replaces
				// it.
				mTxtStorePath.Text = settings.GetKeyString(this.GetType().Name,"BaseDirectory",(string)null);		//存储点

				//存储点的调入
				jobID = settings.GetKeyString(this.GetType().Name,"DestinationStore",(string)null);
				// DestinationStore, when present, overrides BaseDirectory and also seeds the store
				// cache used to detect changes.
				if(jobID!=null)
				{
					this.mTxtStorePath.Text = jobID;
					__storage_value = jobID;
				}

				//使用加密压缩复选框设置
                pe = System.Convert.ToBoolean(settings.GetKeyString(this.GetType().Name, "PasswordEncryption", System.Boolean.TrueString));
				if(pe)
				{
					this.mCbxEnablePassword.Checked = true;
                    this.mCbxEnablePassword.Enabled = false;
                    this.mLkbPasswordFeedback.Visible = true;
                    
				}
				else
				{
                    this.mCbxEnablePassword.Checked = false;
                    
				}
				_passwordEncryption = pe;

				//保留天数设置框
                this.mTxtRestoreDays.Text = settings.GetKeyString(this.GetType().Name, "KeepDays", string.Format("{0:#####}", 7, __pl));
                // The text itself is used as the format string, so plain digits pass through, e.g.
                // "30" becomes 30; non-numeric text makes ToInt32 throw out of this method.
                _restoreDays = System.Convert.ToInt32(string.Format(this.mTxtRestoreDays.Text, "#####", __pl));
			}
		}

		/// <summary>
		/// 生成控制面板
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardDiskConfigPanel));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.browse = new System.Windows.Forms.LinkLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.mTxtStorePath = new QuasaVex.Controls.TextBoxX();
			this.mTxtRestoreDays = new QuasaVex.Controls.TextBoxX();
			this.mCbxEnablePassword = new QuasaVex.Controls.CheckBoxX();
			this.mLklPasswordChange = new System.Windows.Forms.LinkLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.mLkbPasswordFeedback = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Name = "label2";
			// 
			// browse
			// 
			this.browse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.browse, "browse");
			this.browse.Name = "browse";
			this.browse.TabStop = true;
			this.browse.UseCompatibleTextRendering = true;
			this.browse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.browse_LinkClicked);
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Name = "label4";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// mTxtStorePath
			// 
			this.mTxtStorePath.Border.Class = "TextBoxBorder";
			resources.ApplyResources(this.mTxtStorePath, "mTxtStorePath");
			this.mTxtStorePath.Name = "mTxtStorePath";
			// 
			// mTxtRestoreDays
			// 
			this.mTxtRestoreDays.Border.Class = "TextBoxBorder";
			resources.ApplyResources(this.mTxtRestoreDays, "mTxtRestoreDays");
			this.mTxtRestoreDays.Name = "mTxtRestoreDays";
			// 
			// mCbxEnablePassword
			// 
			resources.ApplyResources(this.mCbxEnablePassword, "mCbxEnablePassword");
			this.mCbxEnablePassword.Name = "mCbxEnablePassword";
			// 
			// mLklPasswordChange
			// 
			resources.ApplyResources(this.mLklPasswordChange, "mLklPasswordChange");
			this.mLklPasswordChange.Name = "mLklPasswordChange";
			this.mLklPasswordChange.TabStop = true;
			this.mLklPasswordChange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mLklPasswordChange_LinkClicked);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.mLkbPasswordFeedback);
			this.panel1.Controls.Add(this.mCbxEnablePassword);
			this.panel1.Controls.Add(this.mTxtRestoreDays);
			this.panel1.Controls.Add(this.mLklPasswordChange);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label4);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// mLkbPasswordFeedback
			// 
			resources.ApplyResources(this.mLkbPasswordFeedback, "mLkbPasswordFeedback");
			this.mLkbPasswordFeedback.Name = "mLkbPasswordFeedback";
			this.mLkbPasswordFeedback.TabStop = true;
			this.mLkbPasswordFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mLkbPasswordFeedback_LinkClicked);
			// 
			// HardDiskConfigPanel
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.mTxtStorePath);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.browse);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Name = "HardDiskConfigPanel";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.LoadControl);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void browse_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            // The dialog starts at the current path when one is typed, and the box changes only on
            // OK with a non-null directory.
            CyraRa.Core.UI.DlgDriveFolder BrowseFolder = new CyraRa.Core.UI.DlgDriveFolder();
            if (this.mTxtStorePath.Text != string.Empty)
            {
                BrowseFolder.SelectedPath = this.mTxtStorePath.Text;
            }
            if (BrowseFolder.ShowDialog() == DialogResult.OK)
            {
                DirectoryInfo PathInfo = BrowseFolder.info;
                if (PathInfo != null)
                {
                    this.mTxtStorePath.Text = PathInfo.FullName;
                }
            }
		}

		/// <summary>
		/// 获取存储点的附加设置。
		/// </summary>
		/// <returns></returns>
		public List<CyraRa.Utility.Config.Settings> SerializeExAttachedSettings()
		{
            // Passes the file name of this assembly's manifest module together with the current
            // store path.
            List<CyraRa.Utility.Config.Settings> __exAttachedSettings = NetworkProvider.SerializeExAttachedSettings(System.Reflection.Assembly.GetAssembly(this.GetType()).ManifestModule.Name, mTxtStorePath.Text);
            return __exAttachedSettings; 
		}

        
		public object SerializeSettings()
		{
			if(this.IsDisposed)
				throw new System.ObjectDisposedException("HardDiskConfigPanel");
			// GetTempFileName creates an empty file. Without current settings it is deleted, so
			// Settings gets a path with no file; otherwise the current XML overwrites it so
			// sections other than this panel's are carried over.
			string tempfile = System.IO.Path.GetTempFileName();
			if(_currentSetting==null)
			{
				System.IO.File.Delete(tempfile);
			}
			else
			{
				System.IO.File.Copy(this._currentSetting.XMLFileName,tempfile,true);
			}
			CyraRa.Utility.Config.Settings settings = new CyraRa.Utility.Config.Settings(tempfile);

			//这样写是由UserSettings的构造函数决定的，需要跟网络备份那边的Settings一样。
			
			//硬盘镜像备份插件设置节
			settings.SaveKeyString(this.GetType().Name,"BaseDirectory",mTxtStorePath.Text);	//硬盘备份点
			settings.SaveKeyString(this.GetType().Name,"BackupTask",this._backupTaskName);			//当前要创建的备份集

            settings.SaveKeyString(this.GetType().Name, "PasswordEncryption", this.mCbxEnablePassword.Checked.ToString());//是否需要密码设置
            // Same conversion as in SetInitializeData, so non-numeric KeepDays text throws here
            // unless ValidateConfiguration has rejected it first.
            settings.SaveKeyInt(this.GetType().Name, "KeepDays", System.Convert.ToInt32(string.Format(mTxtRestoreDays.Text, "#####", __pl)));

            CyraRa.Utility.Config.Settings mSetting = CyraRa.Utility.ConfigManager.Instance.Settings;

            CyraRa.Utility.Drive.DriveInfo drive = new CyraRa.Utility.Drive.DriveInfo(System.IO.Path.GetPathRoot(this.mTxtStorePath.Text));

			return settings;
		}

		/// <summary>
		/// 设置备份任务名称
		/// </summary>
		/// <param name="name"></param>
		public void SetBackupTaskName(string name)
		{
			_backupTaskName = name;
		}

		/// <summary>
		/// 获取当前使用的存储点的硬盘空间
		/// </summary>
		/// <returns></returns>
		public CyraRa.Core.Utility.SpaceInfo GetSpaceInfo(CyraRa.Utility.Config.Settings config)
		{
			if(this.IsDisposed)
				throw new System.ObjectDisposedException("HardDiskConfigPanel");
			try
			{
				// Errors are logged and rethrown.
				return NetworkProvider.GetSpaceInfo(config);
			}
			catch(System.Exception e)
			{
				CyraRa.Utility.Tracer.ERROR(e.ToString());
				throw;
			}
		}

		/// <summary>
		/// 验证输入的数据的正确性
		/// </summary>
		/// <returns>输入是否正确</returns>
		public bool ValidateConfiguration(Hashtable ruleConfig, string instanceID, string instanceName, bool passwordSetting)
		{
			bool bRet = true;

			if(this.IsDisposed)
				throw new ObjectDisposedException("HardDiskConfigPanel");

			try	//2005-2-25
			{
                // Checks run in order and stop at the first failure: password set when encryption
                // is checked, folder exists, KeepDays at least 1, path not a store-root location.
                if (this.mCbxEnablePassword.Checked == true && passwordSetting == false)
				{
					MessageBox.Show(rm2.GetString("Error5", __pl), rm.GetString("Error", __pl),MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				else if(!System.IO.Directory.Exists(this.mTxtStorePath.Text))
				{
					MessageBox.Show(rm.GetString("Error8", __pl), rm.GetString("Error2",__pl),MessageBoxButtons.OK, MessageBoxIcon.Error);
					// A missing folder also clears the path box.
					this.mTxtStorePath.Text = string.Empty;//Error8-2005-4-15
					return false;
				}
					//判断是否为正确的整数
				else
				{
					bool is_true = true;

					try
					{
                        // "0" or "-3" fails the range test and "abc" throws here and is caught;
                        // either way the box is reset to "7", selected and focused.
                        int aaa = System.Convert.ToInt32(string.Format(this.mTxtRestoreDays.Text, "#####", __pl));
						if(aaa < 1)
							is_true = false;
					}catch(System.Exception)
					{
						is_true = false;
					}
					if(is_true == false)
					{
						MessageBox.Show(rm.GetString("Error14", __pl), rm.GetString("Error2",__pl),MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.mTxtRestoreDays.Text = string.Format("{0:#####}", 7, __pl);
                        this.mTxtRestoreDays.SelectAll();
                        this.mTxtRestoreDays.Focus();
                        return false;
					}

					//判断目标存储区是否为保留点
                        int index = this.mTxtStorePath.Text.IndexOf(CyraRa.Core.RewritableFileStore2.kStoreRoot);
					// Only a match of kStoreRoot after the first character of the path is
					// rejected.
					if(index > 0)
					{
						MessageBox.Show(rm.GetString("Error13", __pl), rm.GetString("Error2",__pl),MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

				}

				if(this._restore)
				{
                    // In restore mode the folder must already contain at least one store instance;
                    // this message uses a separate resource set and no explicit culture.
                    Hashtable datainstance = NetworkProvider.GetExistingStoreInstanceNamesEx(this.mTxtStorePath.Text);
					if(datainstance.Count == 0)
					{
						System.Resources.ResourceManager _rMgr = new System.Resources.ResourceManager("CyraRa.Addin.FileSystemLocalDestProvider.i18n.Resource",CyraRa.Utility.ResourcesAssembly.instance);
						MessageBox.Show(_rMgr.GetString("Error"), _rMgr.GetString("StoreName"));
						return false;
					}
				}
				else
				{
					// Case-insensitive under the plugin culture: with the cache at "D:\Backup" and
					// the box at "d:\backup", and the same set name, nothing changes. A different
					// path or set name resets RuleName to RuleBackupOld and refreshes both caches.
					if((instanceName != string.Empty) && !(string.Compare(this.__storage_value,this.mTxtStorePath.Text,true,__pl)==0 &&
						string.Compare(this.__backupSetName_value,instanceName,true,__pl)==0))
					{//存储或备份集发生了变化：刷新缓存
						ruleConfig["RuleName"] = ruleConfig["RuleBackupOld"];
						__storage_value = this.mTxtStorePath.Text;				//原存储信息刷新
						__backupSetName_value = this._backupTaskName;
					}
				}

				// With no task name yet, one is built from a ConfigStrings format filled with
				// instanceName.
				if(this._backupTaskName.Length==0)
				{
					StringBuilder taskName = new StringBuilder();
					taskName.AppendFormat(ConfigStrings.gXNR0iyyM(1958), instanceName);
					_backupTaskName = taskName.ToString();
				}
			}
			catch(System.Exception e)
			{
				// Unlike ApplyConfiguration, an unexpected error here is shown to the user and
				// reported as false, not rethrown.
				MessageBox.Show(String.Format(rm.GetString("Error7"),e.Message), rm.GetString("Error2",__pl),MessageBoxButtons.OK, MessageBoxIcon.Error);
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// Reads and writes the same field as GetBackupTaskName and SetBackupTaskName.
		/// </summary>
		public string JobName{
			get{
				return _backupTaskName;
			}
			set
			{
				_backupTaskName = value;
			}
		}
		public void SetRestoreFlag(bool flag)
		{
			this._restore = flag;
			// Passing false later does not show the panel again.
			if(this._restore)
			{
				panel1.Visible = false;
			}
		}
        private void mLklPasswordChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Does nothing when no handler is subscribed.
            if (null == this.PasswordChangHandler)
            {
                return;
            }
            string _use = string.Empty;
            if (null != this._currentSetting)
            {
                // Reads the NetworkProvider.CONFIG_UseName key through the two-argument overload,
                // with an empty string when settings were never loaded.
                _use = this._currentSetting.GetKeyString(NetworkProvider.CONFIG_UseName, string.Empty);
            }
            CyraRa.Core.UI.ActivityEventArgs args = new CyraRa.Core.UI.ActivityEventArgs(_use);
            this.PasswordChangHandler(this, args);
            // "Close" from the handler locks encryption on, matching the state SetInitializeData
            // sets for encrypted settings, then calls SerializeSettings, which needs KeepDays text
            // that parses as an integer.
            if ("Close" == args.Message)
            {
                this.mCbxEnablePassword.Checked = true;
                this.mCbxEnablePassword.Enabled = false;
                this.SerializeSettings();
            }
        }

        /// <summary>
        /// Same subscriber check and value lookup as the change link, but it reads no reply from
        /// the event arguments.
        /// </summary>
        private void mLkbPasswordFeedback_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (null == this.PasswordFeedbackHandler)
            {
                return;
            }
            string _use = string.Empty;
            if (null != this._currentSetting)
            {
                _use = this._currentSetting.GetKeyString(NetworkProvider.CONFIG_UseName, string.Empty);
            }
            this.PasswordFeedbackHandler(this, new CyraRa.Core.UI.ActivityEventArgs(_use));
        }
	}
}
