/*
 * Paints a docking grip: the background first, then a centred line of nine 2x2 dots (a row when
 * docked top or bottom, a column otherwise), and, only when enabled, two DrawShape calls placed
 * symmetrically on either side of the dots.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DockGrip {
    internal class DockGripHandle : Painting.ElementPainter {
        public DockGripHandle() :
            base() {
        }

        public override void Paint(Layout.LayoutState b) {
            const int spacing = 8;

            Rectangle fp = b.Bounds;
            Graphics graphics = b.Graphics;
            Appearance.AppearanceColors currentColorTable = b.ColorTable;

            PaintBackground(b);

            if (b.Dock == DockStyle.Top || b.Dock == DockStyle.Bottom) {
                // Nine dots at a 4-pixel pitch span 4*9-2 = 34 pixels. For a width of 100,
                // (100-34)/2-1 = 32 centres the row.
                Point basePoint = new Point(fp.X + (fp.Width - ((4 * 9) - 2)) / 2 - 1, fp.Y + (fp.Height - 4) / 2);
                // The shadow pass is drawn first, one pixel down and right, so the highlight dots
                // painted next sit on top of it.
                using (SolidBrush brush = new SolidBrush(currentColorTable.PressedColor)) {
                    for (int x = basePoint.X + 1, y = basePoint.Y + 1, i = 0; i < 9; i++) {
                        graphics.FillRectangle(brush, x, y, 2, 2);
                        x += 4;
                    }
                }
                using (SolidBrush brush = new SolidBrush(currentColorTable.HighlightColor)) {
                    for (int x = basePoint.X, y = basePoint.Y, i = 0; i < 9; i++) {
                        graphics.FillRectangle(brush, x, y, 2, 2);
                        x += 4;
                    }
                }

                if (b.IsEnabled) {
                    // The first shape starts GetGradientAngle() + spacing pixels before a centred
                    // 36-pixel band. Offsetting by 36 + 2*spacing + GetGradientAngle() moves it to
                    // spacing pixels past the band's far end.
                    Point spot1 = new Point(fp.X + (fp.Width - 36) / 2 - GetGradientAngle() - spacing, fp.Y + (fp.Height - (GetGradientAngle() / 2)) / 2);
                    DrawShape(spot1, b);

                    spot1.Offset(36 + spacing * 2 + GetGradientAngle(), 0);

                    DrawShape(spot1, b);
                }
            } else {
                Point basePoint = new Point(fp.X + (fp.Width - 4) / 2, fp.Y + (fp.Height - ((4 * 9) - 2)) / 2);
                using (SolidBrush brush = new SolidBrush(currentColorTable.PressedColor)) {
                    // Here x walks the vertical coordinate and y stays fixed, so they are passed
                    // to FillRectangle swapped. The shadow keeps the same one-pixel down-right
                    // offset as the highlight loop below.
                    for (int x = basePoint.Y, y = basePoint.X + 1, i = 0; i < 9; i++) {
                        graphics.FillRectangle(brush, y, x, 2, 2);
                        x += 4;
                    }
                }
                using (SolidBrush brush = new SolidBrush(currentColorTable.HighlightColor)) {
                    for (int x = basePoint.Y - 1, y = basePoint.X, i = 0; i < 9; i++) {
                        graphics.FillRectangle(brush, y, x, 2, 2);
                        x += 4;
                    }
                }

                if (b.IsEnabled) {
                    Point spot1 = new Point(fp.X + (fp.Width - (GetGradientAngle() / 2)) / 2, fp.Y + (fp.Height - 36) / 2 - GetGradientAngle() - spacing);
                    DrawShape(spot1, b);

                    spot1.Offset(0, 36 + spacing * 2 + GetGradientAngle());

                    DrawShape(spot1, b);
                }
            }


        }
    }
}
