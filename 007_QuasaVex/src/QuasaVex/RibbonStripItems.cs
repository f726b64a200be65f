using System.Collections;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// Finding items on a ribbon strip: in the bars it shows.
	/// </summary>
	internal static class RibbonStripItems
	{
		public static BaseItem GetItem(this RibbonStrip strip, string name)
		{
			foreach (Control c in strip.Controls)
			{
				Bar bar = c as Bar;
				BaseItem item = bar != null ? bar.GetItem(name) : null;
				if (item != null)
					return item;
			}
			return null;
		}

		public static ArrayList GetItems(this RibbonStrip strip, string name)
		{
			return strip.GetItems(name, null, false);
		}

		public static ArrayList GetItems(this RibbonStrip strip, string name, System.Type itemType)
		{
			return strip.GetItems(name, itemType, false);
		}

		public static ArrayList GetItems(this RibbonStrip strip, string name, System.Type itemType, bool useGlobalName)
		{
			ArrayList list = new ArrayList();
			foreach (Control c in strip.Controls)
			{
				Bar bar = c as Bar;
				if (bar != null)
					Drawing.GradientBrushFactory.FindItem(bar.ItemsContainer, name, list, itemType, useGlobalName);
			}
			return list;
		}
	}
}
