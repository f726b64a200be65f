using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using ScrollBarStates;
using TrackBarStates;

namespace ScrollBarRendering
{
	/// <summary>
	/// Paints scroll bars through the base renderer, with the theme class from the string table.
	/// </summary>
	internal class ScrollBarRenderer : ThemeSettings.ThemeRenderer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScrollBarRenderer(Control b) : base(b)
		{
		}

		protected override string ThemeClass
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string b = StringLookup.StringTable.j0hS9gXoq(17308);
				return b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawBackground(Graphics b, ScrollBarState c, TrackBarState e, Rectangle f)
		{
			base.InternalDrawBackground(b, c, e, f);
		}
	}
}
