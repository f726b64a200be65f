/*
 * Four virtual paint hooks for a ribbon's background, border, text and tabs; each body is empty,
 * so nothing is drawn unless a derived class overrides it.
 */
using QuasaVex;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace RibbonRendering
{
	internal class RibbonRenderer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void PaintBackground(RibbonControlRendererEventArgs e)
		{
		}

		/// <summary>
		/// Only this hook takes a bounds rectangle separately from the event arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void PaintBorder(RibbonControlRendererEventArgs e, Rectangle bounds)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void PaintText(RibbonControlRendererEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void PaintTabs(RibbonControlRendererEventArgs e)
		{
		}
	}
}
