using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// The part of the document area that shows one bar.
	/// </summary>
	public class DocumentBarContainer : DocumentBaseContainer
	{
		public readonly Bar Bar;

		public DocumentBarContainer(Bar bar)
		{
			Bar = bar;
		}

		public override bool Visible
		{
			get { return Bar.Visible; }
		}

		public override void Layout(Rectangle bounds)
		{
			base.Layout(bounds);
			Bar.Bounds = bounds;
			Bar.RecalcSize();
		}
	}
}
