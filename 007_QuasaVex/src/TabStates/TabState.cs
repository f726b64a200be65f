namespace TabStates
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Typed set of tab states, numbered 1 to 4. The number is what the theme receives.
    /// </summary>
    internal class TabState : ThemeStates.ThemeElement
    {
        /// <summary>
        /// Default state.
        /// </summary>
        public static TabState Normal = new TabState(1);

        /// <summary>
        /// Mouse hovering ove the button.
        /// </summary>
        public static TabState Hot = new TabState(2);

        /// <summary>
        /// State value 3.
        /// </summary>
        public static TabState Selected = new TabState(3);

        /// <summary>
        /// Disabled.
        /// </summary>
        public static TabState Disabled = new TabState(4);

        /// <summary>
        /// Protected, so the fields above are the only instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TabState(int value)
            : base(value)
        {
        }
    }
}
