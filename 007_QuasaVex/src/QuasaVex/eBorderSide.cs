using System;

namespace QuasaVex
{
	/// <summary>
	/// Sides of a panel that get a border.
	/// </summary>
	[Flags]
	public enum eBorderSide
	{
		None = 0,
		Left = 1,
		Right = 2,
		Top = 4,
		Bottom = 8,
		All = Left | Right | Top | Bottom
	}
}
