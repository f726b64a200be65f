using QuasaVex;

namespace ColorItemRendering
{
	/// <summary>
	/// Base of the colour swatch renderers.
	/// </summary>
	internal class ItemRendererBase
	{
		public virtual void DrawColorItem(ColorItemRendererEventArgs e)
		{
		}
	}
}
