using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using QuasaVex;

namespace NativeMethods
{
	/// <summary>
	/// The Windows calls of the bars and their manager, and the small helpers around them. Under
	/// Mono the DLLs are mapped to the native stand-in in stubs/win32 (QuasaVex.dll.config).
	/// </summary>
	internal partial class NativeMethods
	{
		private const int SWP_SHOWWINDOW = 0x40;

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int Left, Top, Right, Bottom;

			public RECT(int left, int top, int right, int bottom)
			{
				Left = left;
				Top = top;
				Right = right;
				Bottom = bottom;
			}
		}

		[DllImport("user32", EntryPoint = "AnimateWindow")]
		private static extern bool AnimateWindowNative(IntPtr hWnd, int time, int flags);

		[DllImport("user32", EntryPoint = "SetWindowPos")]
		private static extern bool SetWindowPosNative(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);

		[DllImport("user32", EntryPoint = "PostMessage")]
		private static extern bool PostMessageNative(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessageNative(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32")]
		public static extern uint MapVirtualKey(uint code, uint mapType);

		[DllImport("user32")]
		public static extern bool GetKeyboardState(byte[] state);

		[DllImport("user32")]
		public static extern int ToAscii(uint virtKey, uint scanCode, byte[] keyState, byte[] chars, uint flags);

		[DllImport("user32", EntryPoint = "GetClassName")]
		private static extern int GetClassNameNative(IntPtr hWnd, StringBuilder className, int maxCount);

		[DllImport("user32", EntryPoint = "DrawCaption")]
		private static extern bool DrawCaptionNative(IntPtr hWnd, IntPtr hdc, ref RECT rect, int flags);

		[DllImport("dwmapi")]
		private static extern int DwmIsCompositionEnabled(out bool enabled);

		public static bool AnimateWindow(int hWnd, int time, int flags)
		{
			return AnimateWindowNative(new IntPtr(hWnd), time, flags);
		}

		/// <summary>
		/// SetWindowPos. Where there are no Win32 windows (Mono) and the handle is a control's, the
		/// control is moved, sized and shown (SWP_SHOWWINDOW) itself.
		/// </summary>
		public static bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int flags)
		{
			if (SetWindowPosNative(hWnd, new IntPtr(hWndInsertAfter), x, y, cx, cy, flags))
				return true;
			Control c = Control.FromHandle(hWnd);
			if (c == null)
				return false;
			c.SetBounds(x, y, cx, cy);
			if ((flags & SWP_SHOWWINDOW) != 0)
				c.Visible = true;
			return true;
		}

		public static bool PostMessage(int hWnd, int msg, int wParam, int lParam)
		{
			return PostMessageNative(new IntPtr(hWnd), msg, new IntPtr(wParam), new IntPtr(lParam));
		}

		/// <summary>PostMessage.</summary>
		public static bool PostWindowMessage(int hWnd, int msg, int wParam, int lParam)
		{
			return PostMessage(hWnd, msg, wParam, lParam);
		}

		/// <summary>SendMessage (the bars send WM_SETREDRAW with it).</summary>
		public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
		{
			return SendMessageNative(hWnd, msg, new IntPtr(wParam), new IntPtr(lParam));
		}

		/// <summary>MapVirtualKey.</summary>
		public static uint MapVirtualKeyCode(uint code, uint mapType)
		{
			return MapVirtualKey(code, mapType);
		}

		public static string GetClassName(IntPtr hWnd)
		{
			StringBuilder sb = new StringBuilder(256);
			int length = GetClassNameNative(hWnd, sb, sb.Capacity);
			return sb.ToString(0, Math.Max(0, Math.Min(length, sb.Length)));
		}

		/// <summary>GetClassName.</summary>
		public static string GetWindowClassName(IntPtr hWnd)
		{
			return GetClassName(hWnd);
		}

		public static bool DrawCaption(IntPtr hWnd, IntPtr hdc, ref RECT rect, DrawCaptionFlags flags)
		{
			return DrawCaptionNative(hWnd, hdc, ref rect, (int)flags);
		}

		/// <summary>
		/// True when the desktop composes windows (Aero glass).
		/// </summary>
		public static bool IsCompositionEnabled()
		{
			bool enabled;
			return DwmIsCompositionEnabled(out enabled) == 0 && enabled;
		}

		/// <summary>
		/// The popup animation the system's menu settings ask for.
		/// </summary>
		public static ePopupAnimation GetDefaultPopupAnimation()
		{
			if (!SystemInformation.IsMenuAnimationEnabled)
				return ePopupAnimation.None;
			return SystemInformation.IsMenuFadeEnabled ? ePopupAnimation.Fade : ePopupAnimation.Slide;
		}

		/// <summary>
		/// Draws (or, drawn again, erases) a reversible frame on the screen.
		/// </summary>
		public static void DrawOutlineFrame(Rectangle r, int width)
		{
			ControlPaint.DrawReversibleFrame(r, Color.Black, width > 1 ? FrameStyle.Thick : FrameStyle.Dashed);
		}

		/// <summary>
		/// Runs before the colours are loaded. Nothing is read ahead: the bars read the display
		/// settings when they lay out and paint.
		/// </summary>
		public static void InitializeDisplay()
		{
		}

		/// <summary>
		/// Runs before the colours are loaded. Nothing is read ahead: the bars ask whether a visual
		/// theme is active (ThemeSettings.ThemeRenderer.ThemesActive) each time they paint.
		/// </summary>
		public static void InitializeThemes()
		{
		}

		/// <summary>InitializeDisplay.</summary>
		public static void InitializeDisplaySettings()
		{
			InitializeDisplay();
		}

		/// <summary>InitializeThemes.</summary>
		public static void InitializeThemeSettings()
		{
			InitializeThemes();
		}

		/// <summary>
		/// Draws a rectangle whose outer edge is exactly the given rectangle.
		/// </summary>
		public static void DrawRectangle(Graphics g, Pen pen, Rectangle r)
		{
			Drawing.BackgroundFiller.DrawRectangle(g, pen, r);
		}

		/// <summary>DrawRectangle.</summary>
		public static void DrawRectangleFrame(Graphics g, Pen pen, Rectangle r)
		{
			DrawRectangle(g, pen, r);
		}

		public static bool IsEmptyString(string s)
		{
			return s == null || s.Length == 0;
		}

		/// <summary>
		/// Checks a licence key. No valid key is known to this build, so every key is refused.
		/// </summary>
		public static bool IsValidLicenseKey(string key)
		{
			return false;
		}
	}
}
