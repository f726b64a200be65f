using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using ToolTipStates;
using SpinnerStates;

namespace SpinnerRendering
{
	/// <summary>
	/// Paints spinners through the base renderer, with the theme class from the string table.
	/// </summary>
	internal class SpinnerRenderer : ThemeSettings.ThemeRenderer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SpinnerRenderer(Control b) : base(b)
		{
		}

		protected override string ThemeClass
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string b = StringLookup.StringTable.j0hS9gXoq(17332);
				return b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawBackground(Graphics b, SpinnerState c, ToolTipState e, Rectangle f)
		{
			base.InternalDrawBackground(b, c, e, f);
		}
	}
}
