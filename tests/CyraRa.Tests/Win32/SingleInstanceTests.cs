using System;
using CyraRa.Utility;
using Xunit;

namespace CyraRa.Tests.Win32
{
	public class SingleInstanceTests
	{
		[Fact]
		public void FirstInstanceIsSingleAndRaisingOthersDoesNotThrow()
		{
			string key = Guid.NewGuid().ToString("N");
			using (SingleInstance first = new SingleInstance(key))
			{
				Assert.True(first.IsSingleInstance);
				first.RaiseOtherProcess();
			}
		}
	}
}
