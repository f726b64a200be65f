using System.Runtime.CompilerServices;
using ThemeStates;

namespace ProgressBarStates
{
	/// <summary>
	/// Normal, Hot and Pressed all hold 1, so the renderer cannot tell them apart.
	/// </summary>
	internal class ProgressBarState : ThemeElement
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ProgressBarState(int b) : base(b)
		{
		}

		public static ProgressBarState Normal;

		public static ProgressBarState Hot;

		public static ProgressBarState Pressed;

		public static ProgressBarState Disabled;

		public static ProgressBarState Chunk;

		public static ProgressBarState ChunkVertical;

		public static ProgressBarState Track;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ProgressBarState()
		{
			// The values are shared on purpose here: only Disabled, Chunk, ChunkVertical and Track
			// differ, as 2 to 5.
			Normal = new ProgressBarState(1);
			Hot = new ProgressBarState(1);
			Pressed = new ProgressBarState(1);
			Disabled = new ProgressBarState(2);
			Chunk = new ProgressBarState(3);
			ChunkVertical = new ProgressBarState(4);
			Track = new ProgressBarState(5);
		}
	}
}
