using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using CyraRa.Utility;
using Xunit;

namespace CyraRa.Tests.Utility
{
	[Collection("Utility")]
	public class UiHelpersTests
	{
		[Fact]
		public void ImageListsComeFromTheResourcesAssembly()
		{
			ImageHelper images = new ImageHelper();

			Assert.Equal(4, images.ImageIconProvider().Images.Count);
			Assert.Equal(22, images.ImageIconRule().Images.Count);
			foreach (string provider in new[] { "18829A6A-C86D-4a4f-B911-97FF6B99F899", "18829A6A-C86D-4a4f-B911-97FF6B99F8FF", "18829A6A-C86D-4a4f-B911-918273465444", "18829A6A-C86D-4a4f-B911-97FF6B929393" })
				Assert.InRange(images.GetProviderIndex(provider), 0, 3);
			Assert.Equal((int)ImageHelper.RuleIcon.MyDocument, images.GetRuleIndex("Peltevio.FileSystemProvider.MyDocuments"));
		}

		[Fact]
		public void FileIconComesAtTheSizeAsked()
		{
			using (Icon small = ImageHelper.GetFileIcon("report.txt", ImageHelper.IconSize.Small, false))
			using (Icon large = ImageHelper.GetFileIcon("report.txt", ImageHelper.IconSize.Large, false))
			using (Bitmap drawn = new Bitmap(32, 32))
			using (Graphics graphics = Graphics.FromImage(drawn))
			{
				Assert.Equal(new Size(16, 16), small.Size);
				Assert.Equal(new Size(32, 32), large.Size);
				graphics.DrawIcon(large, 0, 0);
			}
		}

		[Fact]
		public void ListItemsSortByIconThenByNumberOrText()
		{
			ListViewItem[] items = { new ListViewItem("10", 1), new ListViewItem("9", 1), new ListViewItem("Zeta", 0), new ListViewItem("alpha", 0) };
			Array.Sort(items, new ItemTextComparer());

			Assert.Equal(new[] { "alpha", "Zeta", "9", "10" }, Array.ConvertAll(items, item => item.Text));
		}

		[Fact]
		public void ComboItemShowsItsCaptionAndKeepsItsTag()
		{
			ComboBox combo = new ComboBox();
			combo.Items.Add(new ComplexComboItem("Local Disk", 2, "/mnt/disk"));

			Assert.Equal("Local Disk", combo.GetItemText(combo.Items[0]));
			Assert.Equal("/mnt/disk", ((ComplexComboItem)combo.Items[0]).Tag);
		}

		[Fact]
		public void XmlIsValidatedAgainstItsSchema()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			try
			{
				File.WriteAllText(Path.Combine(folder, "job.xsd"), "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='job'><xs:complexType><xs:attribute name='days' type='xs:int'/></xs:complexType></xs:element></xs:schema>");
				string good = Path.Combine(folder, "good.xml");
				string bad = Path.Combine(folder, "bad.xml");
				File.WriteAllText(good, "<job xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:noNamespaceSchemaLocation='job.xsd' days='7'/>");
				File.WriteAllText(bad, "<job xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:noNamespaceSchemaLocation='job.xsd' days='seven'/>");

				Assert.Equal("7", XMLUtility.LoadAndValidate(good).DocumentElement.GetAttribute("days"));
				string directory = Environment.CurrentDirectory;
				Assert.ThrowsAny<XmlSchemaException>(() => XMLUtility.LoadAndValidate(bad));
				Assert.Equal(directory, Environment.CurrentDirectory);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
