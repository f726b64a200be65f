/*
 * Paints Office 2007-style ribbon tabs and defines two color tables, one for key tips and one for
 * forms. For a ribbon tab, the renderer first finds a tab color table by the tab's key, falling
 * back to the first table in the collection. It then picks a state table from the tab's checked,
 * mouse-over and expanded flags. That state supplies the gradients for the rounded tab outline,
 * the inner border and the lower highlight glow, and also the text color. Items that are not tabs,
 * that use the standard look or that are disabled go to the base ShapePainter.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Office2007Rendering;

namespace RibbonPainting.Office2007
{
	/// <summary>
	/// Overrides the text layout, text format, background and text color of ShapePainter. Anything
	/// it does not handle is passed to the base implementation.
	/// </summary>
	internal class Office2007RibbonTabRenderer : ShapePainter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override Rectangle GetTextRectangle(QuasaVex.ButtonItem buttonItem, QuasaVex.ItemPaintArgs p, QuasaVex.eTextFormat tf, Imaging.ButtonImage sa)
		{
			Rectangle rect = base.GetTextRectangle(buttonItem,p,tf,sa);
			// With no image, the text rectangle loses 3 pixels on each side. A rectangle at X 10
			// and width 60 becomes X 13 and width 54.
			if(sa==null)
				rect.Inflate(-3, 0);
			return rect;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override QuasaVex.eTextFormat GetStringFormat(QuasaVex.ButtonItem buttonItem, QuasaVex.ItemPaintArgs p, Imaging.ButtonImage sa)
		{
			QuasaVex.eTextFormat tf=base.GetStringFormat(buttonItem,p,sa);
			// Masking with the complement of only the EndEllipsis bit clears that flag and leaves
			// every other flag as it was, so tab text is never cut with an ellipsis.
			tf&=~(tf&QuasaVex.eTextFormat.EndEllipsis);
			return tf;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void PaintTabBackground(QuasaVex.ButtonItem buttonItem, QuasaVex.ItemPaintArgs p, Imaging.ButtonImage sa, Rectangle bounds, bool ds)
		{
			// Nothing is painted for empty or zero-sized bounds or for a disabled item.
			if (!(!bounds.IsEmpty && App.Rendering.ButtonItem.ButtonItemRendererBase.IsItemEnabled(buttonItem, p) && bounds.Width != 0 && bounds.Height != 0))
			{
				return;
			}
			QuasaVex.RibbonTabItem tabItem = buttonItem as QuasaVex.RibbonTabItem;
			if (tabItem == null || UseStandardTabLook(buttonItem, p))
			{
				base.PaintTabBackground(buttonItem, p, sa, bounds, ds);
				return;
			}
			// If there is no color table, or the tab's state has no matching entry, nothing is
			// drawn. An unchecked tab that is not hovered and does not use default colors gets no
			// state, so no background is painted.
			QuasaVex.Rendering.Office2007RibbonTabItemColorTable ct = GetItemColorTable(tabItem);
			if(ct == null)
				return;
			bool expanded = p.ControlExpanded;
			QuasaVex.Rendering.Office2007RibbonTabItemStateColorTable s = GetTabStateColors(ct, tabItem, expanded);
			if(s == null)
				return;
			Graphics g = p.Graphics;
			int cornerSize = ct.CornerSize;
			// The clip is widened by one pixel on every side so the one-pixel borders can reach
			// just past the bounds. The old clip is put back at the end of the method.
			Region oldClip = g.Clip;
			Rectangle cr = bounds;
			cr.Inflate(1, 1);
			g.SetClip(cr, CombineMode.Replace);
			if (s != null)
			{
				// Fills the outer tab shape with the state background and strokes it with the
				// outer border gradient.
				using (GraphicsPath path = CreateTabPath(bounds, cornerSize, true))
				{
					Drawing.BackgroundFiller.FillGradientPath(g, path, s.Background);
					Drawing.BackgroundFiller.DrawGradientPathBorder(g, path, s.OuterBorder, 1);
				}
				if (tabItem.Checked && expanded)
				{
					SmoothingMode oldSmoothing = g.SmoothingMode;
					g.SmoothingMode = SmoothingMode.Default;
					// On a light tab strip (start color brightness above 0.5), a selected tab in
					// an expanded ribbon gets two one-pixel vertical shade strips. The right strip
					// fades from alpha 96 to 32 and the left from 32 to 8.
					if (ColorTable.RibbonControl.TabsBackground.Start.GetBrightness() > 0.5)
					{
						using (GraphicsPath path = new GraphicsPath())
						{
							// The strip starts one pixel below the corner. With height 23 and
							// corner size 3, it starts at Y+4 and is 17 pixels tall.
							path.AddRectangle(new Rectangle(bounds.Right - 1, bounds.Y + cornerSize + 1, 1,
								bounds.Height - cornerSize - 3));
							Drawing.BackgroundFiller.FillGradientPath(g, path, Color.FromArgb(96, s.OuterBorder.Start), Color.FromArgb(32, s.OuterBorder.End), 90);
						}
						using (GraphicsPath path = new GraphicsPath())
						{
							path.AddRectangle(new Rectangle(bounds.X + 1, bounds.Y + cornerSize + 1, 1,
								bounds.Height - cornerSize - 3));
							Drawing.BackgroundFiller.FillGradientPath(g, path, Color.FromArgb(32, s.OuterBorder.Start), Color.FromArgb(8, s.OuterBorder.End), 90);
						}
					}
					g.SmoothingMode = oldSmoothing;
				}
				// The inner outline is one pixel narrower on each side and starts one pixel lower,
				// with the same bottom. Bounds (10,0,60,23) give (11,1,58,22).
				Rectangle ir = bounds;
				ir.Inflate(-1, 0);
				ir.Height -= 1;
				ir.Y += 1;
				using (GraphicsPath path = CreateTabPath(ir, cornerSize, true))
				{
					Drawing.BackgroundFiller.DrawGradientPathBorder(g, path, s.InnerBorder, 1);
				}
				if (tabItem.Checked && expanded)
				{
					using (SolidBrush brush = new SolidBrush(s.InnerBorder.Start))
					{
						SmoothingMode oldSmoothing = g.SmoothingMode;
						g.SmoothingMode = SmoothingMode.None;
						// Draws a 2-pixel band in the inner border color across the top, between
						// the corners. For width 58 and corner size 3, it starts at ir.X+3 and is
						// 52 pixels wide. Smoothing is off to keep the edges hard.
						g.FillRectangle(brush, new Rectangle(ir.X + cornerSize, ir.Y + 1, ir.Width - cornerSize * 2, 2));
						g.SmoothingMode = oldSmoothing;
					}
				}
				float topFactor = 0.6f, heightFactor = 0.4f;
				Rectangle rr=bounds;
				// r covers the lower part of the tab. For height 23 it starts at Y+13 (13.8
				// truncated) and is 9 pixels tall (9.2 truncated).
				Rectangle r = new Rectangle(rr.X, rr.Y + (int)(rr.Height * topFactor), rr.Width, (int)(rr.Height * heightFactor));

				if (!s.BackgroundHighlight.IsEmpty)
				{
					Rectangle c = new Rectangle(r.X, r.Y, rr.Width, rr.Height);
					using (GraphicsPath gp = new GraphicsPath())
					{
						// The ellipse is as large as the whole tab but starts at r.Y, so most of
						// it hangs below the tab. Only the part inside r is filled.
						gp.AddEllipse(c);
						using (PathGradientBrush pgb = new PathGradientBrush(gp))
						{
							pgb.CenterColor = s.BackgroundHighlight.Start;
							pgb.SurroundColors = new Color[] { s.BackgroundHighlight.End };
							// The center of the glow sits at the horizontal middle, 2 pixels below
							// the tab bottom, so the brightest part rises from under the tab.
							pgb.CenterPoint = new PointF(c.X + c.Width / 2, rr.Bottom + 2);
							Blend blend = new Blend();
							// For a path gradient, position 0 is the ellipse edge and 1 is the
							// center. The center color reaches 80% strength at 55% of the way in.
							blend.Factors = new float[] { 0f, 0.8f, 1f };
							blend.Positions = new float[] { 0f, 0.55f, 1f };
							pgb.Blend = blend;
							g.FillRectangle(pgb, r);
						}
					}
				}
			}
			// A reduced-size tab that is neither checked nor hovered gets a one-pixel separator on
			// its right edge. It blends from transparent at the top to the ribbon outer border
			// color and reaches 80% by the middle.
			if (tabItem.GetReducedSize() && !tabItem.Checked && !tabItem.IsMouseOver && ct != null && ct.Selected!=null)
			{
				Color oc = ColorTable.RibbonControl.OuterBorder.Start;
				if (!oc.IsEmpty)
				{
					Drawing.BackgroundFiller.DrawBlendLine(g,
						new Point(bounds.Right - 1, bounds.Y),
						new Point(bounds.Right - 1, bounds.Bottom - 1),
						Color.Transparent, oc, 90, 1, new float[] { 0, 0.8f, 1f }, new float[] { 0f, 0.5f, 1f });
				}
			}
			g.Clip = oldClip;
		}

		/// <summary>
		/// Returns an open path that the caller must dispose. With isRibbonStrip, each bottom
		/// corner flares outward by a 2-pixel diagonal. Otherwise the sides are vertical up to the
		/// corner arcs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private GraphicsPath CreateTabPath(Rectangle r, int cornerSize, bool isRibbonStrip)
		{
			GraphicsPath gp = new GraphicsPath();
			int lineX = 2;
			if (isRibbonStrip)
			{
				// With X 10 and Bottom 23, the diagonal runs from (10,23) to (12,21). The arcs
				// then use the rectangle narrowed by 2 pixels on each side.
				gp.AddLine(r.X, r.Bottom, r.X + lineX, r.Bottom - lineX);
			}
			else
				gp.AddLine(r.X, r.Bottom, r.X, r.Y + cornerSize);
			r.Inflate(-lineX, 0);

			QuasaVex.ElementStyleDisplay.AddCornerArc(gp, r, cornerSize, RoundedCorner.TopLeft);
			QuasaVex.ElementStyleDisplay.AddCornerArc(gp, r, cornerSize, RoundedCorner.TopRight);
			if (isRibbonStrip)
				gp.AddLine(r.Right, r.Bottom - lineX, r.Right + lineX, r.Bottom);
			else
				gp.AddLine(r.Right, r.Y + cornerSize, r.Right, r.Bottom);
			return gp;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override Color GetTextColor(QuasaVex.ButtonItem buttonItem, QuasaVex.ItemPaintArgs p)
		{
			// Disabled items and items that are not tabs keep the base text color.
			if(!App.Rendering.ButtonItem.ButtonItemRendererBase.IsItemEnabled(buttonItem, p) || !(buttonItem is QuasaVex.RibbonTabItem))
				return base.GetTextColor(buttonItem,p);

			QuasaVex.RibbonTabItem tabItem = buttonItem as QuasaVex.RibbonTabItem;

			Color textColor = Color.Empty;
			// A missing color table gives a null state. The base color is then used, as it is when
			// the state's text color is empty.
			QuasaVex.Rendering.Office2007RibbonTabItemStateColorTable s = GetTabStateColors(GetItemColorTable(tabItem), tabItem, p.ControlExpanded);
			if (s != null)
				textColor = s.Text;

			if (textColor.IsEmpty)
				return base.GetTextColor(buttonItem, p);

			return textColor;
		}

		#region Helpers
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private QuasaVex.Rendering.Office2007RibbonTabItemColorTable GetItemColorTable(QuasaVex.RibbonTabItem tabItem)
		{
			return FindTabColorTable(ColorTable, tabItem);
		}

		/// <summary>
		/// Looks up the table by the tab's key. If that gives null and the collection is not empty,
		/// the first table is used. Null is returned when there is no color table at all.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static QuasaVex.Rendering.Office2007RibbonTabItemColorTable FindTabColorTable(QuasaVex.Rendering.Office2007ColorTable ct, QuasaVex.RibbonTabItem tabItem)
		{
			if(ct == null)
				return null;
			QuasaVex.Rendering.Office2007RibbonTabItemColorTable colors=ct.RibbonTabItemColors[tabItem.GetTabColorTableKey()];
			if (colors == null && ct.RibbonTabItemColors.Count>0)
				colors = ct.RibbonTabItemColors[0];
			return colors;
		}

		/// <summary>
		/// Uses the same fallback as FindTabColorTable, but with a fixed lookup key instead of the
		/// tab's own key.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static QuasaVex.Rendering.Office2007RibbonTabItemColorTable GetDefaultTabColorTable(QuasaVex.Rendering.Office2007ColorTable ct)
		{
			if(ct == null)
				return null;
			QuasaVex.Rendering.Office2007RibbonTabItemColorTable colors=ct.RibbonTabItemColors[StringLookup.StringTable.j0hS9gXoq(102380)];
			if (colors == null && ct.RibbonTabItemColors.Count>0)
				colors = ct.RibbonTabItemColors[0];
			return colors;
		}

		/// <summary>
		/// States are checked in priority order: selected and hovered, selected, hovered, default.
		/// A checked tab in a collapsed ribbon counts as selected only through the hover or default
		/// branches, and otherwise gets null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static QuasaVex.Rendering.Office2007RibbonTabItemStateColorTable GetTabStateColors(QuasaVex.Rendering.Office2007RibbonTabItemColorTable colorTable, QuasaVex.RibbonTabItem tabItem, bool expanded)
		{
			if(colorTable == null)
				return null;

			QuasaVex.Rendering.Office2007RibbonTabItemStateColorTable s = null;
			if (tabItem.Checked && tabItem.IsMouseOver && expanded)
				s = colorTable.SelectedMouseOver;
			else if (tabItem.Checked && expanded)
				s = colorTable.Selected;
			else if (tabItem.IsMouseOver)
				s = colorTable.MouseOver;
			else if (tabItem.UseDefaultColors())
				s = colorTable.Default;
			return s;
		}
		#endregion
	}
}

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Represents the color information used for key tips.
	/// </summary>
	public class Office2007KeyTipsColorTable
	{
		/// <summary>Gets or sets the key tip text color.</summary>
		public Color KeyTipText;
		/// <summary>Gets or sets the key tip border color.</summary>
		public Color KeyTipBorder;
		/// <summary>Gets or sets the key tip background color.</summary>
		public Color KeyTipBackground;
		#region Constructor
		///<summary> Constructor </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Office2007KeyTipsColorTable()
		{
			// The three key tip colors start from fixed values taken from ColorScheme.GetColor.
			KeyTipText = ColorScheme.GetColor(0x4C4C4C);
			KeyTipBorder = ColorScheme.GetColor(0x767676);
			KeyTipBackground = ColorScheme.GetColor(0xFDFDFE);
		}
		#endregion
	}

	/// <summary>
	/// Represents the color information used for forms.
	/// </summary>
	public class Office2007FormColorTable
	{
		/// <summary>Colors for form active state.</summary>
		public Office2007FormStateColorTable Active;
		/// <summary>Colors for form inactive state.</summary>
		public Office2007FormStateColorTable Inactive;

		/// <summary>Gets or sets the form caption background color.</summary>
		public Color BackColor;

		/// <summary>Gets or sets the form caption text color.</summary>
		public Color TextColor;
		#region Constructor
		///<summary> Constructor </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Office2007FormColorTable()
		{
			// Both state tables are created, so Active and Inactive start non-null. The caption
			// colors start as Color.Empty.
			Active = new Office2007FormStateColorTable();
			Inactive = new Office2007FormStateColorTable();

			BackColor = Color.Empty;
			TextColor = Color.Empty;
		}
		#endregion
	}
}
