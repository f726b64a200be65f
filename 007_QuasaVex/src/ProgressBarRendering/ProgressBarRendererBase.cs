namespace ProgressBarRendering
{
	/// <summary>
	/// Base of the progress bar renderers.
	/// </summary>
	internal class ProgressBarRendererBase
	{
		public virtual void Paint(QuasaVex.ProgressBarItemRenderEventArgs e)
		{
		}
	}
}
