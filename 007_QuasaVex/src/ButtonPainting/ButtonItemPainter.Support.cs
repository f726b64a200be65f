using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Imaging;
using QuasaVex;

namespace ButtonPainting
{
  internal partial class ButtonItemPainter
  {
    /// <summary>
    /// Whether the button paints as a popup menu entry (the same test as IsPopupMenuItem).
    /// </summary>
    protected bool IsOnMenu(QuasaVex.ButtonItem button, ItemPaintArgs pa)
    {
      return IsPopupMenuItem(button, pa);
    }

    /// <summary>
    /// The split part of the button (its sub-items arrow), relative to the button.
    /// </summary>
    protected Rectangle GetSplitRectangle(QuasaVex.ButtonItem button)
    {
      return GetSubItemsBorderRectangle(button);
    }

    /// <summary>
    /// Whether a tab is painted by the standard look rather than the Office 2007 one.
    /// </summary>
    protected bool UseStandardTabLook(QuasaVex.ButtonItem button, ItemPaintArgs pa)
    {
      return button.ColorTable == eButtonColor.Flat || pa.Owner is DotNetBarManager;
    }

    /// <summary>
    /// Paints a tab's background: the checked background when the tab is selected.
    /// </summary>
    protected virtual void PaintTabBackground(QuasaVex.ButtonItem button, ItemPaintArgs pa, ButtonImage image, Rectangle bounds, bool selected)
    {
      if (button.Checked)
        PaintCheckedBackground(button, pa, bounds);
    }
  }

  /// <summary>
  /// The colour of a button's text in the standard look.
  /// </summary>
  internal static class ColorResolver
  {
    public static Color GetTextColor(QuasaVex.ButtonItem button, ItemPaintArgs pa)
    {
      if (!App.Rendering.ButtonItem.ButtonItemRendererBase.IsItemEnabled(button, pa))
        return pa.Colors.ItemDisabledText;
      if (button.IsMouseOver && !button.HotForeColor.IsEmpty)
        return button.HotForeColor;
      if (!button.ForeColor.IsEmpty)
        return button.ForeColor;
      if (button.IsMouseDown)
        return pa.Colors.ItemPressedText;
      if (button.IsMouseOver)
        return pa.Colors.ItemHotText;
      if (button.Checked)
        return pa.Colors.ItemCheckedText;
      return pa.Colors.ItemText;
    }
  }

  /// <summary>
  /// Paints a ButtonX host that uses the visual theme, as a themed push button.
  /// </summary>
  internal static class ButtonFallbackPainter
  {
    public static void PaintButton(QuasaVex.ButtonItem button, ItemPaintArgs pa)
    {
      ThemedButtonItemPainter.PaintButton(button, pa);
    }
  }

  /// <summary>
  /// The dotted border that marks the selected item at design time.
  /// </summary>
  internal static class DesignTimeBorderPainter
  {
    public static void DrawBorder(Graphics g, Rectangle bounds, Color color)
    {
      using (Pen pen = new Pen(color))
      {
        pen.DashStyle = DashStyle.Dot;
        g.DrawRectangle(pen, bounds);
      }
    }
  }

  /// <summary>
  /// Text on the glass of a form's caption. Without desktop composition the glow cannot be
  /// drawn, so the text is drawn plain in the caption text colour.
  /// </summary>
  internal static class TextDrawer
  {
    public static void DrawGlowText(Graphics g, string text, Font font, Rectangle bounds, TextFormatFlags format)
    {
      TextRenderer.DrawText(g, text, font, bounds, SystemColors.ActiveCaptionText, format);
    }
  }
}
