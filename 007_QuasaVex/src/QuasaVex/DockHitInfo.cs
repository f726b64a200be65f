using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// The screen area a floating bar must stay reachable in.
	/// </summary>
	internal class DockHitInfo
	{
		public readonly Rectangle bgi;

		public DockHitInfo(Rectangle bounds)
		{
			bgi = bounds;
		}
	}
}
