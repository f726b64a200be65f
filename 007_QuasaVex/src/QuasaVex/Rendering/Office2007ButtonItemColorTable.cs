namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a button item in each of its states. Name is the key the table is found by
	/// (the eButtonColor name or a custom colour name).
	/// </summary>
	public class Office2007ButtonItemColorTable
	{
		public string Name = "";
		public Office2007ButtonItemStateColorTable Default = new Office2007ButtonItemStateColorTable();
		public Office2007ButtonItemStateColorTable MouseOver = new Office2007ButtonItemStateColorTable();
		public Office2007ButtonItemStateColorTable Pressed = new Office2007ButtonItemStateColorTable();
		public Office2007ButtonItemStateColorTable Checked = new Office2007ButtonItemStateColorTable();
		public Office2007ButtonItemStateColorTable Expanded = new Office2007ButtonItemStateColorTable();
		public Office2007ButtonItemStateColorTable Disabled = new Office2007ButtonItemStateColorTable();
	}
}
