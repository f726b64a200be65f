namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a check box item in each state.
	/// </summary>
	public class Office2007CheckBoxColorTable
	{
		public Office2007CheckBoxStateColorTable Default = new Office2007CheckBoxStateColorTable();
		public Office2007CheckBoxStateColorTable MouseOver = new Office2007CheckBoxStateColorTable();
		public Office2007CheckBoxStateColorTable Pressed = new Office2007CheckBoxStateColorTable();
		public Office2007CheckBoxStateColorTable Disabled = new Office2007CheckBoxStateColorTable();
	}
}
