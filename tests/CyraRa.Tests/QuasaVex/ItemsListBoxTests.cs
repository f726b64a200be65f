using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using OwnerDrawListBoxControls;
using QuasaVex;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	public class ItemsListBoxTests
	{
		private class ListBoxUnderTest : OfficeListBox
		{
			public void DrawItem(DrawItemEventArgs e)
			{
				OnDrawItem(e);
			}
		}

		[Fact]
		public void LoadItemsListsTheItemsAndPaintsTheSelectedOneHot()
		{
			using (ListBoxUnderTest list = new ListBoxUnderTest())
			{
				list.Width = 120;
				ButtonItem one = new ButtonItem("one", "One"), two = new ButtonItem("two", "Two");
				list.LoadItems(new ArrayList { one, two });
				Assert.Equal(2, list.Items.Count);
				Assert.Same(two, list.Items[1]);
				Assert.True(list.ItemHeight > 0 && list.ItemHeight == two.HeightInternal);
				Assert.True(two.IsOnCustomizeDialog);

				using (Bitmap bitmap = new Bitmap(120, list.ItemHeight))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					list.DrawItem(new DrawItemEventArgs(g, list.Font, new Rectangle(0, 0, 120, list.ItemHeight), 1, DrawItemState.Selected));
					Color border = bitmap.GetPixel(60, 0), expected = new ColorScheme(eDotNetBarStyle.Office2003).ItemHotBorder;
					Assert.True(System.Math.Abs(border.R - expected.R) < 24 && System.Math.Abs(border.B - expected.B) < 24, border.ToString());
				}
				Assert.False(two.IsMouseOver);
			}
		}
	}
}
