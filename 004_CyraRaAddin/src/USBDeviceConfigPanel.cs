/*
 * A configuration panel for a backup destination on a local drive. SetInitializeData fills the
 * drive list from the saved settings and then hooks drive-change notifications on the parent form.
 * ValidateConfiguration checks the user's choices and updates the drive and task names it tracks.
 * SerializeSettings writes the choices into a temporary copy of the initial settings file.
 * Applying settings and querying space are passed through to NetworkProvider. The two link labels
 * raise the panel's events so the host can handle password reset and help.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CyraRa.Addin;
using CyraRa.Core;
using CyraRa.Core.UI;
using CyraRa.Core.Utility;
using CyraRa.Utility;
using CyraRa.Utility.Config;
using CyraRa.Utility.Drive;
using QuasaVex.Controls;
using DriveInfo = CyraRa.Utility.Drive.DriveInfo;

namespace CyraRa.Addin
{
    public sealed class USBDeviceConfigPanel : UserControl, CyraRa.Core.Providers.IDestinationConfigPanel
    {
        /// <summary>
        /// Backing delegate for PasswordChangHandler, raised by the password-reset link.
        /// </summary>
        private ActivityEventHandler _passwordEventHandler;
        /// <summary>
        /// Backing delegate for PasswordFeedbackHandler, raised by the help link.
        /// </summary>
        private ActivityEventHandler _helpTraceHandler;
        /// <summary>
        /// Culture taken from the "Language/Culture" setting. It is used for every resource string
        /// lookup and for the number parsing below.
        /// </summary>
        private CultureInfo _culture;
        private System.ComponentModel.Container _components;
        private System.Windows.Forms.Label backupPathLabel;
        private System.Windows.Forms.Label cnLabel;
        private System.Windows.Forms.Label mandatoryLabel;
        private System.Windows.Forms.Label enLabel;
        private System.Windows.Forms.Label backsetNumLabel;
        private DriveInfo _lastUsedDrive;
        private System.Threading.Thread _spyThread;
        private DriveSpy _spyAddInNotify;
        private Settings _initialDataSettings;
        private string _backupTaskName;
        /// <summary>
        /// Holds a drive name, not a task name. It is set from the saved BaseDirectory and compared
        /// with the selected drive in ValidateConfiguration.
        /// </summary>
        private string _lastUsedTaskName;
        /// <summary>
        /// Starts from the "restore" key and is compared with the instance name during validation.
        /// </summary>
        private string _restoreTaskName;
        private bool _useDefaultPassword;
        private int _maxBackupDepth;
        private System.Windows.Forms.PictureBox pictureBox1;
        private QuasaVex.Controls.TextBoxX maxBackSetsPageVariateTextBox;
        private QuasaVex.Controls.ComboBoxEx backupPathComboBox;
        private QuasaVex.Controls.CheckBoxX removePasswordCheckBox;
        private ResourceManager _rmUSBConfig;
        private ResourceManager _rmCUSBDestConfigPan;
        private System.Windows.Forms.Panel helpLinkPanel;
        private System.Windows.Forms.LinkLabel pwResetLinkLabel;
        private System.Windows.Forms.LinkLabel helpLinkLabel;
        private bool _bRestore;

        /// <summary>
        /// Events are stored in explicit delegate fields so the link handlers can test for
        /// subscribers and invoke them directly.
        /// </summary>
        public event ActivityEventHandler PasswordChangHandler
        {
            add { _passwordEventHandler = (ActivityEventHandler)System.Delegate.Combine(_passwordEventHandler, value); }
            remove { _passwordEventHandler = (ActivityEventHandler)System.Delegate.Remove(_passwordEventHandler, value); }
        }
        public event ActivityEventHandler PasswordFeedbackHandler
        {
            add { _helpTraceHandler = (ActivityEventHandler)System.Delegate.Combine(_helpTraceHandler, value); }
            remove { _helpTraceHandler = (ActivityEventHandler)System.Delegate.Remove(_helpTraceHandler, value); }
        }

        public USBDeviceConfigPanel()
        {
            InitializeComponent();
            _restoreTaskName = String.Empty;
            _lastUsedTaskName = String.Empty;
            _maxBackupDepth = 0;
            _bRestore = false;
            _backupTaskName = string.Empty;
            _lastUsedDrive = null;
            _culture = new System.Globalization.CultureInfo(ConfigManager.Instance.GetSetting("Language", "Culture"), false);
            _components = null;
            _rmUSBConfig = new ResourceManager(typeof(USBDeviceConfigPanel).Namespace + ".USBResource", ResourcesAssembly.instance);
            _rmCUSBDestConfigPan = new ResourceManager(typeof(USBDeviceConfigPanel).Namespace + ".USBResource", ResourcesAssembly.instance);
            // This sets the UI culture of the whole calling thread, not just this control.
            System.Threading.Thread.CurrentThread.CurrentUICulture = _culture;
        }

        public bool ApplyConfiguration(CyraRa.Utility.Config.Settings settings)
        {
            // Each public entry point rejects calls after disposal with ObjectDisposedException.
            if (this.IsDisposed) throw new ObjectDisposedException("USBDeviceConfigPanel already disposed");
            bool ret = true;
            try
            {
                Hashtable network = new Hashtable();
                // GetKeyAll returns rows of key and value. A null result leaves the table empty,
                // which is still passed on.
                string[,] keys = settings.GetKeyAll("RemovableDiskBackup");
                if(keys != null)
                {
                    for (int i = 0; i < keys.GetLength(0); i++)
                    {
                        // A key that appears more than once keeps the value of its last row.
                        network[keys[i, 0]] = keys[i, 1];
                    }
                }
                NetworkProvider.ApplyConfiguration(network);
            }
            catch (Exception ex)
            {
                Tracer.ERROR(ex.ToString());
                ret = false;
                // The exception is logged and rethrown, so whenever this method returns normally
                // it returns true.
                throw;
            }

            return ret;
        }

        protected override void Dispose(bool disposing)
        {
            // A second Dispose call returns at once. When called from the finalizer only
            // base.Dispose runs, because of the early return inside the try.
            if (this.IsDisposed) return;
            try
            {
                if (!disposing) return;
                // Detaches the drive watcher from the parent form's window handle before the
                // control goes away.
                if (null != _spyAddInNotify) _spyAddInNotify.ReleaseHandle();
                if (null != _spyThread)
                {
                    _spyThread.Abort();
                    _spyThread.Join();
                    _spyThread = null;
                }
                if (null != _components)
                {
                    _components.Dispose();
                }
            }
            finally
            {
                try
                {
                    // base.Dispose always runs from the finally. Its own exceptions are logged and
                    // not rethrown.
                    base.Dispose(disposing);
                }
                catch (Exception ex)
                {
                    Tracer.ERROR(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Subclasses the parent form's window through DriveSpy so device notifications reach
        /// handleDeviceEvent. ParentForm must already be set, otherwise this throws
        /// NullReferenceException.
        /// </summary>
        private void startBackupDriveMonitor()
        {
            _spyAddInNotify = new DriveSpy();
            _spyAddInNotify.Notify +=new DriveEventHandler(handleDeviceEvent);
            _spyAddInNotify.AssignHandle(this.ParentForm.Handle);
        }

        public string GetBackupTaskName()
        {
            string backup = _backupTaskName;
            return backup;
        }

        /// <summary>
        /// The settings object is kept so SerializeSettings can later copy its file and the link
        /// handlers can read folders from it. A null settings still fills the drive list and starts
        /// the monitor.
        /// </summary>
        public void SetInitializeData(Settings settings)
        {
            if (this.IsDisposed) throw new ObjectDisposedException("USBDeviceConfigPanel already disposed");
            _initialDataSettings = settings;
            System.Collections.IEnumerable myEnumerable = DriveInfo.GetAllDrives();
            this.backupPathComboBox.Items.Clear();
            System.Collections.IEnumerator myEnumerator = myEnumerable.GetEnumerator();
            
            while (myEnumerator.MoveNext())
            {
                DriveInfo d = (DriveInfo)myEnumerator.Current;
                // Only fixed drives are listed, and the install directory is skipped with a
                // case-insensitive invariant comparison.
                if (
                    string.Compare(d.Name, ConfigManager.Instance.InstallDir, true, System.Globalization.CultureInfo.InvariantCulture) != 0
                    && d.DriveType == enumDriveType.FIXED)
                {
                    this.backupPathComboBox.Items.Add(d);
                }
            }
            if (null != settings)
            {
                _restoreTaskName = settings.GetKeyString("", "restore", _rmUSBConfig.GetString("defaultPassWord", _culture));
                string driveLetter = settings.GetKeyString("RemovableDiskBackup", "BaseDirectory", null);
                // A saved BaseDirectory is added to the list if missing and selected. Its name
                // seeds _lastUsedTaskName, so a later change of drive is detected during
                // validation.
                if (null != driveLetter)
                {
                    DriveInfo oldDrive = new DriveInfo(driveLetter);
                    AddDriveInfoToComboxBox(oldDrive);
                    _lastUsedTaskName = oldDrive.Name;
                }

                // The stored value defaults to "True", so a missing key means the default password
                // is used. Convert.ToBoolean throws on any text other than true or false.
                bool useDefaultPwd = System.Convert.ToBoolean(settings.GetKeyString("RemovableDiskBackup", "UseDefaultPwd", (true).ToString()));
                if (useDefaultPwd)
                {
                    // In default-password mode the check box is forced on and locked, and the help
                    // link is shown.
                    this.removePasswordCheckBox.Checked = true;
                    this.removePasswordCheckBox.Enabled = false;
                    this.helpLinkLabel.Visible = true;
                }
                else
                {
                    this.removePasswordCheckBox.Checked = false;
                }
                _useDefaultPassword = useDefaultPwd;
                this.maxBackSetsPageVariateTextBox.Text = settings.GetKeyString("RemovableDiskBackup", "MaxBackupDepth", "3");
                // The box text is used as a format string with "" and the culture as arguments.
                // Plain text such as the default "3" passes through unchanged and is then parsed.
                // Stray braces throw FormatException, which is not caught here.
                _maxBackupDepth = System.Convert.ToInt32(string.Format(this.maxBackSetsPageVariateTextBox.Text, (object)"", (object)_culture));
            }
            
            // Runs last, after the list is filled, so device events only add to a populated list.
            this.startBackupDriveMonitor();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBDeviceConfigPanel));
            this.mandatoryLabel = new System.Windows.Forms.Label();
            this.backupPathLabel = new System.Windows.Forms.Label();
            this.cnLabel = new System.Windows.Forms.Label();
            this.enLabel = new System.Windows.Forms.Label();
            this.backsetNumLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.maxBackSetsPageVariateTextBox = new QuasaVex.Controls.TextBoxX();
            this.removePasswordCheckBox = new QuasaVex.Controls.CheckBoxX();
            this.backupPathComboBox = new QuasaVex.Controls.ComboBoxEx();
            this.helpLinkPanel = new System.Windows.Forms.Panel();
            this.pwResetLinkLabel = new System.Windows.Forms.LinkLabel();
            this.helpLinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.helpLinkPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mandatoryLabel
            // 
            resources.ApplyResources(this.mandatoryLabel, "mandatoryLabel");
            this.mandatoryLabel.Name = "mandatoryLabel";
            // 
            // backupPathLabel
            // 
            resources.ApplyResources(this.backupPathLabel, "backupPathLabel");
            this.backupPathLabel.Name = "backupPathLabel";
            // 
            // cnLabel
            // 
            resources.ApplyResources(this.cnLabel, "cnLabel");
            this.cnLabel.ForeColor = System.Drawing.Color.Red;
            this.cnLabel.Name = "cnLabel";
            // 
            // enLabel
            // 
            this.enLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.enLabel, "enLabel");
            this.enLabel.Name = "enLabel";
            // 
            // backsetNumLabel
            // 
            resources.ApplyResources(this.backsetNumLabel, "backsetNumLabel");
            this.backsetNumLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.backsetNumLabel.Name = "backsetNumLabel";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // maxBackSetsPageVariateTextBox
            // 
            this.maxBackSetsPageVariateTextBox.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.maxBackSetsPageVariateTextBox, "maxBackSetsPageVariateTextBox");
            this.maxBackSetsPageVariateTextBox.Name = "maxBackSetsPageVariateTextBox";
            // 
            // removePasswordCheckBox
            // 
            resources.ApplyResources(this.removePasswordCheckBox, "removePasswordCheckBox");
            this.removePasswordCheckBox.Name = "removePasswordCheckBox";
            // 
            // backupPathComboBox
            // 
            this.backupPathComboBox.DisplayMember = "盘符名称";
            this.backupPathComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.backupPathComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.backupPathComboBox, "backupPathComboBox");
            this.backupPathComboBox.Name = "backupPathComboBox";
            // 
            // helpLinkPanel
            // 
            this.helpLinkPanel.Controls.Add(this.helpLinkLabel);
            this.helpLinkPanel.Controls.Add(this.pwResetLinkLabel);
            this.helpLinkPanel.Controls.Add(this.maxBackSetsPageVariateTextBox);
            this.helpLinkPanel.Controls.Add(this.backsetNumLabel);
            this.helpLinkPanel.Controls.Add(this.removePasswordCheckBox);
            this.helpLinkPanel.Controls.Add(this.enLabel);
            resources.ApplyResources(this.helpLinkPanel, "helpLinkPanel");
            this.helpLinkPanel.Name = "helpLinkPanel";
            // 
            // pwResetLinkLabel
            // 
            resources.ApplyResources(this.pwResetLinkLabel, "pwResetLinkLabel");
            this.pwResetLinkLabel.Name = "pwResetLinkLabel";
            this.pwResetLinkLabel.TabStop = true;
            this.pwResetLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.pwResetLinkLabel_LinkClicked);
            // 
            // helpLinkLabel
            // 
            resources.ApplyResources(this.helpLinkLabel, "helpLinkLabel");
            this.helpLinkLabel.Name = "helpLinkLabel";
            this.helpLinkLabel.TabStop = true;
            this.helpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLinkLabel_LinkClicked);
            // 
            // USBDeviceConfigPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.helpLinkPanel);
            this.Controls.Add(this.backupPathComboBox);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.backupPathLabel);
            this.Controls.Add(this.mandatoryLabel);
            this.Controls.Add(this.cnLabel);
            this.Name = "USBDeviceConfigPanel";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.helpLinkPanel.ResumeLayout(false);
            this.helpLinkPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Only Removal events are handled. The event's letter becomes a name such as "E:", and the
        /// drive is added and selected only if it reports itself as FIXED.
        /// </summary>
        private void handleDeviceEvent(object sender, DriveEventArgs e)
        {
            if (e.Event == enumDriveEvent.Removal)
            {
                StringBuilder driverName = new StringBuilder();
                driverName.AppendFormat("{0}:", e.DriveLetter);
                DriveInfo drive = new DriveInfo(driverName.ToString());

                if (drive.DriveType == enumDriveType.FIXED)
                {
                    _lastUsedDrive = drive;
                    AddDriveInfoToComboxBox(drive);
                }
            }
            return;
        }

        public List<Settings> SerializeExAttachedSettings()
        {
            // The manifest module's file name identifies this add-in to NetworkProvider. A null
            // selection throws NullReferenceException here.
            List<Settings> exAttachedSettings = NetworkProvider.SerializeExAttachedSettings(Assembly.GetAssembly(this.GetType()).ManifestModule.Name, ((DriveInfo)this.backupPathComboBox.SelectedItem).Name);
            return exAttachedSettings;
        }

        public object SerializeSettings()
        {
            if (this.IsDisposed) throw new ObjectDisposedException("USBDeviceConfigPanel already disposed");
            // GetTempFileName creates an empty file. With no initial settings it is deleted so
            // Settings starts from a missing file; otherwise the initial XML is copied over it,
            // keeping all other keys.
            string fileName = System.IO.Path.GetTempFileName();

            if (_initialDataSettings == null)
            {
                File.Delete(fileName);
            }
            else
            {
                File.Copy(_initialDataSettings.XMLFileName, fileName, true);
            }

            Settings settings = new Settings(fileName);
            // These four keys overwrite whatever the copied file held. The selected drive must not
            // be null.
            settings.SaveKeyString("RemovableDiskBackup", "BaseDirectory", ((DriveInfo)this.backupPathComboBox.SelectedItem).Name);
            settings.SaveKeyString("RemovableDiskBackup", "BackupTaskName", _backupTaskName);
            settings.SaveKeyString("RemovableDiskBackup", "UseDefaultPwd", this.removePasswordCheckBox.Checked.ToString());
            // This uses the same format-then-parse step as SetInitializeData. Text that fails
            // ValidateConfiguration would throw here instead.
            settings.SaveKeyInt("RemovableDiskBackup", "MaxBackupDepth", System.Convert.ToInt32(string.Format(this.maxBackSetsPageVariateTextBox.Text, (object)"", (object)_culture)));
            return settings; 
        }

        /// <summary>
        /// Looks the drive up by its ToString text. If there is no match it adds the drive and
        /// searches again to find the new index. Either way the drive ends up selected and listed
        /// once. Failures are only logged.
        /// </summary>
        private void AddDriveInfoToComboxBox(DriveInfo drive)
        {
            try
            {
                int itemIndex = this.backupPathComboBox.FindStringExact(drive.ToString());
                if (itemIndex == -1)
                {
                    this.backupPathComboBox.Items.Add(drive);
                    itemIndex = this.backupPathComboBox.FindStringExact(drive.ToString());
                    this.backupPathComboBox.SelectedIndex = itemIndex;
                }
                else
                {
                    this.backupPathComboBox.SelectedIndex = itemIndex;
                }
            }
            catch (Exception ex)
            {
                Tracer.ERROR(ex.ToString());
            }
        }

        public void SetBackupTaskName(string name)
        {
            _backupTaskName = name;
        }

        /// <summary>
        /// A thin guard around NetworkProvider.GetSpaceInfo. Exceptions are logged and rethrown
        /// unchanged.
        /// </summary>
        public SpaceInfo GetSpaceInfo(Settings config)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(typeof(NetworkProvider).ToString() + " already disposed");
            }
            try
            {
                return NetworkProvider.GetSpaceInfo(config);
            }
            catch (Exception ex)
            {
                Tracer.ERROR(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// The checks run in order: password mode, a selected and existing drive, then the backup
        /// count. The first failure shows a message and returns false. Any unexpected exception is
        /// shown to the user and also yields false.
        /// </summary>
        public bool ValidateConfiguration(Hashtable ruleConfig, string instanceID, string instanceName, bool passwordSetting)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(typeof(NetworkProvider).ToString() + " already disposed");
            }

            try
            {
                #region Check password

                // Default-password mode is rejected when the caller reports that no password
                // setting is present.
                if (this.removePasswordCheckBox.Checked && !passwordSetting)
                {
                    MessageBox.Show(_rmCUSBDestConfigPan.GetString("warningDefaultPasswordValidate",_culture),
                            _rmUSBConfig.GetString("Prompt Info",_culture),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    return false;
                }
                #endregion

                // No selection fails silently, without any message box.
                if (null == this.backupPathComboBox.SelectedItem) return false;
                string driveLetter = ((DriveInfo)this.backupPathComboBox.SelectedItem).Name;
                // The drive name is checked as a directory, so a drive that is listed but not
                // mounted fails here.
                if (false == Directory.Exists(driveLetter))
                {
                    MessageBox.Show(this,
                        String.Format(_rmUSBConfig.GetString("noExistDriveNameValidate", _culture), driveLetter),
                        _rmUSBConfig.GetString("Prompt Info",_culture),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                bool valid = true;
                int maxBackup;
                try
                {
                    // For example, "0" or "-2" parse but are below 1, and "abc" throws. Both cases
                    // end up in the same failure message.
                    maxBackup = System.Convert.ToInt32(string.Format(this.maxBackSetsPageVariateTextBox.Text, (object)"", (object)_culture));
                    if (maxBackup < 1)
                    {
                        valid = false;
                    }
                }
                catch (Exception)
                {
                    valid = false;
                }
                if (!valid)
                {
                    MessageBox.Show(_rmUSBConfig.GetString("MaxBackup validate",_culture),
                        _rmUSBConfig.GetString("Validation failure",_culture),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    // After the warning the box is refilled, its text selected and focus moved to
                    // it, so the user can type over it.
                    this.maxBackSetsPageVariateTextBox.Text = string.Format("{0}{1}", (object)"NetworkProvider_maxBackSetsPageVariateTextBox", (object)_culture);
                    this.maxBackSetsPageVariateTextBox.SelectAll();
                    this.maxBackSetsPageVariateTextBox.Focus();
                    return false;
                }

                // The change branch runs only for a non-empty instance name. It runs when the
                // selected drive differs from the tracked one, or the restore name differs from
                // the instance name, both compared case-insensitively. It then copies the rename
                // rule into the "latest" rule slot and records the new drive and task name.
                if (string.Empty != instanceName &&
                    ((string.Compare(_lastUsedTaskName, ((DriveInfo)this.backupPathComboBox.SelectedItem).Name, true, _culture) != 0) || 
                    (string.Compare(_restoreTaskName, instanceName, true, _culture) != 0)))
                {
                    ruleConfig["IDS_LATEST_RENAME_CONFLICT_RULE"] = ruleConfig["IDS_RENAME_CONFLICT_RULE"];
                    _lastUsedTaskName = ((DriveInfo)this.backupPathComboBox.SelectedItem).Name;
                    _restoreTaskName = _backupTaskName;
                }
                // An empty task name takes the instance name. A null instance name yields an empty
                // string through AppendFormat.
                if (_backupTaskName.Length == 0)
                {
                    StringBuilder restoreName = new StringBuilder();
                    restoreName.AppendFormat("{0}", instanceName);
                    _backupTaskName = restoreName.ToString();
                }
                return true;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(String.Format(_rmUSBConfig.GetString("ValidateConfiguration Exception", _culture), e.Message),
                       _rmUSBConfig.GetString("Prompt Info",_culture),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// A true flag hides the panel that holds the password, count and link controls. A false
        /// flag does not show it again.
        /// </summary>
        public void SetRestoreFlag(bool flag)
        {
            _bRestore = flag;
            if (flag)
            {
                helpLinkPanel.Visible = false;
            }
        }

        /// <summary>
        /// Nothing happens without a subscriber. The activity root directory is empty when no
        /// initial settings were given.
        /// </summary>
        private void helpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (null != _helpTraceHandler)
            {
                string activityRootDirectory = string.Empty;
                if (null != _initialDataSettings)
                {
                    activityRootDirectory = _initialDataSettings.GetKeyString("ActivityRootDirectory", string.Empty);
                }
                ActivityEventArgs args = new ActivityEventArgs(activityRootDirectory);
                _helpTraceHandler(this, args);
            }
        }

        /// <summary>
        /// The handler receives the backup home folder. If it sets the args' Message to
        /// "SerializeSettings", the panel switches to locked default-password mode and serializes
        /// once. The returned settings object is not kept.
        /// </summary>
        private void pwResetLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (null != _passwordEventHandler)
            {
                string backupHomeFolder = string.Empty;
                if (null != _initialDataSettings)
                {
                    backupHomeFolder = _initialDataSettings.GetKeyString("BackupHomeFolder", string.Empty);
                }
                ActivityEventArgs args = new ActivityEventArgs(backupHomeFolder);
                _passwordEventHandler(this, args);
                if ("SerializeSettings" == args.Message)
                {
                    this.removePasswordCheckBox.Checked = true;
                    this.removePasswordCheckBox.Enabled = false;
                    SerializeSettings();
                }
            }
        }

    }
}
