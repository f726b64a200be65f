namespace QuasaVex.ContentManager
{
	/// <summary>The direction blocks are placed one after another in.</summary>
	public enum eContentOrientation
	{
		Horizontal,
		Vertical
	}
}
