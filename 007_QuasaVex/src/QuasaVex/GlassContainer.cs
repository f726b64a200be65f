namespace QuasaVex
{
	/// <summary>
	/// An item container drawn on the glass of a form's caption; its buttons draw glowing text.
	/// </summary>
	public class GlassContainer : ItemContainer
	{
	}
}
