/*
 * Paints a themed tab strip in a fixed order: the header background, then a border strip along the
 * header's inner edge, then the tabs, then the strip's own final layer. Paint fills the header
 * with either a gradient laid over white or a single solid color. It hands the selected tab's
 * rectangle to FillTabStripRegion so the edge line can leave a gap under that tab. It paints
 * unselected tabs from last to first and the selected tab last, so the selected tab sits on top.
 * Tab outlines come from GetPath, which CreateTabPath uses for closed fill shapes and
 * DrawTabBorder uses for open outer and inner strokes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QuasaVex;
using ButtonRenderers;
using Drawing;

namespace TabStripRendering
{
	internal class ThemedTabStripRenderer : TabItemRenderer
	{
		/// <summary>
		/// Pixel length of the diagonal cut at each tab corner; GetPath uses it for all four
		/// alignments, e.g. a top tab at X=10, Y=0 runs its left edge up to (10,3) and then
		/// diagonally to (13,0).
		/// </summary>
		private int iCurve = 3;

		public ThemedTabStripRenderer(): base()
		{
		}

		public override void Paint(Graphics g, TabStrip ts)
		{
			// The base paint runs first, and everything below draws over its result.
			base.Paint(g, ts);

			TabColorScheme		  colors = ts.ColorScheme;
			Rectangle			 rHeader = ts.DisplayRectangle;

			// Fill in background using the specified tab color scheme
			if(ts.BackColor != Color.Transparent || colors.TabBackground != Color.Transparent)
			{
				// With a second background color, the header is first filled white so that any
				// transparency in the gradient colors blends with white.
				if(!colors.TabBackground2.IsEmpty)
				{
					using(SolidBrush brush=new System.Drawing.SolidBrush(Color.White))
					{
						g.FillRectangle(brush, rHeader);
					}
					
					using(LinearGradientBrush brushBack=CreateGradientBrush(rHeader, colors.TabBackground, colors.TabBackground2, colors.TabBackgroundGradientAngle))
					{
						g.FillRectangle(brushBack, rHeader);
					}
				}
				else
				{
					if(!colors.TabBackground.IsEmpty)
					{
						using(SolidBrush brush=new SolidBrush(colors.TabBackground))
						{
							g.FillRectangle(brush, rHeader);
						}
					}
				}
			}

			// With no selected tab this stays Empty, so X and Right are 0 and the gap in the edge
			// line collapses at x=0.
			Rectangle rectSelection=Rectangle.Empty;
			if(ts.SelectedTab!=null)
				rectSelection=ts.SelectedTab.DisplayRectangle;
			// The region is created here and disposed in the finally block once FillTabStripRegion
			// returns, so the callee must not keep a reference to it.
			Region clip=new Region(ts.DisplayRectangle);
			try
			{
                FillTabStripRegion(ts, rHeader, g, colors, clip, ts.TabAlignment, rectSelection);
			}
			finally
			{
				if(clip!=null)
					clip.Dispose();
			}
			
			// Any tab that overlaps this rectangle is painted with the rectangle excluded from the
			// clip, so the tab never draws over it.
			Rectangle boxRect=ts.GetSystemBoxRectangle();

			// Paint the tabs in opposite order
			for(int i=ts.Tabs.Count-1; i>=0; i--)
			{
				TabItem tab=ts.Tabs[i];
				// The selected tab is skipped here and painted after the loop, so neighbouring
				// tabs cannot overdraw it.
				if(!tab.Visible || tab==ts.SelectedTab)
					continue;

				// A tab clear of the system box is painted only if it touches the header; a tab
				// overlapping the box skips that header test.
				if(!tab.DisplayRectangle.IntersectsWith(boxRect))
				{
					if(tab.DisplayRectangle.IntersectsWith(rHeader))
						PaintTab(g, tab, false, false);
				}
				else
				{
					// The current clip is saved and restored around each call, so the exclusion
					// applies to this one tab only.
					Region rgnClip=g.Clip;
					g.SetClip(boxRect, CombineMode.Exclude);
					PaintTab(g, tab, false, false);
					g.Clip=rgnClip;
				}
			}

			// The Contains check stops a SelectedTab that is no longer in Tabs from being painted.
			if(ts.SelectedTab!=null && ts.Tabs.Contains(ts.SelectedTab))
			{
				if(!ts.SelectedTab.DisplayRectangle.IntersectsWith(boxRect))
					PaintTab(g, ts.SelectedTab, false, false);
				else
				{
					Region rgnClip=g.Clip;
					g.SetClip(boxRect, CombineMode.Exclude);
					PaintTab(g, ts.SelectedTab, false, false);
					g.Clip=rgnClip;
				}
			}

			// The clip is cleared so that PaintTabStrip3 draws without any exclusion left over
			// from the tab loop.
			g.ResetClip();
			ts.PaintTabStrip3(g);
		}

		/// <summary>
		/// IncludeSides and ClosePath are ignored; every tab shape is the closed outline from
		/// GetPath.
		/// </summary>
		protected override GraphicsPath CreateTabPath(TabItem tab, bool IncludeSides, bool ClosePath)
		{
			GraphicsPath path=GetPath(tab.DisplayRectangle, tab.TabAlignment, true);
			return path;
		}

		/// <summary>
		/// Builds five joined segments that trace three sides of the tab with cut corners, leaving
		/// the side facing the strip open. When closepath is set, the rectangle is nudged by a
		/// pixel and the figure is closed into a fillable shape. Example, top tab (10,0,60,20) with
		/// closepath: Height becomes 21, giving (10,21)→(10,3)→(13,0)→(67,0)→(70,3)→(70,21), and
		/// then the figure is closed.
		/// </summary>
		private GraphicsPath GetPath(Rectangle rect, eTabStripAlignment alignment, bool closepath)
		{
			GraphicsPath path=new GraphicsPath();
			switch(alignment)
			{
				case eTabStripAlignment.Top:
					if(closepath)
						++rect.Height;
					path.AddLine(rect.X, rect.Bottom, rect.X, rect.Y + iCurve);
					path.AddLine(rect.X, rect.Y + iCurve, rect.X + iCurve, rect.Y);
					path.AddLine(rect.X + iCurve, rect.Y, rect.Right - iCurve, rect.Y);
					path.AddLine(rect.Right - iCurve, rect.Y, rect.Right, rect.Y + iCurve);
					path.AddLine(rect.Right, rect.Y + iCurve, rect.Right, rect.Bottom);
					break;

				case eTabStripAlignment.Bottom:
					// Bottom tabs shift down a pixel and lose one pixel of height whether or not
					// the path is closed.
					rect.Y+=1;
					--rect.Height;
					path.AddLine(rect.X, rect.Y, rect.X, rect.Bottom - iCurve);
					path.AddLine(rect.X, rect.Bottom - iCurve, rect.X + iCurve, rect.Bottom);
					path.AddLine(rect.X + iCurve, rect.Bottom, rect.Right - iCurve, rect.Bottom);
					path.AddLine(rect.Right - iCurve, rect.Bottom, rect.Right, rect.Bottom - iCurve);
					path.AddLine(rect.Right, rect.Bottom - iCurve, rect.Right, rect.Y);
					break;

				case eTabStripAlignment.Left:
					// Left tabs shift one pixel left and lose a pixel of height; their open side
					// is the right edge.
					--rect.X;
					--rect.Height;
					if(closepath)
						--rect.Width;

					path.AddLine(rect.Right, rect.Y, rect.X + iCurve, rect.Y);
					path.AddLine(rect.X + iCurve, rect.Y, rect.X, rect.Y + iCurve);
					path.AddLine(rect.X, rect.Y + iCurve, rect.X, rect.Bottom - iCurve);
					path.AddLine(rect.X, rect.Bottom - iCurve, rect.X + iCurve, rect.Bottom);
					path.AddLine(rect.X + iCurve, rect.Bottom, rect.Right, rect.Bottom);
					break;

				case eTabStripAlignment.Right:
					++rect.X;
					if(closepath)
						--rect.Width;
					path.AddLine(rect.X, rect.Y, rect.Right - iCurve, rect.Y);
					path.AddLine(rect.Right - iCurve, rect.Y, rect.Right, rect.Y + iCurve);
					path.AddLine(rect.Right, rect.Y + iCurve, rect.Right, rect.Bottom - iCurve);
					path.AddLine(rect.Right, rect.Bottom - iCurve, rect.Right - iCurve, rect.Bottom);
					path.AddLine(rect.Right - iCurve, rect.Bottom, rect.X, rect.Bottom);
					break;
			}

			if(closepath)
				path.CloseAllFigures();

			return path;
		}

		/// <summary>
		/// Strokes the outer border as an open path on the tab rectangle, then insets the rectangle
		/// and strokes the light border inside it. Each stroke is skipped when its color is empty.
		/// </summary>
		protected override void DrawTabBorder(TabItem tab, GraphicsPath path, TabColors colors, System.Drawing.Graphics g)
		{
			// Re-Draw the border with the specified border color...
			Rectangle boundingRect=tab.DisplayRectangle;
			eTabStripAlignment alignment=tab.TabAlignment;
			if(!colors.BorderColor.IsEmpty)
			{
				using(GraphicsPath pathBorder=GetPath(boundingRect, alignment, false))
				{
					using(Pen penBorder=new System.Drawing.Pen(colors.BorderColor))
					{
						g.DrawPath(penBorder, pathBorder);
					}
				}
			}

			if(alignment==eTabStripAlignment.Top)
			{
				// Top example: (10,0,60,20) becomes (11,1,58,19), so the light line sits one pixel
				// inside the outer border on the top and both sides.
				boundingRect.Offset(1,1);
				boundingRect.Width-=2;
				boundingRect.Height-=1;
			}
			else if(alignment==eTabStripAlignment.Bottom)
			{
				boundingRect.Offset(1,0);
				boundingRect.Height-=1;
				boundingRect.Width-=2;
			}
			else if(alignment==eTabStripAlignment.Left)
			{
				boundingRect.Offset(1, 1);
				boundingRect.Height-=2;
				boundingRect.Width-=2;
			}
			else if(alignment==eTabStripAlignment.Right)
			{
				boundingRect.Offset(1, 1);
				boundingRect.Height-=2;
				boundingRect.Width-=2;
			}

			// Re-Draw the border with the specified border color...
			if(!colors.LightBorderColor.IsEmpty)
			{
				using(GraphicsPath pathBorder=GetPath(boundingRect, alignment, false))
				{
					using(Pen penBorder=new System.Drawing.Pen(colors.LightBorderColor))
					{
						g.DrawPath(penBorder, pathBorder);
					}
				}
			}
		}

        /// <summary>
        /// Draws a thin band in TabItemBackground along the header edge that faces the tabs. It
        /// then draws TabItemBorder lines along that band, leaving a gap where rectSelection lies
        /// so the selected tab appears joined to the content. Short end caps close both ends of the
        /// band.
        /// </summary>
        protected override void FillTabStripRegion(QuasaVex.TabStrip ts, Rectangle rHeader, Graphics g, QuasaVex.TabColorScheme colors, Region clip, eTabStripAlignment position, Rectangle rectSelection)
        {
            base.FillTabStripRegion(ts, rHeader, g, colors, clip, position, rectSelection);

            SmoothingMode oldSmoothingMode = g.SmoothingMode;

            // Set new smoothing mode while we are drawing the tabs
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

            Pen penBorder = new Pen(colors.TabItemBorder, 1);
            try
            {
                if (position == eTabStripAlignment.Top)
                {
                    // A selected tab starting past the header's right edge is treated as absent,
                    // so the line is drawn unbroken.
                    if (rectSelection.X > rHeader.Right)
                        rectSelection = Rectangle.Empty;

                    // The band is two pixels tall and starts one pixel above the header bottom.
                    // Example: header (0,0,200,25) with the selection from 40 to 100 gives rBorder
                    // (0,24,200,2), with lines from 0 to 39 and from 100 to 200 at y=24.
                    Rectangle rBorder = new Rectangle(rHeader.X, rHeader.Bottom - 1, rHeader.Width, 2);
                    Color colorBack = colors.TabItemBackground;
                    BackgroundFiller.MultiColorFillRectangle(g, rBorder, colorBack, Color.Empty);

                    g.DrawLine(penBorder, rBorder.X, rBorder.Y, (rectSelection.X - 1), rBorder.Y);
                    g.DrawLine(penBorder, rectSelection.Right, rBorder.Y, rBorder.Right, rBorder.Y);
                    g.DrawLine(penBorder, rBorder.X, rBorder.Y, rBorder.X, rBorder.Bottom);
                    g.DrawLine(penBorder, rBorder.Right - 1, rBorder.Y, rBorder.Right - 1, rBorder.Bottom);
                }
                else if (position == eTabStripAlignment.Bottom)
                {
                    if (rectSelection.X > rHeader.Right)
                        rectSelection = Rectangle.Empty;

                    // For bottom tabs the band is one pixel tall on the header's top row, and the
                    // gap is cut on that same row.
                    Rectangle rBorder = new Rectangle(rHeader.X, rHeader.Y, rHeader.Width, 1);
                    Color colorBack = colors.TabItemBackground;
                    BackgroundFiller.MultiColorFillRectangle(g, rBorder, colorBack, Color.Empty);

                    g.DrawLine(penBorder, rBorder.X, rBorder.Bottom - 1, (rectSelection.X - 1), rBorder.Bottom - 1);
                    g.DrawLine(penBorder, rectSelection.Right, rBorder.Bottom - 1, rBorder.Right, rBorder.Bottom - 1);
                    g.DrawLine(penBorder, rBorder.X, rBorder.Y, rBorder.X, rBorder.Bottom - 1);
                    g.DrawLine(penBorder, rBorder.Right - 1, rBorder.Y, rBorder.Right - 1, rBorder.Bottom - 1);
                }
                else if (position == eTabStripAlignment.Left)
                {
                    if (rectSelection.Y > rHeader.Bottom)
                        rectSelection = Rectangle.Empty;

                    // For left tabs the band is one pixel wide in the header's rightmost column,
                    // and the gap runs vertically from selection Y to Bottom.
                    Rectangle rBorder = new Rectangle(rHeader.Right - 1, rHeader.Y, 1, rHeader.Height);
                    Color colorBack = colors.TabItemBackground;
                    BackgroundFiller.MultiColorFillRectangle(g, rBorder, colorBack, Color.Empty);

                    g.DrawLine(penBorder, rBorder.X, rBorder.Y, rBorder.X, (rectSelection.Y - 1));
                    g.DrawLine(penBorder, rBorder.X, rectSelection.Bottom, rBorder.X, rBorder.Bottom);
                    g.DrawLine(penBorder, rBorder.X, rBorder.Y, rBorder.Right, rBorder.Y);
                    g.DrawLine(penBorder, rBorder.X, rBorder.Bottom - 1, rBorder.Right, rBorder.Bottom - 1);
                }
                else if (position == eTabStripAlignment.Right)
                {
                    if (rectSelection.Y > rHeader.Bottom)
                        rectSelection = Rectangle.Empty;

                    // For right tabs the band is the header's leftmost column, mirroring the left
                    // case.
                    Rectangle rBorder = new Rectangle(rHeader.X, rHeader.Y, 1, rHeader.Height);
                    Color colorBack = colors.TabItemBackground;
                    BackgroundFiller.MultiColorFillRectangle(g, rBorder, colorBack, Color.Empty);

                    g.DrawLine(penBorder, rBorder.Right - 1, rBorder.Y, rBorder.Right - 1, (rectSelection.Y - 1));
                    g.DrawLine(penBorder, rBorder.Right - 1, rectSelection.Bottom, rBorder.Right - 1, rBorder.Bottom);
                    g.DrawLine(penBorder, rBorder.X, rBorder.Y, rBorder.Right - 1, rBorder.Y);
                    g.DrawLine(penBorder, rBorder.X, rBorder.Bottom - 1, rBorder.Right - 1, rBorder.Bottom - 1);
                }
            }
            finally
            {
                if (penBorder != null)
                    penBorder.Dispose();
            }

            // Restore old smoothing mode
            g.SmoothingMode = oldSmoothingMode;
        }
	}
}
