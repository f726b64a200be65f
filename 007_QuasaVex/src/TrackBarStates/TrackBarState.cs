using System.Runtime.CompilerServices;
using ThemeStates;

namespace TrackBarStates
{
	/// <summary>
	/// Holds a single state value of 0, used by the scroll bar renderer.
	/// </summary>
	internal class TrackBarState : ThemeElement
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TrackBarState(int b) : base(b)
		{
		}

		public static TrackBarState Normal;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TrackBarState()
		{
			Normal = new TrackBarState(0);
		}
	}
}
