/*
 * Paints a progress bar item in layers. First an outer rounded border, then a background fill,
 * then an inner border, with the rectangle shrinking by one pixel after the outer and inner
 * borders. A chunk is then drawn, clipped to the remaining interior. The chunk is sized from Value
 * within Minimum and Maximum; for marquee items it is instead a 30% slice placed by
 * GetMarqueePosition. An overlay, a wrap-around piece for marquee bars, and a shadow strip follow,
 * all using the color table chosen for the item's state.
 */
using QuasaVex;

namespace ProgressBarRendering
{
    internal class Office2007ProgressBarRenderer : ProgressBarRendererBase, IColorTableProvider
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Office2007ProgressBarRenderer()
        {
            m_ColorTable = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Paint(QuasaVex.ProgressBarItemRenderEventArgs e)
        {
            // Nothing is drawn when the item rectangle has no positive width or height.
            if (e.ProgressBarItem.DisplayRectangle.Width <= 0 || e.ProgressBarItem.DisplayRectangle.Height <= 0)
            {
                return;
            }
            System.Drawing.Rectangle rectangle = e.ProgressBarItem.DisplayRectangle;
            QuasaVex.ProgressBarItem progressBarItem = e.ProgressBarItem;
            QuasaVex.Rendering.Office2007ProgressBarColorTable progressBarItem2;
            // Paused takes precedence; every other value uses the normal table unless it is Error.
            if (progressBarItem.ColorTable == QuasaVex.eProgressBarItemColor.Paused)
            {
                progressBarItem2 = ColorTable.ProgressBarItemPaused;
            }
            else
            {
                progressBarItem2 = ColorTable.ProgressBarItem;
                if (progressBarItem.ColorTable == QuasaVex.eProgressBarItemColor.Error)
                {
                    progressBarItem2 = ColorTable.ProgressBarItemError;
                }
            }
            System.Drawing.Graphics graphics = e.Graphics;
            Drawing.BackgroundFiller.DrawRoundGradientBorder(graphics, progressBarItem2.OuterBorder, rectangle, 2);
            // Each Inflate(-1, -1) pulls every edge in by one pixel, so a 100x20 item leaves 98x18
            // for the background and inner border and 96x16 for the chunk.
            rectangle.Inflate(-1, -1);
            System.Drawing.Brush brush = Drawing.BackgroundFiller.CreateBrush(rectangle, progressBarItem2.BackgroundColors);
            if (brush != null)
            {
                graphics.FillRectangle(brush, rectangle);
                brush.Dispose();
            }
            Drawing.BackgroundFiller.DrawRoundGradientBorder(graphics, progressBarItem2.InnerBorder, rectangle, 2);
            rectangle.Inflate(-1, -1);
            // The current clip is saved so the finally block restores it on every exit, including
            // the early returns for an empty chunk and after the horizontal shadow.
            System.Drawing.Region clip = graphics.Clip;
            System.Drawing.Rectangle rectangle2;
            try
            {
                graphics.SetClip(rectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
                rectangle2 = rectangle;
                if (progressBarItem.ProgressType == QuasaVex.eProgressItemType.Marquee)
                {
                    if (progressBarItem.Orientation == QuasaVex.eOrientation.Horizontal)
                    {
                        // The marquee chunk is 30% of the interior, centred on the marquee
                        // percentage. Width 100 at position 50 gives a 30-pixel chunk from X+35 to
                        // X+65; near the ends it runs past the interior and the clip cuts it off.
                        rectangle2.Width = (int)(rectangle2.Width * 0.3);
                        rectangle2.X += rectangle.Width * progressBarItem.GetMarqueePosition() / 100 - rectangle2.Width / 2;
                    }
                    else if (progressBarItem.Orientation == QuasaVex.eOrientation.Vertical)
                    {
                        rectangle2.Height = (int)(rectangle2.Height * 0.3);
                        rectangle2.Y += rectangle.Height * progressBarItem.GetMarqueePosition() / 100 - rectangle2.Height / 2;
                    }
                }
                else if (progressBarItem.Orientation == QuasaVex.eOrientation.Horizontal)
                {
                    // Scales the width by the filled fraction of the range, anchored at the left:
                    // Minimum 0, Maximum 200, Value 50 and an interior 100 wide give a 25-pixel
                    // chunk.
                    rectangle2.Width = (int)(rectangle2.Width * ((float)(progressBarItem.Value - progressBarItem.Minimum) / (float)(progressBarItem.Maximum - progressBarItem.Minimum)));
                }
                else if (progressBarItem.Orientation == QuasaVex.eOrientation.Vertical)
                {
                    // Vertical bars fill upward, so the chunk is moved to end at the interior's
                    // bottom edge.
                    int num = (int)(rectangle2.Height * ((float)(progressBarItem.Value - progressBarItem.Minimum) / (float)(progressBarItem.Maximum - progressBarItem.Minimum)));
                    rectangle2.Y = rectangle2.Bottom - num;
                    rectangle2.Height = num;
                }
                // A zero-size chunk, such as Value equal to Minimum, ends painting here with only
                // the background and borders drawn.
                if (rectangle2.Width <= 0 || rectangle2.Height <= 0)
                {
                    return;
                }
                brush = Drawing.BackgroundFiller.CreateBrush(rectangle2, progressBarItem2.Chunk);
                if (brush != null)
                {
                    graphics.FillRectangle(brush, rectangle2);
                    brush.Dispose();
                }
                QuasaVex.GradientColorTable chunkOverlay = progressBarItem2.ChunkOverlay;
                // The overlay's gradient angle is picked from the orientation before the overlay
                // brush is created.
                if (progressBarItem.Orientation == QuasaVex.eOrientation.Horizontal)
                {
                    chunkOverlay.LinearGradientAngle = 90;
                }
                else
                {
                    chunkOverlay.LinearGradientAngle = 0;
                }
                brush = Drawing.BackgroundFiller.CreateBrush(rectangle2, chunkOverlay);
                if (brush != null)
                {
                    graphics.FillRectangle(brush, rectangle2);
                    if (progressBarItem.ProgressType == QuasaVex.eProgressItemType.Marquee)
                    {
                        // A marquee chunk running more than 4 pixels past the far end has its
                        // overhang, less 4 pixels, repainted from the interior's start so it
                        // appears to wrap; right edge 100 and chunk right 120 give a 16-pixel
                        // piece at the left. The shadow test below then uses this replaced
                        // rectangle.
                        if (progressBarItem.Orientation == QuasaVex.eOrientation.Horizontal && rectangle2.Right > rectangle.Right + 4)
                        {
                            rectangle2 = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle2.Right - rectangle.Right - 4, rectangle.Height);
                        }
                        else if (progressBarItem.Orientation == QuasaVex.eOrientation.Vertical && rectangle2.Bottom > rectangle.Bottom + 4)
                        {
                            rectangle2 = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Height, rectangle2.Bottom - rectangle.Bottom - 4);
                        }
                        graphics.FillRectangle(brush, rectangle2);
                    }
                    brush.Dispose();
                }
                // A 4-pixel ChunkShadow strip is drawn just past the chunk's end, only when it
                // fits inside the interior; painting it finishes the method.
                if (progressBarItem.Orientation == QuasaVex.eOrientation.Horizontal && rectangle2.Right + 4 <= rectangle.Right)
                {
                    rectangle2.X = rectangle2.Right;
                    rectangle2.Width = 4;
                    brush = Drawing.BackgroundFiller.CreateBrush(rectangle2, progressBarItem2.ChunkShadow);
                    if (brush != null)
                    {
                        graphics.FillRectangle(brush, rectangle2);
                        brush.Dispose();
                        return;
                    }
                }
                else if (progressBarItem.Orientation == QuasaVex.eOrientation.Vertical && rectangle2.Y - 3 >= rectangle.Y)
                {
                    // Vertical bars get a 3-pixel strip just above the chunk's top when that fits,
                    // with the gradient angle taken 90 degrees below the shadow table's angle.
                    rectangle2.Y -= 3;
                    rectangle2.Height = 3;
                    brush = Drawing.BackgroundFiller.CreateGradientBrush(rectangle2, progressBarItem2.ChunkShadow.Colors, progressBarItem2.ChunkShadow.LinearGradientAngle - 90, progressBarItem2.ChunkShadow.GradientType);
                    if (brush != null)
                    {
                        graphics.FillRectangle(brush, rectangle2);
                        brush.Dispose();
                    }
                }
            }
            finally
            {
                graphics.Clip = clip;
            }
        }

        /// <summary>
        /// Supplies the normal, paused and error bar tables; it is null after construction and
        /// Paint reads it without a null check, so it must be assigned before painting.
        /// </summary>
        public QuasaVex.Rendering.Office2007ColorTable ColorTable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_ColorTable;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_ColorTable = value;
            }
        }

        private QuasaVex.Rendering.Office2007ColorTable m_ColorTable;
    }
}
