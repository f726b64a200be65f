namespace QuasaVex.Design
{
	/// <summary>
	/// A control that knows the designer it is edited with.
	/// </summary>
	public interface IBarDesignerServices
	{
		BarBaseControlDesigner Designer { get; set; }
	}
}
