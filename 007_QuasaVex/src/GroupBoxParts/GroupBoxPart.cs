/*
 * Typed pair of group box parts, Frame as 1 and Caption as 2, taken by
 * GroupBoxRenderer.DrawBackground with a GroupBoxState.
 */
namespace GroupBoxParts
{
    using System.Runtime.CompilerServices;

    internal class GroupBoxPart : ThemeParts.ThemePart
    {
        public static GroupBoxPart Frame = new GroupBoxPart(1);

        public static GroupBoxPart Caption = new GroupBoxPart(2);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected GroupBoxPart(int value)
            : base(value)
        {
        }
    }
}
