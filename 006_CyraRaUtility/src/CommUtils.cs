namespace CyraRa.Utility
{
    using CyraRa.Utility.Error;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.Management;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms;

    /// <summary>
    /// Static helpers only. The private constructor blocks instances.
    /// </summary>
    public sealed class CommUtils
    {
        [DllImport("Kernel32.dll", SetLastError=true, CharSet=CharSet.Auto), SuppressUnmanagedCodeSecurity]
        private static extern bool CopyFileEx(string lpExistingFileName, string lpNewFileName, CopyProgressRoutine lpProgressRoutine, IntPtr lpData, ref bool pbCancel, int dwCopyFlags);
        private CommUtils()
        {
        }

        /// <summary>
        /// Checks the store folder. It shows a warning when baseDir already contains a "BMU"
        /// subfolder. Any failure is only traced, so callers never see an exception from here.
        /// </summary>
        public static void Check_BMU_Directory(string baseDir)
        {
            // Strings come from the resources assembly loaded at startup. A missing key or a
            // missing assembly ends up in the catch below.
            ResourceManager manager = new ResourceManager("CyraRa.Utility.ResourString", ResourcesAssembly.instance);
            try
            {
                string path = System.IO.Path.Combine(baseDir, "BMU");
                if (Directory.Exists(path))
                {
                    MessageBox.Show(string.Format(manager.GetString("StoreUnAvailableException"), baseDir), manager.GetString("PreFailRoution"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception exception)
            {
                Tracer.ERROR("Check_BMU_Directory : " + exception.ToString());
            }
        }

        /// <summary>
        /// With overwrite false, FileMode.CreateNew throws if destFile exists. FileShare.None keeps
        /// other readers out while the copy runs.
        /// </summary>
        public static void CopyStream(string sourceFile, string destFile, bool overwrite)
        {
            using (FileStream stream = File.OpenRead(sourceFile))
            {
                using (FileStream stream2 = new FileStream(destFile, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
                {
                    CopyStream(stream, stream2);
                }
            }
        }

        /// <summary>
        /// Copies the rest of inStream in 10240-byte chunks and returns the number of bytes copied.
        /// For example, a 25000-byte stream takes three reads (10240, 10240, 4520), then a fourth
        /// read returns 0 and the method returns 25000. Neither stream is closed here.
        /// </summary>
        public static int CopyStream(Stream inStream, Stream outStream)
        {
            byte[] buffer = new byte[10240];
            int num = 0;
            while (true)
            {
                int count = inStream.Read(buffer, 0, 10240);
                if (count == 0)
                {
                    return num;
                }
                outStream.Write(buffer, 0, count);
                num += count;
            }
        }

        /// <summary>
        /// Derives the IV and key from the password the same way Encrypt does, so a file written by
        /// Encrypt with the same password can be read back.
        /// </summary>
        public static void Decrypt(string encryptedFile, string clearFile, string password)
        {
            byte[] initVector = null;
            byte[] key = null;
            CryptoHelper.GenerateKeyAndInit(password, out key, out initVector);
            DecryptFile(encryptedFile, clearFile, initVector, key);
        }

        /// <summary>
        /// The stream is first copied to a temp file, because CryptoHelper works on file names. The
        /// writer is closed before decrypting so the file is complete and not locked. If Decrypt
        /// throws, RemoveTempFile is skipped and the temp file stays behind.
        /// </summary>
        private static void DecryptFile(Stream stream, string clearFile, byte[] initVector, byte[] key)
        {
            string tempFileName = GetTempFileName();
            FileInfo info = new FileInfo(tempFileName);
            FileStream stream2 = info.OpenWrite();
            try
            {
                CopyStream(stream, stream2);
            }
            finally
            {
                stream2.Close();
            }
            CryptoHelper encrypt = new CryptoHelper();
            encrypt.Decrypt(tempFileName, clearFile, key, initVector);
            RemoveTempFile(tempFileName);
        }

        private static void DecryptFile(string encryptedFile, string clearFile, byte[] initVector, byte[] key)
        {
            CryptoHelper encrypt = new CryptoHelper();
            encrypt.Decrypt(encryptedFile, clearFile, key, initVector);
        }

        public static string HashFromString(string valueToHash)
        {
            return CryptoHelper.MD5(valueToHash);
        }

        public static void Encrypt(string clearFile, string encryptedFile, string password)
        {
            byte[] initVector = null;
            byte[] key = null;
            CryptoHelper.GenerateKeyAndInit(password, out key, out initVector);
            EncryptFile(clearFile, encryptedFile, initVector, key);
        }

        /// <summary>
        /// Encrypts into a temp file and returns it open for reading. The caller owns the stream,
        /// and the temp file is left on disk.
        /// </summary>
        private static Stream EncryptFile(string clearFile, byte[] initVector, byte[] key)
        {
            CryptoHelper encrypt = new CryptoHelper();
            string tempFileName = GetTempFileName();
            encrypt.Encrypt(clearFile, tempFileName, key, initVector);
            FileInfo info = new FileInfo(tempFileName);
            return info.OpenRead();
        }

        private static void EncryptFile(string clearFile, string encryptFile, byte[] initVector, byte[] key)
        {
            CryptoHelper encrypt = new CryptoHelper();
            encrypt.Encrypt(clearFile, encryptFile, key, initVector);
        }

        /// <summary>
        /// Creates a zero-byte file and returns its name. Errors are traced and then rethrown
        /// unchanged.
        /// </summary>
        public static string GetTempFileName()
        {
            string tempFileName = null;
            try
            {
                tempFileName = Path.GetTempFileName();
            }
            catch (Exception exception)
            {
                Tracer.ERROR(exception.ToString());
                throw;
            }
            return tempFileName;
        }

        /// <summary>
        /// Null or empty names are ignored. Attributes are reset first so a read-only file can
        /// still be deleted. Failures are only traced, never thrown.
        /// </summary>
        public static void RemoveTempFile(string tempFile)
        {
            if ((tempFile != null) && (tempFile.Length != 0))
            {
                try
                {
                    if (File.Exists(tempFile))
                    {
                        File.SetAttributes(tempFile, FileAttributes.Normal);
                        File.Delete(tempFile);
                    }
                }
                catch (Exception exception)
                {
                    Tracer.ERROR(exception.ToString());
                }
            }
        }

        /// <summary>
        /// Splits a path at the directory separator. A UNC path gets "\\" as its own first element,
        /// so "\\srv\share\a" gives "\\", "srv", "share", "a". A trailing separator yields an empty
        /// last element. A null path throws.
        /// </summary>
        public static string[] ParsePath(string path)
        {
            char[] chArray;
            char[] chArray2;
            ArrayList list = new ArrayList();
            if (path.StartsWith(@"\\"))
            {
                list.Add(@"\\");
                chArray = new char[] { Path.DirectorySeparatorChar };
                list.AddRange(path.Substring(2).Split(chArray));
            }
            else
            {
                chArray2 = new char[] { Path.DirectorySeparatorChar };
                list.AddRange(path.Split(chArray2));
            }
            return (string[]) list.ToArray(typeof(string));
        }

        public static void CopyFile(FileInfo source, FileInfo destination)
        {
            CopyFile(source, destination, enumCopyAction.None);
        }

        public static void CopyFile(FileInfo source, FileInfo destination, enumCopyAction options)
        {
            CopyFile(source, destination, options, null);
        }

        public static void CopyFile(FileInfo source, FileInfo destination, enumCopyAction options, CopyFileCallback callback)
        {
            CopyFile(source, destination, options, callback, null);
        }

        /// <summary>
        /// Copies with CopyFileEx, optionally reporting progress to callback. The callback returns
        /// false to cancel the copy.
        /// </summary>
        public static void CopyFile(FileInfo source, FileInfo destination, enumCopyAction options, CopyFileCallback callback, object state)
        {
            CopyProgressRoutine routine;
            bool flag;
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            // Only FailIfExists, Restartable and AllowDecryptedDestination are accepted. Their
            // values go straight to CopyFileEx as dwCopyFlags, and any other bit is rejected.
            if ((options & ~(enumCopyAction.FailIfExists | enumCopyAction.Restartable | enumCopyAction.AllowDecryptedDestination)) != 0)
            {
                throw new ArgumentOutOfRangeException("options");
            }
            // Code access security checks are done before the native call, since that call
            // bypasses managed file permissions.
            new FileIOPermission(FileIOPermissionAccess.Read, source.FullName).Demand();
            new FileIOPermission(FileIOPermissionAccess.Write, destination.FullName).Demand();
            // The wrapper is kept in a local so the delegate stays referenced for the whole
            // synchronous native copy.
            routine = (callback != null) ? new CopyProgressRoutine(new CopyFileCallbackInternal(source, destination, callback, state).Routine) : null;
            flag = false;
            if (!CopyFileEx(source.FullName, destination.FullName, routine, IntPtr.Zero, ref flag, (int) options))
            {
                // Win32Exception() reads the last Win32 error, which SetLastError=true preserves.
                // A cancel from the callback also ends up here as an IOException.
                throw new IOException(new Win32Exception().Message);
            }
        }

        private class CopyFileCallbackInternal
        {
            private CopyFileCallback callback;
            private FileInfo destination;
            private FileInfo source;
            private object state;

            public CopyFileCallbackInternal(FileInfo source, FileInfo destination, CopyFileCallback callback, object state)
            {
                this.source = source;
                this.destination = destination;
                this.callback = callback;
                this.state = state;
            }

            public int Routine(long totalFileSize, long totalBytesTransferred, long streamSize, long streamBytesTransferred, int streamNumber, int callbackReason, IntPtr sourceFile, IntPtr destinationFile, IntPtr data)
            {
                // A true result maps to 0, which continues the copy, and false maps to 1, which
                // cancels it. The stream-level arguments are not passed on.
                return this.callback(this.source, this.destination, this.state, totalFileSize, totalBytesTransferred) ? 0 : 1;
            }
        }

        public delegate bool CopyFileCallback(FileInfo source, FileInfo destination, object state, long totalFileSize, long totalBytesTransferred);

        private delegate int CopyProgressRoutine(long TotalFileSize, long TotalBytesTransferred, long StreamSize, long StreamBytesTransferred, int dwStreamNumber, int dwCallbackReason, IntPtr hSourceFile, IntPtr hDestinationFile, IntPtr lpData);
    }
}
