namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a slider in each state.
	/// </summary>
	public class Office2007SliderColorTable
	{
		public Office2007SliderStateColorTable Default = new Office2007SliderStateColorTable();
		public Office2007SliderStateColorTable MouseOver = new Office2007SliderStateColorTable();
		public Office2007SliderStateColorTable Pressed = new Office2007SliderStateColorTable();
		public Office2007SliderStateColorTable Disabled = new Office2007SliderStateColorTable();
	}
}
