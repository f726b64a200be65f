namespace QuasaVex
{
	/// <summary>How a background image is placed.</summary>
	public enum eBackgroundImagePosition
	{
		Stretch,
		Center,
		Tile,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
}
