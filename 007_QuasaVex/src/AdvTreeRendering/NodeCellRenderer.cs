/*
 * Draws one tree cell onto the Graphics carried by NodeCellRendererEventArgs: first its check box,
 * then its image, then its text or hosted control, moving each stored cell rectangle by
 * args.Offset before drawing. Render runs these steps in that order, so later parts paint over
 * earlier ones where they overlap. A check box is drawn from supplied images, from a painter
 * shared through SetCheckBoxPainter, or with ControlPaint. Its colors come from the shared
 * colorTable or are built from the cell's color scheme. The image follows the cell's enabled,
 * mouse-over and expanded state, and GetCellFont picks a font by style precedence.
 */
using QuasaVex;
using QuasaVex.AdvTree;
using QuasaVex.AdvTree.Display;
using QuasaVex.Rendering;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
namespace AdvTreeRendering{
    internal class NodeCellRenderer
    {
        /// <summary>
        /// Shared by every render call in the process; while it is null, DrawCheckBox falls back to
        /// ControlPaint unless check box images are supplied.
        /// </summary>
        private static Painting.CheckBoxPainter checkBoxPainter;

        /// <summary>
        /// Used by GetCheckBoxColors only when it is set and the scheme reports an Office 2007
        /// style; otherwise colors are built from the ColorScheme on each call.
        /// </summary>
        public static Office2007CheckBoxColorTable colorTable;

        public static Painting.CheckBoxPainter GetCheckBoxPainter()
        {
            return checkBoxPainter;
        }

        /// <summary>
        /// Replaces the painter for all later renders; passing null restores the ControlPaint
        /// fallback.
        /// </summary>
        public static void SetCheckBoxPainter(Painting.CheckBoxPainter painter)
        {
            checkBoxPainter = painter;
        }

        /// <summary>
        /// The image step is skipped when no image slot has a size, while DrawCellText is always
        /// called because it decides for itself whether anything is drawn.
        /// </summary>
        public static void Render(NodeCellRendererEventArgs args)
        {
            if (args.Cell.CheckBoxVisible)
            {
                DrawCheckBox(args);
            }
            if (!args.Cell.Images.GetLargestImageSize().IsEmpty)
            {
                DrawCellImage(args);
            }
            DrawCellText(args);
        }

        /// <summary>
        /// Picks one of three drawing paths in priority order: the supplied images when a checked
        /// image is given, then the shared painter, then ControlPaint.
        /// </summary>
        public static void DrawCheckBox(NodeCellRendererEventArgs args)
        {
            if (!args.Cell.CheckBoxVisible)
            {
                return;
            }
            Cell cell = args.Cell;
            Rectangle bounds = cell.CheckBoxBounds;
            // Cell bounds are stored relative to the cell layout, so the offset moves them into
            // the coordinates of the drawing surface.
            bounds.Offset(args.Offset);
            // The checked image alone turns on the image path; if the image for the current state
            // is missing, nothing is drawn and the other paths are not tried.
            if (args.CheckBoxImageChecked != null)
            {
                Image image = args.CheckBoxImageChecked;
                if (cell.CheckState == System.Windows.Forms.CheckState.Unchecked)
                {
                    image = args.CheckBoxImageUnchecked;
                }
                else if (cell.CheckState == System.Windows.Forms.CheckState.Indeterminate)
                {
                    image = args.CheckBoxImageIndeterminate;
                }
                if (image != null)
                {
                    args.Graphics.DrawImage(image, bounds);
                }
                return;
            }
            else if (checkBoxPainter != null)
            {
                Office2007CheckBoxStateColorTable stateColors = GetCheckBoxColors(args);
                // The check box style passes the three-state CheckState; any other style is
                // painted as a radio button from the two-state Checked value.
                if (cell.CheckBoxStyle == QuasaVex.eCheckBoxStyle.CheckBox)
                {
                    checkBoxPainter.PaintCheckBox(args.Graphics, bounds, stateColors, cell.CheckState);
                    return;
                }
                checkBoxPainter.PaintRadioButton(args.Graphics, bounds, stateColors, cell.Checked);
                return;
            }
            // The ControlPaint fallback draws a plain check box for every style and shows only the
            // checked or normal state, taken from Checked.
            System.Windows.Forms.ButtonState buttonState = System.Windows.Forms.ButtonState.Normal;
            if (args.Cell.Checked)
            {
                buttonState = System.Windows.Forms.ButtonState.Checked;
            }
            System.Windows.Forms.ControlPaint.DrawCheckBox(args.Graphics, bounds, buttonState);
        }

        /// <summary>
        /// Returns the Disabled or Default entry of the shared table when it applies; otherwise it
        /// assembles a new table from scheme colors, using the disabled-text color for the border,
        /// sign and text of a disabled cell.
        /// </summary>
        private static Office2007CheckBoxStateColorTable GetCheckBoxColors(NodeCellRendererEventArgs args)
        {
            Cell cell = args.Cell;
            Office2007CheckBoxStateColorTable result;
            if (colorTable != null && Drawing.GradientBrushFactory.IsOffice2007Style(args.ColorScheme.GetStyle()))
            {
                Office2007CheckBoxColorTable office2007CheckBoxColorTable = colorTable;
                if (!cell.IsEnabled())
                {
                    result = office2007CheckBoxColorTable.Disabled;
                }
                else
                {
                    result = office2007CheckBoxColorTable.Default;
                }
            }
            else
            {
                ColorScheme colorScheme = args.ColorScheme;
                Office2007CheckBoxStateColorTable office2007CheckBoxStateColorTable = new Office2007CheckBoxStateColorTable();
                if (!cell.IsEnabled())
                {
                    office2007CheckBoxStateColorTable.CheckBackground = new LinearGradientColorTable(colorScheme.MenuBackground, Color.Empty);
                    office2007CheckBoxStateColorTable.CheckBorder = colorScheme.ItemDisabledText;
                    office2007CheckBoxStateColorTable.CheckInnerBorder = colorScheme.ItemDisabledText;
                    // A disabled check box gets an empty inner gradient, so no inner fill color is
                    // given.
                    office2007CheckBoxStateColorTable.CheckInnerBackground = new LinearGradientColorTable();
                    office2007CheckBoxStateColorTable.CheckSign = new LinearGradientColorTable(colorScheme.ItemDisabledText, Color.Empty);
                    office2007CheckBoxStateColorTable.Text = colorScheme.ItemDisabledText;
                }
                else
                {
                    office2007CheckBoxStateColorTable.CheckBackground = new LinearGradientColorTable(colorScheme.MenuBackground, Color.Empty);
                    office2007CheckBoxStateColorTable.CheckBorder = colorScheme.PanelBorder;
                    // The inner border mixes the panel border with white, which gives a lighter
                    // ring inside the outer border.
                    office2007CheckBoxStateColorTable.CheckInnerBorder = ColorBlendFactory.Blend(colorScheme.PanelBorder, Color.White);
                    office2007CheckBoxStateColorTable.CheckInnerBackground = new LinearGradientColorTable(colorScheme.MenuBackground, Color.Empty);
                    office2007CheckBoxStateColorTable.CheckSign = new LinearGradientColorTable(colorScheme.ItemText, Color.Empty);
                    office2007CheckBoxStateColorTable.Text = colorScheme.ItemText;
                }
                result = office2007CheckBoxStateColorTable;
            }
            return result;
        }

        /// <summary>
        /// Centers the chosen image in ImageBounds at its own size instead of stretching it; for a
        /// 20-pixel-wide slot and a 16-pixel image, the left edge sits at X + 2.
        /// </summary>
        public static void DrawCellImage(NodeCellRendererEventArgs args)
        {
            Size size = args.Cell.Images.GetLargestImageSize();
            if (size.IsEmpty)
            {
                return;
            }
            Rectangle bounds = args.Cell.ImageBounds;
            bounds.Offset(args.Offset);
            Image image = NodeCellRenderer.GetCellImage(args.Cell);
            if (image != null)
            {
                // The drawn size comes from the image itself, not from the largest slot size used
                // for layout, so a smaller state image stays centered.
                size = image.Size;
                args.Graphics.DrawImage(image, bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
            }
        }

        public static void DrawCellText(NodeCellRendererEventArgs args)
        {
            Cell cell = args.Cell;
            // Stops when a plain cell has no text or no text color, or when layout gave the text
            // area no size; a cell with a hosted control skips the text checks.
            if (cell.HostedControl == null && (cell.Text == "" || args.Style.TextColor.IsEmpty) || cell.GetTextBounds().IsEmpty)
            {
                return;
            }
            Rectangle rectangle = args.Cell.GetTextBounds();
            rectangle.Offset(args.Offset);
            // A hosted control is shown in place of painted text: the first pass makes a hidden
            // control visible, and once it is visible nothing is drawn here.
            if (cell.HostedControl != null)
            {
                if (!cell.HostedControl.Visible)
                {
                    cell.HostedControl.Visible = true;
                    return;
                }
            }
            else
            {
                Font font = args.Style.Font;
                // A text area one pixel or less in either direction is not drawn.
                if (rectangle.Width > 1 && rectangle.Height > 1)
                {
                    // Without markup the plain text is drawn with the style's format flags; with
                    // markup, the prepared markup block is positioned and rendered.
                    if (cell.GetTextMarkup() == null)
                    {
                        Runtime.TextDrawingHelper.DrawText(args.Graphics, cell.Text, font, args.Style.TextColor, rectangle, args.Style.GetTextFormat());
                        return;
                    }
                    LayoutModel.RenderContext renderContext = new LayoutModel.RenderContext(args.Graphics, font, args.Style.TextColor, false);
                    // Hot key prefixes are shown unless the style format includes HidePrefix.
                    renderContext.HotKeyPrefixVisible = ((args.Style.GetTextFormat() & eTextFormat.HidePrefix) != eTextFormat.HidePrefix);
                    Rectangle bounds = Rectangle.Empty;
                    // Vertical placement follows TextLineAlignment, and any value other than
                    // Center or Near is placed at the bottom; for a text area at Y 10 that is 40
                    // high, with markup 20 high, Center gives Y 20, Near gives Y 10 and the rest
                    // give Y 30.
                    QuasaVex.eStyleTextAlignment textLineAlignment = args.Style.TextLineAlignment;
                    if (textLineAlignment == QuasaVex.eStyleTextAlignment.Center)
                    {
                        bounds = new Rectangle(rectangle.X, rectangle.Y + (rectangle.Height - cell.GetTextMarkup().Bounds.Height) / 2, cell.GetTextMarkup().Bounds.Width, cell.GetTextMarkup().Bounds.Height);
                    }
                    else if (textLineAlignment == QuasaVex.eStyleTextAlignment.Near)
                    {
                        bounds = new Rectangle(rectangle.X, rectangle.Y, cell.GetTextMarkup().Bounds.Width, cell.GetTextMarkup().Bounds.Height);
                    }
                    else
                    {
                        bounds = new Rectangle(rectangle.X, rectangle.Y + (rectangle.Height - cell.GetTextMarkup().Bounds.Height), cell.GetTextMarkup().Bounds.Width, cell.GetTextMarkup().Bounds.Height);
                    }
                    // The markup bounds are overwritten on each draw, so they hold the position
                    // used by the last render.
                    cell.GetTextMarkup().Bounds = bounds;
                    cell.GetTextMarkup().Render(renderContext);
                }
            }
        }

        /// <summary>
        /// Chooses the image for the cell's current state. A disabled cell gets a disabled image
        /// (generated, explicit, then by index) when one exists; otherwise the normal image is
        /// used, replaced by a mouse-over or expanded image when the cell is in that state.
        /// </summary>
        private static Image GetCellImage(Cell cell)
        {
            Image image = cell.Images.Image;
            bool enabled = cell.IsEnabled();
            Image result;
            // The generated disabled image is checked first, so once it has been created it is
            // returned on later calls for as long as it stays set.
            if (!enabled && (cell.Images.ImageDisabled != null || cell.Images.ImageDisabledIndex >= 0 || cell.Images.GetGeneratedDisabledImage() != null))
            {
                if (cell.Images.GetGeneratedDisabledImage() != null)
                {
                    result = cell.Images.GetGeneratedDisabledImage();
                    return result;
                }
                if (cell.Images.ImageDisabled != null)
                {
                    result = cell.Images.ImageDisabled;
                    return result;
                }
                if (cell.Images.ImageDisabledIndex >= 0)
                {
                    result = cell.Images.GetImageByIndex(cell.Images.ImageDisabledIndex);
                    return result;
                }
            }
            // The index is used only when no Image object is assigned.
            if (image == null && cell.Images.ImageIndex >= 0)
            {
                image = cell.Images.GetImageByIndex(cell.Images.ImageIndex);
            }
            // When no disabled image exists, a disabled Bitmap is greyed through the factory. The
            // previous generated image is disposed first and the new one is stored on the cell; if
            // creation returns null, the normal image is used.
            if (!enabled && image is Bitmap)
            {
                cell.Images.DisposeGeneratedDisabledImage();
                cell.Images.SetGeneratedDisabledImage(Imaging.DisabledImageFactory.CreateDisabledImage(image as Bitmap));
                if (cell.Images.GetGeneratedDisabledImage() != null)
                {
                    result = cell.Images.GetGeneratedDisabledImage();
                }
                else
                {
                    result = image;
                }
            }
            else
            {
                // Mouse-over takes priority over expanded, and in each case an image object wins
                // over its index; reading Parent.Expanded needs the cell to have a parent node,
                // and this branch also runs for a disabled cell whose image is not a Bitmap.
                if (cell.IsMouseOver && (cell.Images.ImageMouseOver != null || cell.Images.ImageMouseOverIndex >= 0))
                {
                    if (cell.Images.ImageMouseOver != null)
                    {
                        image = cell.Images.ImageMouseOver;
                    }
                    else
                    {
                        image = cell.Images.GetImageByIndex(cell.Images.ImageMouseOverIndex);
                    }
                }
                else if (cell.Parent.Expanded && (cell.Images.ImageExpanded != null || cell.Images.ImageExpandedIndex >= 0))
                {
                    if (cell.Images.ImageExpanded != null)
                    {
                        image = cell.Images.ImageExpanded;
                    }
                    else
                    {
                        image = cell.Images.GetImageByIndex(cell.Images.ImageExpandedIndex);
                    }
                }
                result = image;
            }
            return result;
        }

        /// <summary>
        /// Returns the tree font unless the chosen style has a font. The cell's own StyleNormal
        /// wins, then the tree's CellStyleDefault, then the default cell style derived from the
        /// tree's NodeStyle or from a new ElementStyle.
        /// </summary>
        public static Font GetCellFont(QuasaVex.AdvTree.AdvTree tree, Cell cell)
        {
            Font font = tree.Font;
            ElementStyle elementStyle = null;
            if (cell.StyleNormal != null)
            {
                elementStyle = cell.StyleNormal;
            }
            else
            {
                if (tree.NodeStyle != null)
                {
                    elementStyle = tree.NodeStyle;
                }
                else
                {
                    elementStyle = new ElementStyle();
                }
                if (tree.CellStyleDefault != null)
                {
                    elementStyle = tree.CellStyleDefault;
                }
                else
                {
                    elementStyle = ElementStyle.GetDefaultCellStyle(elementStyle);
                }
            }
            if (elementStyle != null && elementStyle.Font != null)
            {
                font = elementStyle.Font;
            }
            return font;
        }
    }
}
