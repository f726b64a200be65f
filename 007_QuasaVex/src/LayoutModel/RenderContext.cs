using System.Drawing;

namespace LayoutModel
{
	/// <summary>
	/// What text-markup elements need to measure and draw: the graphics, the current font and
	/// colour, and the text direction.
	/// </summary>
	internal class RenderContext
	{
		public Graphics Graphics;
		public Font poZGAa6bl;
		public Color CurrentForeColor;
		public bool ShowPrefix;
		public object ContextObject;
		/// <summary>Where the elements being rendered start; containers move it while their children paint.</summary>
		public Point yGfwaGgCF = Point.Empty;

		/// <summary>Only elements that meet this rectangle are painted; empty paints all.</summary>
		public Rectangle InvalidRect = Rectangle.Empty;

		/// <summary>Whether text may wrap onto further lines.</summary>
		public bool X0AdKBbo1 = true;

		/// <summary>Whether links are underlined while rendering.</summary>
		public bool Underline;

		public Point Offset
		{
			get { return yGfwaGgCF; }
			set { yGfwaGgCF = value; }
		}

		/// <summary>Same as ShowPrefix.</summary>
		public bool HotKeyPrefixVisible
		{
			get { return ShowPrefix; }
			set { ShowPrefix = value; }
		}

		/// <summary>Whether the context lays out a ribbon item.</summary>
		public bool tbtt1ZOTm;

		/// <summary>Whether the text runs right to left.</summary>
		public bool tu1OXU1ri;

		public RenderContext(Graphics g, Font font, Color foreColor, bool rightToLeft)
		{
			Graphics = g;
			poZGAa6bl = font;
			CurrentForeColor = foreColor;
			tu1OXU1ri = rightToLeft;
		}
	}
}
