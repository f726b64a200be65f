// Until RibbonPainting/Office2007/QuasaVex.cs builds, this file holds its Office2007FormColorTable
// (the same members); delete this file when that one comes into the build.
using System.Drawing;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Represents the color information used for forms.
	/// </summary>
	public class Office2007FormColorTable
	{
		/// <summary>Colors for form active state.</summary>
		public Office2007FormStateColorTable Active = new Office2007FormStateColorTable();
		/// <summary>Colors for form inactive state.</summary>
		public Office2007FormStateColorTable Inactive = new Office2007FormStateColorTable();
		/// <summary>Gets or sets the form caption background color.</summary>
		public Color BackColor = Color.Empty;
		/// <summary>Gets or sets the form caption text color.</summary>
		public Color TextColor = Color.Empty;
	}
}
