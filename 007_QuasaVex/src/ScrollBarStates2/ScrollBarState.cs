/*
 * Holds a single scroll bar state, Normal as 1, so ScrollBarRenderer.DrawBackground can only be
 * given that state unless a subclass adds more.
 */
namespace ScrollBarStates2
{
    using System.Runtime.CompilerServices;

    internal class ScrollBarState : ThemeStates.ThemeElement
    {
        /// <summary>
        /// Default state.
        /// </summary>
        public static ScrollBarState Normal = new ScrollBarState(1);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ScrollBarState(int value)
            : base(value)
        {
        }
    }
}
