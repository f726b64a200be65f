/*
 * Computes an MD5 checksum of a file as a shortened Base64 string, then turns that checksum into a
 * file name or a nested relative path.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;

namespace CyraRa.Utility {
	public sealed class FileCRC	{

		/// <summary>
		/// A single provider is shared by all callers, so CalculateStream locks on it around
		/// ComputeHash.
		/// </summary>
		private static MD5CryptoServiceProvider crcGenerator = new MD5CryptoServiceProvider();
        
		private static string CalculateStream(Stream stream) {
      byte[] hash = null;
      lock (crcGenerator) {
        try {
          hash = crcGenerator.ComputeHash(stream);
        } catch (Exception ex) {
          Tracer.ERROR(ex.ToString());
        }
			}
			Trace.Assert(hash != null);
			string result = Convert.ToBase64String(hash);
      // A 16-byte MD5 gives 24 Base64 characters ending in "==", and cutting the last two leaves
      // 22.
      string s = result.Substring(0, result.Length - 2);
			return s;
		}

		public static string Calculate(string filePath) {
			using(Stream stream = File.OpenRead(filePath)) {
				string result = CalculateStream(stream);
				stream.Close();
				return result;
			}
		}

    private static string FromPathString(string s) {
      string ss = s.Replace('_', '/');
      return ss;
    }

    public static string ToFileName(string checksum) {
      string ss = checksum.Replace('/', '_');
      return ss;
    }

    /// <summary>
    /// Each lowercase letter gets a '_' prefix, so the path stays distinct on case-insensitive file
    /// systems. A separator follows every breakupCount source characters except the last, so "aB3c"
    /// with 2 gives "_aB\3_c".
    /// </summary>
    public static string ToPathString(string crc, int breakupCount) {
      string s = ToFileName(crc);
      StringBuilder builder = new StringBuilder();
      for (int i = 0; i < s.Length; i++) {
        char c = s[i];
        if (char.IsLetter(c) && char.IsLower(c)) {
          builder.Append("_");
          builder.Append(c);
        } else {
          builder.Append(c);
        }
        if (i % breakupCount == (breakupCount - 1) && i < s.Length - 1) {
          builder.Append(Path.DirectorySeparatorChar);
        }
      }
      return builder.ToString();
    }
	}
}
