using System.Drawing;
using Elements;
using LayoutModel;

namespace CellLayouts
{
	/// <summary>
	/// Represents an element of zero width that takes the available height
	/// and is always followed by a new line.
	/// </summary>
	internal class ZeroWidthLayout:ElementBase
	{
		#region Interface implementation
		public override void SetBounds(System.Drawing.Size availableSize, RenderContext context)
		{
			// The height comes from the context and availableSize is ignored, so the element keeps
			// zero width at the origin.
			Bounds=new System.Drawing.Rectangle(0,0,0,context.CurrentFont.Height);
		}
		
		public override bool IsSizeValid
		{
			// Never valid, so a caller checking this cannot reuse a stored size; assignments are
			// discarded.
			get {return false;}
			set {}
		}
		
		public override void ArrangeContent(RenderContext context)
		{
			
		}
		
		protected override void DrawContent(System.Drawing.Rectangle dirtyRect, RenderContext context)
		{
			
		}
		
		public override bool IsNewLineAfterElement
		{
			get {return true;}
		}
		#endregion	
	}
}
