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
		public eContentAlignment ContentAlignment = eContentAlignment.Left;
		/// <summary>Vertical places the blocks from top to bottom, in columns.</summary>
		public eContentOrientation ContentOrientation = eContentOrientation.Horizontal;
		/// <summary>A single line longer than the area is shrunk to fit it.</summary>
		public bool FitContainerOversize = false;
		/// <summary>A line shrunk to fit shrinks every block in proportion.</summary>
		public bool OversizeDistribute = false;

		/// <summary>
		/// Lays the blocks out in the area and returns the rectangle they take, starting at the
		/// area's location.
		/// </summary>
		public Rectangle Layout(Rectangle area, IBlock[] blocks, IBlockLayout blockLayout)
		{
			if (ContentOrientation == eContentOrientation.Vertical)
				return LayoutVertical(area, blocks, blockLayout);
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
			if (!MultiLine)
				FitLine(area, blocks, ref size);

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

		/// <summary>
		/// Fits a single line longer than the area into it when FitContainerOversize is set:
		/// with OversizeDistribute every block shrinks in proportion to its width, else the
		/// blocks wider than an equal share are cut to that share. A shorter line is moved to
		/// ContentAlignment.
		/// </summary>
		private void FitLine(Rectangle area, IBlock[] blocks, ref Size size)
		{
			int free = area.Width - size.Width;
			if (blocks.Length == 0 || free == 0)
				return;
			if (free < 0 && FitContainerOversize)
			{
				int spacing = BlockSpacing * (blocks.Length - 1);
				int content = System.Math.Max(1, size.Width - spacing);
				int target = System.Math.Max(blocks.Length, area.Width - spacing);
				int share = target / blocks.Length;
				int x = area.X;
				foreach (IBlock block in blocks)
				{
					Rectangle r = block.Bounds;
					r.X = x;
					r.Width = OversizeDistribute ? System.Math.Max(1, (int)((long)r.Width * target / content)) : System.Math.Min(r.Width, share);
					block.Bounds = r;
					x = r.Right + BlockSpacing;
				}
				size.Width = x - BlockSpacing - area.X;
			}
			else if (free > 0 && ContentAlignment != eContentAlignment.Left)
			{
				int shift = ContentAlignment == eContentAlignment.Center ? free / 2 : free;
				foreach (IBlock block in blocks)
				{
					Rectangle r = block.Bounds;
					r.X += shift;
					block.Bounds = r;
				}
			}
		}

		/// <summary>
		/// Lays out from top to bottom by laying out the transposed area from left to right and
		/// transposing the result back; the two alignments swap with the axes.
		/// </summary>
		private Rectangle LayoutVertical(Rectangle area, IBlock[] blocks, IBlockLayout blockLayout)
		{
			SerialContentLayoutManager m = (SerialContentLayoutManager)MemberwiseClone();
			m.ContentOrientation = eContentOrientation.Horizontal;
			m.RightToLeft = false;
			m.ContentAlignment = ContentVerticalAlignment == eContentVerticalAlignment.Top ? eContentAlignment.Left : ContentVerticalAlignment == eContentVerticalAlignment.Bottom ? eContentAlignment.Right : eContentAlignment.Center;
			m.ContentVerticalAlignment = ContentAlignment == eContentAlignment.Left ? eContentVerticalAlignment.Top : ContentAlignment == eContentAlignment.Right ? eContentVerticalAlignment.Bottom : eContentVerticalAlignment.Middle;
			Rectangle result = Transpose(m.Layout(Transpose(area), blocks, new TransposedLayout(blockLayout)));
			foreach (IBlock block in blocks)
				block.Bounds = Transpose(block.Bounds);
			return result;
		}

		private static Rectangle Transpose(Rectangle r)
		{
			return new Rectangle(r.Y, r.X, r.Height, r.Width);
		}

		private class TransposedLayout : IBlockLayout
		{
			private IBlockLayout m_Layout;

			public TransposedLayout(IBlockLayout layout)
			{
				m_Layout = layout;
			}

			public Rectangle Layout(IBlock block, Size availableSize)
			{
				return Transpose(m_Layout.Layout(block, new Size(availableSize.Height, availableSize.Width)));
			}
		}
	}
}
