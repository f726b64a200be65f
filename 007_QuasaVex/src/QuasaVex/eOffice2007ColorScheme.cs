namespace QuasaVex
{
	/// <summary>The Office 2007 colour schemes.</summary>
	public enum eOffice2007ColorScheme
	{
		Black
	}
}
