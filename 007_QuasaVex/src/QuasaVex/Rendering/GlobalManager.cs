/*
 * Holds a single process-wide renderer in a static field. It starts null and is created lazily on
 * first read.
 */
using System.Runtime.CompilerServices;

namespace QuasaVex.Rendering
{
	public class GlobalManager
	{
		private static BaseRenderer currentRenderer;

		public static BaseRenderer Renderer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				BaseRenderer renderer;
				// When the field is null, including after Renderer is set to null, the next read
				// creates a new Office2007Renderer and keeps it.
				bool flag = GlobalManager.currentRenderer == null;
				if (flag)
				{
					GlobalManager.currentRenderer = new Office2007Renderer();
				}
				renderer = GlobalManager.currentRenderer;
				return renderer;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				GlobalManager.currentRenderer = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GlobalManager()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GlobalManager()
		{
			GlobalManager.currentRenderer = null;
		}
	}
}
