/*
 * Paints the tab strip in one style and measures tab heights for layout. The paint pass fills the
 * background, then draws a one-pixel base line that leaves a gap at the selected tab. It then
 * clips to the tab area and draws each visible tab: its chamfered outline, fill, border, close
 * button, icon, text (rotated for side alignments), focus rectangle and separator. Render events
 * let listeners skip or add to each tab, and the navigation box's scroll area is painted last
 * under its own clip. Height helpers cache a measured tab height in cachedTabHeight, which
 * ResetCachedHeight clears so the next read measures again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace QuasaVex {
	partial class TabStrip {
		/// <summary>
		/// Steps run in a fixed order: background, base line, strip clip, tabs, navigation box. The
		/// clip and the 90-degree rotation are both reset inside this method, so later drawing on g
		/// starts from a clean state.
		/// </summary>
		void PaintTabStrip2(Graphics g) {
			#region DRAW TAB BASE GRADATION
			// The gradient needs a second colour and a positive size; otherwise a solid fill of
			// DisplayRectangle is used.
			if(!colorScheme.TabBackground2.IsEmpty && Width>0 && Height>0) {
				using(LinearGradientBrush tabBrush=Drawing.GradientBrushFactory.CreateLinearBrush(ClientRectangle,colorScheme.TabBackground,colorScheme.TabBackground2,colorScheme.TabBackgroundGradientAngle)) {
					g.FillRectangle(tabBrush,ClientRectangle);
				}
			}
			else {
				using(SolidBrush tabBrush=new SolidBrush(colorScheme.TabBackground)) {
					g.FillRectangle(tabBrush,DisplayRectangle);
				}
			}
			#endregion
			// stripRect is the area that holds tabs. clipRect keeps the full display rectangle,
			// which sets the base line's ends.
			Rectangle stripRect=AdjustDisplayRectangle(DisplayRectangle,false,false);
			Rectangle clipRect=DisplayRectangle;
			if(drawsBackground) {
				PaintTabStrip(g,stripRect);
			}

			TabItem selectedTab=SelectedTab;
			Rectangle selectedTabRect=Rectangle.Empty;
			if(selectedTab!=null) {
				selectedTabRect=selectedTab.DisplayRectangle;
			}

			const eTextFormat format=eTextFormat.EndEllipsis | eTextFormat.HorizontalCenter | eTextFormat.SingleLine | eTextFormat.VerticalCenter;
			switch(alignment) {
				case eTabStripAlignment.Top:
					using(Pen pen=new Pen(colorScheme.TabItemSelectedBorder,1)) {
						// The base line is split around the selected tab so it looks joined to the
						// content. For example, with clipRect 0..200 and the selected tab at X 40,
						// Right 100, lines run from 0 to 40 and from 99 to 200. With no selection,
						// one full line is drawn instead.
						if(!selectedTabRect.IsEmpty) {
							g.DrawLine(pen,clipRect.X,stripRect.Bottom,selectedTabRect.X,stripRect.Bottom);
							g.DrawLine(pen,selectedTabRect.Right-1,stripRect.Bottom,clipRect.Right,stripRect.Bottom);
						}
						else {
							g.DrawLine(pen,clipRect.X,clipRect.Bottom-1,clipRect.Right,clipRect.Bottom-1);
						}
					}
					break;
				case eTabStripAlignment.Bottom:
					using(Pen pen=new Pen(colorScheme.TabItemSelectedBorder,1)) {
						if(!selectedTabRect.IsEmpty) {
							g.DrawLine(pen,clipRect.X,clipRect.Y,selectedTabRect.X,clipRect.Y);
							g.DrawLine(pen,selectedTabRect.Right-1,clipRect.Y,clipRect.Right,clipRect.Y);
						}
						else {
							g.DrawLine(pen,clipRect.X,clipRect.Y,clipRect.Right,clipRect.Y);
						}
					}
					// Moves the strip down one pixel so the tabs don't paint over the base line at
					// clipRect.Y.
					stripRect.Y+=1;
					stripRect.Height-=1;
					break;
				case eTabStripAlignment.Right:
					using(Pen pen=new Pen(colorScheme.TabItemSelectedBorder,1)) {
						if(!selectedTabRect.IsEmpty) {
							g.DrawLine(pen,clipRect.X,clipRect.Y,clipRect.X,selectedTabRect.Y);
							g.DrawLine(pen,clipRect.X,selectedTabRect.Bottom-1,clipRect.X,clipRect.Bottom);
						}
						else {
							g.DrawLine(pen,clipRect.X,clipRect.Y,clipRect.X,clipRect.Bottom);
						}
					}
					stripRect.Width-=1;
					stripRect.X+=1;
					break;
				case eTabStripAlignment.Left:
					using(Pen pen=new Pen(colorScheme.TabItemSelectedBorder,1)) {
						if(!selectedTabRect.IsEmpty) {
							g.DrawLine(pen,clipRect.Right-1,clipRect.Y,clipRect.Right-1,selectedTabRect.Y);
							g.DrawLine(pen,clipRect.Right-1,selectedTabRect.Bottom-1,clipRect.Right-1,clipRect.Bottom);
						}
						else {
							g.DrawLine(pen,clipRect.Right-1,clipRect.Y,clipRect.Right-1,clipRect.Bottom);
						}
					}
					// Narrows the strip by one pixel so the line at clipRect.Right-1 stays
					// visible.
					stripRect.Width-=1;
					break;
			}

			// A scrolling navigation box takes space from the end of the strip, so tabs aren't
			// drawn under it. In right-to-left layout it sits at the left, so X also moves.
			if(IsNavigationBoxVisible() && navigationBox.ScrollingEnabled) {
				switch(alignment) {
					case eTabStripAlignment.Left:
					case eTabStripAlignment.Right:
						stripRect.Height-=navigationBox.ScrollArea.Height;
						break;
					default:
						stripRect.Width-=navigationBox.ScrollArea.Width;
						if(IsRightToLeft()) {
							stripRect.X+=navigationBox.ScrollArea.Width;
						}
						break;
				}
			}

			Rectangle clip=stripRect;
			// For Right, stripRect was X+1 and Width-1, so its right edge is unchanged; the clip
			// then reaches one pixel past that edge.
			if(alignment == eTabStripAlignment.Right) {
				clip.Width+=1;
			}

			g.SetClip(clip);

			foreach(TabItem tab in tabs) {
				// Tabs that are hidden or scrolled fully out of the strip are skipped.
				if(!tab.Visible || !stripRect.IntersectsWith(tab.DisplayRectangle)) {
					continue;
				}

				// A listener that cancels skips all default painting for that tab, including its
				// separator and the RenderTabStrip event.
				if(HasRenderTabItemListeners()) {
					RenderTabItemEventArgs ev=new RenderTabItemEventArgs(tab,g);
					OnRenderTabItem(ev);
					if(ev.Cancel) {
						continue;
					}
				}

				Rectangle tabRect=tab.DisplayRectangle;
				TabColors colors=GetTabColors(tab);

				#region calculate tab's visual path
				// Builds an outline with 2-pixel chamfers on the outer corners. For Top, tabRect X
				// 10, W 50 becomes W 49 (Right 59): the top edge runs 12..57 and the right edge
				// starts at Y+2. The one-pixel shrink keeps the edge DrawPath draws at Right
				// inside the tab.
				using(GraphicsPath path=new GraphicsPath()) {
					switch(alignment) {
						case eTabStripAlignment.Top:
							tabRect.Width-=1;
							path.AddLine(tabRect.X+2,tabRect.Y,tabRect.Right-2,tabRect.Y);
							path.AddLine(tabRect.Right,tabRect.Y+2,tabRect.Right,tabRect.Bottom);
							path.AddLine(tabRect.Right,tabRect.Bottom,tabRect.X,tabRect.Bottom);
							path.AddLine(tabRect.X,tabRect.Y+2,tabRect.X+2,tabRect.Y);
							path.CloseAllFigures();
							break;

						case eTabStripAlignment.Bottom:
							tabRect.Width-=1;
							path.AddLine(tabRect.X,tabRect.Y,tabRect.Right,tabRect.Y);
							path.AddLine(tabRect.Right,tabRect.Y,tabRect.Right,tabRect.Bottom-2);
							path.AddLine(tabRect.Right-2,tabRect.Bottom,tabRect.X+2,tabRect.Bottom);
							path.AddLine(tabRect.X,tabRect.Bottom-2,tabRect.X,tabRect.Y);
							path.CloseAllFigures();
							break;

						case eTabStripAlignment.Left:
							tabRect.Height-=1;
							path.AddLine(tabRect.X+2,tabRect.Y,tabRect.Right,tabRect.Y);
							path.AddLine(tabRect.Right,tabRect.Bottom,tabRect.X+2,tabRect.Bottom);
							path.AddLine(tabRect.X,tabRect.Bottom-2,tabRect.X,tabRect.Y+2);
							path.CloseAllFigures();
							break;

						case eTabStripAlignment.Right:
							tabRect.Height-=1;
							tabRect.Width-=2;
							path.AddLine(tabRect.X,tabRect.Y,tabRect.Right-2,tabRect.Y);
							path.AddLine(tabRect.Right,tabRect.Y+2,tabRect.Right,tabRect.Bottom-2);
							path.AddLine(tabRect.Right-2,tabRect.Bottom,tabRect.X,tabRect.Bottom);
							path.CloseAllFigures();
							break;
					}
					#endregion

					// No fill is drawn when both colours are empty. The gradient spans the
					// adjusted tabRect.
					if(colors.BackColor2.IsEmpty) {
						if(!colors.BackColor.IsEmpty) {
							using(SolidBrush br=new SolidBrush(colors.BackColor)) {
								g.FillPath(br,path);
							}
						}
					}
					else {
						using(LinearGradientBrush br=Drawing.GradientBrushFactory.CreateLinearBrush(tabRect,colors.BackColor,colors.BackColor2,colors.BackColorGradientAngle)) {
							g.FillPath(br,path);
						}
					}

					if(!colors.BorderColor.IsEmpty) {
						using(Pen pen=new Pen(colors.BorderColor)) {
							g.DrawPath(pen,path);
						}
					}
				}

				// tabRect is passed by ref, so DrawCloseButton can change the room left for the
				// icon and text. The button is drawn in its highlighted form for the tab in
				// closeButtonTab or the selected tab. Bounds are cleared when hidden, so stale
				// values don't persist.
				if(closeButtonsEnabled && tab.CloseButtonVisible) {
					tab.CloseButtonBounds=DrawCloseButton(g,alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right,tab.CloseButtonMouseOver,tab==closeButtonTab || tab==SelectedTab,ref tabRect);
				}
				else {
					tab.CloseButtonBounds=Rectangle.Empty;
				}

				Imaging.ButtonImage ico=GetTabIcon(tab);
				// The icon is drawn only if its width plus 4 fits. For example, a 16-wide icon in
				// tabRect X 10, W 60 is drawn at x 13, leaving text X 28, W 42. Side alignments
				// apply the same step vertically.
				if(ico!=null && ico.GetWidth()+4<=tabRect.Width) {
					if(alignment == eTabStripAlignment.Top || alignment == eTabStripAlignment.Bottom) {
						ico.Draw(g,new Rectangle(tabRect.X+3,tabRect.Y+(tabRect.Height-ico.GetHeight())/2,ico.GetWidth(),ico.GetHeight()));
						int xx=ico.GetWidth()+2;
						tabRect.X+=xx;
						tabRect.Width-=xx;
					}
					else {
						ico.Draw(g,new Rectangle(tabRect.X+(tabRect.Width-ico.GetWidth())/2,tabRect.Y+3,ico.GetWidth(),ico.GetHeight()));
						int xx=ico.GetHeight()+2;
						tabRect.Y+=xx;
						tabRect.Height-=xx;
					}
				}
				// With hideUnselectedText set, only the hot tab gets text.
				if(!hideUnselectedText || tab==hotTab) {
					Font f=Font;
					if(tab==selectedTab && selectedFont!=null) {
						f=selectedFont;
					}

					Rectangle textRect=tabRect;
					if(alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right) {
						// After the 90-degree rotation, the rectangle is mapped into rotated
						// coordinates. For example, tabRect (0, 40, 25, 80) becomes (40, -25, 80,
						// 25), so Width is the length along the text and is what minTextWidth is
						// tested against.
						g.RotateTransform(90);
						textRect=new Rectangle(textRect.Top,-textRect.Right,textRect.Height,textRect.Width);
					}
					if(textRect.Width>minTextWidth) {
						if(alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right) {
							Runtime.TextDrawingHelper.DrawStringText(g,tab.Text,f,colors.TextColor,textRect,format);
						}
						else {
							Runtime.TextDrawingHelper.DrawText(g,tab.Text,f,colors.TextColor,textRect,format);
						}
					}
					if(alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right) {
						g.ResetTransform();
					}
					// The focus rectangle uses the unrotated tabRect after the icon and
					// close-button adjustments.
					if(showFocusRect && Focused && tab==selectedTab) {
						ControlPaint.DrawFocusRectangle(g,ShrinkBounds(tabRect));
					}
				}

				// No separator is drawn for the selected tab, the last tab, or the tab just before
				// the hot tab. When hotTab is null, IndexOf gives -1, which never matches. Each
				// separator is a line plus a shade line one pixel further out.
				if(!(tab.IsSelected || tabs.IndexOf(tab)>=(tabs.Count-1) || (tabs.IndexOf(tab)+1)==tabs.IndexOf(hotTab))) {
					if((alignment == eTabStripAlignment.Left || alignment == eTabStripAlignment.Right)) {
						Drawing.BackgroundFiller.DrawLine(g,tab.DisplayRectangle.X+3,tab.DisplayRectangle.Bottom-1,tab.DisplayRectangle.Right-3,tab.DisplayRectangle.Bottom-1,colorScheme.TabItemSeparator,1);
						Drawing.BackgroundFiller.DrawLine(g,tab.DisplayRectangle.X+3,tab.DisplayRectangle.Bottom,tab.DisplayRectangle.Right-3,tab.DisplayRectangle.Bottom,colorScheme.TabItemSeparatorShade,1);
					}
					else {
						Drawing.BackgroundFiller.DrawLine(g,tab.DisplayRectangle.Right-1,tab.DisplayRectangle.Y+3,tab.DisplayRectangle.Right-1,tab.DisplayRectangle.Bottom-3,colorScheme.TabItemSeparator,1);
						Drawing.BackgroundFiller.DrawLine(g,tab.DisplayRectangle.Right,tab.DisplayRectangle.Y+3,tab.DisplayRectangle.Right,tab.DisplayRectangle.Bottom-3,colorScheme.TabItemSeparatorShade,1);
					}
				}

				// Raised for every painted tab after its default drawing, on the same Graphics and
				// still inside the strip clip.
				if(HasRenderTabStripListeners()) {
					RenderTabItemEventArgs ev=new RenderTabItemEventArgs(tab,g);
					OnRenderTabStrip(ev);
				}
			}

			// The navigation box is painted over a fresh background fill in its own clip, after
			// the strip clip is removed.
			g.ResetClip();
			if(IsNavigationBoxVisible() && navigationBox.ScrollingEnabled) {
				g.SetClip(navigationBox.ScrollArea);
				using(SolidBrush br=new SolidBrush(colorScheme.TabBackground)) {
					g.FillRectangle(br,navigationBox.ScrollArea);
				}
				navigationBox.Paint(g);
				g.ResetClip();
			}
		}

		/// <summary>
		/// An image takes priority over an icon. A new ButtonImage is created on each call, and
		/// null means the tab has neither.
		/// </summary>
		Imaging.ButtonImage GetTabIcon(TabItem tab) {
			Image image=tab.GetImage();
			if(image!=null) {
				return new Imaging.ButtonImage(image,false);
			}
			Icon icon=tab.Icon;
			if(icon!=null) {
				return new Imaging.ButtonImage(icon,false,tab.GetIconSize());
			}
			return null;
		}

		[Browsable(false)]
		public int MinTabStripHeight {
			// For the three content-bounds styles, the height comes from contentBounds after
			// RecalcSize fills them. With no tabs or no background drawing, the measured height
			// plus 6 is used instead. The extent is Height for Top/Bottom and Width for side
			// alignments.
			get {
				if(tabStyle==eTabStripStyle.SimulatedTheme || tabStyle==eTabStripStyle.Office2007Document || tabStyle==eTabStripStyle.Office2007Dock) {
					if(contentBounds.IsEmpty || drawsBackground) {
						if(Tabs.Count==0 || !drawsBackground) {
							return MeasureCachedHeight()+6;
						}
						RecalcSize();
					}
					if(alignment==eTabStripAlignment.Top || alignment==eTabStripAlignment.Bottom) {
						return contentBounds.Height+3;
					}
					return contentBounds.Width+3;
				}
				if(tabStyle==eTabStripStyle.OneNote || tabStyle==eTabStripStyle.VS2005Document) {
					return MeasureCachedHeight()+6;
				}
				return MeasureCachedHeight()+5;
			}
		}

		/// <summary>
		/// Measures only while the cache is zero or negative. If no control graphics can be made,
		/// it tries a screen graphics and ignores any failure. The cache then stays 0, the method
		/// returns 0, and the next call tries again.
		/// </summary>
		int MeasureCachedHeight() {
			if(cachedTabHeight<=0) {
				Graphics g=null;
				if(Drawing.GradientBrushFactory.CanCreateGraphics(this)) {
					g=CreateGraphics();
				}
				else {
					try {
						g=Graphics.FromHwnd(IntPtr.Zero);
					}
					catch {
					}
				}
				if(g!=null) {
					try {
						cachedTabHeight=MeasureTabHeight(g);
					}
					finally {
						g.Dispose();
					}
				}
			}
			return cachedTabHeight;
		}

		internal void ResetCachedHeight() {
			cachedTabHeight=0;
		}

		/// <summary>
		/// When IsHeightUncached is true, this measures afresh without storing the result, and
		/// returns 0 if no graphics can be created.
		/// </summary>
		int GetTabHeight() {
			if(IsHeightUncached()) {
				int height=0;
				if(Drawing.GradientBrushFactory.CanCreateGraphics(this)) {
					Graphics g=CreateGraphics();
					try {
						height=MeasureTabHeight(g);
					}
					finally {
						g.Dispose();
					}
				}
				return height;
			}
			return MeasureCachedHeight();
		}

		/// <summary>
		/// True for Left/Right alignment except SimulatedTheme. MeasureTabHeight uses it to choose
		/// MeasureStringSize over MeasureTextSize.
		/// </summary>
		bool IsTextHorizontal() {
			return (alignment==eTabStripAlignment.Left || alignment==eTabStripAlignment.Right) && Style!=eTabStripStyle.SimulatedTheme;
		}

		/// <summary>
		/// A positive tabSize.Height overrides all measuring. The base is 16, or 20 for side
		/// alignments outside three styles. An image list's height replaces the base outright, even
		/// if smaller, and skips per-tab measuring. Otherwise icons, images and text (in
		/// selectedFont if set) can only raise it. For example, base 16 with text 15 and
		/// Font.Height 13 gives 16+4=20, or 21 with AddsExtraHeight.
		/// </summary>
		int MeasureTabHeight(Graphics g) {
			if(tabSize.Height>0) {
				return tabSize.Height;
			}
			int height=16;
			if((alignment==eTabStripAlignment.Left || alignment==eTabStripAlignment.Right) && tabStyle!=eTabStripStyle.OneNote && tabStyle!=eTabStripStyle.VS2005Document && tabStyle!=eTabStripStyle.Office2007Document) {
				height=20;
			}
			if(imageList!=null) {
				height=imageList.ImageSize.Height;
			}
			else {
				Font font=Font;
				if(selectedFont!=null) {
					font=selectedFont;
				}
				foreach(TabItem tab in tabs) {
					// The test compares the icon's own height, but the assigned value comes from
					// GetIconSize.
					if(tab.Icon!=null && tab.Icon.Height>height) {
						height=tab.GetIconSize().Height;
					}
					else if(tab.Image!=null && tab.Image.Height>height) {
						height=tab.Image.Height;
					}
					if(tab.Text!="") {
						Size size;
						if(IsTextHorizontal()) {
							size=Runtime.TextDrawingHelper.MeasureStringSize(g,tab.Text,font,Size.Empty,eTextFormat.Default);
						}
						else {
							size=Runtime.TextDrawingHelper.MeasureTextSize(g,tab.Text,font);
						}
						if(size.Height>height) {
							height=size.Height;
						}
					}
				}
			}
			if(Font.Height>height) {
				height=Font.Height;
			}
			height+=4;
			if(AddsExtraHeight()) {
				height++;
			}
			return height;
		}

		internal Rectangle GetHeaderBounds() {
			return contentBounds;
		}

		/// <summary>
		/// Without a creatable Graphics, this only sets drawsBackground, and no layout pass runs.
		/// Otherwise it runs PaintTabStrip on a throwaway Graphics. The second
		/// AdjustDisplayRectangle argument is true only for MultilineWithNavigationBox.
		/// </summary>
		public void RecalcSize() {
			if(!Drawing.GradientBrushFactory.CanCreateGraphics(this)) {
				drawsBackground=true;
				return;
			}
			Graphics g=CreateGraphics();
			try {
				PaintTabStrip(g,AdjustDisplayRectangle(DisplayRectangle,TabLayoutType==eTabLayoutType.MultilineWithNavigationBox,false));
			}
			finally {
				g.Dispose();
			}
		}

		bool IsRightToLeft() {
			return RightToLeft==RightToLeft.Yes;
		}
	}
}
