namespace QuasaVex
{
	/// <summary>The look a tree colour scheme is built for.</summary>
	public enum eColorSchemeStyle
	{
		Office2007
	}
}
