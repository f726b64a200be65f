using System;

namespace QuasaVex
{
	/// <summary>The parts of the space around a style's content.</summary>
	[Flags]
	public enum eSpacePart
	{
		Margin = 1,
		Padding = 2,
		Border = 4
	}
}
