using System.Drawing;
using System.Runtime.CompilerServices;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Represents color table used by gallery control.
	/// </summary>
	public class Office2007GalleryColorTable
	{
		/// <summary>
		/// Gets or sets the background color of the group label
		/// </summary>
		public Color GroupLabelBackground;

		/// <summary>
		/// Gets or sets the text color of the group label
		/// </summary>
		public Color GroupLabelText;

		/// <summary>
		/// Gets or sets the border color of the group label
		/// </summary>
		public Color GroupLabelBorder;

		/// <summary>
		/// All three colours start as Color.Empty, so callers can test IsEmpty to tell an
		/// unassigned colour from a chosen one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Office2007GalleryColorTable()
		{
			this.GroupLabelBackground = Color.Empty;
			this.GroupLabelText = Color.Empty;
			this.GroupLabelBorder = Color.Empty;
		}
	}
}
