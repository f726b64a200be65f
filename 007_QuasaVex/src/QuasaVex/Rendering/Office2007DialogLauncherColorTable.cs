namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of the dialog launcher button in each state.
	/// </summary>
	public class Office2007DialogLauncherColorTable
	{
		public Office2007DialogLauncherStateColorTable Default = new Office2007DialogLauncherStateColorTable();
		public Office2007DialogLauncherStateColorTable MouseOver = new Office2007DialogLauncherStateColorTable();
		public Office2007DialogLauncherStateColorTable Pressed = new Office2007DialogLauncherStateColorTable();
	}
}
