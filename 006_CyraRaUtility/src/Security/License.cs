namespace CyraRa.Utility.Security
{
    using Microsoft.Win32;
    using System;
    using System.Management;
    using System.Windows.Forms;

    public class License
    {
        private static string productCode = "";
        public bool Authoried;
        private int trialDays;
        private int remainingDays;
        private DateTime lastExecuteTime;
        public static License instance = new License();

        /// <summary>
        /// Reads the product type once per process. A missing value falls back to "11". A missing
        /// registry key makes OpenSubKey return null and throws here.
        /// </summary>
        static License()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH))
            {
                productCode = (string) key.GetValue("ProductType", "");
            }
            if (string.Empty == productCode)
            {
                productCode = 11.ToString();
            }
        }

        /// <summary>
        /// remainingDays starts at int.MaxValue, which means unlimited until a trial check runs.
        /// lastExecuteTime is the time of construction.
        /// </summary>
        public License()
        {
            this.Authoried = false;
            this.trialDays = 30;
            this.remainingDays = 0x7fffffff;
            this.lastExecuteTime = DateTime.Now;
        }

        /// <summary>
        /// The date is stored encrypted as yyyy-MM-dd, so only day precision is kept. This needs
        /// write access to HKLM.
        /// </summary>
        private void Write_CC_LastExecuteTime()
        {
            string str = this.lastExecuteTime.ToString("yyyy-MM-dd");
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH, true))
            {
                key.SetValue("BBT_CC_LastExecuteTime", EncryptSymmetric.Encrypto(str));
            }
        }

        /// <summary>
        /// On the first run there is no stored value, so today is written and returned. That makes
        /// the trial start on the first read.
        /// </summary>
        private string Read_CC_LastExecuteTime()
        {
            string str = string.Empty;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH))
            {
                str = key.GetValue("BBT_CC_LastExecuteTime", string.Empty).ToString();
            }
            if (string.Empty == str)
            {
                str = this.lastExecuteTime.ToString("yyyy-MM-dd");
                this.Write_CC_LastExecuteTime();
            }
            else
            {
                str = EncryptSymmetric.Decrypto(str);
            }
            return str;
        }

        /// <summary>
        /// Product code plus the serial of the first disk WMI returns. If no disk is found, only
        /// the product code is left.
        /// </summary>
        public string getMachineCode()
        {
            string serialNumber = string.Empty;
            ManagementScope scope = new ManagementScope("Root\\Cimv2");
            scope.Connect();
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new SelectQuery("Win32_DiskDrive")))
            {
                foreach (ManagementObject obj2 in searcher.Get())
                {
                    serialNumber = obj2["SerialNumber"].ToString();
                    break;
                }
            }
            return (productCode + serialNumber);
        }

        /// <summary>
        /// A stored key that matches the encrypted machine code means licensed, and the method
        /// returns int.MaxValue. Otherwise it returns 30 minus the whole days since the first run.
        /// For example, 12 days gives 18, and after 30 days the result is 0 or less.
        /// </summary>
        public int getTrialInterval()
        {
            this.remainingDays = 0x7fffffff;
            string str = string.Empty;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ConfigManager.CONFIGREGPATH))
            {
                str = key.GetValue("BBT_CC_K", string.Empty).ToString();
            }
            if (string.Empty != str)
            {
                if (EncryptSymmetric.Encrypto(this.getMachineCode()) == str)
                {
                    return this.remainingDays;
                }
                Tracer.INFO("_ccKey : " + str);
            }
            return (this.remainingDays = this.trialDays - new TimeSpan(this.lastExecuteTime.Ticks - DateTime.Parse(this.Read_CC_LastExecuteTime()).Ticks).Days);
        }

        public bool isValid(string licenseKey)
        {
            if (EncryptSymmetric.Encrypto(this.getMachineCode()) == licenseKey)
            {
                return true;
            }
            Tracer.INFO("Invalid CC_K Key : " + licenseKey);
            return false;
        }

        /// <summary>
        /// Re-runs the trial check at most once per full day since the last check. Until the first
        /// check, remainingDays is still int.MaxValue, so the result is true.
        /// </summary>
        public bool isValid()
        {
            if (new TimeSpan(DateTime.Now.Ticks - this.lastExecuteTime.Ticks).Days > 0)
            {
                this.lastExecuteTime = DateTime.Now;
                Tracer.INFO("CC_LastExecuteTime is " + this.lastExecuteTime.ToString("yyyy-MM-dd"));
                this.getTrialInterval();
            }
            if (this.remainingDays > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Throws if the product code is not an integer. The stored value is trusted as an
        /// enumProductType.
        /// </summary>
        public enumProductType getProductType()
        {
            return (enumProductType) int.Parse(productCode);
        }
    }
}
