namespace QuasaVex
{
	/// <summary>Alignment of an item inside its container.</summary>
	public enum eItemAlignment
	{
		Near,
		Far
	}
}
