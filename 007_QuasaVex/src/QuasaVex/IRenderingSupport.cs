namespace QuasaVex
{
	/// <summary>
	/// A control that paints its items with a renderer.
	/// </summary>
	public interface IRenderingSupport
	{
	}
}
