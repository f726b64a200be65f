/*
 * Typed set of button parts, each a shared static instance numbered 1 to 4, which ButtonRenderer's
 * drawing methods take alongside a ButtonState2.
 */
using System.Runtime.CompilerServices;

namespace ButtonParts
{
    internal class ButtonPart : ThemeParts.ThemePart
    {
        /// <summary>
        /// Whole button.
        /// </summary>
        public static ButtonPart Body = new ButtonPart(1);

        public static ButtonPart Border = new ButtonPart(2);

        public static ButtonPart Focus = new ButtonPart(3);

        public static ButtonPart Label = new ButtonPart(4);

        /// <summary>
        /// Protected, so parts come only from these fields or a subclass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ButtonPart(int value)
            : base(value)
        {
        }
    }
}
