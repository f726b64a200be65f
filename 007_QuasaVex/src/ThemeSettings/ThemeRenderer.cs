using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ThemeParts;
using ThemeStates;

namespace ThemeSettings
{
	/// <summary>
	/// Base of the theme renderers. It opens the theme class the renderer names (ThemeClass) for
	/// its control and draws parts and text through the visual-styles API (uxtheme). When no
	/// visual theme is active no theme is opened and nothing is drawn.
	/// </summary>
	internal abstract class ThemeRenderer
	{
		private Control control;

		protected ThemeRenderer(Control c)
		{
			control = c;
		}

		/// <summary>
		/// Theme class name the renderer draws from.
		/// </summary>
		protected abstract string ThemeClass { get; }

		/// <summary>
		/// Whether a visual theme is active.
		/// </summary>
		public static bool ThemesActive
		{
			get { return IsThemeActive(); }
		}

		protected void InternalDrawBackground(Graphics g, ThemePart part, ThemeElement state, Rectangle bounds)
		{
			ThemeRect rect = new ThemeRect(bounds);
			CallTheme(g, null, delegate(IntPtr theme, IntPtr hdc)
			{
				DrawThemeBackground(theme, hdc, part.Value, state.Value, ref rect, IntPtr.Zero);
				return IntPtr.Zero;
			});
		}

		protected void InternalDrawText(Graphics g, string text, Font font, Rectangle bounds, ThemePart part, ThemeElement state, TextFormatFlags format, bool showMnemonic)
		{
			ThemeRect rect = new ThemeRect(bounds);
			// Without the mnemonic the prefix character is hidden, not printed.
			if (!showMnemonic)
				format |= TextFormatFlags.HidePrefix;
			CallTheme(g, font, delegate(IntPtr theme, IntPtr hdc)
			{
				DrawThemeText(theme, hdc, part.Value, state.Value, text, -1, (int)format, 0, ref rect);
				return IntPtr.Zero;
			});
		}

		protected void InternalDrawTextEx(Graphics g, string text, Font font, Rectangle bounds, ThemePart part, ThemeElement state, TextFormatFlags format, ExtraTextFlags options)
		{
			ThemeRect rect = new ThemeRect(bounds);
			options.Size = Marshal.SizeOf(options);
			CallTheme(g, font, delegate(IntPtr theme, IntPtr hdc)
			{
				DrawThemeTextEx(theme, hdc, part.Value, state.Value, text, -1, (int)format, ref rect, ref options);
				return IntPtr.Zero;
			});
		}

		/// <summary>
		/// Returns the region of the part's background, or IntPtr.Zero when there is none. The caller
		/// owns the region handle.
		/// </summary>
		protected IntPtr InternalGetThemeBackgroundRegion(Graphics g, ThemePart part, ThemeElement state, Rectangle bounds)
		{
			ThemeRect rect = new ThemeRect(bounds);
			return CallTheme(g, null, delegate(IntPtr theme, IntPtr hdc)
			{
				IntPtr region;
				if (GetThemeBackgroundRegion(theme, hdc, part.Value, state.Value, ref rect, out region) != 0)
					return IntPtr.Zero;
				return region;
			});
		}

		private delegate IntPtr ThemeCall(IntPtr theme, IntPtr hdc);

		/// <summary>
		/// Opens the theme, hands it and the device context of g (with font selected, when given)
		/// to call, then releases both. Does nothing when no theme can be opened.
		/// </summary>
		private IntPtr CallTheme(Graphics g, Font font, ThemeCall call)
		{
			if (!ThemesActive)
				return IntPtr.Zero;
			IntPtr theme = OpenThemeData(control.Handle, ThemeClass);
			if (theme == IntPtr.Zero)
				return IntPtr.Zero;
			IntPtr hdc = g.GetHdc();
			IntPtr hFont = font == null ? IntPtr.Zero : font.ToHfont();
			IntPtr oldFont = hFont == IntPtr.Zero ? IntPtr.Zero : SelectObject(hdc, hFont);
			try
			{
				return call(theme, hdc);
			}
			finally
			{
				if (hFont != IntPtr.Zero)
				{
					SelectObject(hdc, oldFont);
					DeleteObject(hFont);
				}
				g.ReleaseHdc(hdc);
				CloseThemeData(theme);
			}
		}

		/// <summary>
		/// RECT.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct ThemeRect
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;

			public ThemeRect(Rectangle r)
			{
				Left = r.Left;
				Top = r.Top;
				Right = r.Right;
				Bottom = r.Bottom;
			}
		}

		/// <summary>
		/// COLORREF.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct ThemeColor
		{
			public int Value;

			public ThemeColor(Color c)
			{
				Value = ColorTranslator.ToWin32(c);
			}
		}

		/// <summary>
		/// Options of the themed text call (DTTOPTS); Size is filled in before the call.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct ExtraTextFlags
		{
			public int Size;
			public int Flags;
			public ThemeColor TextColor;
			public ThemeColor BorderColor;
			public ThemeColor ShadowColor;
			public int ShadowType;
			public Point ShadowOffset;
			public int BorderSize;
			public int FontPropId;
			public int ColorPropId;
			public int StateId;
			public int ApplyOverlay;
			public int GlowSize;
			public IntPtr DrawTextCallback;
			public IntPtr Param;
		}

		[DllImport("uxtheme")]
		private static extern bool IsThemeActive();

		[DllImport("uxtheme", CharSet = CharSet.Unicode)]
		private static extern IntPtr OpenThemeData(IntPtr hwnd, string classList);

		[DllImport("uxtheme")]
		private static extern int CloseThemeData(IntPtr theme);

		[DllImport("uxtheme")]
		private static extern int DrawThemeBackground(IntPtr theme, IntPtr hdc, int part, int state, ref ThemeRect rect, IntPtr clipRect);

		[DllImport("uxtheme", CharSet = CharSet.Unicode)]
		private static extern int DrawThemeText(IntPtr theme, IntPtr hdc, int part, int state, string text, int length, int flags, int flags2, ref ThemeRect rect);

		[DllImport("uxtheme", CharSet = CharSet.Unicode)]
		public static extern int DrawThemeTextEx(IntPtr theme, IntPtr hdc, int part, int state, string text, int length, int flags, ref ThemeRect rect, ref ExtraTextFlags options);

		[DllImport("uxtheme")]
		private static extern int GetThemeBackgroundRegion(IntPtr theme, IntPtr hdc, int part, int state, ref ThemeRect rect, out IntPtr region);

		[DllImport("gdi32")]
		private static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

		[DllImport("gdi32")]
		private static extern bool DeleteObject(IntPtr obj);
	}
}
