/*
 * Typed set of combo box parts numbered from 0 to 5, unlike the other part classes, which start at
 * 1. ComboBoxRenderer.DrawBackground takes one with a ComboBoxState.
 */
namespace ComboBoxParts
{
    using System.Runtime.CompilerServices;

    internal class ComboBoxPart : ThemeParts.ThemePart
    {
        public static ComboBoxPart Field = new ComboBoxPart(0);

        public static ComboBoxPart DropButton = new ComboBoxPart(1);

        public static ComboBoxPart Dropdown = new ComboBoxPart(2);

        public static ComboBoxPart Border = new ComboBoxPart(3);

        public static ComboBoxPart Arrow = new ComboBoxPart(4);

        public static ComboBoxPart Text = new ComboBoxPart(5);

        /// <summary>
        /// Protected, so only this class or a subclass can create parts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ComboBoxPart(int value)
            : base(value)
        {
        }
    }
}
