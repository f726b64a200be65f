using System.IO;
using System.Linq;
using CyraRa.Utility;
using Xunit;

namespace CyraRa.Tests.Utility
{
	[Collection("Utility")]
	public class DirectoryLayerTests
	{
		[Fact]
		public void SelectedFolderMatchesAndIsListed()
		{
			string s = Path.DirectorySeparatorChar.ToString();
			DirectoryLayer layer = new DirectoryLayer();
			layer.Add(s + "data" + s + "docs" + s, true);
			layer.Add(s + "data" + s + "file.txt", false);

			Assert.True(layer.IsMatched(s + "data" + s + "docs"));
			Assert.False(layer.IsMatched(s + "data" + s + "music"));
			Assert.False(layer.IsMatched(s + "data" + s + "file.txt"));
			DirectoryBean node = Assert.Single(layer.GetNodes().Cast<DirectoryBean>());
			Assert.True(node.IsChildren);
			Assert.EndsWith("data" + s + "docs" + s, node.Path);
		}
	}
}
