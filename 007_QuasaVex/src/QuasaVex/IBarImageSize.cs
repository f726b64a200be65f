namespace QuasaVex
{
	/// <summary>
	/// An owner that picks the size of its items' images.
	/// </summary>
	public interface IBarImageSize
	{
	}
}
