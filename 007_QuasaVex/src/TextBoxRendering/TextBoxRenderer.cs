using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using ProgressBarStates;
using TextBoxStates;

namespace TextBoxRendering
{
	/// <summary>
	/// Paints text boxes through the base renderer, taking the theme class from the string table.
	/// </summary>
	internal class TextBoxRenderer : ThemeSettings.ThemeRenderer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextBoxRenderer(Control b) : base(b)
		{
		}

		protected override string ThemeClass
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string b = StringLookup.StringTable.j0hS9gXoq(17288);
				return b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawBackground(Graphics b, TextBoxState c, ProgressBarState e, Rectangle f)
		{
			base.InternalDrawBackground(b, c, e, f);
		}
	}
}
