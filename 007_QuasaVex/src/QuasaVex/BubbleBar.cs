using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// A bar of bubble buttons.
	/// </summary>
	public class BubbleBar : Control
	{
	}
}
