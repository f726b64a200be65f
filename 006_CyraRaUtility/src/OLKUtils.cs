/*
 * Finds the current user's mail-store locations and prunes dated backup folders. GetFullPathName
 * walks the mail profiles through the ProfMan wrapper and picks the default profile. It reads one
 * property from the first provider of a matching service, and falls back to a computed path or a
 * fixed label when anything throws. GetExpressMailPath and GetWABMailPath each read one value
 * under HKEY_CURRENT_USER and return null, logging a warning, when nothing is found. CleanFolder
 * recurses through a directory tree and deletes subfolders whose names begin with a date older
 * than a given number of days. All members are static and share no state.
 */
using System;
using System.Security.Principal;
using System.Management;
using System.Security.AccessControl;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic;
using System.Drawing.Imaging;
using System.Management.Instrumentation;
using System.Diagnostics.SymbolStore;
using ProfMan;

namespace CyraRa.Utility
{
    #region Classes

    #region OLKUtils
    [CLSCompliant(false)]
    public class OLKUtils
    {
        #region Enums
        public enum enumOLKType
        {
            PST_FILE,
            DISPLAY_NAME
        }

        public enum enumOLKItemType
        {
            OL_IPOD = 0,
            OL_PST,
            OL_NOT
        }
        #endregion Enums

        #region Methods
        #region Public Methods

        /// <summary>
        /// The private constructor prevents instances, since every member is static.
        /// </summary>
        private OLKUtils()
        { }

        /// <summary>
        /// Returns the property selected by type from the default profile's matching service, or
        /// null when no service matches. In that case no warning is logged. Only an exception
        /// triggers the fallbacks in the catch block.
        /// </summary>
        public static string GetFullPathName(enumOLKType type)
        {
            string retVal = null;
            ProfMan.Profiles profs = null;
            ProfMan.Profile defaultProf = null;

            try
            {              
                profs = new ProfMan.ProfilesClass();
                defaultProf = profs.DefaultProfile;

                // ProfMan collections are indexed from 1, so the loop runs from 1 to Count
                // inclusive.
                for (int i = 1; i <= profs.Count; i++)
                {
                    ProfMan.Profile prof = profs[i];

                    // Each profile name is printed before the default check, so every profile is
                    // listed even though only the default one is examined.
                    Console.WriteLine("Profile: {0}", prof.Name);

                    // only the default profile is examined.
                    if (0 != string.Compare(defaultProf.Name, prof.Name, true) || !prof.Default)
                        continue;

                    Services servs = prof.Services;

                    for (int j = 1; j <= servs.Count; j++)
                    {
                        ProfMan.Service serv = servs[j];
                        int displayNameTag = 0x3001001E;    // PR_DISPLAY_NAME_A
                        int pstPathTag = 0x6700001E;        // PR_PST_PATH

                        // A service qualifies only when its name equals one of the two literals
                        // (case-sensitive compare) and its ResourceFlags equal 33. The property is
                        // then read from its first provider, Providers[1].
                        if ((0 == string.Compare(serv.ServiceName, "LocalMsg_ost_LocalPath")
                            || (0 == string.Compare(serv.ServiceName, "@1111060f910b754a92191fe3b259e01e-1")))
                            && (33 == serv.ResourceFlags))
                        {
                            switch (type)
                            {
                                case enumOLKType.DISPLAY_NAME:
                                    retVal = (string)serv.Providers[1].ProfSect[displayNameTag];
                                    break;
                                case enumOLKType.PST_FILE:
                                    retVal = (string)serv.Providers[1].ProfSect[pstPathTag];
                                    break;
                                default:
                                    retVal = null;
                                    break;
                            }
                            // This break exits only the services loop. The profile loop goes on,
                            // but later profiles are skipped unless they also pass the default
                            // check.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                switch (type)
                {
                    case enumOLKType.PST_FILE:
                        Tracer.WARNING("失敗! Try to calculate PST file full path! The kind of error is : " + ex.ToString());
                        retVal = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                        retVal = Path.Combine(retVal, "Microsoft", "Outlook");
                        return Path.Combine(retVal, "Outlook.pst");
                    case enumOLKType.DISPLAY_NAME:
                        Tracer.WARNING("失敗! Try to calculate PST file display name! The kind of error is : " + ex.ToString());
                        // The fixed label is built by concatenating two literals.
                        return @"未臨" +
                                     @"時檔案";
                    default:
                        retVal = null;
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns LocalApplicationData joined with the MachineStore registry value, or null if the
        /// key, the value or the folder is missing.
        /// </summary>
        public static string GetExpressMailPath()
        {
            string retVal = null;
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            string dbPath = null;
            RegistryKey key = null;

            try
            {
                using (key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Outlook Express\5.0\Common\ShellState"))
                {
                    if (key != null)
                    {
                        // If the value is not a string, the cast throws. The catch below logs the
                        // exception and the method returns null.
                        dbPath = (string)key.GetValue("MachineStore");

                        if ((path != null) && (dbPath != null))
                        {
                            // No separator is inserted between "\Microsoft" and the registry
                            // value. A value of "\Outlook Express" under C:\L therefore gives
                            // C:\L\Microsoft\Outlook Express.
                            retVal = String.Format(@"{0}\Microsoft{1}", path, dbPath);
                        }

                        key.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.ERROR(ex.ToString());
            }

            if (retVal == null)
            {
                Tracer.WARNING(@"Failed to find out the OE's path!");
            }

            return retVal;
        }

        public static string GetWABMailPath()
        {
            string retVal = null;
            RegistryKey key = null;

            try
            {
                using (key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\WAB\WAB4\Wab File Name"))
                {
                    if (key != null)
                    {
                        retVal = (string)key.GetValue("");

                        if (retVal != null)
                        {
                            retVal = Path.GetDirectoryName(retVal);
                        }

                        key.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.ERROR(ex.ToString());
            }

            if (retVal == null)
            {
                Tracer.WARNING(@"Failed to find out the WAB's path!");
            }

            return retVal;
        }

        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// A subfolder whose name parses as a date is treated as a backup: it is deleted when
        /// expired and never descended into. Any other subfolder is searched recursively with the
        /// same days limit. Each delete has its own catch, so one failure does not stop the scan.
        /// The outer catch ends the scan of the current level only.
        /// </summary>
        private static void CleanFolder(string path, int days)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    return;
                }
                string[] folders = Directory.GetDirectories(path);
                foreach (string folder in folders)
                {
                    DateTime dtime = default(DateTime);
                    if (IsValidDatetimeFolder(folder, ref dtime))
                    {
                        if (isModifiedExceedSpecificDays(dtime, days))
                        {
                            try
                            {
                                Tracer.VERBOSE("刪除過期備份子資料夾:" + folder.ToString());
                                Directory.Delete(folder, true);
                            }
                            catch (Exception ex)
                            {
                                Tracer.ERROR("無法刪除過期備份子資料夾:" + ex.ToString());
                            }
                        }
                        else
                        {
                            Tracer.VERBOSE("子資料夾未過期:" + folder.ToString());
                        }
                    }
                    else
                    {
                        CleanFolder(folder, days);
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.ERROR("子資料夾清除例外:" + ex.ToString());
            }
        }

        /// <summary>
        /// Compares whole elapsed days against the limit. With days = 7, a folder dated 8 days and
        /// 1 hour ago gives Days = 8 and returns true, while 7 days and 23 hours gives Days = 7 and
        /// returns false. A limit of 0 never expires anything.
        /// </summary>
        private static bool isModifiedExceedSpecificDays(DateTime lastModifiedTime, int days)
        {
            TimeSpan diffDay = DateTime.Now.Subtract(lastModifiedTime);

            if ((diffDay.Days > days) && (days != 0))   // if days == 0, do not delete old folder
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the text after the last backslash and requires its first six characters to be
        /// numeric, read as YYMMDD. For example, "240315_full" gives year 24 + 2000, month 3, day
        /// 15, and dtime becomes 2024-03-15. dtime is assigned only when the result is true. Names
        /// shorter than six characters return false.
        /// </summary>
        private static bool IsValidDatetimeFolder(string strPath, ref DateTime dtime)
        {
            bool bCheck = false;

            int nSlashIndex = strPath.LastIndexOf(@"\");
            string folderName = strPath.Substring(nSlashIndex + 1);

            if (folderName.Length >= 6)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (Char.IsNumber(folderName[i]))
                    {
                        bCheck = true;
                    }
                    else
                    {
                        bCheck = false;
                        break;
                    }
                }

                if (bCheck == true)
                {
                    int year = Convert.ToInt16(folderName.Substring(0, 2));
                    int month = Convert.ToInt16(folderName.Substring(2, 2));
                    int day = Convert.ToInt16(folderName.Substring(4, 2));

                    if (IsValidDate(year + 2000, month, day))
                    {
                        dtime = new DateTime(year + 2000, month, day);
                        bCheck = true;
                    }
                    else
                    {
                        bCheck = false;
                    }
                }
            }

            return bCheck;
        }

        /// <summary>
        /// Performs a range check only, allowing up to 31 days in every month. Because the caller
        /// adds 2000 to a two-digit year, only 2000 through 2049 pass the year test.
        /// </summary>
        private static bool IsValidDate(int year, int month, int day)
        {
            bool bDate = false;

            if (year > 1900 && year < 2050 && month > 0 && month <= 12 && day > 0 && day <= 31)
            {
                bDate = true;
            }

            return bDate;
        }
        #endregion Private Methods
        #endregion Methods
    }
    #endregion OLKUtils
    #endregion Classes
}
