/*
 * A button item whose command-change hook does nothing and whose OwnerRibbonBar starts as null.
 */
using System.Runtime.CompilerServices;
using QuasaVex;

namespace RibbonButtons
{
	internal class RibbonButton : ButtonItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCommandChanged()
		{
		}

		public RibbonBar OwnerRibbonBar = null;
	}
}
