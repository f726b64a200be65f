/*
 * Resolves assemblies the runtime cannot find by loading them from manifest resources embedded in
 * this assembly. Initialize creates one instance, which attaches its handler to the current
 * domain's AssemblyResolve event. The handler hashes the requested short name with MD5 and appends
 * the hash in Base64 to a fixed prefix to form the resource name. It then loads the resource bytes
 * as an assembly and caches it by short name. The cached assembly, or null, goes back to the
 * runtime.
 */
#pragma warning disable 1591

namespace CyraRa.Utility.Loader
{
    using System;
    using System.IO;
    using System.Text;
    using System.Reflection;
    using System.Collections;
    using System.Security.Cryptography;
    using System.Runtime.CompilerServices;

    internal class EmbeddedAssemblyResolver
    {
        /// <summary>
        /// Keyed by short name, which is the text before the first comma. It is created on the
        /// first resolve and never cleared.
        /// </summary>
        private Hashtable loadedAssemblies;
        /// <summary>
        /// Set before construction, so repeated Initialize calls attach no second handler.
        /// </summary>
        private static bool initialized = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmbeddedAssemblyResolver()
        {
            AppDomain f = AppDomain.CurrentDomain;
            f.AssemblyResolve += new ResolveEventHandler(
                OnAssemblyResolve
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            if (initialized == false)
            {
                initialized = true;
                new CyraRa.Utility.Loader.EmbeddedAssemblyResolver();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Assembly OnAssemblyResolve(
            object sender,
            ResolveEventArgs args)
        {
            if (loadedAssemblies == null)
            {
                loadedAssemblies = new Hashtable();
            }
            // Only an uncached name is looked up. A failed load leaves no entry, so the same name
            // is retried on the next request.
            if (loadedAssemblies[GetShortName(args.Name.Trim())] == null)
            {
                try
                {
                    RSACryptoServiceProvider.UseMachineKeyStore = true;
                    MD5 md5 = new MD5CryptoServiceProvider();
                    Byte[] encoded =
                            System.Text.Encoding.Unicode.GetBytes(
                            GetShortName(args.Name.Trim()));
                    String sTargetResourceName = yvZAnd2atd2Vlvum7W.JA6Y3DCD1oc9aEIvdC.MMCUcaULF(15128) +
                        Convert.ToBase64String(md5.ComputeHash(encoded));

                    Stream stream = typeof(EmbeddedAssemblyResolver).Assembly.
                        GetManifestResourceStream(sTargetResourceName);

                    if (stream != null)
                    {
                        try
                        {
                            BinaryReader reader = new BinaryReader(stream);
                            reader.BaseStream.Position = 0L;
                            Byte[] arrBytes = new byte[stream.Length];
                            reader.Read(arrBytes, 0, arrBytes.Length);
                            reader.Close();
                            Assembly assembly = System.Reflection.Assembly.Load(arrBytes);
                            // The entry is cached under the loaded assembly's own short name. If
                            // that differs from the requested one, the lookup below returns null.
                            loadedAssemblies.Add(GetShortName(assembly.FullName.Trim()), assembly);
                        }
                        catch
                        {
                            // Ignore load errors... will show up as ResolveFailure somewhere
                            // above.
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            string sEntireArgsName = "";
            string sFirstPartOfArgsName = "";
            Assembly loaded = null;
            try
            {
                sEntireArgsName = args.Name.Trim();
                sFirstPartOfArgsName = GetShortName(sEntireArgsName);
                // Returns null when nothing matching was cached, so the runtime reports the
                // resolve failure.
                if (loadedAssemblies[sFirstPartOfArgsName] != null)
                {
                    loaded = (Assembly)loadedAssemblies[sFirstPartOfArgsName];
                }
            }
            catch
            {
            }
            return loaded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private String GetShortName(string a)
        {
            string b = a.Trim();
            // For example, "A.B, Version=1.0" becomes "A.B", and a name without a comma is
            // returned trimmed.
            int c = b.IndexOf(',');
            if (c >= 0)
            {
                b = b.Substring(0, c);
            }
            return b;
        }
    }
}
