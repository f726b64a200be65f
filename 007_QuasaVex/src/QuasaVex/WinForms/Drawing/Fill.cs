namespace QuasaVex.WinForms.Drawing
{
	/// <summary>Base of the fills a shape is painted with.</summary>
	public abstract class Fill
	{
	}
}
