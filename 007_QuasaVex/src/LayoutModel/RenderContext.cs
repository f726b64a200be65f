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
		public Font CurrentFont;
		public Color CurrentForeColor;
		public bool ShowPrefix;
		public object ContextObject;
		/// <summary>Where the elements being rendered start; containers move it while their children paint.</summary>
		public Point CurrentOffset = Point.Empty;

		/// <summary>Only elements that meet this rectangle are painted; empty paints all.</summary>
		public Rectangle InvalidRect = Rectangle.Empty;

		/// <summary>Whether text may wrap onto further lines.</summary>
		public bool MultiLine = true;

		/// <summary>Whether links are underlined while rendering.</summary>
		public bool Underline;

		public Point Offset
		{
			get { return CurrentOffset; }
			set { CurrentOffset = value; }
		}

		/// <summary>Same as ShowPrefix.</summary>
		public bool HotKeyPrefixVisible
		{
			get { return ShowPrefix; }
			set { ShowPrefix = value; }
		}

		/// <summary>Whether the context lays out a ribbon item.</summary>
		public bool IsRibbonItemLayout;

		/// <summary>Whether the text runs right to left.</summary>
		public bool RightToLeft;

		public RenderContext(Graphics g, Font font, Color foreColor, bool rightToLeft)
		{
			Graphics = g;
			CurrentFont = font;
			CurrentForeColor = foreColor;
			RightToLeft = rightToLeft;
		}
	}
}
