namespace QuasaVex
{
	/// <summary>How an element style border is drawn.</summary>
	public enum eStyleBorderType
	{
		None,
		Solid,
		Etched,
		Double
	}
}
