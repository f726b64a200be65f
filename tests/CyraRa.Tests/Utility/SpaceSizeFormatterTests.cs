using CyraRa.Utility;
using Xunit;

namespace CyraRa.Tests.Utility
{
	[Collection("Utility")]
	public class SpaceSizeFormatterTests
	{
		[Theory]
		[InlineData(1536UL)]
		[InlineData(1572864UL)]
		[InlineData(3221225472UL)]
		public void SizeTextReadsBackToTheSize(ulong size)
		{
			Assert.Equal(size, SpaceSizeFormatter.KMB2B(SpaceSizeFormatter.B2KMB(size)));
		}
	}
}
