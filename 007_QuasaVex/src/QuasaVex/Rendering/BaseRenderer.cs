namespace QuasaVex.Rendering
{
	/// <summary>
	/// Base of the renderers that GlobalManager.Renderer hands out.
	/// </summary>
	public class BaseRenderer
	{
	}
}
