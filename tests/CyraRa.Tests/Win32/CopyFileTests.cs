using System;
using System.IO;
using CyraRa.Utility;
using Xunit;

namespace CyraRa.Tests.Win32
{
	public class CopyFileTests : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		private readonly FileInfo _source;
		private readonly FileInfo _destination;

		public CopyFileTests()
		{
			Directory.CreateDirectory(_folder);
			byte[] data = new byte[3 << 20];
			new Random(3).NextBytes(data);
			_source = new FileInfo(Path.Combine(_folder, "source.bin"));
			File.WriteAllBytes(_source.FullName, data);
			_destination = new FileInfo(Path.Combine(_folder, "copy.bin"));
		}

		public void Dispose()
		{
			Directory.Delete(_folder, true);
		}

		[Fact]
		public void CopiesByteForByteAndReportsProgress()
		{
			int calls = 0;
			long lastTransferred = 0;
			CommUtils.CopyFile(_source, _destination, enumCopyAction.None, (s, d, state, total, transferred) => { calls++; lastTransferred = transferred; return true; });

			Assert.Equal(File.ReadAllBytes(_source.FullName), File.ReadAllBytes(_destination.FullName));
			Assert.True(calls > 1);
			Assert.Equal(_source.Length, lastTransferred);
		}

		[Fact]
		public void CopyCancelledFromTheCallbackStopsAndThrows()
		{
			int calls = 0;
			Assert.Throws<IOException>(() => CommUtils.CopyFile(_source, _destination, enumCopyAction.None, (s, d, state, total, transferred) => ++calls < 2));

			Assert.Equal(2, calls);
			Assert.False(File.Exists(_destination.FullName));
		}
	}
}
