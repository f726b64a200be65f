using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using RadioButtonStates;
using CheckBoxStates;

namespace RadioButtonRendering
{
	/// <summary>
	/// Paints radio buttons through the base renderer, using the theme class name from the string
	/// table.
	/// </summary>
	internal class RadioButtonRenderer : ThemeSettings.ThemeRenderer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RadioButtonRenderer(Control b) : base(b)
		{
		}

		protected override string ThemeClass
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The class name is fetched on every read and never cached here.
				string b = StringLookup.StringTable.j0hS9gXoq(17252);
				return b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawBackground(Graphics b, RadioButtonState c, CheckBoxState e, Rectangle f)
		{
			base.InternalDrawBackground(b, c, e, f);
		}
	}
}
