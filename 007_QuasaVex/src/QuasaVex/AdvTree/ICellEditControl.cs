namespace QuasaVex.AdvTree
{
	/// <summary>
	/// Marks a control that edits a cell in place.
	/// </summary>
	public interface ICellEditControl
	{
	}
}
