/*
 * Carries the graphics surface and the button being rendered to a button renderer. Internal
 * callers can also pass the item paint arguments.
 */
using System.Drawing;

namespace QuasaVex;

public class ButtonItemRendererEventArgs
{
    public Graphics Graphics;
    public ButtonItem ButtonItem;
    /// <summary>
    /// Internal, so only code in this assembly can supply it. Both public constructors leave it
    /// null.
    /// </summary>
    internal ItemPaintArgs PaintArgs;

    public ButtonItemRendererEventArgs()
    {
        Graphics = null;
        ButtonItem = null;
        PaintArgs = null;
    }

    /// <summary>
    /// Initializes a new instance of the ButtonItemRendererEventArgs class.
    /// </summary>
    /// <param name="g">Graphics helper class.</param>
    /// <param name="button">Owner button instance.</param>
    public ButtonItemRendererEventArgs(Graphics g, ButtonItem button)
    {
        // The null assignments are overwritten at once; PaintArgs stays null.
        Graphics = null;
        ButtonItem = null;
        PaintArgs = null;
        Graphics = g;
        ButtonItem = button;
    }

    internal ButtonItemRendererEventArgs(Graphics g, ButtonItem button, ItemPaintArgs pa)
    {
        Graphics = null;
        ButtonItem = null;
        PaintArgs = null;
        Graphics = g;
        ButtonItem = button;
        PaintArgs = pa;
    }
}
