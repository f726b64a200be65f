using System.Xml;
using System.Windows.Forms;
using QuasaVex;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class ItemsSerializeTests
	{
		[Fact]
		public void SerializeWritesItemAndSubItemsAndDeserializeRestoresThem()
		{
			ButtonItem item = new ButtonItem("open", "Open");
			item.BeginGroup = true;
			item.Enabled = false;
			item.Tooltip = "tip";
			item.PopupWidth = 601;
			item.Cursor = Cursors.Hand;
			item.Shortcuts.Add((eShortcut)(Keys.Control | Keys.O));
			ButtonItem hidden = new ButtonItem("hidden", "Hidden");
			hidden.ShouldSerialize = false;
			item.SubItems.Add(new ButtonItem("sub", "Sub"));
			item.SubItems.Add(hidden);

			XmlDocument doc = new XmlDocument();
			XmlElement xe = doc.CreateElement("I");
			doc.AppendChild(xe);
			ItemSerializationContext context = new ItemSerializationContext();
			context.ItemXmlElement = xe;
			item.Serialize(context);

			Assert.Equal("QuasaVex", xe.GetAttribute("Assembly"));
			Assert.Equal(typeof(ButtonItem).FullName, xe.GetAttribute("Type"));
			Assert.Equal("601", xe.GetAttribute("PopupWidth"));
			Assert.Equal("Hand", xe.GetAttribute("MouseCursor"));
			Assert.False(xe.HasAttribute("ShouldSerialize"));
			// Only the child that serializes is written, and the context is left on the parent.
			Assert.Equal(1, xe["SubItems"].ChildNodes.Count);
			Assert.Equal("sub", ((XmlElement)xe["SubItems"].FirstChild).GetAttribute("Name"));
			Assert.Same(xe, context.ItemXmlElement);

			ButtonItem read = new ButtonItem();
			read.Deserialize(context);
			Assert.Equal("open", read.Name);
			Assert.Equal("Open", read.Text);
			Assert.True(read.BeginGroup);
			Assert.False(read.Enabled);
			Assert.Equal("tip", read.Tooltip);
			Assert.Equal(601, read.PopupWidth);
			Assert.Same(Cursors.Hand, read.Cursor);
			Assert.Equal((eShortcut)(Keys.Control | Keys.O), read.Shortcuts[0]);
		}
	}
}
