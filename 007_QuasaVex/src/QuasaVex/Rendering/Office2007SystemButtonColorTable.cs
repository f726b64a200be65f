namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of the form system buttons in each state.
	/// </summary>
	public class Office2007SystemButtonColorTable
	{
		public Office2007SystemButtonStateColorTable Default = new Office2007SystemButtonStateColorTable();
		public Office2007SystemButtonStateColorTable MouseOver = new Office2007SystemButtonStateColorTable();
		public Office2007SystemButtonStateColorTable Pressed = new Office2007SystemButtonStateColorTable();
	}
}
