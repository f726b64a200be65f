using System;

namespace QuasaVex
{
	/// <summary>
	/// Text format flags of the library. TextDrawingHelper casts them to TextFormatFlags, so every
	/// value but Vertical is the TextFormatFlags bit of the same name; Vertical never reaches that
	/// cast and takes a free bit.
	/// </summary>
	[Flags]
	public enum eTextFormat
	{
		Default = 0,
		HorizontalCenter = 0x1,
		Right = 0x2,
		VerticalCenter = 0x4,
		Bottom = 0x8,
		WordBreak = 0x10,
		SingleLine = 0x20,
		NoPrefix = 0x800,
		EndEllipsis = 0x8000,
		RightToLeft = 0x20000,
		HidePrefix = 0x100000,
		PreserveGraphicsClipping = 0x1000000,
		PreserveGraphicsTranslateTransform = 0x2000000,
		LeftAndRightPadding = 0x20000000,
		Vertical = 0x40000000
	}
}
