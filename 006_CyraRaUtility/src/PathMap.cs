using System;

namespace CyraRa.Utility
{
    /// <summary>
    /// Placeholder ids of the special folders, as stored in the configuration files. Each id is
    /// PrefixString + name + PostfixString, so SpecialPaths.IsSpecialPath can tell it from a path.
    /// </summary>
    public class PathMap
    {
        public const string PrefixString = "%";
        public const string PostfixString = "%";

        public const string CPRoot = PrefixString + "CPRoot" + PostfixString;
        public const string DocCSIDLWindows = PrefixString + "CSIDL_WINDOWS" + PostfixString;
        public const string DocCSIDLSystem = PrefixString + "CSIDL_SYSTEM" + PostfixString;
        public const string DocCSIDLPorgramFiles = PrefixString + "CSIDL_PROGRAM_FILES" + PostfixString;
        public const string DocMyPictures = PrefixString + "CSIDL_MYPICTURES" + PostfixString;
        public const string DocMyMusic = PrefixString + "CSIDL_MYMUSIC" + PostfixString;
        public const string DocMyDocuments = PrefixString + "CSIDL_PERSONAL" + PostfixString;
        public const string DocFavorites = PrefixString + "CSIDL_FAVORITES" + PostfixString;
        public const string DocMyDesktop = PrefixString + "CSIDL_DESKTOPDIRECTORY" + PostfixString;
        public const string MROLNMail = PrefixString + "OutlookPst" + PostfixString;
        public const string MRMOLNMail = PrefixString + "OutlookMail" + PostfixString;
        public const string MROutlookExpress = PrefixString + "OutlookExpress" + PostfixString;
        public const string MRMicrosoftOutlookExp = PrefixString + "MicrosoftOutlookExpress" + PostfixString;
        public const string MRWindowsAddressBook = PrefixString + "WindowsAddressBook" + PostfixString;
        public const string MRWabFile = PrefixString + "WabFile" + PostfixString;
        public const string SettingsPath = PrefixString + "SettingsPath" + PostfixString;
        public const string CommonSettingsPath = PrefixString + "CommonSettingsPath" + PostfixString;
        public const string AccountCommonSettingsPath = PrefixString + "AccountCommonSettingsPath" + PostfixString;

        public const string SettingsSubPath = @"Elnodex\1KeyBackup";
        public const string CommonSettingsSubPath = @"Elnodex\1KeyBackup\Common";
        public const string AccountCommonSettingsSubPath = @"Elnodex\1KeyBackup\Account";

        /// <summary>
        /// The Windows folder, from the windir variable; null where there is none.
        /// </summary>
        public static string WindowsDirectory
        {
            get { return Environment.GetEnvironmentVariable("windir"); }
        }

        private PathMap()
        {
        }
    }
}
