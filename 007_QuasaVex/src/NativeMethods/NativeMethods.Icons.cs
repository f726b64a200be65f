using System;
using System.Runtime.InteropServices;

namespace NativeMethods
{
	internal partial class NativeMethods
	{
		[DllImport("user32")]
		public static extern bool DrawIconEx(IntPtr hdc, int x, int y, IntPtr hIcon, int width, int height, int step, IntPtr brush, int flags);
	}
}
