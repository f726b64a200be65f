namespace QuasaVex
{
	/// <summary>
	/// How tabs are laid out when they do not fit the strip.
	/// </summary>
	public enum eTabLayoutType
	{
		/// <summary>One row; tabs shrink to fit.</summary>
		SingleLine,
		/// <summary>One row that fills the strip.</summary>
		FitContainer,
		/// <summary>One row of tabs at their own size, with scroll buttons.</summary>
		FixedWithNavigationBox,
		/// <summary>Several rows, no scroll buttons.</summary>
		MultilineNoNavigationBox,
		/// <summary>Several rows, with scroll buttons.</summary>
		MultilineWithNavigationBox
	}
}
