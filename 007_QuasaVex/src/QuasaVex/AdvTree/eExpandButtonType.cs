namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The look of a node's expand button.
	/// </summary>
	public enum eExpandButtonType
	{
		None,
		Rectangle,
		Triangle,
		Ellipse
	}
}
