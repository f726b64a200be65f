using System.ComponentModel;

namespace QuasaVex
{
	/// <summary>
	/// One item of a crumb bar: a button with text and image whose sub-items are the next level of
	/// the path.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class CrumbBarItem : ButtonItem
	{
	}
}
