/*
 * Paints a bar's own chrome, shapes its window region, and converts its docked size to and from
 * the form each part of the docking layout stores. Painting draws the caption arrow inside the
 * float bounds, the pin button inside the hover bounds, and the side image of a popup bar. All
 * three read the shared `_layoutState` flags and bounds, plus `_hasFocus`, `_barState`,
 * `_grabHandleStyle` and `captionTextColor`, to choose their colours. Sizing sends a requested
 * width or height either to the document UI manager or to the auto-hide info, depending on where
 * the bar is docked. Neighbouring dock containers on one dock line store their heights and widths
 * as thousandths of the parent size. Each entry point that changes size first checks
 * `isShowInProgress` and does nothing while it is set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex.Design;
using System.Runtime.CompilerServices;

namespace QuasaVex
{
	/// <summary>
    /// Represents Bar object. Bar is a top level container that can host other
    /// controls like ButtonItem, Bar, TextBoxItem etc. Bar provides docking and
    /// floating docked state. Bar can be docked under another bar.
	/// </summary>
	public partial class Bar : System.Windows.Forms.Control, IOwnerMenuSupport, HostSupport.IBarLayoutSupport, IOwner, IDockInfo, IBarImageSize, ISupportInitialize, IAccessibilitySupport, IOwnerLocalize, IRenderingSupport, IBarDesignerServices, ICustomSerialization
	{
        /// <summary>
        /// Draws the caption drop-down arrow inside `_layoutState.FloatBounds`. When themed buttons
        /// are not used, it first fills that area with pressed colours if the bar is expanded, or
        /// with hot colours if it is wrapped, and then frames it. In the Office2000 style it draws
        /// a single left-aligned triangle instead and returns early, so the right-hand arrow and
        /// the colour choice below never run for that style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnItemPaintInternal(ItemPaintArgs e)
        {
            // Empty float bounds mean the bar has no caption button area, so nothing is painted.
            if (_layoutState.FloatBounds.IsEmpty)
                return;
            Graphics g = e.Graphics;

            Brush captionTextBrush = new SolidBrush((_hasFocus == true || LayoutType == eLayoutType.Toolbar) ? e.Colors.BarCaptionText : e.Colors.BarCaptionInactiveText);
            // With themed buttons both the background fill and the frame are skipped, and only the
            // arrow at the end is drawn.
            if (!UseThemedButtons())
            {
                if (_genericItemContainer.Style == eDotNetBarStyle.Office2000)
                {
                    // A down-pointing triangle near the left edge: (X+4,Y+8) is the tip and the
                    // base runs from X+1 to X+8 at Y+4. For bounds at (50,10) this gives (54,18),
                    // (51,14) and (58,14).
                    Point[] p = new Point[3];
                    p[0].X = _layoutState.FloatBounds.X + 4;
                    p[0].Y = _layoutState.FloatBounds.Y + 8;
                    p[1].X = p[0].X - 3;
                    p[1].Y = p[0].Y - 4;
                    p[2].X = p[1].X + 7;
                    p[2].Y = p[1].Y;
                    g.FillPolygon(SystemBrushes.ActiveCaptionText, p);
                    // Returning here means the Office2000 style never reaches the right-aligned
                    // arrow below.
                    return;
                }
                else
                {
                    if (!captionTextColor.IsEmpty)
                        captionTextBrush = new SolidBrush(captionTextColor);

                    // This test comes after captionTextColor, so an unfocused bar that is not floating uses the
                    // inactive colour even when captionTextColor is set.
                    if (!_hasFocus && _barState != eBarState.Floating)
                        captionTextBrush = new SolidBrush(e.Colors.BarCaptionInactiveText);

                    // In the expanded state the pressed colours are used. The fill is a gradient
                    // only when the second pressed colour is set, and otherwise a solid fill.
                    if (_layoutState.GetIsExpanded())
                    {
                        if (e.Colors.ItemPressedBackground2.IsEmpty)
                            g.FillRectangle(new SolidBrush(e.Colors.ItemPressedBackground), _layoutState.FloatBounds);
                        else
                        {
                            // The gradient brush is disposed straight after the fill because it is
                            // created for this one paint.
                            LinearGradientBrush backBrush = Drawing.GradientBrushFactory.CreateLinearBrush(_layoutState.FloatBounds, e.Colors.ItemPressedBackground, e.Colors.ItemPressedBackground2, e.Colors.ItemPressedBackgroundGradientAngle);
                            g.FillRectangle(backBrush, _layoutState.FloatBounds);
                            backBrush.Dispose();
                        }
                        // A one-pixel frame in the pressed border colour is drawn over the fill,
                        // on the rectangle's edge.
                        using (Pen penBorder = new Pen(e.Colors.ItemPressedBorder))
                            NativeMethods.NativeMethods.DrawRectangleFrame(g, penBorder, _layoutState.FloatBounds);
                    }
                    else if (_layoutState.GetIsWrapped())
                    {
                        captionTextBrush = new SolidBrush(e.Colors.BarCaptionText);

                        // The wrapped state mirrors the expanded one but uses the hot colours. The
                        // expanded check comes first, so it wins when both flags are set.
                        if (!e.Colors.ItemHotBackground2.IsEmpty)
                        {
                            LinearGradientBrush backBrush = Drawing.GradientBrushFactory.CreateLinearBrush(_layoutState.FloatBounds, e.Colors.ItemHotBackground, e.Colors.ItemHotBackground2, e.Colors.ItemHotBackgroundGradientAngle);
                            g.FillRectangle(backBrush, _layoutState.FloatBounds);
                            backBrush.Dispose();
                        }
                        else
                        {
                            g.FillRectangle(new SolidBrush(e.Colors.ItemHotBackground), _layoutState.FloatBounds);
                        }

                        using (Pen penBorder = new Pen(e.Colors.ItemHotBorder))
                            NativeMethods.NativeMethods.DrawRectangleFrame(g, penBorder, _layoutState.FloatBounds);
                    }
                }
            }

            // Caption-style grab handles (task pane or dotted) start from the normal item text
            // colour. Other styles start from the active caption text colour, or the inactive one
            // when the bar is unfocused and is not a toolbar.
            if (_grabHandleStyle == eGrabHandleStyle.CaptionTaskPane || _grabHandleStyle == eGrabHandleStyle.CaptionDotted)
                captionTextBrush = new SolidBrush(e.Colors.ItemText);
            else
                captionTextBrush = new SolidBrush((_hasFocus == true || LayoutType == eLayoutType.Toolbar) ? e.Colors.BarCaptionText : e.Colors.BarCaptionInactiveText);
            // Final text colour precedence: wrapped, then expanded, then captionTextColor, then the inactive
            // colour for an unfocused, non-floating bar whose grab handle is not a caption style.
            if (_layoutState.GetIsWrapped())
            {
                // Hot text matches the hot background filled above for the wrapped state.
                captionTextBrush = new SolidBrush(e.Colors.ItemHotText);
            }
            else if (_layoutState.GetIsExpanded())
            {
                // Pressed text matches the pressed background filled for the expanded state.
                captionTextBrush = new SolidBrush(e.Colors.ItemPressedText);
            }
            else
            {
                // A non-empty custom caption colour overrides every theme colour, except in the
                // wrapped and expanded states.
                if (!captionTextColor.IsEmpty)
                    captionTextBrush = new SolidBrush(captionTextColor);
                else if (!_hasFocus && _barState != eBarState.Floating && _grabHandleStyle != eGrabHandleStyle.CaptionTaskPane && _grabHandleStyle != eGrabHandleStyle.CaptionDotted)
                    captionTextBrush = new SolidBrush(e.Colors.BarCaptionInactiveText);
            }
            // A down-pointing triangle 7 pixels wide and 4 high, placed 3 to 10 pixels in from the
            // right edge. For FloatBounds (100,0,20,20), Right is 120, giving the tip (113,8) and
            // the base from (110,4) to (117,4).
            Point[] pm = new Point[3];
            pm[0].X = _layoutState.FloatBounds.Right - 7;
            pm[0].Y = _layoutState.FloatBounds.Top + 8;
            pm[1].X = pm[0].X - 3;
            pm[1].Y = pm[0].Y - 4;
            pm[2].X = pm[1].X + 7;
            pm[2].Y = pm[1].Y;
            g.FillPolygon(captionTextBrush, pm);
        }

        /// <summary>
        /// Forces the pin/hover button area to repaint at once. It is a no-op when the bar has no
        /// hover bounds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshHoverButton()
        {
            if (_layoutState.HoverBounds.IsEmpty == false)
            {
                Rectangle r = _layoutState.HoverBounds;
                // Growing the rectangle by one pixel on every side also repaints the frame drawn
                // on the bounds' edge. For example, (10,2,12,12) becomes (9,1,14,14).
                r.Inflate(1, 1);
                Invalidate(r);
                // Update paints the invalidated area synchronously, so the new button state shows
                // before the caller goes on.
                Update();
            }
        }

        /// <summary>
        /// Draws the pin button inside `_layoutState.HoverBounds`. The glyph shape depends on
        /// whether the "default" flag differs from AutoHide, and the background and colour depend
        /// on the default and selected flags. Themed buttons use resource images, while unthemed
        /// buttons draw a frame and a line glyph.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PaintPinButton(ItemPaintArgs p)
        {
            if ((_layoutState.HoverBounds.IsEmpty == true))
                return;
            Graphics g = p.Graphics;
            if (UseThemedButtons() == true)
            {
                Image img = null;
                // This condition is true exactly when GetIsDefault() and AutoHide differ. It picks
                // one image pair here and the same glyph shape in the unthemed branch below.
                if ((_layoutState.GetIsDefault() && (AutoHide == false)) || (AutoHide == true && !_layoutState.GetIsDefault()))
                {
                    if (_layoutState.GetIsSelected())
                        img = Drawing.GradientBrushFactory.LoadResourceImage(StringLookup.StringTable.j0hS9gXoq(8154));
                    else
                        img = Drawing.GradientBrushFactory.LoadResourceImage(StringLookup.StringTable.j0hS9gXoq(8198));
                    // The image is centred in the hover bounds using integer division. For
                    // example, bounds width 16 and image width 10 give an X offset of 3.
                    g.DrawImage(img, _layoutState.HoverBounds.X + (_layoutState.HoverBounds.Width - img.Width) / 2,
                        _layoutState.HoverBounds.Y + (_layoutState.HoverBounds.Height - img.Height) / 2, img.Width, img.Height);
                }
                else
                {
                    if (_layoutState.GetIsSelected())
                        img = Drawing.GradientBrushFactory.LoadResourceImage(StringLookup.StringTable.j0hS9gXoq(8258));
                    else
                        img = Drawing.GradientBrushFactory.LoadResourceImage(StringLookup.StringTable.j0hS9gXoq(8314));
                    g.DrawImage(img, _layoutState.HoverBounds.X + (_layoutState.HoverBounds.Width - img.Width) / 2,
                        _layoutState.HoverBounds.Y + (_layoutState.HoverBounds.Height - img.Height) / 2, img.Width, img.Height);
                }
            }
            else
            {
                // Office2000 draws only a 3D border, widened by one pixel horizontally: sunken
                // when default, raised otherwise. There is no colour fill.
                if (_genericItemContainer.Style == eDotNetBarStyle.Office2000)
                {
                    Rectangle r = _layoutState.HoverBounds;
                    r.Inflate(1, 0);
                    if (_layoutState.GetIsDefault())
                    {
                        ControlPaint.DrawBorder3D(g, r, Border3DStyle.SunkenInner, Border3DSide.All);
                    }
                    else
                    {
                        ControlPaint.DrawBorder3D(g, r, Border3DStyle.Raised, Border3DSide.All);
                    }
                }
                else
                {
                    // Other styles fill with pressed colours when default, or with hot colours
                    // when selected. When neither flag is set no background is drawn, only the
                    // glyph.
                    if (_layoutState.GetIsDefault())
                    {
                        if (!p.Colors.ItemPressedBackground2.IsEmpty)
                        {
                            LinearGradientBrush backBrush = Drawing.GradientBrushFactory.CreateLinearBrush(_layoutState.HoverBounds, p.Colors.ItemPressedBackground, p.Colors.ItemPressedBackground2, p.Colors.ItemPressedBackgroundGradientAngle);
                            g.FillRectangle(backBrush, _layoutState.HoverBounds);
                            backBrush.Dispose();
                        }
                        else
                        {
                            // A solid fill is used when no second pressed colour is set for a
                            // gradient.
                            Drawing.BackgroundFiller.FillRectangle(g, _layoutState.HoverBounds, p.Colors.ItemPressedBackground);
                        }
                        using (Pen penBorder = new Pen(p.Colors.ItemPressedBorder))
                            NativeMethods.NativeMethods.DrawRectangleFrame(g, penBorder, _layoutState.HoverBounds);
                    }
                    else if (_layoutState.GetIsSelected() == true)
                    {
                        if (!p.Colors.ItemHotBackground2.IsEmpty)
                        {
                            LinearGradientBrush backBrush = Drawing.GradientBrushFactory.CreateLinearBrush(_layoutState.HoverBounds, p.Colors.ItemHotBackground, p.Colors.ItemHotBackground2, p.Colors.ItemHotBackgroundGradientAngle);
                            g.FillRectangle(backBrush, _layoutState.HoverBounds);
                            backBrush.Dispose();
                        }
                        else
                        {
                            Drawing.BackgroundFiller.FillRectangle(g, _layoutState.HoverBounds, p.Colors.ItemHotBackground);
                        }
                        using (Pen penBorder = new Pen(p.Colors.ItemHotBorder))
                            NativeMethods.NativeMethods.DrawRectangleFrame(g, penBorder, _layoutState.HoverBounds);
                    }
                }

                // Draw glyph
                if (_layoutState.GetIsDefault() && (AutoHide == false) || (AutoHide == true && !_layoutState.GetIsDefault()))
                {
                    // The glyph box is PinGlyphWidth by 7, centred in the hover bounds. For
                    // example, if the hover bounds were 16 by 15 and PinGlyphWidth were 10, the
                    // box would start 3 pixels right and 4 pixels down.
                    Rectangle rOffsetIcon = new Rectangle(_layoutState.HoverBounds.X + (_layoutState.HoverBounds.Width - PinGlyphWidth) / 2,
                        _layoutState.HoverBounds.Y + (_layoutState.HoverBounds.Height - 7) / 2, PinGlyphWidth, 7);
                    // The pen follows the same order of precedence as the caption arrow brush in
                    // OnItemPaintInternal, with selected standing in for wrapped and default for
                    // expanded.
                    Pen p2 = null;

                    if (_grabHandleStyle == eGrabHandleStyle.CaptionTaskPane || _grabHandleStyle == eGrabHandleStyle.CaptionDotted)
                        p2 = new Pen(p.Colors.ItemText);
                    else
                        p2 = new Pen((_hasFocus == true || LayoutType == eLayoutType.Toolbar) ? p.Colors.BarCaptionText : p.Colors.BarCaptionInactiveText);
                    // Pen precedence matches the caption arrow: selected uses hot text, default
                    // uses pressed text, then captionTextColor, then the inactive colour for an unfocused,
                    // non-floating bar without a caption-style grab handle.
                    if (_layoutState.GetIsSelected() == true)
                    {
                        p2 = new Pen(p.Colors.ItemHotText, 1);
                    }
                    else if (_layoutState.GetIsDefault() == true)
                    {
                        p2 = new Pen(p.Colors.ItemPressedText, 1);
                    }
                    else
                    {
                        if (!captionTextColor.IsEmpty)
                            p2 = new Pen(captionTextColor, 1);
                        else if (!_hasFocus && _barState != eBarState.Floating && _grabHandleStyle != eGrabHandleStyle.CaptionTaskPane && _grabHandleStyle != eGrabHandleStyle.CaptionDotted)
                            p2 = new Pen(p.Colors.BarCaptionInactiveText);
                    }

                    // Draws a sideways pin: a 5-by-4 head whose bottom edge is doubled, a vertical
                    // bar at X+4, and a 3-pixel needle to the left at Y+3.
                    g.DrawRectangle(p2, rOffsetIcon.X + 4, rOffsetIcon.Y + 1, 5, 4);
                    g.DrawLine(p2, rOffsetIcon.X + 4, rOffsetIcon.Y + 4, rOffsetIcon.X + 9, rOffsetIcon.Y + 4);

                    g.DrawLine(p2, rOffsetIcon.X + 4, rOffsetIcon.Y, rOffsetIcon.X + 4, rOffsetIcon.Y + 6);
                    g.DrawLine(p2, rOffsetIcon.X, rOffsetIcon.Y + 3, rOffsetIcon.X + 3, rOffsetIcon.Y + 3);
                }
                else
                {
                    // The other orientation uses a fixed 7-by-9 box, centred the same way, for an
                    // upright pin.
                    Rectangle rOffsetIcon = new Rectangle(_layoutState.HoverBounds.X + (_layoutState.HoverBounds.Width - 7) / 2,
                        _layoutState.HoverBounds.Y + (_layoutState.HoverBounds.Height - 9) / 2, 7, 9);
                    Pen p2 = null;

                    if (_grabHandleStyle == eGrabHandleStyle.CaptionTaskPane || _grabHandleStyle == eGrabHandleStyle.CaptionDotted)
                        p2 = new Pen(p.Colors.ItemText);
                    else
                        p2 = new Pen((_hasFocus == true || LayoutType == eLayoutType.Toolbar) ? p.Colors.BarCaptionText : p.Colors.BarCaptionInactiveText);
                    if (_layoutState.GetIsSelected() == true)
                    {
                        p2 = new Pen(p.Colors.ItemHotText, 1);
                    }
                    else if (_layoutState.GetIsDefault() == true)
                    {
                        p2 = new Pen(p.Colors.ItemPressedText, 1);
                    }
                    else
                    {
                        if (!captionTextColor.IsEmpty)
                            p2 = new Pen(captionTextColor, 1);
                        else if (!_hasFocus && _barState != eBarState.Floating && _grabHandleStyle != eGrabHandleStyle.CaptionTaskPane && _grabHandleStyle != eGrabHandleStyle.CaptionDotted)
                            p2 = new Pen(p.Colors.BarCaptionInactiveText);
                    }

                    // An upright pin: a 4-by-5 head with a doubled right edge, a 7-pixel base at
                    // Y+5, and a needle running down from Y+5 to Y+8 at X+3.
                    g.DrawRectangle(p2, rOffsetIcon.X + 1, rOffsetIcon.Y, 4, 5);
                    g.DrawLine(p2, rOffsetIcon.X + 4, rOffsetIcon.Y, rOffsetIcon.X + 4, rOffsetIcon.Y + 5);

                    g.DrawLine(p2, rOffsetIcon.X, rOffsetIcon.Y + 5, rOffsetIcon.X + 6, rOffsetIcon.Y + 5);
                    g.DrawLine(p2, rOffsetIcon.X + 3, rOffsetIcon.Y + 5, rOffsetIcon.X + 3, rOffsetIcon.Y + 8);
                }
            }
        }

		/// <summary>
		/// Paints the side image strip only for a popup bar that has a picture. It first fills
		/// `_sideBarImageBounds` with a background and then places the picture according to the
		/// stretch and alignment settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void PaintBackgroundImage(Graphics g)
		{
			// With no picture, nothing is drawn, not even the background colour.
			if(_sideBarImageState.Picture==null)
                return;
            // Only popup bars show a side image, so the strip is skipped for docked and floating
            // bars.
            if (_barState != eBarState.Popup)
                return;

            // A gradient needs both colours. If either is empty, the solid back colour is used
            // instead, and if that is also empty no background is painted.
            if ((_sideBarImageState.GradientColor1.IsEmpty == false) && (_sideBarImageState.GradientColor2.IsEmpty == false))
            {
                // Gradient
                LinearGradientBrush brush = Drawing.GradientBrushFactory.CreateLinearBrush(_sideBarImageBounds, _sideBarImageState.GradientColor1, _sideBarImageState.GradientColor2, _sideBarImageState.GradientAngle);
                g.FillRectangle(brush, _sideBarImageBounds);
            }
            else
            {
                // Back color
                if (_sideBarImageState.BackColor.Equals(Color.Empty) == false)
                    Drawing.BackgroundFiller.FillRectangle(g, _sideBarImageBounds, _sideBarImageState.BackColor);
            }

			// Stretch scales the picture to the whole strip and ignores alignment.
			if(_sideBarImageState.StretchPicture==true)
			{
				g.DrawImage(_sideBarImageState.Picture, _sideBarImageBounds);
			}
			else if(_sideBarImageState.Alignment == eAlignment.Top)
			{
				// Top alignment keeps the picture's own height but scales it to the strip width.
				g.DrawImage(_sideBarImageState.Picture, _sideBarImageBounds.X, _sideBarImageBounds.Top, _sideBarImageBounds.Width, _sideBarImageState.Picture.Height);
			}
			else if(_sideBarImageState.Alignment == eAlignment.Bottom)
			{
				// Bottom alignment keeps the picture's natural size and sets its bottom edge on
				// the strip's bottom.
				g.DrawImage(_sideBarImageState.Picture, _sideBarImageBounds.Left, _sideBarImageBounds.Bottom - _sideBarImageState.Picture.Height,
					_sideBarImageState.Picture.Width,_sideBarImageState.Picture.Height);
			}
			else
			{
				// Any other alignment centres the picture vertically at natural size. For example,
				// a strip 300 high with a picture 100 high starts it 100 pixels below the top.
				g.DrawImage(_sideBarImageState.Picture, _sideBarImageBounds.Left, _sideBarImageBounds.Top + (_sideBarImageBounds.Height - _sideBarImageState.Picture.Height)/2,
					_sideBarImageState.Picture.Width,_sideBarImageState.Picture.Height);
			}

		}

		/// <summary>
		/// Returns `_customizeItem` alone, which can be null, unlike ParentItem, which falls back
		/// to the generic container.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal BaseItem GetOwnerItem() { return _customizeItem; }
		/// <summary>
		/// Gets the item whose sub-items the bar shows: the customize item when one is set, or else
		/// the bar's own generic container. Setting it empties the container and refills it with
		/// the new item's sub-items.
		/// </summary>
		[Browsable(false)]
		public BaseItem ParentItem
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                if (_customizeItem != null)
                    return _customizeItem;
				else
					return _genericItemContainer;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Runs before `_genericItemContainer.SubItems` is read or cleared below.
				InitializeSubItems();
				if(_genericItemContainer.SubItems.Count>0)
					_genericItemContainer.SubItems.Clear();

				_customizeItem=value;
				// A null item or an item with no sub-items leaves the container empty. In that
				// case `_originalContainerControl` and `_parentItemScreenLocation` keep whatever
				// values they had before.
				if(_customizeItem == null || _customizeItem.SubItems.Count == 0)
					return;

				// The container takes the style of the item whose sub-items it now hosts.
				_genericItemContainer.Style = _customizeItem.Style;
				// Only the first sub-item's previous container control is recorded, before the
				// loop below replaces it.
				BaseItem objItem = _customizeItem.SubItems[0];
				if(objItem!=null)
					_originalContainerControl=objItem.ContainerControl;
				else
					_originalContainerControl=null;

                // Change notifications are turned off for the bulk add and turned back on
                // afterwards, so each Add does not raise its own notification.
                _genericItemContainer.SubItems.SetNotificationsEnabled(false);
				foreach(BaseItem item in _customizeItem.SubItems)
				{
					// Each sub-item is given this bar as its container before it is added, so
					// later paint and layout calls on it go to the bar.
					item.ContainerControl = this;
					_genericItemContainer.SubItems.Add(item);
				}
                _genericItemContainer.SubItems.SetNotificationsEnabled(true);

				// The screen position is captured only when the item is displayed and its
				// container control has a valid window handle. Otherwise the previous value stays.
				if(_customizeItem.Displayed == true)
				{
					Control loc = _customizeItem.ContainerControl as Control;
					if(BaseItem.IsHandleValid(loc))
					{
						// LeftInternal and TopInternal are in the container's client coordinates,
						// so PointToScreen turns them into a screen point for the item's top-left
						// corner.
						_parentItemScreenLocation = loc.PointToScreen(new Point(_customizeItem.LeftInternal, _customizeItem.TopInternal));
						loc = null;
					}
				}
			}
		}
	
		/// <summary>
		/// Cuts off the top-right and bottom-left corners in popup state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetPopupRegion()
		{
            // Bars in any state other than popup keep their existing region.
            if (_barState != eBarState.Popup)
                return;

			Rectangle rBounds=new Rectangle(0,0,Width,Height);
			// The region starts as the full client rectangle, and each Xor removes one 2-by-2
			// corner square from it.
			Region r=new Region(rBounds);
			rBounds.X=Width-2;rBounds.Y=0;rBounds.Width=2;rBounds.Height=2;
			// For a 200-by-100 popup this removes (198,0,2,2) here and (0,98,2,2) below.
			r.Xor(rBounds);//top-right
			rBounds.X=0;rBounds.Y=Height-2;rBounds.Width=2;rBounds.Height=2;
			r.Xor(rBounds);//bottom-left
			Region=r;
		}
        #region private void SetRoundedRegion(Control c)
        /// <summary>
        /// Sets rounded corners of the control
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void SetRoundedRegion(Control c)
		{
			// The rectangle is shrunk by one pixel because the outline pen draws on the right and
			// bottom edges, which would otherwise fall outside the path.
			Rectangle rBounds=c.ClientRectangle;
            rBounds.Width -= 1; rBounds.Height -= 1;

            // The region starts empty and is then made the union of the filled rounded rectangle
            // and its widened outline, so the whole one-pixel border stroke stays inside the
            // region.
            System.Drawing.Drawing2D.GraphicsPath gp = Drawing.BackgroundFiller.GetRoundRectanglePath(rBounds, cornerRadius);
            Region r = new Region();
            r.MakeEmpty();
            r.Union(gp);
            // Create outline path with widened pen that is same as used for drawing
            gp.Widen(SystemPens.ControlText);
            r.Union(gp);
            c.Region = r;
        } 
        #endregion

        /// <summary>
		/// Recalculates bar layout
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void RecalcLayout()
		{
			// While isShowInProgress is set, layout is skipped entirely. The same guard applies to the
			// docked size setters.
			if (isShowInProgress == true)
				return;

			// A docked bar with no parent, or whose creation parameters are still being built,
			// does not recalculate anything.
			if(_barState==eBarState.Docked)
			{
				if(Parent!=null && _isCreatingParams==false)
				{
					// Layouts other than a dock container repaint the bar and its child controls
					// here.
					if(_genericItemContainer.LayoutType != eLayoutType.DockContainer)
						Invalidate(true);
					// A DockSite parent recalculates the layout of all its bars, so this bar is
					// not resized on its own.
					if(this.Parent is DockSite)
						((DockSite)Parent).RecalcLayout();
					else
					{
						RecalcSize();
						Refresh();
					}
					PerformParentLayout();
				}
			}
			else
			{
				// Bars that are not docked size themselves, ask the parent to lay out again, and
				// then repaint.
				RecalcSize();
				PerformParentLayout();
				Refresh();
			}
		}
        /// <summary>
        /// DockContainerItem calls it to resize bar width in Side dock or height in Top/Bottom layout
        /// </summary>
        /// <param name="bar"></param>
        /// <param name="size"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetDockedWidth(DockContainerItem bar, int size)
        {
            // Reached from DockContainerItem. A bar docked to the document area, or inside a
            // DockSite that has a document dock container, passes the width plus 2 to the document
            // UI manager, so a size of 200 becomes 202. An auto-hide bar stores the raw width in
            // its container and width plus 2 in the auto-hide info. In any other state nothing
            // happens.
            if (isShowInProgress == true)
                return;
            if (DockSide == eDockSide.Document || (Parent is DockSite && ((DockSite)Parent).DocumentDockContainer != null))
            {
                ((DockSite)DockedSite).GetDocumentUIManager().SetBarWidth(this, size + 2);
            }
            else if (_barState == eBarState.AutoHide)
            {
				_genericItemContainer.SetDockedWidth(size);
                _autoHideDockSiteInfo.DockedWidth = size + 2;
            }
        }

		/// <summary>
		/// Works like SetDockedWidth, except that the document path adds GetBorderOffset() rather
		/// than 2. For example, if the minimum toolbar size were 20 the offset would be 22. The
		/// auto-hide path still adds 2 to the stored height.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetDockedHeight(DockContainerItem bar, int size)
        {
            if (isShowInProgress == true)
                return;
            if (DockSide == eDockSide.Document || (Parent is DockSite && ((DockSite)Parent).DocumentDockContainer != null))
            {
                ((DockSite)DockedSite).GetDocumentUIManager().SetBarHeight(this, size + GetBorderOffset());
            }
            else if (_barState == eBarState.AutoHide)
            {
				_genericItemContainer.SetDockedHeight(size);
                _autoHideDockSiteInfo.DockedHeight = size + 2;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetDockedSize(DockContainerItem bar)
        {
            // Only auto-hide bars have stored sizes, so other bars return unchanged. Zero in both
            // fields clears the recorded width and height.
            if (this.AutoHide == false)
                return;

            _autoHideDockSiteInfo.DockedHeight = 0;
            _autoHideDockSiteInfo.DockedWidth = 0;
        }

        /// <summary>
        /// Shares the given size between this bar and its neighbouring dock container on the same dock line.
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncAdjacentDockSizes(Size s)
        {
            // With fewer than two controls in the parent there is no neighbour, so no ratio
            // changes. The next bar is checked first, so pBar is always the earlier of the pair
            // and nBar the later.
            if (Parent != null && Parent.Controls.Count>1)
            {
                Bar pBar = null, nBar = null;
                Bar prev = GetPreviousBar(this);
                Bar next = GetNextBar(this);
                if (next != null && next.LayoutType == eLayoutType.DockContainer && next.DockLine == DockLine)
                {
                    pBar = this;
                    nBar = next;
                }
                else if (prev != null && prev.LayoutType == eLayoutType.DockContainer && prev.DockLine == DockLine)
                {
                    // When this bar is the later one, the requested size is turned into a new size
                    // for the earlier bar, so the two trade the difference. For example, with prev
                    // width 200, this bar 300 and a request for 250, the earlier bar's target
                    // becomes 250: it gains the 50 this bar gives up.
                    pBar = prev;
                    nBar = this;
                    if (s.Width > 0)
                        s.Width = pBar.Width + (nBar.Width - s.Width);
                    if (s.Height > 0)
                        s.Height = pBar.Height + (nBar.Height - s.Height);
                }
                // For side docking the two bars share height along the dock line. For top and
                // bottom docking they share width.
                if (DockSide == eDockSide.Left || DockSide == eDockSide.Right)
                {
                    if (pBar != null && nBar != null && pBar.DockLine == nBar.DockLine)
                    {
                        Size szMin1 = pBar.MinimumDockSize(eOrientation.Horizontal);
                        Size szMin2 = nBar.MinimumDockSize(eOrientation.Horizontal);
                        int heightDiff = s.Height - pBar.Height;

                        // The change is kept only if the earlier bar reaches its minimum and the
                        // later bar keeps its own after losing the difference. For example, pBar
                        // 300 resized to 350 gives heightDiff 50, so an nBar of 200 must still
                        // allow 150.
                        if (s.Height >= szMin1.Height && (nBar.Height - heightDiff) >= szMin2.Height)
                        {
                            Size objA = pBar.Size;
                            Size objB = nBar.Size;

                            Size sa = pBar.GetSizeForContent(new Size(pBar.Width, s.Height));
                            Size sb = nBar.GetSizeForContent(new Size(nBar.Width, nBar.Height - heightDiff));

                            // Ratios change only when the content-fitted sizes of both bars differ
                            // from their current sizes. Clearing the later bar's ratio leaves only
                            // the earlier bar with a stored height.
                            if (objA.Equals(sa) == false && objB.Equals(sb) == false)
                            {
                                nBar.SetHeightRatio(0);
                                pBar.SetHeightRatio(s.Height);
                            }
                        }
                    }
                    else
                    {
                        // With no neighbour on the same dock line, both stored ratios on this bar
                        // are cleared.
                        SetHeightRatio(0);
                        SetWidthRatio(0);
                    }
                }
                else if (DockSide == eDockSide.Top || DockSide == eDockSide.Bottom)
                {
                    if (pBar != null && nBar != null && pBar.DockLine == nBar.DockLine)
                    {
                        // The top and bottom case mirrors the side case with width in place of
                        // height. It also takes the minimum sizes for the horizontal orientation.
                        Size szMin1 = pBar.MinimumDockSize(eOrientation.Horizontal);
                        Size szMin2 = nBar.MinimumDockSize(eOrientation.Horizontal);
                        int widthDiff = s.Width - pBar.Width;

                        if (s.Width >= szMin1.Width && (nBar.Width - widthDiff) >= szMin2.Width)
                        {
                            Size objA = pBar.Size;
                            Size objB = nBar.Size;

                            Size sa = pBar.GetSizeForContent(new Size(s.Width, pBar.Height));
                            Size sb = nBar.GetSizeForContent(new Size(nBar.Width - widthDiff, nBar.Height));

                            if (objA.Equals(sa) == false && objB.Equals(sb) == false)
                            {
                                nBar.SetWidthRatio(0);
                                pBar.SetWidthRatio(s.Width);
                            }
                        }
                    }
                    else
                    {
                        SetHeightRatio(0);
                        SetWidthRatio(0);
                    }
                }
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetDockedHeight()
        {
            // A ratio of zero, or no parent, returns 0, meaning the bar has no stored docked
            // height.
            if (Parent != null && heightRatio > 0)
            {
                // The ratio is in thousandths of the parent height, and multiplying before
                // dividing avoids truncating to zero. For example, a parent of 600 with heightRatio 250
                // gives 150. The result is never below the minimum dock height.
                int l = Parent.Height * heightRatio / 1000;
                // The minimum is DPI-scaled before it is compared, so the clamp matches the actual
                // pixel size of the parent.
                Size s1 = TranslateDpi(MinimumDockSize(eOrientation.Horizontal));
                if (l < s1.Height)
                    l = s1.Height;
                return l;
            }
            else
                return 0;
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetHeightRatio(int value)
        {
            // The value is clamped to the parent height, so the ratio never exceeds 1000, and zero
            // or a negative value clears it. For example, 150 out of a parent of 600 gives 250.
            // The float result is truncated, so storing 100 of 700 gives 142, which
            // GetDockedHeight turns back into 99.
            if (Parent != null && value > 0)
            {
                if (value > Parent.Height)
                    value = Parent.Height;
                heightRatio = (int)((float)value / (float)Parent.Height * 1000);
            }
            else
                heightRatio = 0;
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetDockedWidth()
        {
            // This uses the same thousandths scale as the height, but no minimum size is applied.
            // For example, a parent of 800 with widthRatio 250 gives 200.
            if (Parent != null && widthRatio > 0)
                return Parent.Width * widthRatio / 1000;
            else
                return 0;
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetWidthRatio(int value)
        {
            // The same clamping and truncation as SetHeightRatio, measured against the parent
            // width.
            if (Parent != null && value > 0)
            {
                if (value > Parent.Width)
                    value = Parent.Width;
                widthRatio = (int)((float)value / (float)Parent.Width * 1000);
            }
            else
                widthRatio = 0;
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetTotalSize()
        {
            // The total is the container's docked height plus the border offset, or 0 when no
            // docked height is set. SetTotalSize applies the reverse step.
            if (_genericItemContainer.GetDockedHeight() > 0)
                return _genericItemContainer.GetDockedHeight() + GetBorderOffset();
            else
                return 0;
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetTotalSize(int value)
        {
            // Without a container there is nowhere to store the height, so the call does nothing.
            if (_genericItemContainer == null)
                return;

            // The border offset is removed before storing. For example, with an offset of 22, a
            // total of 122 stores 100, and any value of zero or less clears the height.
            if (value > 0)
                _genericItemContainer.SetDockedHeight(value - GetBorderOffset());
            else
                _genericItemContainer.SetDockedHeight(0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetBorderOffset()
        {
            // The border offset is the minimum toolbar size plus 2. Both the document-docked
            // height and the total size calculations use it.
            int val = GetMinimumToolbarSize() + 2;

            return val;
        }
	}
}
