namespace QuasaVex
{
	/// <summary>The shape of a gradient.</summary>
	public enum eGradientType
	{
		Linear,
		Radial
	}
}
