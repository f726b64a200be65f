using System.Drawing;
using System.Runtime.CompilerServices;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Represents state color table for the check box.
	/// </summary>
	public class Office2007CheckBoxStateColorTable
	{
		/// <summary>
		/// Gets or sets the check background color
		/// </summary>
		public LinearGradientColorTable CheckBackground;

		/// <summary>
		/// Gets or sets the check border color
		/// </summary>
		public System.Drawing.Color CheckBorder;

		/// <summary>
		/// Gets or sets the check inner border color
		/// </summary>
		public System.Drawing.Color CheckInnerBorder;

		/// <summary>
		/// Gets or sets the check inner background color
		/// </summary>
		public LinearGradientColorTable CheckInnerBackground;

		/// <summary>
		/// Gets or sets the check sign color
		/// </summary>
		public LinearGradientColorTable CheckSign;

		/// <summary>
		/// Gets or sets the text color
		/// </summary>
		public System.Drawing.Color Text;

		/// <summary>
		/// Colours start as Color.Empty and gradient tables as null. CheckBackground,
		/// CheckInnerBackground and CheckSign must be assigned before their members are read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Office2007CheckBoxStateColorTable()
		{
			this.CheckBackground = null;
			this.CheckBorder = Color.Empty;
			this.CheckInnerBorder = Color.Empty;
			this.CheckInnerBackground = null;
			this.CheckSign = null;
			this.Text = Color.Empty;
		}
	}
}
