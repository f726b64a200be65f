using System.Drawing;
using System.Drawing.Imaging;

namespace Imaging
{
	/// <summary>
	/// Makes the greyed copy of an image that is shown for a disabled element.
	/// </summary>
	internal static class DisabledImageFactory
	{
		/// <summary>
		/// A new grey, half-transparent copy of the bitmap; the caller disposes it.
		/// </summary>
		public static Bitmap CreateDisabledImage(Bitmap image)
		{
			Bitmap result = new Bitmap(image.Width, image.Height);
			ColorMatrix matrix = new ColorMatrix(new float[][] {
				new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
				new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
				new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
				new float[] { 0, 0, 0, 0.5f, 0 },
				new float[] { 0, 0, 0, 0, 1 } });
			using (ImageAttributes attributes = new ImageAttributes())
			using (Graphics g = Graphics.FromImage(result))
			{
				attributes.SetColorMatrix(matrix);
				g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
			return result;
		}
	}
}
