/*
 * Bundles graphics, bounds, colours and enabled, compact and dock settings; ColorTable returns the
 * Colors field itself.
 */
using System.Drawing;
using System.Windows.Forms;
using Appearance;

namespace Layout
{
	internal class LayoutState
	{
		public Graphics Graphics;

		public Rectangle Bounds;

		public AppearanceColors Colors;

		public AppearanceColors ColorTable
		{
			get { return Colors; }
		}

		public bool IsEnabled;

		public bool IsCompact;

		public DockStyle Dock;
	}
}
