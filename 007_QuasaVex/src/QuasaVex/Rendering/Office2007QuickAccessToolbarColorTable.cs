using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Colours of the quick access toolbar when its form is active or inactive, or when it stands
	/// alone below the ribbon, and of its customize menu label.
	/// </summary>
	public class Office2007QuickAccessToolbarColorTable
	{
		public Office2007QuickAccessToolbarStateColorTable Active = new Office2007QuickAccessToolbarStateColorTable();
		public Office2007QuickAccessToolbarStateColorTable Inactive = new Office2007QuickAccessToolbarStateColorTable();
		public Office2007QuickAccessToolbarStateColorTable Standalone = new Office2007QuickAccessToolbarStateColorTable();
		public Color QatCustomizeMenuLabelBackground = Color.Empty;
		public Color QatCustomizeMenuLabelText = Color.Empty;
	}
}
