using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Geometry;
using Layout;

namespace Painting
{
    /// <summary>
    /// Renderer base class. Inherit from this to create your own renderer
    /// </summary>
    internal abstract class ElementPainter
    {
        private int gradientAngle;

        #region ElementPainter
        /// <summary>
        /// ElementPainter. Instantiate this through a derived renderer
        /// </summary>
        public ElementPainter()
        {
            gradientAngle = 6;
        }
        #endregion

        #region Paint
        /// <summary>
        /// Paint. Implement this in a derived renderer
        /// </summary>
        /// <param name="state">Arguments</param>
        public virtual void Paint(LayoutState state)
        {
        }
        #endregion

        #region DrawShape
        /// <summary>
        /// DrawShape. Painting method.
        /// </summary>
        /// <param name="point">Point</param>
        /// <param name="state">Arguments</param>
        protected virtual void DrawShape(Point point, LayoutState state)
        {
            BorderSide side = GetBorderSide(state);

            // The value from GetGradientAngle goes to the path builder as its shape argument, not
            // to any gradient brush; it starts at 6 unless a derived renderer sets it.
            var path = PathBuilder.CreateRoundedPath(point, GetGradientAngle(), side);

            // An empty fill or border colour skips that step, so either colour can be left empty
            // to get an outline only or a fill only.
            if (!state.Colors.FillColor.IsEmpty)
            {
                using (var brush = new SolidBrush(state.Colors.FillColor))
                {
                    state.Graphics.FillPath(brush, path);
                }
            }

            if (!state.Colors.BorderColor.IsEmpty)
            {
                using (var pen = new Pen(state.Colors.BorderColor, 1))
                {
                    state.Graphics.DrawPath(pen, path);
                }
            }

            // The path is disposed only when both drawing steps return; an exception while
            // painting leaves it undisposed.
            path.Dispose();
        }
        #endregion

        #region GetBorderSide
        /// <summary>
        /// Get the side of the shape to use for painting
        /// </summary>
        /// <param name="state">Arguments</param>
        /// <returns>Side of the shape</returns>
        protected BorderSide GetBorderSide(LayoutState state)
        {
            // Compact mode flips the side: docked at top, a compact item rounds its top side, a
            // full item its bottom side; bottom dock is the mirror case.
            if ((state.Dock == DockStyle.Top && state.IsCompact) || (state.Dock == DockStyle.Bottom && !state.IsCompact))
            {
                return BorderSide.Top;
            }

            if ((state.Dock == DockStyle.Top && !state.IsCompact) || (state.Dock == DockStyle.Bottom && state.IsCompact))
            {
                return BorderSide.Bottom;
            }
            
            if ((state.Dock == DockStyle.Left && state.IsCompact) || (state.Dock == DockStyle.Right && !state.IsCompact))
            {
                return BorderSide.Left;
            }

            // Any dock not matched above falls here, including Fill and None, which get the right
            // side.
            return BorderSide.Right;
        }
        #endregion

        #region CreateGradientBrush
        /// <summary>
        /// Create a gradient brush
        /// </summary>
        /// <param name="rect">Rectangle</param>
        /// <param name="color1">Color 1</param>
        /// <param name="color2">Color 2</param>
        /// <param name="angle">Angle</param>
        /// <returns>A gradient brush</returns>
        protected System.Drawing.Drawing2D.LinearGradientBrush CreateGradientBrush(Rectangle rect, Color color1, Color color2, float angle)
        {
            // The brush rectangle starts one pixel up and left and is one pixel larger, so the
            // first row and column of the filled bounds get the start colour rather than a wrapped
            // blend.
            return new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(rect.X - 1, rect.Y - 1, rect.Width + 1, rect.Height + 1), color1, color2, angle);
        }
        #endregion

        #region PaintBackground
        /// <summary>
        /// Paint background
        /// </summary>
        /// <param name="state">Arguments</param>
        protected virtual void PaintBackground(LayoutState state)
        {
            var angle = state.Colors.GradientAngle;
            var bounds = state.Bounds;

            if (state.Dock == DockStyle.Top || state.Dock == DockStyle.Bottom)
            {
                // Top and bottom docks turn the gradient a quarter turn, so a configured angle of
                // 0 runs top to bottom instead of left to right.
                angle += 90;
            }

            // An empty gradient colour means a solid fill with the back colour; the angle is then
            // unused.
            if (state.Colors.GradientColor.IsEmpty)
            {
                using (var brush = new SolidBrush(state.Colors.BackColor))
                {
                    state.Graphics.FillRectangle(brush, bounds);
                }
            }
            else
            {
                using (var gradientBrush = CreateGradientBrush(bounds, state.Colors.BackColor, state.Colors.GradientColor, angle))
                {
                    state.Graphics.FillRectangle(gradientBrush, bounds);
                }
            }
        }
        #endregion

        #region Properties

        #region GetGradientAngle
        /// <summary>
        /// Gets the value used when building the shape path
        /// </summary>
        /// <value>Value</value>
        protected int GetGradientAngle()
        {
            return gradientAngle;
        }
        #endregion

        #region SetGradientAngle
        /// <summary>
        /// Sets the value used when building the shape path
        /// </summary>
        protected void SetGradientAngle(int value)
        {
            gradientAngle = value;
        }
        #endregion

        #endregion
    }
}
