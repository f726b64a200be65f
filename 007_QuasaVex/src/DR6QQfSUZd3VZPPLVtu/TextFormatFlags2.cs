using System;

namespace DR6QQfSUZd3VZPPLVtu
{
	/// <summary>
	/// Text format flags passed to the themed text calls, so each value is the Win32 DT_* bit.
	/// </summary>
	[Flags]
	internal enum TextFormatFlags2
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
		HidePrefix = 0x100000
	}
}
