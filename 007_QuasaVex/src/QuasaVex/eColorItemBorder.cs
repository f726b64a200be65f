using System;

namespace QuasaVex
{
	/// <summary>The sides of a colour swatch that get a border.</summary>
	[Flags]
	public enum eColorItemBorder
	{
		None = 0,
		Left = 1,
		Right = 2,
		Top = 4,
		Bottom = 8,
		All = Left | Right | Top | Bottom
	}
}
