/*
 * Paints the tabs of a TabStrip with GDI+. PaintTab lets the parent strip cancel rendering through
 * its render-tab event, fills the tab outline path and draws its text, then raises the
 * strip-render notification. FillTabBackground picks an interpolated gradient, segmented bands, or
 * a solid or two-color fill from the tab's blend mode. It falls back to the plain fill when the
 * interpolated brush fails, and draws the border last. DrawTabText consumes the tab's display
 * rectangle step by step: the close button and then the image each shrink it before the caption is
 * drawn, rotated for vertical tabs. Virtual hooks let subclasses supply the outline path, region
 * and bounds adjustments.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using QuasaVex;
using Drawing;
using Imaging;
using Runtime;

namespace ButtonRenderers
{
	/// <summary>
	/// Renders the tabs of a TabStrip.
	/// </summary>
	internal class TabItemRenderer
	{
		#region Private variables
		private bool _AntiAlias;
		/// <summary>
		/// When true, left/right aligned tabs keep horizontal text and image layout instead of the
		/// rotated vertical layout. GetVerticalText and SetVerticalText expose it.
		/// </summary>
		private bool _CaptionText;
		private bool _CloseButtonOnTabs;
		/// <summary>
		/// The close button is an 11x11 box placed _CloseButtonOffset pixels from the tab edge. The
		/// same offset is reserved again on the far side when the text rectangle is shrunk.
		/// </summary>
		private Size _CloseButtonSize;
		private int _CloseButtonOffset;
		#endregion

		public TabItemRenderer()
		{
			_AntiAlias=true;
			_CaptionText=false;
			_CloseButtonOnTabs=false;
			_CloseButtonSize=new Size(11, 11);
			_CloseButtonOffset=3;
		}
		#region Methods
		/// <summary>
		/// Only sets up anti-aliasing and the text hint; when AntiAlias is false the Graphics state
		/// is left untouched.
		/// </summary>
		public virtual void Paint(Graphics g, TabStrip Owner)
		{
			if(AntiAlias)
			{
				g.SmoothingMode=SmoothingMode.AntiAlias;
				g.TextRenderingHint=BackgroundFiller.GetTextRenderingHint();
			}
		}
		
		/// <summary>
		/// Hidden tabs are skipped. A render-tab listener that sets Cancel suppresses the default
		/// drawing and also the strip-render notification. The outline path is disposed once
		/// background and text are done.
		/// </summary>
		protected virtual void PaintTab(Graphics g, TabItem tab, bool tabStripFocused, bool isPrimaryTabRow)
		{
			bool f11 = !tab.Visible;
			if(f11)
				return;
			RenderTabItemEventArgs a;
			f11 = tab.Parent!=null && tab.Parent.HasRenderTabItemListeners();
			if(f11)
			{
				a=new RenderTabItemEventArgs(tab,g);
				tab.Parent.OnRenderTabItem(a);
				f11 = a.Cancel;
				if(f11)
					return;
			}
			// CreateTabPath's second parameter is named selected and receives tabStripFocused
			// here.
			using(GraphicsPath pn = CreateTabPath(tab,tabStripFocused,isPrimaryTabRow))
			{
				TabColors co = tab.Parent.GetTabColors(tab);
				FillTabBackground(tab,pn,co,g);
				DrawTabText(tab,co,g);
			} // pn
			f11 = tab.Parent != null && tab.Parent.HasRenderTabStripListeners();
			if (f11)
			{
				a = new RenderTabItemEventArgs(tab, g);
				tab.Parent.OnRenderTabStrip(a);
			}
		}
		
		protected virtual Region GetTabRegion(TabsCollection ts, TabItem tab)
		{
			Region path=null;
			return path;
		}
		
		protected virtual void FillTabBackground(TabItem tab, GraphicsPath path, TabColors color, Graphics g)
		{
			RectangleF pathBounds=path.GetBounds();
			// Truncates the float bounds (X 2.7 becomes 2); this rect is used only by the
			// two-color fill, while the gradient branches use Rectangle.Ceiling.
			Rectangle rect=new Rectangle((int)pathBounds.X,(int)pathBounds.Y,(int)pathBounds.Width, (int)pathBounds.Height);

			SmoothingMode smooth = g.SmoothingMode;
			// Smoothing is switched off for the fills and restored before the border is drawn, so
			// the border uses the caller's mode.
			g.SmoothingMode=SmoothingMode.Default;

			BlendMode mode=color.BackgroundColorBlend.GetBlendMode();
			int angle=color.BackColorGradientAngle;
			
			bool f12 = tab.TabAlignment == eTabStripAlignment.Left || tab.TabAlignment == eTabStripAlignment.Right;
			// Left/right tabs turn the gradient angle back by 90 degrees, e.g. 90 becomes 0, so
			// the gradient runs across a vertical tab as it would across a horizontal one.
			if(f12)
				angle-=90;

			f12=!(mode==BlendMode.None);
			if(f12)
			{
				f12=mode==BlendMode.Interpolated;
				if(f12)
				{
					LinearGradientBrush brush = null;
					try
					{
						Rectangle r=Rectangle.Ceiling(pathBounds);
						// Grows the brush rectangle by one pixel on each side so the gradient
						// covers the path's edge pixels.
						r.Inflate(1,1);
						brush=GradientBrushFactory.CreateLinearBrush(r,color.BackColor,color.BackColor2,angle);
						brush.InterpolationColors=color.BackgroundColorBlend.GetColorBlend();
						g.FillPath(brush,path);
					}
					catch
					{
						// Any exception from creating the brush or assigning the blend downgrades
						// to BlendMode.None, so the plain fill below runs instead.
						mode=BlendMode.None;
					}
					finally
					{
						f12=brush!=null;
						if(f12)
							brush.Dispose();
					} // brush
				}
				else
				{
					// Segmented mode takes blend entries in pairs (0,1), (2,3)… and fills one
					// horizontal band per pair. A band runs from the start Position to the end
					// Position in pixels from the top, and an end Position of exactly 1 means full
					// height. With Height 20 and positions 0,8,8,1 the bands are 0–8 and 8–20; an
					// unpaired last entry is ignored.
					Rectangle r=Rectangle.Ceiling(pathBounds);
					BackgroundColorBlendCollection c=color.BackgroundColorBlend;
					
					Region clip=g.Clip;
					// Clipping to the path keeps the rectangular bands inside the tab outline; the
					// saved clip is restored after the loop.
					g.SetClip(path,CombineMode.Intersect);
					
					for(int i=0;i<c.Count;i+=2)
					{
						BackgroundColorBlend bb=c[i];
						BackgroundColorBlend ee=null;
						f12=i+1 < c.Count;
						if(f12)
							ee = c[i+1];

						f12=!(bb==null || ee==null);
						if(f12)
						{
							Rectangle rect2 = new Rectangle(r.X, r.Y+(int) bb.Position,
								r.Width,
								(((ee.Position==1) ? r.Height : (int) ee.Position) - (int) bb.Position));
							LinearGradientBrush brush = null;
							try
							{
								brush=GradientBrushFactory.CreateLinearBrush(rect2,bb.Color,ee.Color,angle);
								g.FillRectangle(brush,rect2);
							} // try
							finally
							{
								f12=brush!=null;
								if(f12)
									brush.Dispose();
							} // finally
						} // if bb , ee
					}

					g.Clip=clip;
				} // else of if ... mode = ... Interpolated
			} // if

			f12=mode==BlendMode.None;
			if(f12)
			{
				// An empty BackColor2 means a solid BackColor fill, or no fill if BackColor is
				// empty too. Otherwise a white base is laid under the gradient, so translucent
				// colors blend over white.
				f12 = color.BackColor2.IsEmpty;
				if(f12)
				{
					f12 = !color.BackColor.IsEmpty;
					if(f12)
					{
						using(SolidBrush brush = new SolidBrush(color.BackColor))
							g.FillPath(brush, path);
					}
				}
				else
				{
					using(SolidBrush brush = new SolidBrush(System.Drawing.Color.White))
						g.FillPath(brush,path);

					using(System.Drawing.Drawing2D.LinearGradientBrush brush=CreateGradientBrush(rect, color.BackColor,
						   color.BackColor2,
						   angle))
						g.FillPath(brush,path);
				}
			}

			g.SmoothingMode=smooth;
			DrawTabBorder(tab,path,color,g);
		}
		
		protected virtual void DrawTabBorder(TabItem tab, GraphicsPath path, TabColors c, Graphics g)
		{
			Color color=c.BorderColor;
			if(!color.IsEmpty)
			{
				using(System.Drawing.Pen p=new Pen(c.BorderColor,1.0f))
					g.DrawPath(p,path);
			}
		}
		
		/// <summary>
		/// Width and height are clamped to at least 1 so the LinearGradientBrush constructor gets a
		/// non-empty rectangle. The brush rectangle is also extended one pixel upward, e.g.
		/// (0,5,0,10) becomes (0,4,1,11).
		/// </summary>
		protected virtual LinearGradientBrush CreateGradientBrush(Rectangle r,Color c1, Color c2, int angle)
		{
			if(r.Width<=0)
				r.Width=1;
			if(r.Height<=0)
				r.Height=1;
			LinearGradientBrush br=new LinearGradientBrush(new Rectangle(r.X,r.Y-1,r.Width,r.Height+1),c1,c2,angle);
			return br;
		}
		
		/// <summary>
		/// Places the button at the start (Left position) or end edge of rect, centered across it,
		/// and paints it. It then removes the button size plus twice the offset from rect. Example:
		/// horizontal, right side, rect (0,0,100,20) gives rClose (86,4,11,11) and rect width 83.
		/// </summary>
		private Rectangle LayoutCloseButton(Graphics g, bool vert, bool hot, ref Rectangle rect, TabStrip tc)
		{
			Size size=_CloseButtonSize;
			int offset=_CloseButtonOffset;
			
			bool hl = tc.CloseButtonPosition == eTabCloseButtonPosition.Left;
			
			Rectangle rClose=Rectangle.Empty;
			if(hl)
			{
				if(vert)
				{
					rClose=new Rectangle(rect.X+(rect.Width-size.Width)/2,rect.Y+offset,size.Width,size.Height);
				}
				else
				{
					rClose=new Rectangle(rect.X+offset,rect.Y+(rect.Height-size.Height)/2,size.Width,size.Height);
				}
			}
			else
			{
				if(vert)
				{
					rClose=new Rectangle(rect.X+(rect.Width-size.Width)/2,rect.Bottom-offset-size.Height,size.Width,size.Height);
				}
				else
				{
					rClose=new Rectangle(rect.Right-offset-size.Width,rect.Y+(rect.Height-size.Height)/2,size.Width,size.Height);

				}
			}

			// The subclass adjustment runs before painting and before rect is shrunk, so a moved
			// button is painted and reserved at its adjusted size.
			AdjustCloseButtonBounds( ref rClose,hl,vert);
			
			PaintCloseButton(g,rClose,hot,tc);
			if(vert)
			{
				if(hl)
				{
				rect.Y += rClose.Height + offset * 2;              
				}
				rect.Height-=rClose.Height + offset*2;
			}
			else
			{
				if(hl)
				{
					rect.X += rClose.Width + offset*2;
				}
				rect.Width-=rClose.Width + offset*2;
			}

			return rClose;
		}
		
		protected virtual void AdjustCloseButtonBounds(ref Rectangle rect,bool topLeft,bool vert)
		{
		}
		
		protected virtual void DrawTabText(TabItem tab, TabColors colors,Graphics g)
		{
			// Text is drawn only while more than this many pixels of width remain.
			int padding = 4;
			int shift;
			eTextFormat stringFormat = eTextFormat.EndEllipsis | eTextFormat.SingleLine | eTextFormat.VerticalCenter;
			eTabStripAlignment align = tab.Parent.TabAlignment;
			Rectangle textRect=tab.DisplayRectangle;
			bool vert=(align==eTabStripAlignment.Left || align==eTabStripAlignment.Right) && !_CaptionText;

			bool f13 = _CloseButtonOnTabs && tab.CloseButtonVisible;
			if(f13)
			{
				// Before the close button is laid out, the text area is nudged 1 pixel down for
				// vertical tabs or 2 pixels right for horizontal ones.
				f13=vert;
				if(f13)
				{
					textRect.Y+=1;
					textRect.Height-=1;
				}
				else
				{
					textRect.X+=2;
					textRect.Width-=2;
				}
				
				tab.CloseButtonBounds=LayoutCloseButton(g,vert,tab.CloseButtonMouseOver,ref textRect, tab.Parent);
			}
			
			ButtonImage item=CreateTabImage(tab);

			// The image is drawn only if its width plus 4 fits the remaining width, checked even
			// for vertical tabs. It sits 3 pixels in from the leading edge, and the text then
			// moves past it by the image size plus 2.
			f13 = item!=null && item.GetWidth()+4 <= textRect.Width;
			if(f13)
			{
				f13=(align==eTabStripAlignment.Top || align==eTabStripAlignment.Bottom || _CaptionText);
				if(f13)
				{
					item.Draw(g, new Rectangle(textRect.X+3,textRect.Y+(textRect.Height-item.GetHeight())/2, item.GetWidth(), item.GetHeight()));
					shift=item.GetWidth()+2;
					textRect.X+=shift;
					textRect.Width-=shift;
				}
				else
				{
					item.Draw(g, new Rectangle(textRect.X+(textRect.Width-item.GetWidth())/2,textRect.Y+3, item.GetWidth(), item.GetHeight()));
					shift=item.GetHeight()+2;
					textRect.Y+=shift;
					textRect.Height-=shift;
				}
			}
			
			bool selected=(tab==tab.Parent.SelectedTab);
			// With DisplaySelectedTextOnly set, unselected tabs get neither text nor a focus
			// rectangle.
			f13 =  !tab.Parent.DisplaySelectedTextOnly || selected;

			if(f13)
			{
				// With the parent's AntiAlias off, text uses SystemDefault, and afterwards the
				// hint is set back to BackgroundFiller's value.
				f13 = !tab.Parent.AntiAlias;
				if(f13)
					g.TextRenderingHint=TextRenderingHint.SystemDefault;
				
				Font f2=tab.Parent.Font;
				f13=selected && tab.Parent.SelectedTabFont!=null;
				if(f13)
					f2=tab.Parent.SelectedTabFont;
				
				AdjustTextBounds(ref textRect,align);
				f13=vert;
				if(f13)
				{
					g.RotateTransform(90.0f);
					// After a 90-degree rotation a point (x,y) is drawn at device (-y,x), so the
					// rectangle is remapped into rotated space. Example: (10,5,20,60) becomes
					// (5,-30,60,20).
					textRect = new Rectangle(textRect.Top,-textRect.Right,textRect.Height+0,textRect.Width+0);
				}
				f13=textRect.Width > padding;
				if(f13)
				{
					f13=(align == eTabStripAlignment.Left || align == eTabStripAlignment.Right) && !_CaptionText;
					if(f13)
						TextDrawingHelper.DrawStringText(g,tab.Text, f2, colors.TextColor,textRect,stringFormat);
					else
						TextDrawingHelper.DrawText(g,"  " + tab.Text, f2, colors.TextColor,textRect,stringFormat);
				}
				f13=vert;
				if(f13)
					g.ResetTransform();

				f13= !tab.Parent.AntiAlias;
				if(f13)
					g.TextRenderingHint=BackgroundFiller.GetTextRenderingHint();

				f13=tab.Parent.ShowFocusRectangle && tab.Parent.Focused && selected;
				// The focus rectangle uses the original DisplayRectangle inset by 1, not the
				// shrunk text area.
				if(f13)
					System.Windows.Forms.ControlPaint.DrawFocusRectangle(g,GetFocusRectangle(tab.DisplayRectangle));
			} // if tab.Parent.DisplaySelectedTextOnly || selected
		}
		
		protected virtual void AdjustTextBounds(ref Rectangle rect, eTabStripAlignment p)
		{
		}
		
		/// <summary>
		/// A tab image takes precedence over the icon, and only the icon is given the tab's color
		/// matrix. Returns null when the tab has neither.
		/// </summary>
		protected virtual ButtonImage CreateTabImage(TabItem ti)
		{
			ButtonImage img;
			Image im=ti.GetImage();
			bool f13 = im!=null;
			if(f13)
			{
				img=new ButtonImage(im,false);
			}
			else
			{
				Icon icon=ti.Icon;
				f13 = icon!=null;
				if(f13)
					img=new ButtonImage(icon,false,ti.GetColorMatrix());
				else
					img=null;
			}

			return img;
		}
		
		protected virtual Rectangle GetFocusRectangle(Rectangle r)
		{
			r.Inflate(-1,-1);
			return r;
		}
		
		/// <summary>
		/// Scans from the end, so it returns the visible tab with the highest index, or null for an
		/// empty or fully hidden collection.
		/// </summary>
		protected virtual TabItem GetLastVisibleTab(TabsCollection tc)
		{
			int i,l=tc.Count-1;
			for(i=l;i>=0;i--)
			{
				bool f14=tc[i].Visible;
				if(f14)
					return tc[i];
			}
			return null;
		}
		
		protected virtual void FillTabStripRegion(TabStrip container, Rectangle backRect, Graphics g, TabColorScheme colors,Region backRegion,eTabStripAlignment align, Rectangle bodyRect)
		{
			// An empty TabBackground2 gives a solid fill; otherwise a gradient is stretched over
			// the region's bounds at the scheme's angle.
			bool f15 = colors.TabBackground2.IsEmpty;
			if(f15)
			{
				using(SolidBrush b=new SolidBrush(colors.TabBackground))
				{
					g.FillRegion(b,backRegion);
				}
			} // if
			else
			{
				using(LinearGradientBrush b=GradientBrushFactory.CreateLinearBrush(backRegion.GetBounds(g),colors.TabBackground,colors.TabBackground2,colors.TabBackgroundGradientAngle))
				{
					g.FillRegion(b,backRegion);
				}
			}
		}
		
		/// <summary>
		/// Returns GraphicsPath in Local Client coordinates for tab button outline
		/// </summary>
		/// <param name="tab">TabItem for the tab</param>
		/// <param name="selected">Specifies if tab is selected</param>
		/// <param name="primaryTabRow">Specifies if tab is on prmary row</param>
		protected virtual GraphicsPath CreateTabPath(TabItem tab, bool selected, bool primaryTabRow)
		{
			GraphicsPath path = null;
			return path;
		}
		
		/// <summary>
		/// Builds a 90-degree arc of diameter 2r in the named corner of rect, with start angles
		/// 180, 270, 90 and 0 in GDI+ clockwise degrees. Any value other than the first three
		/// yields the bottom-right arc. Example: rect (0,0,100,30), r 4, TopRight gives the box
		/// (92,0,8,8) starting at 270.
		/// </summary>
		protected virtual CornerArc CreateCornerArc(Rectangle rect, int r, RoundedCorner ct)
		{
			CornerArc c;
			int diameter = r << 1;
			if(ct == RoundedCorner.TopLeft)
				c = new CornerArc(rect.X, rect.Y, diameter, diameter, 180, 90);
			else if(ct == RoundedCorner.TopRight)
				c = new CornerArc(rect.Right - diameter, rect.Y, diameter, diameter, 270, 90);
			else if(ct == RoundedCorner.BottomLeft)
				c = new CornerArc(rect.X, rect.Bottom - diameter, diameter, diameter, 90, 90 );  
			else
				c = new CornerArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0, 90 );
			return c;
		}
		#endregion
		#region Properties ( Set/Get )
		/// <summary>
		/// Affects only Paint; DrawTabText consults the parent strip's AntiAlias separately.
		/// </summary>
		public virtual bool AntiAlias
		{
			get {return _AntiAlias; }
			set	{ _AntiAlias=value;	}
		}
		
		public bool GetVerticalText()
		{
			return _CaptionText;
		}
		
		public void SetVerticalText(bool value)
		{
			_CaptionText=value;
		}
		
		public bool GetShowCloseButton()
		{
			return _CloseButtonOnTabs;
		}
		
		public void SetShowCloseButton(bool value)
		{
			// The flag takes effect only for tabs whose CloseButtonVisible is also true.
			_CloseButtonOnTabs=value;
		}
		
		public int GetCloseButtonMargin()
		{
			return _CloseButtonOffset;
		}
		
		public void SetCloseButtonMargin(int value)
		{
			_CloseButtonOffset=value;
		}
		#endregion
		#region Static 
		
		/// <summary>
		/// Custom images win: the hot image is used when hovered and set, and is drawn unscaled at
		/// rClose's location. Otherwise a circle with a cross is drawn, using colors chosen for
		/// contrast.
		/// </summary>
		public static void PaintCloseButton(Graphics g,Rectangle rClose, bool hot, TabStrip tc)
		{
			bool f13 = tc.TabCloseButtonNormal != null;
			if(f13)
			{
				Image im = tc.TabCloseButtonNormal;
				f13 =(hot && tc.TabCloseButtonHot!=null);
				if(f13)
					im = tc.TabCloseButtonHot;

				g.DrawImageUnscaled(im,rClose);
			}
			else
			{
				Color c = tc.ColorScheme.TabItemBorder,
					  c3 = tc.ColorScheme.TabItemBorderLight;
				// Border and light colors whose brightness differs by 0.38 or less are too alike,
				// so the border color is brightened by 40 first.
				f13 = !c.IsEmpty && Math.Abs(c.GetBrightness() - c3.GetBrightness()) <= 0.38;
				if(f13)
					c = GradientBrushFactory.ChangeBrightness(c,40);

				f13 = c.IsEmpty;
				if(f13)
				{
					f13=!tc.ColorScheme.TabItemSelectedBorder.IsEmpty;
					if(f13)
					{
						c = tc.ColorScheme.TabItemSelectedBorder;
						f13=!tc.ColorScheme.TabItemSelectedBorderLight.IsEmpty;
						if(f13)
							c3 = tc.ColorScheme.TabItemSelectedBorderLight;
					}
					else
					{
						c = SystemColors.ControlDark;
						c3 = SystemColors.ControlLightLight;
					}
				}
				f13 = c3.IsEmpty;
				if(f13)
					c3 = SystemColors.ControlLightLight;

				// A second contrast check swaps in fixed colors. A dark c3 becomes the circle
				// color with ControlLightLight for the cross. Otherwise c3 is at least 0.5 bright,
				// so the circle becomes ControlDarkDark.
				f13 = !c.IsEmpty && Math.Abs(c.GetBrightness() - c3.GetBrightness()) <= 0.38;
				if(f13)
				{
					f13 = (c3.GetBrightness() < 0.5);
					if(f13)
					{
						c = c3;
						c3 = SystemColors.ControlLightLight;
					}
					else
						c = (c3.GetBrightness() < 0.5) ? SystemColors.ControlLightLight : SystemColors.ControlDarkDark;
				}

				// The circle is fully opaque when hot and alpha 200 otherwise, and is painted over
				// white, so the translucent color blends with white rather than the tab.
				c = Color.FromArgb((hot) ? 255 : 200,c);
				Rectangle r2 = rClose;

				using(Pen p3 = new Pen(Color.White,1.0f))
					g.DrawEllipse(p3,rClose);
				using(Pen p3 = new Pen(c,1.0f))
					g.DrawEllipse(p3,rClose);

				using(SolidBrush b = new SolidBrush(Color.White))
					g.FillEllipse(b, rClose);
				using(SolidBrush b = new SolidBrush(c))
					g.FillEllipse(b, rClose);
				using(Pen p2 = new Pen(c3,1.0f))
				{
					// The cross is inset 3 pixels and drawn twice, one pixel apart, for two-pixel
					// strokes. For an 11x11 box at (0,0), r2 is (3,3,4,5), so lines run
					// (3,3)–(7,8), then (4,3)–(8,8).
					r2.Inflate(-3,-3);
					r2.Width-=1;
					g.DrawLine(p2,r2.X,r2.Y,r2.Right,r2.Bottom);
					g.DrawLine(p2,r2.X,r2.Bottom,r2.Right,r2.Y);
					r2.Offset(1,0);
					g.DrawLine(p2,r2.X,r2.Y,r2.Right,r2.Bottom);
					g.DrawLine(p2,r2.X,r2.Bottom,r2.Right,r2.Y);
				}
			}

			return ;
		}
		#endregion
	}
}
