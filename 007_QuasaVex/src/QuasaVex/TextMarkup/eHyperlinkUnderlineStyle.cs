namespace QuasaVex.TextMarkup
{
	/// <summary>
	/// How a markup link is underlined.
	/// </summary>
	public enum eHyperlinkUnderlineStyle
	{
		None,
		SolidLine,
		DashedLine
	}
}
