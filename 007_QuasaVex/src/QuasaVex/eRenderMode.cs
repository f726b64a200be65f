namespace QuasaVex
{
	/// <summary>Which renderer paints a control.</summary>
	public enum eRenderMode
	{
		Global,
		Instance,
		Custom
	}
}
