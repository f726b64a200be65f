/*
 * Converts between hex text and byte arrays. Parsing skips any character that is not a hex digit
 * and drops a trailing odd digit.
 */
using System;
using System.Security.Cryptography;
using System.Globalization;

namespace CyraRa.Utility {
  internal sealed class HEX {

     private HEX() {
     }

    /// <summary>
    /// Counts hex digits anywhere in the string and returns how many whole pairs they form. Other
    /// characters are ignored, and "1 2 3" gives 1.
    /// </summary>
    internal static int CountSpaces(string s) {
      int counter = 0;
      for (int i = 0; i < s.Length; i++) {
        char c = s[i];
        if (IsHexDigit(c)) {
          counter++;
        }
      }
      if (counter % 2 != 0) {
        counter--;
      }
      return counter / 2;
    }

		/// <summary>
		/// Characters that are not hex digits are skipped and counted into spaces, and a leftover
		/// odd digit is dropped and counted too. For "0A ff 1" the digits are "0Aff1", spaces ends
		/// at 3, and the bytes are {0x0A, 0xFF}.
		/// </summary>
		internal static byte[] HexToByteArray(string s, out int spaces) {
			spaces = 0;
      string s1 = string.Empty;
			for (int i = 0; i < s.Length; i++) {
        char c = s[i];
        if (IsHexDigit(c)) {
          s1 += c;
        } else {
          spaces = spaces + 1;
        }
      }
      if (s1.Length % 2 != 0) {
        spaces = spaces + 1;
        s1 = s1.Substring(0,s1.Length - 1);
      }
      int byteCount = s1.Length / 2;
      byte[] bb = new byte[byteCount];

			int j = 0;
			for (int i = 0; i < bb.Length; i++) {
        char[] cc = new char[2];
        cc[0] = s1[j];
        cc[1] = s1[j + 1];
				string ss1 = new string(cc);
				bb[i] = StringToByte(ss1);
				j = j + 2;
			} 
			return bb;
		}

		private static byte StringToByte(string s) {
			if (s.Length > 2 || s.Length <=0) {
				throw new ArgumentException("Argument #s should be a valid HEX string");
			}
			return byte.Parse(s, NumberStyles.HexNumber);
		}

    /// <summary>
    /// Returns true for an empty string.
    /// </summary>
    internal static bool IsHexString(string s) {
      bool b = true;
      foreach (char c in s) {
        if (!IsHexDigit(c)) {
          b = false;
          break;
        }
      }
      return b;
    }

    internal static bool IsHexDigit(char c) {

      int iA = Convert.ToInt32('A');
      int i0 = Convert.ToInt32('0');
      // Uppercasing first lets a-f pass the same A-F range test.
      c = Char.ToUpper(c);
      int iTest = Convert.ToInt32(c);
      bool result;
      if (iTest >= iA && iTest < (iA + 6)) {
        result = true;
      } else if (iTest >= i0 && iTest < (i0 + 10)) {
        result = true;
      } else {
        result = false;
      }
      return result;
    }

		/// <summary>
		/// Writes two uppercase digits per byte, so {10, 255} gives "0AFF".
		/// </summary>
		public static string ByteArrayToHex(byte[] b) {
			string result = "";
			for (int i = 0; i < b.Length; i++) {
				result += b[i].ToString("X2");
			}
			return result;
		}
	}
}
