namespace QuasaVex
{
	/// <summary>Whether popups cast a shadow.</summary>
	public enum eMenuDropShadow
	{
		SystemDefault,
		Show,
		Hide,
		System
	}
}
