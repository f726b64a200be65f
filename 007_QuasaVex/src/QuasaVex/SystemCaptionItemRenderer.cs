namespace QuasaVex
{
	/// <summary>
	/// Base of the renderers of a caption's icon and system buttons.
	/// </summary>
	internal class SystemCaptionItemRenderer
	{
		public virtual void DrawCaptionIcon(SystemCaptionItemRendererEventArgs e)
		{
		}

		public virtual void DrawSystemButtons(SystemCaptionItemRendererEventArgs e)
		{
		}
	}
}
