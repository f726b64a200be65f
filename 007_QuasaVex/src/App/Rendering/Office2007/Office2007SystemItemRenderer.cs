/*
 * Paints an MDI system item in the Office 2007 style. It draws either the window icon, centred, or
 * a row or column of minimize, restore and close caption buttons. For each button, the background
 * colors come from the color table's orange button entry and are chosen by whether that button is
 * pressed or hovered. DrawButton then fills a rounded shape clipped to the button and draws the
 * item's glyph image. The glyph is greyed when that button is disabled or shifted one pixel while
 * it is pressed. ColorTable must be assigned before buttons are painted, because that path reads
 * it without a null check.
 */
using App.Rendering.Base;
using QuasaVex;
using QuasaVex.Rendering;
using Office2007Rendering;
using System.Drawing;
using System.Drawing.Imaging;

namespace App.Rendering.Office2007;

internal class Office2007SystemItemRenderer : BaseSystemItemRenderer, IColorTableProvider
{
    /// <summary>
    /// Shared by every button paint; it stays null until assigned through ColorTable.
    /// </summary>
    private Office2007ColorTable colorTable;

    public Office2007ColorTable ColorTable
    {
        get
        {
            var result = colorTable;
            return result;
        }
        set => colorTable = value;
    }

    public override void Paint(MdiSystemItemRendererEventArgs mdiItemArgs)
    {
        var mDISystemItem = mdiItemArgs.MdiSystemItem;
        var graphics = mdiItemArgs.Graphics;
        var rectangle = mDISystemItem.DisplayRectangle;
        var isSystemIcon = mDISystemItem.IsSystemIcon;
        if (isSystemIcon)
        {
            // Centres a 16x16 icon. For example, a 20x22 item shifts by (2,3). With a null Icon,
            // only the offset happens and nothing is drawn.
            rectangle.Offset((rectangle.Width - 16) / 2, (rectangle.Height - 16) / 2);
            isSystemIcon = mDISystemItem.Icon != null;
            if (isSystemIcon)
                graphics.DrawIconUnstretched(mDISystemItem.Icon, rectangle);
        }
        else
        {
            // Buttons start at the item's location with the size from GetButtonSize. Horizontally
            // they are centred in the item's height; vertically they are centred in WidthInternal.
            rectangle = new Rectangle(mDISystemItem.DisplayRectangle.Location, mDISystemItem.GetButtonSize());
            isSystemIcon = mDISystemItem.Orientation == eOrientation.Horizontal;
            if (isSystemIcon)
                rectangle.Offset(0, (mDISystemItem.DisplayRectangle.Height - rectangle.Height) / 2);
            else
                rectangle.Offset((mDISystemItem.WidthInternal - rectangle.Width) / 2, 0);
            DrawButton(graphics, mDISystemItem, CaptionButtonStatus.Minimize,
                rectangle, GetButtonStateColors(mDISystemItem,
                    CaptionButtonStatus.Minimize), colorTable.LegacyColors);
            isSystemIcon = mDISystemItem.Orientation == eOrientation.Horizontal;
            // Each following button is placed edge to edge, and close gets a 2-pixel gap. For
            // 16-wide horizontal buttons starting at x = 0, that gives 0, 16 and 34.
            if (isSystemIcon)
                rectangle.Offset(rectangle.Width, 0);
            else
                rectangle.Offset(0, rectangle.Height);
            DrawButton(graphics, mDISystemItem, CaptionButtonStatus.Restore,
                rectangle, GetButtonStateColors(mDISystemItem,
                    CaptionButtonStatus.Restore), colorTable.LegacyColors);
            isSystemIcon = mDISystemItem.Orientation == eOrientation.Horizontal;
            if (isSystemIcon)
                rectangle.Offset(rectangle.Width + 2, 0);
            else
                rectangle.Offset(0, rectangle.Height + 2);
            DrawButton(graphics, mDISystemItem, CaptionButtonStatus.Close,
                rectangle, GetButtonStateColors(mDISystemItem,
                    CaptionButtonStatus.Close), colorTable.LegacyColors);
        }
    }

    /// <summary>
    /// A pressed button wins over a hovered one, so pressing and hovering the same button shows
    /// Pressed. Any other button gets Default.
    /// </summary>
    private Office2007ButtonItemStateColorTable GetButtonStateColors(
        MDISystemItem mdiItem, CaptionButtonStatus button)
    {
        var office2007ButtonItemColorTable =
            colorTable.ButtonItemColors[eButtonColor.Orange.ToString()];
        var result = office2007ButtonItemColorTable.Default;
        var mouseDownButton = mdiItem.GetMouseDownButton();
        bool flag;
        if (mouseDownButton == button)
        {
            result = office2007ButtonItemColorTable.Pressed;
        }
        else
        {
            mouseDownButton = mdiItem.GetMouseOverButton();
            flag = mouseDownButton == button;
            if (flag)
                result = office2007ButtonItemColorTable.MouseOver;
        }

        return result;
    }

    private void DrawButton(
        Graphics g,
        MDISystemItem mdiItem,
        CaptionButtonStatus button,
        Rectangle rect,
        Office2007ButtonItemStateColorTable stateColors,
        ColorScheme lct)
    {
        // The clip is saved and narrowed to the button so the rounded background cannot bleed
        // outside it, then restored at the end.
        var clip = g.Clip;
        g.SetClip(rect);
        ShapePainter.PaintShapeBackground(g, stateColors, rect,
            RoundRectangleShapeDescriptor.RoundCorner2);
        // The glyph area is inset by 1 pixel on every side, then nudged 1 pixel right.
        rect.Inflate(-1, -1);
        rect.Offset(1, 0);
        using (var image = mdiItem.CreateButtonImage(g, button, rect, lct))
        {
            // Only the flag matching this button matters; for example, Close ignores
            // MinimizeEnabled.
            var enabled = (button != CaptionButtonStatus.Minimize || mdiItem.MinimizeEnabled) &&
                          (button != CaptionButtonStatus.Restore || mdiItem.RestoreEnabled) &&
                          (button != CaptionButtonStatus.Close || mdiItem.CloseEnabled);
            if (!enabled)
            {
                // In GDI+ only the alpha row is non-zero, so every output channel becomes half the
                // source alpha. An opaque pixel therefore becomes mid grey at half opacity, and
                // transparent pixels stay transparent.
                var matrixItems = new[]
                {
                    new float[5],
                    new float[5],
                    new float[5],
                    new[] { 0.5f, 0.5f, 0.5f, 0.5f, 0f },
                    new float[5]
                };
                var imageAttr = new ImageAttributes();
                imageAttr.ClearColorKey();
                imageAttr.SetColorMatrix(new ColorMatrix(matrixItems));
                g.DrawImage(image, rect, 0, 0, image.Width, image.Height,
                    GraphicsUnit.Pixel, imageAttr);
            }
            else
            {
                // Drawing a pressed button one pixel down and right makes it look pushed in.
                // DrawImageUnscaled keeps the image at its native size.
                if (button == mdiItem.GetMouseDownButton())
                    rect.Offset(1, 1);
                g.DrawImageUnscaled(image, rect);
            }
        }

        g.Clip = clip;
    }
}
