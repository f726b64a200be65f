/*
 * Typed set of tab parts numbered 1 to 4. Each is passed with a TabState to
 * TabRenderer.DrawBackground, which forwards both to InternalDrawBackground.
 */
namespace TabParts
{
    using System.Runtime.CompilerServices;

    internal class TabPart : ThemeParts.ThemePart
    {
        public static TabPart Header = new TabPart(1);

        public static TabPart Body = new TabPart(2);

        public static TabPart Tab = new TabPart(3);

        public static TabPart Pane = new TabPart(4);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TabPart(int value)
            : base(value)
        {
        }
    }
}
