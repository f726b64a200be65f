namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of a crumb bar item in each state.
	/// </summary>
	public class CrumbBarItemViewColorTable
	{
		public CrumbBarItemViewStateColorTable Default = new CrumbBarItemViewStateColorTable();
		public CrumbBarItemViewStateColorTable MouseOver = new CrumbBarItemViewStateColorTable();
		public CrumbBarItemViewStateColorTable MouseOverInactive = new CrumbBarItemViewStateColorTable();
		public CrumbBarItemViewStateColorTable Pressed = new CrumbBarItemViewStateColorTable();
	}
}
