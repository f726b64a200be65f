using System;
using System.Runtime.InteropServices;

namespace Interop
{
	/// <summary>
	/// The GDI functions used to draw glowing caption text off-screen.
	/// </summary>
	internal static class NativeMethods
	{
		[StructLayout(LayoutKind.Sequential)]
		public class BitmapInfoHeader
		{
			public int biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;
		}

		[DllImport("gdi32")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[DllImport("gdi32")]
		public static extern IntPtr CreateDIBSection(IntPtr hdc, BitmapInfoHeader bmi, uint usage, int bits, IntPtr section, uint offset);

		[DllImport("gdi32")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

		[DllImport("gdi32")]
		public static extern bool DeleteObject(IntPtr obj);

		[DllImport("gdi32")]
		public static extern bool DeleteDC(IntPtr hdc);

		[DllImport("gdi32")]
		public static extern bool BitBlt(IntPtr hdc, int x, int y, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, uint rop);
	}
}
