/*
 * Typed set of six radio button parts numbered 1 to 6. Each is passed with a RadioState to
 * RadioRenderer.DrawBackground and on to InternalDrawBackground.
 */
namespace RadioParts
{
    using System.Runtime.CompilerServices;

    internal class RadioPart : ThemeParts.ThemePart
    {
        public static RadioPart Circle = new RadioPart(1);

        public static RadioPart Dot = new RadioPart(2);

        public static RadioPart Label = new RadioPart(3);

        public static RadioPart Focus = new RadioPart(4);

        public static RadioPart Ring = new RadioPart(5);

        public static RadioPart Glyph = new RadioPart(6);

        /// <summary>
        /// Protected, so these six fields are the only parts unless a subclass adds more.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RadioPart(int value)
            : base(value)
        {
        }
    }
}
