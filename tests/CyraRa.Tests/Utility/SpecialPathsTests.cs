using System;
using System.IO;
using CyraRa.Utility;
using Xunit;

namespace CyraRa.Tests.Utility
{
	[Collection("Utility")]
	public class SpecialPathsTests
	{
		[Fact]
		public void SpecialPathIdsResolveToFoldersAndBack()
		{
			string documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

			Assert.True(SpecialPaths.IsSpecialPath(PathMap.DocMyDocuments));
			Assert.Equal(documents, SpecialPaths.GetSpecialPath(PathMap.DocMyDocuments));
			Assert.Equal(PathMap.DocMyDocuments, SpecialPaths.SpecialPathNameFromPath(documents));
			Assert.False(SpecialPaths.IsSpecialPath("/srv/data"));
			Assert.Equal("/srv/data", SpecialPaths.GetSpecialPath("/srv/data"));
			Assert.Equal("My Documents", SpecialPaths.GetFriendlyName(PathMap.DocMyDocuments));
			Assert.Equal("Documents", SpecialPaths.GetSourcePathFriendlyName(PathMap.DocMyDocuments));
		}

		[Fact]
		public void OutlookPathsFallBackWhenThereIsNoProfile()
		{
			string pst = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Outlook", "Outlook.pst");

			Assert.Equal(pst, OLKUtils.GetFullPathName(OLKUtils.enumOLKType.PST_FILE));
			Assert.Equal(Path.GetDirectoryName(pst), SpecialPaths.GetSpecialPath(PathMap.MROLNMail));
			Assert.Equal("未臨時檔案", OLKUtils.GetFullPathName(OLKUtils.enumOLKType.DISPLAY_NAME));
		}
	}
}
