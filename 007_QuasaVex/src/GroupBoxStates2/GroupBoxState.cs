namespace GroupBoxStates2
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Typed set of group-box states, numbered 1 to 6. The number is what the theme receives.
    /// </summary>
    internal class GroupBoxState : ThemeStates.ThemeElement
    {
        /// <summary>
        /// Default state.
        /// </summary>
        public static GroupBoxState Normal = new GroupBoxState(1);

        /// <summary>
        /// Mouse hovering ove the button.
        /// </summary>
        public static GroupBoxState Hot = new GroupBoxState(2);

        /// <summary>
        /// Pressed (mouse down over the button).
        /// </summary>
        public static GroupBoxState Pressed = new GroupBoxState(3);

        /// <summary>
        /// Disabled.
        /// </summary>
        public static GroupBoxState Disabled = new GroupBoxState(4);

        /// <summary>
        /// State value 5.
        /// </summary>
        public static GroupBoxState Focused = new GroupBoxState(5);

        /// <summary>
        /// State value 6.
        /// </summary>
        public static GroupBoxState Active = new GroupBoxState(6);

        /// <summary>
        /// Protected, so the fields above are the only instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected GroupBoxState(int value)
            : base(value)
        {
        }
    }
}
