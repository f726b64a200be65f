/*
 * Translates between placeholder path names held in PathMap and real folder locations or display
 * labels. GetSpecialPath resolves a placeholder to a folder through Environment special folders,
 * OLKUtils or PathMap values, and passes unknown names through unchanged; SpecialPathNameFromPath
 * goes the other way for six folders. GetFriendlyName and GetSourcePathFriendlyName look up
 * localized labels in a resource set, using the culture named by the UICulture setting. CSIDLPath
 * reads folder values from the current user's Explorer shell-folders registry key and keeps them
 * in a static cache that all callers share.
 */
using System;
using System.Text;
using System.Collections;
using System.Globalization;
using Microsoft.Win32;
using System.IO;
using System.Resources;

namespace CyraRa.Utility
    {
    /// <summary>
    /// Summary description for SpecialPaths.
    /// </summary>
    public class SpecialPaths
        {
        #region base functions

        // base functions

        static Hashtable SpecialPathCache;

        /// <summary>
        /// Builds the shared cache once, before any static member runs, so CSIDLPath can read and
        /// write it without a null check.
        /// </summary>
        static SpecialPaths()
            {
            SpecialPathCache = new Hashtable();
            }

        /// <summary>
        /// The private constructor prevents instances; every member is static.
        /// </summary>
        private SpecialPaths()
            {
            }

        /// <summary>
        /// CSIDLPath gets the path associated with the name, calling the registry
        /// if need be
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static string CSIDLPath(string keyName)
            {
            // A cached entry is returned as it is, including a null that was stored when the
            // registry had no value of that name.
            if (SpecialPathCache.ContainsKey(keyName))
                return (string)SpecialPathCache[keyName];

            // Stays empty when the key cannot be opened or the read fails; those outcomes are not
            // cached, so the next call tries the registry again.
            string val = "";
            try
                {
                // The key is opened read-only, because of the false argument, under
                // HKEY_CURRENT_USER, so the values are per user.
                RegistryKey myKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"software\microsoft\windows\currentversion\explorer\shell folders", false);
                if (myKey != null)
                    {
                    // GetValue returns null for a missing value name, so this method can return
                    // null as well as an empty string; a value that is not a string makes the cast
                    // throw, and the catch below swallows it.
                    val = (string)myKey.GetValue(keyName);
                    SpecialPathCache[keyName] = val;
                    myKey.Close();
                    }
                }
            catch
                {
                }

            return val;
            }

        /// <summary>
        /// Given a path, return a special text string. 
        /// </summary>
        /// <param name="path">The path we want a text representation of</param>
        /// <returns></returns>
        static public string GetFriendlyName(string path)
            {
            // Each call builds a new ResourceManager and CultureInfo; the culture comes from the
            // UICulture setting with en-US as the default, and an unknown culture name makes the
            // CultureInfo constructor throw.
            ResourceManager rm = new ResourceManager("CyraRa.Utility.Error.Wk2KGPeU", ResourcesAssembly.instance);
            CultureInfo ci = new CultureInfo(ConfigManager.Instance.GetSetting("UICulture", "en-US"));

            // Only an exact, case-sensitive match with one of these PathMap constants gets a
            // specific label.
            switch (path)
                {
                    // singleton paths are handled here
                case null:
                    // A null path gives an empty label rather than the product name.
                    return "";

                case PathMap.CPRoot:
                    return rm.GetString("CPDisplayName", ci);

                case PathMap.MRMOLNMail:
                    return rm.GetString("MS_Outlook", ci);

                case PathMap.MROutlookExpress:
                    return rm.GetString("OutlookExpress", ci);

                case PathMap.MRMicrosoftOutlookExp:
                    return rm.GetString("MS_Outlook_Express", ci);

                case PathMap.MRWindowsAddressBook:
                    return rm.GetString("Windows_Address_Book", ci);

                case PathMap.DocMyPictures:
                    return rm.GetString("MyPictures", ci);

                case PathMap.DocMyDocuments:
                    return rm.GetString("MyDocuments", ci);

                case PathMap.DocFavorites:
                    return rm.GetString("MyFavorites", ci);

                case PathMap.DocMyDesktop:
                    return rm.GetString("MyDesktop", ci);

                case PathMap.MROLNMail:
                    return rm.GetString("MS_Outlook_PST", ci);
                }

            // Any other path, including a real folder path, is labelled with the product name.
            return CPStrings.PRODUCTNAME;
            }

        /// <summary>
        /// Returns a friendly name for the source path in the source tree.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        static public string GetSourcePathFriendlyName(string path)
            {
            ResourceManager rm = new ResourceManager("CyraRa.Utility.Error.Wk2KGPeU", ResourcesAssembly.instance);
            CultureInfo ci = new CultureInfo(ConfigManager.Instance.GetSetting("UICulture", "en-US"));

            // Compared with GetFriendlyName, the tree labels add the music, Windows, Program Files
            // and WAB file entries, and leave out the CPRoot, MRMicrosoftOutlookExp and MROLNMail
            // entries.
            switch (path)
                {
                    // singleton paths are handled here
                case null:
                    // Null leaves the switch and is returned unchanged by the final return.
                    break;

                case PathMap.DocMyPictures:
                    return rm.GetString("PicturesTree", ci);

                case PathMap.DocMyDocuments:
                    return rm.GetString("DocumentsTree", ci);

                case PathMap.DocMyMusic:
                    return rm.GetString("MusicTree", ci);

                case PathMap.DocFavorites:
                    return rm.GetString("FavoritesTree", ci);

                case PathMap.DocCSIDLWindows:
                    return rm.GetString("WindowsTree", ci);

                case PathMap.DocMyDesktop:
                    return rm.GetString("DesktopTree", ci);

                case PathMap.DocCSIDLPorgramFiles:
                    return rm.GetString("ProgramFilesTree", ci);

                case PathMap.MRMOLNMail:
                    return rm.GetString("MailTree", ci);

                case PathMap.MROutlookExpress:
                    return rm.GetString("MessagesTree", ci);

                case PathMap.MRWindowsAddressBook:
                    return rm.GetString("AddressTree", ci);

                // The WAB file entry shares the AddressTree label with the address book entry.
                case PathMap.MRWabFile:
                    return rm.GetString("AddressTree", ci);
                }

            // Unmatched paths are returned as given, so callers show the raw path.
            return path;
            }

        /// <summary>
        /// GetSpecialPath gets a path, given the placeholder name that's hard
        /// coded in places like treecombo with names that are stored in the configuration files.
        /// </summary>
        /// <param name="pathName">A placeholder name found in tree control code</param>
        /// <returns></returns>
        static public string GetSpecialPath(string pathName)
            {
            string val = null;
            switch (pathName)
                {
                    // singletons
                case PathMap.DocCSIDLWindows:
                    // Taken from PathMap, unlike the other folder cases, which ask Environment.
                    val = PathMap.WindowsDirectory;
                    break;

                case PathMap.DocCSIDLSystem:
                    val = System.Environment.GetFolderPath(Environment.SpecialFolder.System);
                    break;

                case PathMap.DocCSIDLPorgramFiles:
                    val = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                    break;

                case PathMap.DocMyPictures:
                    val = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                    break;

                case PathMap.DocMyMusic:
                    val = System.Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                    break;

                case PathMap.DocMyDocuments:
                    val = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    break;

                case PathMap.DocFavorites:
                    val = System.Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
                    break;

                case PathMap.DocMyDesktop:
                    val = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    break;

                case PathMap.MROLNMail:
                    // Only the folder that holds the PST file is kept; GetDirectoryName returns
                    // null for a null path or a root, and that null leads to the exception below.
                    val = OLKUtils.GetFullPathName(OLKUtils.enumOLKType.PST_FILE);
                    val = System.IO.Path.GetDirectoryName(val);
                    break;

                case PathMap.MROutlookExpress:
                    val = OLKUtils.GetExpressMailPath();
                    break;

                case PathMap.MRWindowsAddressBook:
                    val = OLKUtils.GetWABMailPath();
                    break;

                // The per-user local application data folder plus a fixed PathMap sub-path; the
                // two cases that follow use the roaming ApplicationData folder instead.
                case PathMap.SettingsPath:
                    val = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    val = System.IO.Path.Combine(val, PathMap.SettingsSubPath);
                    break;

                case PathMap.CommonSettingsPath:
                    val = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    val = System.IO.Path.Combine(val, PathMap.CommonSettingsSubPath);
                    break;

                case PathMap.AccountCommonSettingsPath:
                    val = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    val = System.IO.Path.Combine(val, PathMap.AccountCommonSettingsSubPath);
                    break;

                default:
                    // Unknown names, such as ordinary folder paths, pass through unchanged; a null
                    // pathName matches no case and so lands here as null.
                    val = pathName;
                    break;
                }

            // A null result, whether from a null pathName or from a helper that returned null, is
            // logged as a warning and then raised as an ArgumentException.
            if (val == null)
                {
                Tracer.WARNING(String.Format(Resources.SpecialPathIdNotFound, pathName));
                throw new ArgumentException("GetSpecialPath got id" + pathName);
                }

            return val;
            }


        /// <summary>
        /// IsSpecialPath returns whether a path is marked as a user setting special path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        static public bool IsSpecialPath(string path)
            {
            // A null path throws here; the path must carry both the prefix and the postfix, and
            // either one alone returns false.
            if (path.StartsWith(PathMap.PrefixString) && path.EndsWith(PathMap.PostfixString))
                return true;
            return false;
            }

        /// <summary>
        /// Given a path, this function will return a special string that maps to
        /// that path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string SpecialPathNameFromPath(string path)
            {
            // Each check compares the whole string case-insensitively in the invariant culture, so
            // a path that differs only in letter case still maps to its placeholder, while a
            // subfolder or a trailing separator does not.
            if (string.Compare(path, Environment.GetFolderPath(Environment.SpecialFolder.System), true, CultureInfo.InvariantCulture) == 0)
                return PathMap.DocCSIDLSystem;

            if (string.Compare(path, Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), true, CultureInfo.InvariantCulture) == 0)
                return PathMap.DocCSIDLPorgramFiles;

            if (string.Compare(path, Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), true, CultureInfo.InvariantCulture) == 0)
                return PathMap.DocMyPictures;

            if (string.Compare(path, Environment.GetFolderPath(Environment.SpecialFolder.Favorites), true, CultureInfo.InvariantCulture) == 0)
                return PathMap.DocFavorites;

            if (string.Compare(path, Environment.GetFolderPath(Environment.SpecialFolder.Personal), true, CultureInfo.InvariantCulture) == 0)
                return PathMap.DocMyDocuments;

            if (string.Compare(path, Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), true, CultureInfo.InvariantCulture) == 0)
                return PathMap.DocMyDesktop;

            // Only these six folders map back; the Windows directory, music, mail and settings
            // placeholders are never produced here, and any other path is returned unchanged.
            return path;
            }
        #endregion
        }
    }
