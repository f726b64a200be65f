using System.Drawing;
using System.Windows.Forms;
using States;
using Theming;

namespace Rendering2
{
	/// <summary>
	/// Draws the TabStrip's tabs through the visual theme, with the tab theme class of
	/// TabRendering.TabRenderer. Draws nothing when no visual theme is active.
	/// </summary>
	internal class TabRenderer : TabRendering.TabRenderer
	{
		public TabRenderer(Control c) : base(c)
		{
		}

		public void FillRectangle(Graphics g, TabPart part, TabItemState state, Rectangle bounds)
		{
			InternalDrawBackground(g, part, state, bounds);
		}
	}
}
