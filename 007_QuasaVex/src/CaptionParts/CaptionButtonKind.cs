using ThemeParts;

namespace CaptionParts
{
	/// <summary>
	/// Parts of a window caption and frame, drawn by ControlRenderer. The numbers are the Windows
	/// window-class part numbers the names stand for.
	/// </summary>
	internal class CaptionButtonKind : ThemePart
	{
		protected CaptionButtonKind(int b) : base(b)
		{
		}

		public static CaptionButtonKind Default = new CaptionButtonKind(1);

		public static CaptionButtonKind SmallCaption = new CaptionButtonKind(2);

		public static CaptionButtonKind FrameLeft = new CaptionButtonKind(7);

		public static CaptionButtonKind FrameRight = new CaptionButtonKind(8);

		public static CaptionButtonKind FrameBottom = new CaptionButtonKind(9);

		public static CaptionButtonKind Close = new CaptionButtonKind(18);
	}
}
