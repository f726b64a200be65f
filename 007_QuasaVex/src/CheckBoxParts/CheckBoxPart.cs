/*
 * Typed set of check box parts numbered 1 to 5. CheckBoxRenderer.DrawBackground takes one with a
 * CheckBoxState and hands both to InternalDrawBackground.
 */
namespace CheckBoxParts
{
    using System.Runtime.CompilerServices;

    internal class CheckBoxPart : ThemeParts.ThemePart
    {
        public static CheckBoxPart Box = new CheckBoxPart(1);

        public static CheckBoxPart Check = new CheckBoxPart(2);

        public static CheckBoxPart Label = new CheckBoxPart(3);

        public static CheckBoxPart Focus = new CheckBoxPart(4);

        public static CheckBoxPart Glyph = new CheckBoxPart(5);

        /// <summary>
        /// Protected, so new parts can come only from this class or a subclass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CheckBoxPart(int value)
            : base(value)
        {
        }
    }
}
