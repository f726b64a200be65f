using System.Drawing;
using System.Runtime.CompilerServices;
using LayoutModel;
using CellLayouts;

namespace RibbonRendering
{
	/// <summary>
	/// Sets the context flag IsRibbonItemLayout before delegating, so the base class sees it: true while
	/// laying out, false while transferring fonts.
	/// </summary>
	internal class RibbonItemRenderer : FontCellLayout
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ApplyLayout(RenderContext b)
		{
			b.IsRibbonItemLayout = true;
			base.ApplyLayout(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void TransferFontWithSize(Size b, RenderContext c)
		{
			// Cleared before the base call so a flag left set by ApplyLayout does not carry into
			// font transfer.
			c.IsRibbonItemLayout = false;
			base.TransferFontWithSize(b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void TransferFont(RenderContext b)
		{
			b.IsRibbonItemLayout = false;
			base.TransferFont(b);
		}
	}
}
