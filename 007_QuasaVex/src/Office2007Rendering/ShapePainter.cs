/*
 * Paints button items in a rounded, gradient-filled style, and falls back to the base
 * ButtonItemPainter whenever UseDefaultPainting reports a Flat item or a DotNetBarManager owner.
 * The public and protected overrides are the entry points. PaintButtonBackground and
 * PaintButtonImage route to PaintButtonState. PaintButtonState classifies the container with
 * GetContextKind, picks a color table with GetColorTable, chooses one state table, and hands it to
 * the static PaintShape, which fills, highlights and borders the shape. The ColorTable property
 * feeds every lookup, and several paths read m_ColorTable directly, so it has to be assigned
 * before themed painting runs.
 */
namespace Office2007Rendering { 
    using System.Runtime.CompilerServices;
    
    using QuasaVex;
    using QuasaVex.Rendering;
    using Imaging;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    /// <summary>
    /// Provides Office 2007 style painting for button items.
    /// </summary>
    internal class ShapePainter:ButtonPainting.ButtonItemPainter, IColorTableProvider {
        /// <summary>
        /// Radius of the button rounded corners.
        /// </summary>
        private int cornerRadius = 2;
        /// <summary>
        /// Color table used by this renderer.
        /// </summary>
        Office2007ColorTable m_ColorTable = null;
        /// <summary>
        /// Returns true when the item's ColorTable is Flat or the paint owner is a
        /// DotNetBarManager, because !(A &amp;&amp; B) equals Flat-or-manager. Every override tests
        /// this first and hands the call to the base painter when it is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UseDefaultPainting(ButtonItem b, ItemPaintArgs c) {
            return !(b.ColorTable != eButtonColor.Flat && !(c.Owner is DotNetBarManager));
        }
        /// <summary>
        /// In default mode the base highlight is drawn. Otherwise nothing is drawn here, since the
        /// themed hover look comes from the MouseOver state fill chosen in PaintButtonState.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PaintButtonHighlight(ButtonItem b, ItemPaintArgs c, ButtonImage e, Rectangle f) {
            if (UseDefaultPainting(b, c))
                base.PaintButtonHighlight(b, c, e, f);
        }
        /// <summary>
        /// Default mode and items on a menu keep the base image painting. Any other item gets its
        /// state background painted only inside the image rectangle f, with the pressed look taken
        /// from IsMouseDown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PaintButtonImage(ButtonItem b, ItemPaintArgs c, ButtonImage e, Rectangle f) {
            if (UseDefaultPainting(b, c)) {
                base.PaintButtonImage(b, c, e, f);
                return;
            }
            if (IsOnMenu(b, c)) {
                base.PaintButtonImage(b, c, e, f);
                return;
            }
            this.PaintButtonState(b, c, e, f, b.IsMouseDown);
        }
        /// <summary>
        /// Paints the button background for its current state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void PaintButtonState(ButtonItem b, ItemPaintArgs c, ButtonImage e, Rectangle f, bool pressed) {
            // An empty rectangle has nothing to paint, and returning here happens before the clip
            // is changed, so no restore is needed.
            if (f.IsEmpty)
                return;
            bool onMenu = c.IsOnMenu;
            Office2007ColorTable cs = this.ColorTable;
            Graphics g = c.Graphics;
            // Shape precedence runs as follows: a ButtonX or NavigationBar container's button
            // shape wins, then the item's own Shape, then the shared two-pixel round rectangle
            // from GetBorderShape.
            IShapeDescriptor borderShape=GetBorderShape(b);

            if (c.ContainerControl is ButtonX)
                borderShape = ((ButtonX)c.ContainerControl).GetButtonShape();
            else if (c.ContainerControl is NavigationBar)
                borderShape = ((NavigationBar)c.ContainerControl).GetButtonShape();

            BarContextKind contextKind=GetContextKind(c,b);
            Office2007ButtonItemColorTable buttonColors = GetColorTable(b, contextKind);

            // The clip is saved and intersected with f so all state painting stays inside f. Both
            // later exits, the disabled return and the method end, put savedClip back.
            Region savedClip = g.Clip;
            g.SetClip(f, System.Drawing.Drawing2D.CombineMode.Intersect);

            // Default is the fallback when none of the state checks below replace fw.
            Office2007ButtonItemStateColorTable fw = buttonColors.Default;
            // The menu side strip in left-to-right layout starts at the item's left edge, and its
            // width equals the menu image rectangle's Right. In right-to-left layout it is the
            // rightmost strip of image width. Example: DisplayRectangle (10,20,150,22) with an
            // image rect of Right 24 and Width 24 gives (10,20,24,22) LTR and (136,20,24,22) RTL.
            if (IsOnMenu(b, c)) {
                Rectangle pathRect = new Rectangle(b.DisplayRectangle.Left, b.DisplayRectangle.Top, b.GetMenuImageRectangle().Right, b.DisplayRectangle.Height);
                if (c.RightToLeft)
                    pathRect = new Rectangle(b.DisplayRectangle.Right - b.GetMenuImageRectangle().Width, b.DisplayRectangle.Top, b.GetMenuImageRectangle().Width, b.DisplayRectangle.Height);
                PaintMenuSide(b, c, pathRect);
            }

            // A disabled item gets the Disabled fill only when it is not on a menu. The clip is
            // then restored and the method returns, so the hover, pressed and split-highlight
            // logic never runs for it.
            if (!App.Rendering.ButtonItem.ButtonItemRendererBase.IsItemEnabled(b, c)) {   
                if (!onMenu)
                    PaintShapeFill(g, buttonColors.Disabled, f, borderShape, c.OuterBorder);
                g.Clip = savedClip;
                return;
            }

            // At run time the order matters. Hover first sets MouseOver. Pressed then overrides
            // it, but only when a Pressed table exists. Otherwise Checked applies when the item is
            // not hovered and not on a menu. Otherwise Expanded applies when the item is hovered
            // or not on a menu. The hot-tracking styles Image and None block hover and pressed,
            // and Image also blocks Expanded. Example: a checked button under the mouse stays
            // MouseOver, while a checked button away from the mouse gets Checked.
            bool isMouseOverState = false, expanded = false;
            if (!b.DesignMode) {
                if (b.IsMouseOver && b.HotTrackingStyle!=eHotTrackingStyle.Image && b.HotTrackingStyle!=eHotTrackingStyle.None) {
                    fw = buttonColors.MouseOver;
                    isMouseOverState = true;
                }
                // When pressed but Pressed is null, fw keeps MouseOver or Default, and the Checked
                // and Expanded branches are still skipped.
                if (pressed && b.HotTrackingStyle!=eHotTrackingStyle.Image && b.HotTrackingStyle!=eHotTrackingStyle.None) {
                    if (buttonColors.Pressed!=null)
                        fw = buttonColors.Pressed;
                }
                else if (b.Checked && !b.IsMouseOver && !IsOnMenu(b, c))
                    fw = buttonColors.Checked;
                else if (b.Expanded && b.HotTrackingStyle!=eHotTrackingStyle.Image && (isMouseOverState || !c.IsOnMenu)) {
                    fw = buttonColors.Expanded;
                    expanded = true;
                }
            }
            else {
                // In design mode mouse state is ignored, so only Checked (off a menu) or Expanded
                // can replace Default.
                if (b.Checked && !IsOnMenu(b, c))
                    fw = buttonColors.Checked;
                else if (b.Expanded && b.HotTrackingStyle!=eHotTrackingStyle.Image) {
                    fw = buttonColors.Expanded;
                    expanded = true;
                }
            }

            // Paint button theme
            PaintShape(g, fw, f, borderShape, c.OuterBorder, !c.IsOnNavigationBar);
            Rectangle arrowRect = GetSplitRectangle(b);
            if ((isMouseOverState || expanded) && !b.AutoExpandOnClick && !arrowRect.IsEmpty && !IsOnMenu(b, c)) {
                // The brush is disposed in the finally block even if a fill throws.
                Brush w = CreateSplitHighlightBrush();
                try {
                    Rectangle r = b.DisplayRectangle;
                    r.Inflate(-1, -1); // Keep border visible
                    // GetSplitRectangle is item-relative, so it is moved into the same coordinates
                    // as DisplayRectangle before clipping.
                    arrowRect.Offset(b.DisplayRectangle.Location);
                    // With the pointer on the main part and the item not expanded, only the arrow
                    // area (inset by one pixel) is lightened. With the item expanded but not
                    // hovered, or with the pointer over the arrow, everything except the arrow is
                    // lightened. An item that is hovered and expanded, with the pointer off the
                    // arrow, gets no overlay.
                    if (!b.IsMouseOverExpand && !expanded) {
                        arrowRect.Inflate(-1, -1);
                        g.SetClip(arrowRect, System.Drawing.Drawing2D.CombineMode.Intersect);
                        // The shape is built on r, which is inset by one pixel, and the clip
                        // limits the white wash to the chosen part. A null path skips the fill.
                        GraphicsPath gp = borderShape.GetShape(r);
                        if (gp != null) {
                            g.FillPath(w, gp);
                            gp.Dispose();
                        }
                    }
                    else if (!isMouseOverState || b.IsMouseOverExpand) {
                        g.SetClip(arrowRect, System.Drawing.Drawing2D.CombineMode.Exclude);
                        GraphicsPath gp = borderShape.GetShape(r);
                        if (gp != null) {
                            g.FillPath(w, gp);
                            gp.Dispose();
                        }
                    }
                }
                finally {
                    if (w != null)
                        w.Dispose();
                }
            }
            // Restores the clip that was saved before the f intersection, including any
            // split-overlay clipping.
            g.Clip = savedClip;
        }

        /// <summary>
        /// Fills the background with the Office 2007 Theme.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PaintShapeBackground(Graphics g, Office2007ButtonItemStateColorTable fw, Rectangle r, IShapeDescriptor borderShape) {
            // Behaves like PaintShapeFill without the forced border, so the normal inner border
            // can still be drawn.
            PaintShapeFill(g, fw, r, borderShape, false);
        }

        /// <summary>
        /// Fills the background with the Office 2007 Theme
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PaintShapeFill(Graphics g, Office2007ButtonItemStateColorTable fw, Rectangle r, IShapeDescriptor borderShape,bool forceDefaultBorderColor) {
            // Always asks PaintShape to draw the border. forceDefaultBorderColor decides between
            // the translucent double inner rectangle and the regular inner border.
            PaintShape(g, fw, r, borderShape, forceDefaultBorderColor, true);
        }

        /// <summary>
        /// Fills the background with the Office 2007 Theme
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PaintShape(Graphics g, Office2007ButtonItemStateColorTable fw, Rectangle r, IShapeDescriptor borderShape, bool forceDefaultBorderColor, bool drawBorder) {
            // 0.35 marks the end of the top gradient band and the top glow. 0.65 places the bottom
            // glow ellipse. A shape that cannot be drawn in r, or a null fw, paints nothing at
            // all.
            float topHighlightHeightFactor = 0.35f;
            float bottomHighlightHeightFactor = 0.65f;
            if (!borderShape.CanDrawShape(r))
                return;
            if (fw != null) {
                Rectangle re = r;
                // The top band is taken from the full rectangle before any width trim. Example:
                // height 22 gives (int)7.7, which is 7 pixels.
                Rectangle rtop = new Rectangle(re.X, re.Y, re.Width, (int)(re.Height * topHighlightHeightFactor));
                // When an outer border will be drawn, the fill width shrinks by one pixel to line
                // up with the width-minus-one path that the border uses.
                if (!fw.OuterBorder.IsEmpty && drawBorder)
                    re.Width -= 1;
                GraphicsPath gp = borderShape.GetShape(re);
                // A single Background gradient takes priority. Only when it is null are the split
                // top and bottom gradients and the two glows painted.
                if (fw.Background != null) {
                    if (gp != null) {
                        LinearGradientBrush wb1 = new LinearGradientBrush(re, fw.Background.Start, fw.Background.End, fw.Background.GradientAngle);
                        try {
                            g.FillPath(wb1, gp);
                        }
                        finally {
                            if (wb1 != null)
                                wb1.Dispose();
                        }
                        gp.Dispose();
                    }
                }
                else {
                    if (gp != null) {
                        LinearGradientBrush wb1 = new LinearGradientBrush(re, fw.TopBackground.Start, fw.BottomBackground.End, fw.TopBackground.GradientAngle);
                        try {
                            // The two stops both sit at 0.35, which makes a hard edge between the
                            // top gradient and the bottom gradient instead of a blend. The
                            // gradient direction comes from TopBackground's angle.
                            ColorBlend blend = new ColorBlend(4);
                            blend.Colors = new Color[] { fw.TopBackground.Start, fw.TopBackground.End, fw.BottomBackground.Start, fw.BottomBackground.End };
                            blend.Positions = new float[] { 0, topHighlightHeightFactor, topHighlightHeightFactor, 1f};
                            wb1.InterpolationColors = blend;

                            g.FillPath(wb1, gp);
                        }
                        finally {
                            if (wb1 != null)
                                wb1.Dispose();
                        }
                        gp.Dispose();
                    }

                    // Top half highlight
                    if (!fw.TopBackgroundHighlight.IsEmpty) {
                        // Create circular gradient ellipse on the top part of the item.
                        Rectangle highlightRect = new Rectangle(re.X , re.Y , re.Width, re.Height);
                        GraphicsPath highlightPath = new GraphicsPath();
                        highlightPath.AddEllipse(highlightRect);
                        PathGradientBrush highlightBrush = new PathGradientBrush(highlightPath);
                        highlightBrush.CenterColor = fw.TopBackgroundHighlight.Start;
                        highlightBrush.SurroundColors = new Color[] { fw.TopBackgroundHighlight.End };
                        highlightBrush.CenterPoint = new PointF(highlightRect.X + highlightRect.Width / 2, re.Bottom);
                        Blend b1 = new Blend();
                        b1.Factors = new float[] { 0, 0.5f, 1f };
                        b1.Positions = new float[] { 0, 0.4f, 1f };
                        highlightBrush.Blend = b1;

                        g.FillRectangle(highlightBrush, rtop);
                        
                        highlightBrush.Dispose();
                        highlightPath.Dispose();
                    }

                    // rtop is reused as the lower remainder below the top band. Example: height 22
                    // gives a top band of 7 pixels, a lower area of 15 pixels, and
                    // bottomPartHeight (int)14.3, which is 14.
                    int bottomPartHeight = (int)(re.Height * bottomHighlightHeightFactor);
                    rtop = new Rectangle(re.X, re.Y + rtop.Height, re.Width, re.Height - rtop.Height);
                    // Bottom half highlight
                    if (!fw.BottomBackgroundHighlight.IsEmpty) {
                        // Create circular gradient ellipse on the bottom part of the item.
                        Rectangle highlightRect = new Rectangle(re.X, re.Y + bottomPartHeight - 2, re.Width, re.Height + 4);
                        GraphicsPath highlightPath = new GraphicsPath();
                        highlightPath.AddEllipse(highlightRect);
                        PathGradientBrush highlightBrush = new PathGradientBrush(highlightPath);
                        highlightBrush.CenterColor = fw.BottomBackgroundHighlight.Start;
                        highlightBrush.SurroundColors = new Color[] { fw.BottomBackgroundHighlight.End };
                        highlightBrush.CenterPoint = new PointF(highlightRect.X + highlightRect.Width / 2, re.Bottom);
                        Blend b1 = new Blend();
                        b1.Factors = new float[] { 0, 0.5f, 0.6f };
                        b1.Positions = new float[] { 0, 0.4f, 1f };
                        highlightBrush.Blend = b1;

                        g.FillRectangle(highlightBrush, rtop);
                        
                        highlightBrush.Dispose();
                        highlightPath.Dispose();
                    }
                }

                // Antialiasing is switched on only for the border paths, and the caller's
                // smoothing mode is put back afterwards.
                if (drawBorder) {
                    // Draw border
                    SmoothingMode sm=g.SmoothingMode;
                    g.SmoothingMode=SmoothingMode.AntiAlias;
                    if (!fw.OuterBorder.IsEmpty) {
                        // The outer border uses the untrimmed r reduced by one pixel in width and
                        // height, so the stroked path stays inside r.
                        Rectangle rect = r;
                        rect.Width -= 1;
                        rect.Height -= 1;
                        gp = borderShape.GetShape(rect);
                        if (gp != null) {
                            Drawing.BackgroundFiller.DrawGradientPath(g, gp, r, fw.OuterBorder, 1);
                            gp.Dispose();
                        }

                        // The forced mode draws two plain rectangles one and two pixels inside,
                        // using the outer border start color at alpha 128. It also skips the inner
                        // border below, so the twice-inset r has no later use.
                        if (forceDefaultBorderColor) {
                            Color innerBorderColor = Color.FromArgb(128, fw.OuterBorder.Start);
                            r.Inflate(-1, -1);
                            Drawing.BackgroundFiller.DrawRectangle(g, innerBorderColor, r);
                            r.Inflate(-1, -1);
                            Drawing.BackgroundFiller.DrawRectangle(g, innerBorderColor, r);
                        }
                    }

                    // The inner border path comes from GetInnerShape on r inset by one pixel and
                    // reduced by one more pixel in size. A null path is only guarded at disposal.
                    if (!forceDefaultBorderColor && !fw.InnerBorder.IsEmpty) {
                        // Draw inner border
                        Rectangle rect = r;
                        rect.Inflate(-1, -1);
                        rect.Width -= 1;
                        rect.Height -= 1;
                        gp = borderShape.GetInnerShape(rect, 1);
                        try {
                            Drawing.BackgroundFiller.DrawGradientPath(g, gp, rect, fw.InnerBorder, 1);
                        }
                        finally {
                            if (gp != null)
                                gp.Dispose();
                        }
                    }
                    g.SmoothingMode = sm;
                }
            }
        }

        /// <summary>
        /// Paints the button background.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PaintButtonBackground(ButtonItem b, ItemPaintArgs c, ButtonImage e) {
            // The start button uses its table images when a default image exists. Pressed or
            // expanded picks StartButtonPressed, and hover picks StartButtonMouseOver. If the
            // chosen image is null, painting falls through to the normal state background.
            if (UseDefaultPainting(b, c)) {
                base.PaintButtonBackground(b, c, e);
                return;
            }
            Image img;
            if (b is Office2007StartButton && m_ColorTable.RibbonControl.StartButtonDefault != null) {
                img = m_ColorTable.RibbonControl.StartButtonDefault;
                if (b.IsMouseDown || b.Expanded)
                    img = m_ColorTable.RibbonControl.StartButtonPressed;
                else if (b.IsMouseOver)
                    img = m_ColorTable.RibbonControl.StartButtonMouseOver;
                if (img != null) {
                    // With CloneImagesOnAccess set, a copy is drawn and then disposed, leaving the
                    // table's image untouched.
                    if (Office2007ColorTable.CloneImagesOnAccess)
                        img = img.Clone() as Image;
                    // The image is centered with integer division. Example: left 10, width 40 and
                    // an image width of 30 give x = 10 + 5 = 15.
                    c.Graphics.DrawImageUnscaled(img, new Point(b.LeftInternal + (b.WidthInternal - img.Width) / 2, b.TopInternal + (b.HeightInternal - img.Height) / 2));
                    if (Office2007ColorTable.CloneImagesOnAccess)
                        img.Dispose();
                    return;
                }
            }

            // Any other item gets its state background across the whole display rectangle.
            this.PaintButtonState(b, c, e, b.DisplayRectangle, b.IsMouseDown);
        }

        /// <summary>
        /// White at alpha 76 is about 30% opacity, used to lighten part of a split button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Brush CreateSplitHighlightBrush() {
            return new SolidBrush(Color.FromArgb(76, Color.White));
        }

        /// <summary>
        /// An item's own Shape wins. Otherwise the one static two-pixel round rectangle is shared
        /// by all items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IShapeDescriptor GetBorderShape(ButtonItem b) {
            IShapeDescriptor shape;
            if (b.Shape != null)
                shape = b.Shape;
            else
                shape = borderShape;
            return shape;
        }
        static RoundRectangleShapeDescriptor borderShape = new RoundRectangleShapeDescriptor(2);

        /// <summary>
        /// Draws the expand arrow triangle and the split divider line of items that show sub items.
        /// Its text color is also the arrow color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PaintButtonSeparator(ButtonItem b, ItemPaintArgs c) {
            if (UseDefaultPainting(b, c)) {
                base.PaintButtonSeparator(b, c);
                return;
            }
            Graphics g = c.Graphics;
            bool popupActive = IsOnMenu(b, c);
            Rectangle r = b.DisplayRectangle;
            bool highlight = b.IsMouseOver;
            bool enabled = App.Rendering.ButtonItem.ButtonItemRendererBase.IsItemEnabled(b, c);
            Color foreColor = Color.Empty;
            BarContextKind type=GetContextKind(c, b);
            Office2007ButtonItemColorTable colorTable = GetColorTable(b, type);
            // On a ribbon strip the two-argument text color is tried first. Any other context, or
            // an empty result, uses the state color table.
            if (type == BarContextKind.RibbonStrip) {
                foreColor = GetTextColor(b, c);
            }
            if (foreColor.IsEmpty)
                foreColor = GetTextColor(b, c, colorTable);
            SolidBrush w = new SolidBrush(foreColor);
            try {
                // Only items that have sub items, or a Container popup, and that also show sub
                // items get an arrow.
                if ((b.SubItems.Count > 0 || b.PopupType == ePopupType.Container) && b.ShowSubItems) {
                    // Inside a popup menu the arrow is an 8-pixel-tall right-pointing triangle 12
                    // pixels from the right edge. In right-to-left layout it mirrors to a
                    // left-pointing one 8 pixels from the left. Example: r (0,0,100,22) gives
                    // (88,7), (88,15), (92,11).
                    if (popupActive) {
                        Point[] points = new Point[3];
                        if (c.RightToLeft) {
                            points[0].X = r.Left + 8;
                            points[0].Y = r.Top + (r.Height - 8) / 2;
                            points[1].X = points[0].X; points[1].Y = points[0].Y + 8;
                            points[2].X = points[0].X - 4; points[2].Y = points[0].Y + 4;
                        }
                        else {
                            points[0].X = r.Left + r.Width - 12;
                            points[0].Y = r.Top + (r.Height - 8) / 2;
                            points[1].X = points[0].X;
                            points[1].Y = points[0].Y + 8;
                            points[2].X = points[0].X + 4;
                            points[2].Y = points[0].Y + 4;
                        }
                        SmoothingMode sm=g.SmoothingMode;
                        g.SmoothingMode=SmoothingMode.None;
                        g.FillPolygon(w, points);
                        g.SmoothingMode=sm;
                    }
                    else {
                        // The arrow rectangle is item-relative and offset by r below. An empty one
                        // means no arrow. A ribbon-bar item with its image on top, text, and no
                        // split is raised 3 pixels.
                        Rectangle rText=b.GetArrowRectangle();
                        if (!rText.IsEmpty) {
                            Point[] points = new Point[3];
                            if (c.IsOnRibbonBar && b.ImagePosition == eImagePosition.Top && !b.SplitButton && b.Text.Length > 0)
                                rText.Y -= 3;

                            // With the Default side, a menu gets a 6-pixel right-pointing arrow
                            // (left-pointing in RTL). A horizontal item gets a downward arrow 5
                            // pixels wide and 3 pixels tall. A vertical item gets a left-pointing
                            // arrow. Example, horizontal: rText (50,5,10,12) with r at the origin
                            // gives (52,10), (57,10), (54,13).
                            if (b.PopupSide == ePopupSide.Default) {
                                if (c.IsOnMenu) {
                                    if (c.RightToLeft) {
                                        points[0].X = r.Left + rText.Left + rText.Width / 2 + 3; points[0].Y = r.Top + rText.Top + rText.Height / 2 - 3;
                                        points[1].X = points[0].X; points[1].Y = points[0].Y + 6;
                                        points[2].X = points[0].X - 3; points[2].Y = points[0].Y + 3;
                                    }
                                    else {
                                        points[0].X = r.Left + rText.Left + rText.Width / 2; points[0].Y = r.Top + rText.Top + rText.Height / 2 - 3;
                                        points[1].X = points[0].X; points[1].Y = points[0].Y + 6;
                                        points[2].X = points[0].X + 3; points[2].Y = points[0].Y + 3;
                                    }
                                }
                                else {
                                    if (b.Orientation == eOrientation.Horizontal) {
                                        points[0].X = r.Left + rText.Left + (rText.Width - 5) / 2; points[0].Y = r.Top + rText.Top + (rText.Height - 3) / 2 + 1;
                                        points[1].X = points[0].X + 5; points[1].Y = points[0].Y;
                                        points[2].X = points[0].X + 2; points[2].Y = points[0].Y + 3;
                                    }
                                    else {
                                        points[0].X = r.Left + rText.Left + (rText.Width - 3) / 2 + 1; points[0].Y = r.Top + rText.Top + (rText.Height - 5) / 2;
                                        points[1].X = points[0].X; points[1].Y = points[0].Y + 6;
                                        points[2].X = points[0].X - 3; points[2].Y = points[0].Y + 3;
                                    }
                                }
                            }
                            else {
                                // An explicit side points the arrow toward that side: Right and
                                // Left give sideways triangles, Top gives an upward one 4 pixels
                                // tall, and Bottom gives a downward one.
                                switch (b.PopupSide) {
                                    case ePopupSide.Right:
                                        points[0].X = r.Left + rText.Left + rText.Width / 2; points[0].Y = r.Top + rText.Top + rText.Height / 2 - 3;
                                        points[1].X = points[0].X; points[1].Y = points[0].Y + 6;
                                        points[2].X = points[0].X + 3; points[2].Y = points[0].Y + 3;
                                        break;
                                    case ePopupSide.Left:
                                        points[0].X = r.Left + rText.Left + rText.Width / 2 + 3; points[0].Y = r.Top + rText.Top + rText.Height / 2 - 3;
                                        points[1].X = points[0].X; points[1].Y = points[0].Y + 6;
                                        points[2].X = points[0].X - 3; points[2].Y = points[0].Y + 3;
                                        break;
                                    case ePopupSide.Top:
                                        points[0].X = r.Left + rText.Left + (rText.Width - 5) / 2; points[0].Y = r.Top + rText.Top + (rText.Height - 3) / 2 + 4;
                                        points[1].X = points[0].X + 6; points[1].Y = points[0].Y;
                                        points[2].X = points[0].X + 3; points[2].Y = points[0].Y - 4;
                                        break;
                                    case ePopupSide.Bottom:
                                        points[0].X = r.Left + rText.Left + (rText.Width - 5) / 2 + 1; points[0].Y = r.Top + rText.Top + (rText.Height - 3) / 2 + 1;
                                        points[1].X = points[0].X + 5; points[1].Y = points[0].Y;
                                        points[2].X = points[0].X + 2; points[2].Y = points[0].Y + 3;
                                        break;
                                }
                            }

                            // Split buttons whose image is not on top get their arrow lifted 3
                            // pixels.
                            if (b.SplitButton && !b.GetImageRectangle().IsEmpty && b.ImagePosition != eImagePosition.Top) {
                                points[0].Y -= 3;
                                points[1].Y -= 3;
                                points[2].Y -= 3;
                            }

                            // Disabled arrows use the disabled text color from the paint args.
                            // Smoothing is turned off for both fills and then restored.
                            if (enabled) {
                                SmoothingMode sm = g.SmoothingMode;
                                g.SmoothingMode = SmoothingMode.None;
                                g.FillPolygon(w, points);
                                g.SmoothingMode = sm;
                            }
                            else {
                                SmoothingMode sm=g.SmoothingMode;
                                g.SmoothingMode=SmoothingMode.None;
                                SolidBrush br = new SolidBrush(c.Colors.ItemDisabledText);
                                try {
                                    g.FillPolygon(br, points);
                                }
                                finally {
                                    if (br != null)
                                        br.Dispose();
                                }
                                g.SmoothingMode=sm;
                            }
                        }
                    }

                    // Paint split button line
                    Rectangle splitRect = GetSplitRectangle(b);
                    // The split divider is drawn only for an enabled item with a split rectangle
                    // that is hovered or expanded off a menu and does not auto-expand on click.
                    if (enabled && !splitRect.IsEmpty && (highlight || (b.Expanded && !c.IsOnMenu)) && !b.AutoExpandOnClick) {
                        splitRect.Offset(r.Location);
                        Point[] p2 = new Point[4];
                        // On a ribbon bar with the image on top or bottom, two horizontal lines
                        // one pixel apart run along the top of the split area, moved down one more
                        // pixel for split buttons. Every other case draws two vertical lines at
                        // the left edge, or the right edge in RTL, trimmed by one pixel at the top
                        // and two at the bottom. Example: split (80,0,14,22) in LTR gives lines at
                        // x 80 and 81 from y 1 to 20.
                        if (c.ContainerControl is RibbonBar && (b.ImagePosition == eImagePosition.Top || b.ImagePosition == eImagePosition.Bottom)) {
                            p2[0] = new Point(splitRect.X + 1, splitRect.Y);
                            p2[1] = new Point(splitRect.Right - 2, splitRect.Y);
                            p2[2] = new Point(splitRect.X + 1, splitRect.Y + 1);
                            p2[3] = new Point(splitRect.Right - 2, splitRect.Y + 1);
                            if (b.SplitButton) {
                                p2[0].Y += 1;
                                p2[1].Y += 1;
                                p2[2].Y += 1;
                                p2[3].Y += 1;
                            }
                        }
                        else {
                            splitRect.Y += 1;
                            splitRect.Height -= 3;
                            if (c.RightToLeft)
                                splitRect.X = splitRect.Right - 1;
                            p2[0] = new Point(splitRect.X, splitRect.Y);
                            p2[1] = new Point(splitRect.X, splitRect.Bottom);
                            p2[2] = new Point(splitRect.X + 1, splitRect.Y);
                            p2[3] = new Point(splitRect.X + 1, splitRect.Bottom);
                        }
                        // The dark SplitBorder line and then the SplitBorderLight line always come
                        // from the MouseOver table, whatever the current state.
                        Pen pen = new Pen(colorTable.MouseOver.SplitBorder.Start);
                        try {
                            g.DrawLine(pen, p2[0], p2[1]);
                        }
                        finally {
                            if (pen != null)
                                pen.Dispose();
                        }
                        pen = new Pen(colorTable.MouseOver.SplitBorderLight.Start);
                        try {
                            g.DrawLine(pen, p2[2], p2[3]);
                        }
                        finally {
                            if (pen != null)
                                pen.Dispose();
                        }
                    }
                }
            }
            finally {
                if (w != null)
                    w.Dispose();
            }
        }

        /// <summary>
        /// Paints the menu side bar within the specified rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PaintMenuSide(ButtonItem b, ItemPaintArgs c, Rectangle r ) {
            // The clip is replaced with r rather than intersected, then restored from a cloned
            // copy. r is then grown one pixel up and down so the gradient spans past both edges
            // while the clip keeps it inside. Items hidden unless recently used, and not recently
            // used, get the SideUnused gradient.
            if (UseDefaultPainting(b, c)) {
                base.PaintMenuSide(b, c, r);
                return;
            }
            Graphics g=c.Graphics;
            Office2007MenuColorTable si=m_ColorTable.Menu;
            Region savedClip=g.Clip.Clone();
            g.SetClip(r);
            r.Inflate(0,1);
            if (b.MenuVisibility==eMenuVisibility.VisibleIfRecentlyUsed && !b.RecentlyUsed) {
                Drawing.BackgroundFiller.FillGradientRectangle(g, r, si.SideUnused);

            }
            else {
                Drawing.BackgroundFiller.FillGradientRectangle(g, r, si.Side);
            }
            // The two border lines sit at the inner edge: x and x+1 in right-to-left layout, and
            // Right-2 and Right-1 otherwise.
            if(c.RightToLeft){
                Point p=new Point(r.X,r.Y);
                Drawing.BackgroundFiller.DrawGradientLine(g,p,new Point(p.X,p.Y+r.Height),si.SideBorder,1);
                p.X+=1;
                Drawing.BackgroundFiller.DrawGradientLine(g,p,new Point(p.X,p.Y+r.Height),si.SideBorderLight,1);
            }
            else
            {
                Point p=new Point(r.Right-2,r.Y);
                Drawing.BackgroundFiller.DrawGradientLine(g,p,new Point(p.X,p.Y+r.Height),si.SideBorder,1);
                p.X+=1;
                Drawing.BackgroundFiller.DrawGradientLine(g,p,new Point(p.X,p.Y+r.Height),si.SideBorderLight,1);
            }
            if(savedClip!=null)
                g.Clip=savedClip;
            else
                g.ResetClip();
        }
        /// <summary>
        /// Paints the checked look only when the item is not hovered or is on a menu. A ButtonX
        /// container's corner radius replaces cornerRadius. The fill is inset one pixel and the
        /// round border uses the full r.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PaintCheckedBackground(ButtonItem b, ItemPaintArgs c, Rectangle r) {
            if (UseDefaultPainting(b, c)) {
                base.PaintCheckedBackground(b, c, r);
                return;
            }
            Graphics g=c.Graphics;
            bool popupActive=IsOnMenu(b, c);
            int roundCornerRadius=cornerRadius;
            if(c.ContainerControl is ButtonX)
                roundCornerRadius=((ButtonX)c.ContainerControl).GetCornerRadius();
            if (!b.IsMouseOver || popupActive) {
                Rectangle fillReact = r;
                fillReact.Inflate(-1, -1);
                Drawing.BackgroundFiller.FillRectangle(g, fillReact, c.Colors.ItemCheckedBackground, c.Colors.ItemCheckedBackground2, c.Colors.ItemCheckedBackgroundGradientAngle);
                Drawing.BackgroundFiller.DrawRoundRectangle(g, c.Colors.ItemCheckedBorder, r, roundCornerRadius);
            }
        }

        /// <summary>
        /// Gets the colors for the button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Office2007ButtonItemColorTable GetColorTable(ButtonItem b, BarContextKind type) {
            // The lookup order by context is this. A ribbon bar with ribbon colors uses the custom
            // name and then the item key. A menu bar or toolbar with menu colors does the same.
            // When that finds nothing, or for any other context, the general ButtonItemColors
            // table is tried by custom name, then by key, then its first entry. Null results fall
            // through, which the null checks treat as a missing name.
            Office2007ColorTable ct = this.ColorTable;
            Office2007ButtonItemColorTable ct0 = null;
            if (type == BarContextKind.RibbonBar && ct.RibbonButtonItemColors.Count > 0) {
                // Allow custom color override
                if (b.CustomColorName != "")
                    ct0 = ct.RibbonButtonItemColors[b.CustomColorName];
                if (ct0 == null)
                    ct0 = ct.RibbonButtonItemColors[b.GetColorTableKey()];
                if (ct0 != null)
                    return ct0;
            }
            else if ((type == BarContextKind.MenuBar || type == BarContextKind.Toolbar) && ct.MenuButtonItemColors.Count > 0) {
                // Allow custom color override
                if (b.CustomColorName != "")
                    ct0 = ct.MenuButtonItemColors[b.CustomColorName];
                if (ct0 == null)
                    ct0 = ct.MenuButtonItemColors[b.GetColorTableKey()];
                if (ct0 != null)
                    return ct0;
            }
            // Allow custom color override
            if (b.CustomColorName != "")
                ct0 = ct.ButtonItemColors[b.CustomColorName];
            if (ct0 == null)
                ct0 = ct.ButtonItemColors[b.GetColorTableKey()];
            if (ct0 == null)
                ct0 = ct.ButtonItemColors[0];
            return ct0;
        }

        /// <summary>
        /// A ribbon bar, a ribbon strip and a Bar are told apart by container type. Inside a Bar, a
        /// menu bar comes first. A toolbar layout then counts as StatusBar when it is a status bar,
        /// has a resize grip, or is docked at the bottom, and as Toolbar otherwise. Any other Bar
        /// stays Default. Menu applies only when the container is none of these types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private BarContextKind GetContextKind(ItemPaintArgs c,ButtonItem b) {
            BarContextKind paintstate = BarContextKind.Default;

            if(c.ContainerControl is RibbonBar)
                paintstate = BarContextKind.RibbonBar;
            else if(c.ContainerControl is RibbonStrip)
                paintstate = BarContextKind.RibbonStrip;
            else if(c.ContainerControl is Bar) {
                Bar bar = c.ContainerControl as Bar;
                if (bar.MenuBar)
                    paintstate = BarContextKind.MenuBar;
                else if (bar.LayoutType == eLayoutType.Toolbar) {
                    if (bar.BarType != eBarType.StatusBar && bar.GrabHandleStyle != eGrabHandleStyle.ResizeHandle && bar.Dock != System.Windows.Forms.DockStyle.Bottom && bar.DockSide != eDockSide.Bottom)
                        paintstate = BarContextKind.Toolbar;
                    else
                        paintstate = BarContextKind.StatusBar;
                }
            }
            else if(c.IsOnMenu || c.IsOnPopupBar)
                paintstate = BarContextKind.Menu;
            BarContextKind state = paintstate;

            return state;
        }

        /// <summary>
        /// An explicit HotForeColor while hovered, or ForeColor otherwise, wins. After that the
        /// table decides in the order Disabled, Pressed, MouseOver, Expanded, Checked, Default. A
        /// null Disabled table or an empty color falls back to the base class's two-argument color,
        /// not this class's override.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Color GetTextColor(ButtonItem b, ItemPaintArgs c, Office2007ButtonItemColorTable colorTable) {
            Color textColor = Color.Empty;
            if (b.IsMouseOver) {
                if (!b.HotForeColor.IsEmpty)
                    textColor = b.HotForeColor;
            }
            else {
                if (!b.ForeColor.IsEmpty)
                    textColor = b.ForeColor;
            }

            if (textColor.IsEmpty) {
                if (colorTable != null) {
                    if (!b.GetEnabled(c.ContainerControl)) {
                        if (colorTable.Disabled != null)
                            textColor = colorTable.Disabled.Text;
                    }
                    else if (b.IsMouseDown)
                        textColor = colorTable.Pressed.Text;
                    else if (b.IsMouseOver)
                        textColor = colorTable.MouseOver.Text;
                    else if (b.Expanded)
                        textColor = colorTable.Expanded.Text;
                    else if (b.Checked)
                        textColor = colorTable.Checked.Text;
                    else
                        textColor = colorTable.Default.Text;
                }
            }

            if (textColor.IsEmpty) {
                return base.GetTextColor(b, c);
            }
            else
                return textColor;
        }

        /// <summary>
        /// An enabled item with ForeColor set returns that color at once. Disabled items and
        /// default-mode items go to the base color, except an enabled, idle menu-bar item, which
        /// uses its table's Default text. Idle items on a ribbon strip take the default tab text
        /// color. Everything else goes through the state-table overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Color GetTextColor(ButtonItem b, ItemPaintArgs c) {
            bool enabled=App.Rendering.ButtonItem.ButtonItemRendererBase.IsItemEnabled(b, c);
            if(enabled && !b.ForeColor.IsEmpty)
                return b.ForeColor;
            BarContextKind t=GetContextKind(c, b);
            if (!(enabled && !UseDefaultPainting(b, c))) {
                if(enabled && t==BarContextKind.MenuBar && !b.IsMouseDown && !b.IsMouseOver && !b.Expanded && !b.Checked) {
                    // Paint normal state button
                    Office2007ButtonItemColorTable ow=GetColorTable(b, t);
                    return ow.Default.Text;
                }
                else
                    return base.GetTextColor(b, c);
            }
            if (t == BarContextKind.RibbonStrip && !b.IsMouseOver && !b.IsMouseDown && !b.Expanded) {
                Office2007RibbonTabItemColorTable tabColors = RibbonPainting.Office2007.Office2007RibbonTabRenderer.GetDefaultTabColorTable(m_ColorTable);
                return tabColors.Default.Text;
            }
            return GetTextColor(b, c, GetColorTable(b, t));
        }

        /// <summary>
        /// Plain accessor with no validation. Several paint paths read the field directly, so
        /// assigning null here leads to failures during themed painting.
        /// </summary>
        public Office2007ColorTable ColorTable {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ColorTable; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ColorTable = value; }
        }
    }
}
