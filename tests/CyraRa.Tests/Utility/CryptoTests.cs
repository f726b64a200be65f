using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using CyraRa.Utility;
using CyraRa.Utility.Security;
using Xunit;

namespace CyraRa.Tests.Utility
{
	[Collection("Utility")]
	public class CryptoTests
	{
		[Fact]
		public void EncryptedFileComesBackOnlyWithItsPassword()
		{
			string[] files = Enumerable.Range(0, 4).Select(i => Path.GetTempFileName()).ToArray();
			try
			{
				File.WriteAllText(files[0], "backup me " + new string('x', 3000));
				CommUtils.Encrypt(files[0], files[1], "secret");
				CommUtils.Decrypt(files[1], files[2], "secret");

				Assert.NotEqual(File.ReadAllBytes(files[0]), File.ReadAllBytes(files[1]));
				Assert.Equal(File.ReadAllBytes(files[0]), File.ReadAllBytes(files[2]));
				bool wrongGivesItBack;
				try
				{
					CommUtils.Decrypt(files[1], files[3], "other");
					wrongGivesItBack = File.ReadAllBytes(files[0]).SequenceEqual(File.ReadAllBytes(files[3]));
				}
				catch (CryptographicException)
				{
					wrongGivesItBack = false;
				}
				Assert.False(wrongGivesItBack);
			}
			finally
			{
				foreach (string file in files)
					File.Delete(file);
			}
		}

		[Fact]
		public void EncryptSymmetricRoundTripsAsLowercaseHex()
		{
			string encrypted = EncryptSymmetric.Encrypto("2024-03-05");

			Assert.Matches("^[0-9a-f]+$", encrypted);
			Assert.Equal("2024-03-05", EncryptSymmetric.Decrypto(encrypted));
		}

		[Fact]
		public void HashesAreMd5OfTheTextAndOfTheFile()
		{
			string file = Path.GetTempFileName();
			try
			{
				File.WriteAllText(file, "abc");
				string crc = FileCRC.Calculate(file);

				Assert.Equal("900150983CD24FB0D6963F7D28E17F72", CommUtils.HashFromString("abc"));
				Assert.Equal("kAFQmDzST7DWlj99KOF/cg", crc);
				Assert.Equal("kAFQmDzST7DWlj99KOF_cg", FileCRC.ToFileName(crc));
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
