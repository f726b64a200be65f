using System.Runtime.CompilerServices;

namespace ButtonStates
{
    /// <summary>
    /// Typed set of button states. The number passed to the base is the value the theme receives.
    /// </summary>
    internal class ButtonState2 : ThemeStates.ThemeElement
    {
        /// <summary>
        /// Default state.
        /// </summary>
        public static ButtonState2 Normal = new ButtonState2(1);

        /// <summary>
        /// Mouse hovering ove the button.
        /// </summary>
        public static ButtonState2 Hot = new ButtonState2(2);

        /// <summary>
        /// State value 3.
        /// </summary>
        public static ButtonState2 Pressed = new ButtonState2(3);

        /// <summary>
        /// Disabled.
        /// </summary>
        public static ButtonState2 Disabled = new ButtonState2(4);

        /// <summary>
        /// The default button.
        /// </summary>
        public static ButtonState2 Default = new ButtonState2(5);

        /// <summary>
        /// Protected, so the fields above are the only instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ButtonState2(int value)
            : base(value)
        {
        }
    }
}
