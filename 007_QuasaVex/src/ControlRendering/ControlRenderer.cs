using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing;
using ThemeParts;
using CaptionParts;
using CaptionStates;
using ThemeStates;

namespace ControlRendering
{
	/// <summary>
	/// Caption button renderer; the only one here that also draws text and returns a background
	/// region.
	/// </summary>
	internal class ControlRenderer : ThemeSettings.ThemeRenderer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ControlRenderer(Control b) : base(b)
		{
		}

		protected override string ThemeClass
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string b = StringLookup.StringTable.j0hS9gXoq(17352);
				return b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawBackground(Graphics b, CaptionButtonKind c, CaptionButtonState e, Rectangle f)
		{
			base.InternalDrawBackground(b, c, e, f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawText(Graphics b, string c, Font e, Rectangle f, CaptionButtonKind g, CaptionButtonState h, TextFormatFlags i, bool j)
		{
			base.InternalDrawText(b, c, e, f, g, h, i, j);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawTextBasic(Graphics b, string c, Font e, Rectangle f, CaptionButtonKind g, CaptionButtonState h, TextFormatFlags i)
		{
			// Same as DrawText with the final flag fixed to false.
			base.InternalDrawText(b, c, e, f, g, h, i, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawTextPlain(Graphics b, string c, Font e, Rectangle f, CaptionButtonKind g, CaptionButtonState h)
		{
			// Uses the default format flags as well as false for the final flag.
			base.InternalDrawText(b, c, e, f, g, h, default(TextFormatFlags), false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawTextEx(Graphics b, string c, Font e, Rectangle f, ThemePart g, ThemeElement h, TextFormatFlags i, ThemeSettings.ThemeRenderer.ExtraTextFlags j)
		{
			base.InternalDrawTextEx(b, c, e, f, g, h, i, j);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IntPtr GetBackgroundRegion(Graphics b, CaptionButtonKind c, CaptionButtonState e, Rectangle f)
		{
			IntPtr g = base.InternalGetThemeBackgroundRegion(b, c, e, f);
			return g;
		}
	}
}
