using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using GroupBoxStates;
using TabItemStates;

namespace GroupBoxRendering
{
	/// <summary>
	/// Paints group boxes through the base renderer with the theme class from the string table.
	/// </summary>
	internal class GroupBoxRenderer : ThemeSettings.ThemeRenderer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GroupBoxRenderer(Control b) : base(b)
		{
		}

		protected override string ThemeClass
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string b = StringLookup.StringTable.j0hS9gXoq(17270);
				return b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawBackground(Graphics b, GroupBoxState c, TabItemState e, Rectangle f)
		{
			base.InternalDrawBackground(b, c, e, f);
		}
	}
}
