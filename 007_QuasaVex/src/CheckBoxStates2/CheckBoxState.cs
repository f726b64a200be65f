/*
 * Typed set of check box states, each a static instance whose number goes to the ThemeElement
 * base. CheckBoxRenderer.DrawBackground takes one with a CheckBoxPart.
 */
namespace CheckBoxStates2
{
    using System.Runtime.CompilerServices;

    internal class CheckBoxState : ThemeStates.ThemeElement
    {
        public static CheckBoxState Unchecked = new CheckBoxState(1);

        public static CheckBoxState Checked = new CheckBoxState(1);

        public static CheckBoxState Indeterminate = new CheckBoxState(1);

        /// <summary>
        /// Default state.
        /// </summary>
        public static CheckBoxState Normal = new CheckBoxState(1);

        public static CheckBoxState UncheckedHot = new CheckBoxState(1);

        /// <summary>
        /// From here on the numbers rise by one per field, from 2 for CheckedHot to 5 for Disabled.
        /// </summary>
        public static CheckBoxState CheckedHot = new CheckBoxState(2);

        public static CheckBoxState IndeterminateHot = new CheckBoxState(3);

        public static CheckBoxState Pressed = new CheckBoxState(4);

        /// <summary>
        /// Disabled.
        /// </summary>
        public static CheckBoxState Disabled = new CheckBoxState(5);

        /// <summary>
        /// Protected and kept from inlining; each state above is built once, when the class's
        /// static fields are initialized.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CheckBoxState(int value)
            : base(value)
        {
        }
    }
}
