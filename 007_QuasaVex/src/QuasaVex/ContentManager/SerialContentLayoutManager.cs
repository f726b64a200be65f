using System.Collections;
using System.Drawing;

namespace QuasaVex.ContentManager
{
	/// <summary>
	/// Places blocks one after the other from left to right, and onto further lines when
	/// MultiLine is set and a block does not fit, or when a block asks for a line break.
	/// </summary>
	public class SerialContentLayoutManager
	{
		public bool MultiLine = false;
		public bool RightToLeft = false;
		/// <summary>Every block of a line gets the height of the line's tallest block.</summary>
		public bool EvenHeight = false;
		public int BlockSpacing = 0;
		public eContentVerticalAlignment ContentVerticalAlignment = eContentVerticalAlignment.Middle;
		public eContentVerticalAlignment BlockLineAlignment = eContentVerticalAlignment.Middle;

		/// <summary>
		/// Lays the blocks out in the area and returns the rectangle they take, starting at the
		/// area's location.
		/// </summary>
		public Rectangle Layout(Rectangle area, IBlock[] blocks, IBlockLayout blockLayout)
		{
			ArrayList line = new ArrayList();
			int x = area.X, y = area.Y, lineHeight = 0, width = 0;
			foreach (IBlock block in blocks)
			{
				Rectangle r = blockLayout.Layout(block, area.Size);
				IBlockExtended ex = block as IBlockExtended;
				bool ownLine = ex != null && ex.IsBlockElement;
				if (line.Count > 0 && (ownLine || MultiLine && x + r.Width > area.Right))
				{
					y += FinishLine(line, lineHeight) + BlockSpacing;
					x = area.X;
					lineHeight = 0;
				}
				r.Location = new Point(x, y);
				block.Bounds = r;
				line.Add(block);
				x += r.Width + BlockSpacing;
				width = System.Math.Max(width, r.Right - area.X);
				lineHeight = System.Math.Max(lineHeight, r.Height);
				if (ownLine || ex != null && ex.IsNewLineAfterElement)
				{
					y += FinishLine(line, lineHeight) + BlockSpacing;
					x = area.X;
					lineHeight = 0;
				}
			}
			if (line.Count > 0)
				y += FinishLine(line, lineHeight);
			else if (y > area.Y)
				y -= BlockSpacing;
			Size size = new Size(width, y - area.Y);

			int shift = 0;
			if (ContentVerticalAlignment == eContentVerticalAlignment.Middle)
				shift = (area.Height - size.Height) / 2;
			else if (ContentVerticalAlignment == eContentVerticalAlignment.Bottom)
				shift = area.Height - size.Height;
			foreach (IBlock block in blocks)
			{
				Rectangle r = block.Bounds;
				if (RightToLeft)
					r.X = area.Right - (r.X - area.X) - r.Width;
				if (shift > 0)
					r.Y += shift;
				block.Bounds = r;
			}
			return new Rectangle(area.Location, size);
		}

		/// <summary>
		/// Gives the blocks of a finished line their height and vertical place; returns the line
		/// height.
		/// </summary>
		private int FinishLine(ArrayList line, int lineHeight)
		{
			foreach (IBlock block in line)
			{
				Rectangle r = block.Bounds;
				if (EvenHeight)
					r.Height = lineHeight;
				else if (BlockLineAlignment == eContentVerticalAlignment.Middle)
					r.Y += (lineHeight - r.Height) / 2;
				else if (BlockLineAlignment == eContentVerticalAlignment.Bottom)
					r.Y += lineHeight - r.Height;
				block.Bounds = r;
			}
			line.Clear();
			return lineHeight;
		}
	}
}
