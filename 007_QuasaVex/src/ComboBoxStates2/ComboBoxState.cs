/*
 * Typed set of combo box states numbered 0 to 3. Each is paired with a ComboBoxPart when
 * ComboBoxRenderer.DrawBackground calls InternalDrawBackground.
 */
namespace ComboBoxStates2
{
    using System.Runtime.CompilerServices;

    internal class ComboBoxState : ThemeStates.ThemeElement
    {
        /// <summary>
        /// Default state.
        /// </summary>
        public static ComboBoxState Normal = new ComboBoxState(0);

        /// <summary>
        /// Mouse hovering ove the button.
        /// </summary>
        public static ComboBoxState Hot = new ComboBoxState(1);

        public static ComboBoxState Pressed = new ComboBoxState(2);

        /// <summary>
        /// Disabled.
        /// </summary>
        public static ComboBoxState Disabled = new ComboBoxState(3);

        /// <summary>
        /// Protected and not inlined; each state above is built once through it, when the class's
        /// static fields are initialized.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ComboBoxState(int value)
            : base(value)
        {
        }
    }
}
