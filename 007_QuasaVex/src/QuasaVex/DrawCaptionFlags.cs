using System;

namespace QuasaVex
{
	/// <summary>How Windows draws a caption (DrawCaption's flags).</summary>
	[Flags]
	public enum DrawCaptionFlags
	{
		DC_ACTIVE = 0x1,
		DC_SMALLCAP = 0x2,
		DC_TEXT = 0x8,
		DC_GRADIENT = 0x20
	}
}
