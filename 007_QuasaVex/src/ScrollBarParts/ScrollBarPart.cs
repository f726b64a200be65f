/*
 * Typed set of scroll bar parts numbered 1 to 4. ScrollBarRenderer.DrawBackground takes one with a
 * ScrollBarState and passes both to InternalDrawBackground.
 */
namespace ScrollBarParts
{
    using System.Runtime.CompilerServices;

    internal class ScrollBarPart : ThemeParts.ThemePart
    {
        public static ScrollBarPart Arrow = new ScrollBarPart(1);

        public static ScrollBarPart Thumb = new ScrollBarPart(2);

        public static ScrollBarPart Track = new ScrollBarPart(3);

        public static ScrollBarPart Grip = new ScrollBarPart(4);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ScrollBarPart(int value)
            : base(value)
        {
        }
    }
}
