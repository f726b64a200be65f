namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a combo box in each state; DefaultStandalone is used when the box is not on a
	/// bar.
	/// </summary>
	public class Office2007ComboBoxColorTable
	{
		public Office2007ComboBoxStateColorTable Default = new Office2007ComboBoxStateColorTable();
		public Office2007ComboBoxStateColorTable DefaultStandalone = new Office2007ComboBoxStateColorTable();
		public Office2007ComboBoxStateColorTable MouseOver = new Office2007ComboBoxStateColorTable();
		public Office2007ComboBoxStateColorTable DroppedDown = new Office2007ComboBoxStateColorTable();
	}
}
