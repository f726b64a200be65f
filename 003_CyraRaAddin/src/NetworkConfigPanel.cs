/*
 * A WinForms panel that edits a network destination's settings: a folder path, a feedback count
 * and a password flag, all kept in a Settings XML file. SetInitializeData loads saved values into
 * the controls and records the last path and task name. ValidateConfiguration checks the inputs,
 * may copy the expected storage factor into the consumed one, and fills in a default task name.
 * SerializeSettings then writes the control values into a temporary copy of the initial settings
 * file. Every public entry point refuses to run after disposal, and the two link handlers raise
 * events so the parent window can run password and feedback actions.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Resources;

using CyraRa.Core;
using CyraRa.Core.Providers;
using CyraRa.Core.UI;
using CyraRa.Core.Utility;
using CyraRa.Utility;
using CyraRa.Utility.Config;
using CyraRa.Utility.Drive;
using QuasaVex.Controls;

namespace CyraRa.Addin
{
    /// <summary>
    /// Configuration panel for a network destination.
    /// </summary>
    public class NetworkConfigPanel : UserControl, IDestinationConfigPanel
    {
        /// <summary>
        /// Built from the configured culture name in the constructor; every resource lookup and
        /// case-insensitive comparison in the panel uses it.
        /// </summary>
        private CultureInfo culture;

        #region Components
        private System.ComponentModel.Container components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private LinkLabel selectPath;
        internal System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private Settings initializeData;    /* 初始化时的配置数据 */
        private string backUpTaskName;      /* 本次备份使用的作业名 */
        /// <summary>
        /// Compared with the current path in ValidateConfiguration to decide whether the storage
        /// factors in ruleConfig must be reset.
        /// </summary>
        private string LastLocationText;    /* 上次填写的保存位置 */
        private string LastBackUpTaskName;  /* 上次填写的作业名称 */
        private PictureBox pictureBox1;
        private TextBoxX tbPahtView;
        private TextBoxX tbCount;
        private CheckBoxX checkBoxJm;
        /// <summary>
        /// Main string table for dialog text and captions; passwordrm is read only for the
        /// missing-password message.
        /// </summary>
        private ResourceManager rm;
        private ResourceManager passwordrm;
        private Panel panel1;
        private LinkLabel linkLabel;
        private int FeedbackCount;                      /* 反馈数量 */
        private bool PasswordSetting = false;           /* 是否设置过密码 */
        /// <summary>
        /// Set by SetRestoreFlag; hiding panel1 is the only effect shown here.
        /// </summary>
        private bool RestoreFlag = false;               /* 还原 */
        private LinkLabel linkLabel1;
        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// Summary Infomation
        /// Constructor for NetworkConfigPanel. Instantiates all the member variables and initializes the panel.
        /// </summary>
        public NetworkConfigPanel()
        {
            this.LastLocationText = string.Empty;
            this.LastBackUpTaskName = string.Empty;
            this.FeedbackCount = 0;
            this.PasswordSetting = false;
            this.backUpTaskName = string.Empty;

            // The culture name comes from the global ConfigManager, so the panel's language
            // follows that setting; a name CultureInfo does not know makes construction throw.
            string cultureName = ConfigManager.Instance.GetSetting(SR.Name_Config, SR.DefaultCulture);
            this.culture = new CultureInfo(cultureName, false);
            this.components = null;
            this.rm = new System.Resources.ResourceManager(SR.AssemblyName, ResourcesAssembly.instance);
            this.passwordrm = new System.Resources.ResourceManager(SR.NetworkTaskPassword, ResourcesAssembly.instance);
            // Must run before InitializeComponent, because ComponentResourceManager.ApplyResources
            // picks localized text and layout from the current UI culture; it changes the culture
            // of the whole calling thread.
            Thread.CurrentThread.CurrentUICulture = culture;

            InitializeComponent();
        }

        #region IDestinationConfigPanel	成员
        /// <summary>
        /// 向配置面板收集数据
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public bool ApplyConfiguration(CyraRa.Utility.Config.Settings settings)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(SR.NetworkObjectDisposedException);
            }
            bool bRet = true;
            try
            {
                Hashtable htSettings = new Hashtable();
                // GetKeyAll yields a two-column key/value array for the network section; each row
                // becomes a Hashtable entry, so a repeated key keeps its last value, and a null
                // result still passes an empty table to the provider.
                string[,] szSettings = settings.GetKeyAll(SR.NetworkSection);
                if (null != szSettings)
                {
                    for (int index = 0; index < szSettings.GetLength(0); index++)
                    {
                        htSettings[szSettings[index, 0]] = szSettings[index, 1];
                    }
                }

                NetworkProvider.ApplyConfiguration(htSettings);
            }
            catch (Exception e)
            {
                // The error is logged and rethrown, so callers see the exception rather than a
                // false result.
                Tracer.ERROR(e.ToString());
                bRet = false;
                throw;
            }
            return bRet;
        }

        /// <summary>
        /// Releases the unmanaged resources used by UserControl and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only container-owned components are released here; base.Dispose frees the child
            // controls, and any exception from it is logged and swallowed so Dispose itself does
            // not throw.
            if (false == this.IsDisposed && disposing && (null != components))
            {
                components.Dispose();
            }
            try
            {
                base.Dispose(disposing);
            }
            catch (Exception e)
            {
                Tracer.ERROR(e.ToString());
            }
        }

        /// <summary>
        /// 取得本次备份使用的作业名称
        /// </summary>
        /// <returns></returns>
        public string GetBackupTaskName()
        {
            return this.backUpTaskName;
        }

        /// <summary>
        /// 传入配置面板数据
        /// </summary>
        /// <param name="settings"></param>
        public void SetInitializeData(Settings settings)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(SR.NetworkObjectDisposedException);
            }
            // Kept for SerializeSettings, which copies its XML file, and for the link handlers,
            // which read names from it.
            this.initializeData = settings;

            if (null != settings)
            {
                // The task name lives in section SR.NetworkPath under an empty key, the same place
                // SerializeSettings writes backUpTaskName; the localized empty-name text is the
                // default.
                this.LastBackUpTaskName = settings.GetKeyString(SR.NetworkPath, string.Empty
                    , rm.GetString(SR.Network_BackupTaskNameEmpty, culture));
                //初始化本地路径
                {
                    // A null default tells a missing key apart from an empty one, so the text box
                    // and LastLocationText keep their values when the key is absent.
                    String strLocation = settings.GetKeyString(SR.NetworkSection, SR.NetworkPath, null);
                    if (null != strLocation)
                    {
                        this.tbPahtView.Text = strLocation;
                        this.LastLocationText = strLocation;
                    }
                }

                // A missing key counts as true, so a file without the flag shows the box checked
                // and locked; text other than true or false makes Convert.ToBoolean throw
                // FormatException.
                bool bFirstSetting = Convert.ToBoolean(settings.GetKeyString(SR.NetworkSection
                    , SR.NetworkPasswordSet, Boolean.TrueString));
                if (bFirstSetting)
                {
                    this.checkBoxJm.Checked = true;

                    // Once a password is recorded, the checkbox cannot be cleared and the feedback
                    // link is shown.
                    this.checkBoxJm.Enabled = false;
                    this.linkLabel1.Visible = true;
                }
                else
                {
                    this.checkBoxJm.Checked = false;
                }

                this.PasswordSetting = bFirstSetting;

                //反馈
                this.tbCount.Text = settings.GetKeyString(SR.NetworkSection
                    , SR.NetworkCount, string.Format(SR.FeedCount_Def, SR.FeedCount_Tail, culture));
                // The stored count is loaded into tbCount first, then read back through the same
                // Format-then-ToInt32 conversion that ValidateConfiguration and SerializeSettings
                // use, so a value that does not convert throws here.
                this.FeedbackCount = Convert.ToInt32(string.Format(this.tbCount.Text, SR.FeedCount_Tail, culture));
            }
        }
        #endregion

        /// <summary>
        /// Summary Infomation
        /// Function that handles the initialization of all panel UI components
        /// </summary>

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NetworkConfigPanel));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.selectPath = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tbPahtView = new QuasaVex.Controls.TextBoxX();
            this.tbCount = new QuasaVex.Controls.TextBoxX();
            this.checkBoxJm = new QuasaVex.Controls.CheckBoxX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Name = "label2";
            // 
            // selectPath
            // 
            this.selectPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.selectPath, "selectPath");
            this.selectPath.Name = "selectPath";
            this.selectPath.TabStop = true;
            this.selectPath.UseCompatibleTextRendering = true;
            this.selectPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectPath_LinkClicked);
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
            // tbPahtView
            // 
            this.tbPahtView.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.tbPahtView, "tbPahtView");
            this.tbPahtView.Name = "tbPahtView";
            // 
            // tbCount
            // 
            this.tbCount.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.tbCount, "tbCount");
            this.tbCount.Name = "tbCount";
            // 
            // checkBoxJm
            // 
            resources.ApplyResources(this.checkBoxJm, "checkBoxJm");
            this.checkBoxJm.Name = "checkBoxJm";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.linkLabel1);
            this.panel1.Controls.Add(this.linkLabel);
            this.panel1.Controls.Add(this.tbCount);
            this.panel1.Controls.Add(this.checkBoxJm);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // linkLabel
            // 
            resources.ApplyResources(this.linkLabel, "linkLabel");
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.TabStop = true;
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // NetworkConfigPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tbPahtView);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.selectPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Name = "NetworkConfigPanel";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void selectPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog is reused across clicks, so Reset clears the previous selection and
            // description first.
            this.folderBrowserDialog.Reset();
            this.folderBrowserDialog.Description = this.rm.GetString(SR.Network_FolderDescription, culture);
            this.folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
            // Preselects the current path so the browser opens where the user last was.
            if (string.Empty != this.tbPahtView.Text)
            {
                this.folderBrowserDialog.SelectedPath = this.tbPahtView.Text;
            }
            this.folderBrowserDialog.ShowNewFolderButton = true;

            DialogResult result = this.folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The choice is shown both in the text box and as the link text; on Cancel nothing
                // changes.
                this.tbPahtView.Text = this.folderBrowserDialog.SelectedPath;
                this.selectPath.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        public List<Settings> SerializeExAttachedSettings()
        {
            // Passes the module file name of the assembly holding this panel's type, together with
            // the current path text.
            return NetworkProvider.SerializeExAttachedSettings(System.Reflection.Assembly.GetAssembly(this.GetType()).ManifestModule.Name
                , this.tbPahtView.Text);
        }
        /// <summary>
        /// 将配置面板数据生成配置对象
        /// </summary>
        /// <returns></returns>
        public object SerializeSettings()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(SR.NetworkObjectDisposedException);
            }
            // GetTempFileName creates an empty file. Without initial data it is deleted, so
            // Settings starts with no file. Otherwise the initial XML is copied over it,
            // overwriting it, so keys this panel does not edit survive. Deleting the temp file is
            // left to whoever uses the returned object.
            string tempfilename = Path.GetTempFileName();
            if (null == this.initializeData)
            {
                File.Delete(tempfilename);
            }
            else
            {
                File.Copy(this.initializeData.XMLFileName, tempfilename, true);
            }

            Settings tempSettings = new Settings(tempfilename);

            //本地路径
            tempSettings.SaveKeyString(SR.NetworkSection
                , SR.NetworkPath, this.tbPahtView.Text);

            //作业名称
            tempSettings.SaveKeyString(SR.NetworkPath
                , string.Empty, this.backUpTaskName);

            tempSettings.SaveKeyString(SR.NetworkSection
                , SR.NetworkPasswordSet, this.checkBoxJm.Checked.ToString());

            // Throws if tbCount does not convert to an integer; ValidateConfiguration checks this
            // before serialization.
            tempSettings.SaveKeyInt(SR.NetworkSection
                , SR.NetworkCount, Convert.ToInt32(string.Format(this.tbCount.Text, SR.FeedCount_Tail, culture)));

            Settings machineSettings = ConfigManager.Instance.Settings;

            CyraRa.Utility.Drive.DriveInfo drive = new CyraRa.Utility.Drive.DriveInfo(System.IO.Path.GetPathRoot(this.tbPahtView.Text));

            return tempSettings;
        }

        /// <summary>
        /// 传入备份使用的作业名称
        /// </summary>
        /// <param name="name"></param>
        public void SetBackupTaskName(string name)
        {
            // A non-empty name here stops ValidateConfiguration from building a default name.
            this.backUpTaskName = name;
        }

        /// <summary>
        /// Summary Infomation
        /// Called from the config manager to determine space information at the destination through the network provider
        /// </summary>
        /// <param name="config"></param>
        /// <returns>The space information of the destination</returns>

        public SpaceInfo GetSpaceInfo(Settings config)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(SR.NetworkObjectDisposedException);
            }
            try
            {
                // Delegates to the provider; failures are logged and rethrown like
                // ApplyConfiguration.
                SpaceInfo spaceInfo = NetworkProvider.GetSpaceInfo(config);
                return spaceInfo;
            }
            catch (Exception e)
            {
                Tracer.ERROR(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// 验证输入数据
        /// </summary>
        /// <param name="ruleConfig"></param>
        /// <param name="instanceID"></param>
        /// <param name="instanceName"></param>
        /// <param name="passwordSetting">密码是否已经设置</param>
        /// <returns></returns>
        public bool ValidateConfiguration(Hashtable ruleConfig, string instanceID, string instanceName, bool passwordSetting)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(SR.NetworkObjectDisposedException);
            }
            bool bResult;
            try
            {
                // Checks run in this order: password, folder, count. The first failure shows a
                // message and returns false without touching ruleConfig.
                if (this.checkBoxJm.Checked && !passwordSetting)
                {
                    MessageBox.Show(this.passwordrm.GetString(SR.Network_BackupTaskPasswordEmpty, culture),
                        rm.GetString(SR.SR_VALIDATION_ERROR_CAPTION, culture),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // Directory.Exists is false for an empty path or one that cannot be reached. The
                // path is then cleared, and the link text reverts to the folder prompt.
                if (!Directory.Exists(this.tbPahtView.Text))
                {
                    MessageBox.Show(rm.GetString(SR.Network_BackupTaskNotExists, culture),
                        rm.GetString(SR.Network_BackupTaskNotExistsCaption, culture),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    this.tbPahtView.Text = string.Empty;
                    this.selectPath.Text = this.rm.GetString(SR.Network_FolderDescription, culture);
                    return false;
                }
                bool bFieldbackInt = true;
                try
                {
                    int count = Convert.ToInt32(string.Format(this.tbCount.Text, SR.FeedCount_Tail
                        , culture));
                    // The count must be at least 1. For example, "0", "-3" or "abc" all reset the
                    // box to the default text and focus it for editing.
                    if (count < 1)
                    {
                        bFieldbackInt = false;
                    }
                }
                catch (Exception)
                {
                    bFieldbackInt = false;
                }
                if (!bFieldbackInt)
                {
                    MessageBox.Show(rm.GetString(SR.Network_BackupTaskFeedBackNotInt, culture),
                        rm.GetString(SR.Network_BackupTaskFeedBackNotIntCaption),
                       MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.tbCount.Text = string.Format(SR.FeedCount_Def, SR.FeedCount_Tail, culture);
                    this.tbCount.SelectAll();
                    this.tbCount.Focus();
                    return false;
                }

                // An empty instanceName, or an unchanged path and name, leaves ruleConfig alone.
                // Both comparisons ignore case under the panel culture, so "D:\Backup" against
                // "d:\backup" with equal names counts as unchanged. Any other case copies the
                // expected factor into the consumed factor and records the path and backUpTaskName
                // as the last values.
                if ((string.Empty == instanceName)
                    || ((string.Compare(this.LastLocationText, this.tbPahtView.Text, true, this.culture) == 0)
                    //保存位置没有改变，并且作业名称没有变化
                    && (string.Compare((this.LastBackUpTaskName), instanceName, true, this.culture) == 0)))
                {
                }
                else
                {
                    ruleConfig[SR.SR_STORAGE_SPACE_CONSUMED_FACTOR] = ruleConfig[SR.SR_STORAGE_SPACE_EXPRICTED_FACTOR];

                    this.LastLocationText = this.tbPahtView.Text;
                    this.LastBackUpTaskName = this.backUpTaskName;
                }

                // Runs after the comparison above. When no name was set, the name comes from
                // formatting SR.NetworkBackupTaskName_Tail with instanceName, and
                // SerializeSettings later saves it.
                if (0 == this.backUpTaskName.Length)
                {
                    StringBuilder strTempTask = new StringBuilder();
                    strTempTask.AppendFormat(SR.NetworkBackupTaskName_Tail, instanceName);
                    this.backUpTaskName = strTempTask.ToString();
                }

                bResult = true;
            }
            catch (Exception e)
            {
                // Unexpected exceptions are shown with their message and turned into false, unlike
                // ApplyConfiguration and GetSpaceInfo, which rethrow.
                MessageBox.Show(string.Format(rm.GetString(SR.Network_BackupTaskValidFailed, culture), e.Message),
                    rm.GetString(SR.Network_BackupTaskValidFailedCaption, culture),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// 设置是否还原
        /// </summary>
        /// <param name="flag"></param>
        public void SetRestoreFlag(bool flag)
        {
            this.RestoreFlag = flag;
            // Restore mode hides panel1 with the count, checkbox and links; passing false does not
            // show it again.
            if (flag)
            {
                this.panel1.Visible = false;
            }
        }

        #region 向父窗口发送通知
        /// <summary>
        /// 设置密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Without a subscriber the click does nothing.
            if (null != this.PasswordChangHandler)
            {
                string strName = string.Empty;
                if (null != this.initializeData)
                {
                    // Read from the same section and empty key where the task name is stored.
                    strName = this.initializeData.GetKeyString(SR.NetworkPath, string.Empty);
                }
                ActivityEventArgs args = new ActivityEventArgs(strName);
                this.PasswordChangHandler(this, args);
                // The handler reports its outcome through args.Message. On success the checkbox is
                // checked and locked as SetInitializeData does for a stored flag, and
                // SerializeSettings then writes a fresh temporary copy.
                if (SR.PasswordSetSuccessfully == args.Message)
                {
                    this.checkBoxJm.Checked = true;
                    this.checkBoxJm.Enabled = false;
                    this.SerializeSettings();
                }
            }
        }

        /// <summary>
        /// 查看反馈记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (null != this.PasswordFeedbackHandler)
            {
                string strName = string.Empty;
                if (null != this.initializeData)
                {
                    // The feedback handler receives the value stored in section
                    // SR.NetworkTaskFeedBackCaption under an empty key, or an empty string before
                    // initial data is set.
                    strName = this.initializeData.GetKeyString(SR.NetworkTaskFeedBackCaption, string.Empty);
                }
                ActivityEventArgs args = new ActivityEventArgs(strName);
                this.PasswordFeedbackHandler(this, args);
            }
        }

        /// <summary>
        /// 密码修改
        /// </summary>
        public event ActivityEventHandler PasswordChangHandler;

        /// <summary>
        /// 查看反馈记录
        /// </summary>
        public event ActivityEventHandler PasswordFeedbackHandler;
        #endregion
    }
}
