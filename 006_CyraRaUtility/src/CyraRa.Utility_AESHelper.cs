/*
 * Encrypts and decrypts whole files with Triple DES, streaming 1024-byte chunks through a
 * CryptoStream, and prepares the key material. GenerateKeyAndInit derives a 24-byte key from a
 * password and returns the salt array as the IV, and Encrypt and Decrypt must receive the same
 * pair. After a full pass both file methods zero the caller's key and IV arrays, so a fresh pair
 * is needed for each call. MD5 turns a string into a hex digest, and GetKeyFromEmailComputerName
 * slices 8 bytes out of a digest.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace CyraRa.Utility {
    class CryptoHelper
    {
        private const string algorithmName = "3DES";

        /// <summary>
        /// Serves as the derived key length; 24 bytes is the three-key Triple DES size.
        /// </summary>
        private const int initVectorSize = 24;
        private const int passwordSize = 27;
        private const int bufferSize = 64;
        private const int saltSize = 8;
        private const int keySize = 7;

        public CryptoHelper()
        {
        }


        internal void Decrypt(string inFile, string outFile, byte[] key, byte[] init)
        {
            Stream infile = new FileStream(inFile, FileMode.Open,
                                  FileAccess.Read);
            Stream outfile = new FileStream(outFile, FileMode.Create,
                                   FileAccess.Write);
            SymmetricAlgorithm cryptoAlg = SymmetricAlgorithm.Create("3DES");

            try
            {
                // Setting Key throws for a weak key or for a length other than 16 or 24 bytes, and
                // IV must be 8 bytes.
                cryptoAlg.Key = key;
                cryptoAlg.IV = init;

                CryptoStream encStream = new CryptoStream(outfile,
                                            cryptoAlg.CreateDecryptor(),
                                            CryptoStreamMode.Write);

                byte[] bytearrayinput = new byte[1024];
                int length;

                do
                {
                    length = infile.Read(bytearrayinput, 0, 1024);
                    encStream.Write(bytearrayinput, 0, length);
                }
                while (length > 0);

                // Decrypts the last block and removes its padding; a wrong key or IV usually fails
                // here with a CryptographicException.
                encStream.FlushFinalBlock();

                // Runs only when every step above succeeded, and from here on the caller's arrays
                // hold zeros.
                Array.Clear(key, 0, key.Length);
                Array.Clear(init, 0, init.Length);

                encStream.Clear();
                encStream.Close();

                infile.Close();
                outfile.Close();
            }
            finally
            {
                if (cryptoAlg != null)
                    ((IDisposable)cryptoAlg).Dispose();
            }
        }

        internal void Encrypt(string inFile, string outFile, byte[] key, byte[] init)
        {
            Stream infile = new FileStream(inFile, FileMode.Open,
                                  FileAccess.Read);
            Stream outfile = new FileStream(outFile, FileMode.Create,
                                   FileAccess.Write);
            SymmetricAlgorithm cryptoAlg = SymmetricAlgorithm.Create("TripleDES");

            try
            {
                cryptoAlg.Key = key;
                cryptoAlg.IV = init;

                CryptoStream encStream = new CryptoStream(infile,
                                            cryptoAlg.CreateEncryptor(),
                                            CryptoStreamMode.Read);
                byte[] bytearrayinput = new byte[1024];
                int length;

                do
                {
                    // In read mode the CryptoStream emits the padded final block once input runs
                    // out, so no FlushFinalBlock call is needed.
                    length = encStream.Read(bytearrayinput, 0, 1024);
                    outfile.Write(bytearrayinput, 0, length);
                }
                while (length > 0);

                outfile.Flush();

                Array.Clear(key, 0, key.Length);
                Array.Clear(init, 0, init.Length);

                encStream.Clear();
                encStream.Close();

                infile.Close();
                outfile.Close();
            }
            finally
            {
                if (cryptoAlg != null)
                    ((IDisposable)cryptoAlg).Dispose();
            }
        }

        /// <summary>
        /// The same array is both the PasswordDeriveBytes salt and the returned IV. Key is 24 bytes
        /// derived with SHA1 over 200 iterations, so one password always yields the same pair.
        /// </summary>
        internal static void GenerateKeyAndInit(string password, out byte[] Key, out byte[] Init)
        {
            Init = GenerateSalt();

            // create 24 byte encryption key
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(password, Init);
            pdb.HashName = "SHA1";
            pdb.IterationCount = 200;

            Key = pdb.GetBytes(initVectorSize);
        }


        internal static byte[] GenerateSalt()
        {
            int length = 0;

            byte[] Seeds = HEX.HexToByteArray("0000000000000000", out length);

            return Seeds;
        }

        internal static byte[] GenerateKey()
        {
            int length = 0;

            byte[] Seeds = HEX.HexToByteArray("KEY_PLACEHOLDER", out length);

            return Seeds;
        }

        /// <summary>
        /// Copies 8 bytes starting at offset 7, so aydigest needs at least 15 bytes; for a 16-byte
        /// MD5 digest that is bytes 7 to 14.
        /// </summary>
        internal byte[] GetKeyFromEmailComputerName(byte[] aydigest)
        {
            byte[] key = new byte[keySize + 1];

            Array.Copy(aydigest, 7, key, 0, keySize + 1);

            return key;
        }

        /// <summary>
        /// ASCII encoding turns each non-ASCII character into '?' before hashing, so strings that
        /// differ only in those characters give the same digest.
        /// </summary>
        internal static string MD5(string strSource)
        {
            byte[] xbufferr = System.Text.Encoding.ASCII.GetBytes(strSource);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] hashByte = md5.ComputeHash(xbufferr);
            string result = HEX.ByteArrayToHex(hashByte);

            return result;
        }
    }
}
