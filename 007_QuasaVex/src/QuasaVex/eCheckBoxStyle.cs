namespace QuasaVex
{
	/// <summary>
	/// Whether a check mark is shown as a check box or as a radio button.
	/// </summary>
	public enum eCheckBoxStyle
	{
		CheckBox,
		RadioButton
	}
}
