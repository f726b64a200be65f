using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// The image shown down the side of a popup menu, on a gradient.
	/// </summary>
	public struct SideBarImage
	{
		public Image Picture;
		public Color GradientColor1;
		public Color GradientColor2;
		public int GradientAngle;
		public Color BackColor;
		public bool StretchPicture;
		public eAlignment Alignment;
	}
}
