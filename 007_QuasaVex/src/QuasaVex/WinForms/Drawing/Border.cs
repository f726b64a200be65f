namespace QuasaVex.WinForms.Drawing
{
	/// <summary>Base of the borders a shape is outlined with; Width is in pixels.</summary>
	public abstract class Border
	{
		public int Width;
	}
}
