namespace QuasaVex
{
	/// <summary>The size of the images on a bar's items.</summary>
	public enum eBarImageSize
	{
		Default,
		Medium,
		Large
	}
}
