/*
 * Typed set of three radio states, Unchecked, Checked and Disabled, numbered 1 to 3.
 * RadioRenderer.DrawBackground takes one with a RadioPart.
 */
namespace RadioStates
{
    using System.Runtime.CompilerServices;

    internal class RadioState : ThemeStates.ThemeElement
    {
        public static RadioState Unchecked = new RadioState(1);

        public static RadioState Checked = new RadioState(2);

        /// <summary>
        /// Disabled.
        /// </summary>
        public static RadioState Disabled = new RadioState(3);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RadioState(int value)
            : base(value)
        {
        }
    }
}
