/*
 * Lays out a QuasaVex.ButtonItem by computing the rectangles it draws its image, text and sub-item
 * expand arrow in, and its overall bounds. ComputeButtonLayout, also reached through
 * RecalcButtonLayout, measures the text on a measurement Graphics and takes the image size from
 * GetImageSize. It sizes the button by menu or toolbar, orientation and image position, adds the
 * arrow from GetExpandArrowRect, and writes everything back with SetBounds, SetImageRect,
 * SetTextRect and SetSubItemsExpandRect. LayoutButtonText keeps the bounds the item already has
 * and only places the contents inside them; ComputeButtonLayout hands off to it for ButtonX
 * containers with YYFSBNWQZX set and for fixed-size items. LayoutButtonParts re-positions
 * rectangles the item already holds, so a layout must have run first.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion

namespace ButtonLayout {
    /// <summary>
    /// Every method is static, and results exist only in what is written back to the ButtonItem
    /// passed in. Later calls, such as LayoutButtonParts, read those stored rectangles back through
    /// the item's getters.
    /// </summary>
    class ButtonLayoutCalculator {
        #region Private Methods

        /// <summary>
        /// Moves the image, text and expand-arrow rectangles to fit the current DisplayRectangle
        /// without measuring text again. Text sizes, and the image size outside menus, come from
        /// the rectangles a previous ComputeButtonLayout or LayoutButtonText stored, and only
        /// positions and clamped widths change. It never calls SetBounds, so the button's size is
        /// left as it is.
        /// </summary>
        [MethodImplAttribute( MethodImplOptions.NoInlining )]
        static public void LayoutButtonParts( QuasaVex.ButtonItem b ) {

            // The minimum room beyond the image width that the text needs. Example: a 16-pixel
            // image on a 20-pixel-wide button gives 20 < 24, so the image is centred and the text
            // rectangle is cleared below.
            int extraSpaceForIndent = 8;

            // An item inside an ItemContainer is laid out as a toolbar item even when it sits on a
            // menu.
            bool onMenu = b.IsOnMenu;
            if ( onMenu && b.Parent is QuasaVex.ItemContainer )
                onMenu = false;
            // Here the flag is set only from whether GetButtonImage returns an image.
            bool containerInMenu = false;
            if ( b.GetButtonImage() != null )
                containerInMenu = true;

            bool rightToLeft = b.IsRightToLeft;

            // Passing false means the ribbon start-button minimum in GetImageSize never applies
            // here.
            Size imgSize = GetImageSize( b,containerInMenu, onMenu, false );

            // Rectangle is a struct, so shrinking this copy for the arrow changes only the local
            // working area, not the item's DisplayRectangle.
            Rectangle btnRect = b.DisplayRectangle;

            if(onMenu) {
                // Menu item...
                imgSize.Height += 2;
                // Grows the menu image cell the same way ComputeButtonLayout does, so the text
                // offset matches: a 16x16 image becomes a 23x18 cell.
                imgSize.Width += 7;
                // On a customize menu in left-to-right layout, the image starts at row height plus
                // 2, leaving a strip as wide as the row is tall to its left.
                if (b.IsOnCustomizeMenu && !rightToLeft)
                    b.SetImageRect( new Rectangle( btnRect.Height + 2, Math.Max( 0, ( btnRect.Height - imgSize.Height ) / 2 ), imgSize.Width, imgSize.Height ) );
                else
                    b.SetImageRect( new Rectangle( 0, Math.Max( 0, ( btnRect.Height - imgSize.Height ) / 2 ), imgSize.Width, imgSize.Height ) );

                // Must run after SetImageRect so GetImageRect returns the new image cell. The text
                // keeps its stored size and starts 8 pixels past the image.
                b.SetTextRect( new Rectangle( b.GetImageRect().Right + 8, Math.Max( 0, ( btnRect.Height - b.GetTextRect().Height ) / 2 ), b.GetTextRect().Width, b.GetTextRect().Height ) );
            }
            else {
                // Toolbar Item
                int subItemsExpWidth = 0;
                // The arrow is re-placed only when the item already has a non-empty one. Its
                // stored width or height is kept, and the other dimension is stretched across the
                // button.
                if ( b.GetSubItemsExpandRect().IsEmpty != true) {
                    Rectangle subi = b.GetSubItemsExpandRect();
                    // A ribbon button with the image on top or bottom gets the arrow as a
                    // full-width strip at the bottom. The working height shrinks so the image and
                    // text fit above it.
                    if ( b.ContainerControl is QuasaVex.RibbonBar && ( b.ImagePosition == QuasaVex.eImagePosition.Top || b.ImagePosition == QuasaVex.eImagePosition.Bottom ))
                    {
                        subi = new Rectangle( 0, btnRect.Height - subi.Height, btnRect.Width, subi.Height );
                        btnRect.Height -= subi.Height;
                    }
                    else
                    {
                        if ( b.Orientation == QuasaVex.eOrientation.Horizontal )
                        {
                            // In right-to-left layout the arrow sits at the left and the working
                            // width is not reduced. Its width is kept in subItemsExpWidth as the
                            // lowest X the text may take in the Right-image branch.
                            if ( rightToLeft )
                            {
                                subi = new Rectangle( 0, 0, subi.Width, btnRect.Height );
                                subItemsExpWidth = subi.Width;
                            }
                            else
                            {
                                // In left-to-right layout the arrow takes the right edge, and the
                                // working width shrinks by its width.
                                subi = new Rectangle( btnRect.Width - subi.Width, 0, subi.Width, btnRect.Height );
                                btnRect.Width -= subi.Width;
                            }
                        }
                        else
                        {
                            // A vertical button puts the arrow across the bottom and shortens the
                            // working height.
                            subi = new Rectangle( 0, btnRect.Height - subi.Height, btnRect.Width, subi.Height );
                            btnRect.Height -= subi.Height;
                        }
                    }
                    b.SetSubItemsExpandRect( subi );
                }

                // With no image, or TextOnlyAlways, the text fills the area less 2 pixels on each
                // side and 1 pixel top and bottom. Example: a height of 22 gives Rectangle(2, 1,
                // Width - 4, 20).
                if ( containerInMenu == false || b.ButtonStyle == QuasaVex.eButtonStyle.TextOnlyAlways )
                {
                    int y = btnRect.Height - 2;
                    b.SetTextRect( new Rectangle( 2, Math.Max( 0, ( btnRect.Height - y ) / 2 ), btnRect.Width - 4, y ) );
                }
                else if ( b.ButtonStyle == QuasaVex.eButtonStyle.Default &&
                          b.ImagePosition != QuasaVex.eImagePosition.Top &&
                          b.ImagePosition != QuasaVex.eImagePosition.Bottom||
                          (btnRect.Width < (imgSize.Width + extraSpaceForIndent))) {
                    // Because && binds tighter than ||, this branch runs for Default style with an
                    // image that is neither Top nor Bottom, or for any style when the width is
                    // below image width plus 8. The image keeps its stored size and is centred
                    // both ways.
                    b.SetImageRect( new Rectangle( Math.Max( 0, ( btnRect.Width - b.GetImageRect().Width ) / 2 ), Math.Max( 0, ( btnRect.Height - b.GetImageRect().Height ) / 2 ), b.GetImageRect().Width, b.GetImageRect().Height ) );
                    if (btnRect.Width < (imgSize.Width + extraSpaceForIndent))
                        b.SetTextRect(Rectangle.Empty);
                }
                else if ( b.ImagePosition == QuasaVex.eImagePosition.Left && ! rightToLeft || b.ImagePosition == QuasaVex.eImagePosition.Right && rightToLeft )
                {
                    // The image sits flush left. The text starts 2 pixels before the image's right
                    // edge and is cut to the remaining width. Example: image right 20, width 80,
                    // text 100 gives text X 18 and width 62.
                    b.SetImageRect( new Rectangle( 0, Math.Max( 0, ( btnRect.Height - b.GetImageRect().Height ) / 2 ), b.GetImageRect().Width, b.GetImageRect().Height ) );
                    b.SetTextRect(new Rectangle( b.GetImageRect().Right - 2, Math.Max( 0, ( btnRect.Height - b.GetTextRect().Height ) / 2 ), Math.Min( b.GetTextRect().Width, btnRect.Width - ( b.GetImageRect().Right - 2 )), b.GetTextRect().Height ) );
                }
                else if (( b.ImagePosition == QuasaVex.eImagePosition.Right && ! rightToLeft || b.ImagePosition == QuasaVex.eImagePosition.Left && rightToLeft ))
                {
                    // The image sits flush right. The text ends 2 pixels past the image's left
                    // edge but never starts before subItemsExpWidth. Example: width 80 and a
                    // 20-pixel image put the image at 60, so a 30-pixel text gets X 32 and width
                    // 30.
                    b.SetImageRect( new Rectangle( btnRect.Width - b.GetImageRect().Width, Math.Max( 0, ( btnRect.Height - b.GetTextRect().Height ) / 2 ), b.GetImageRect().Width, b.GetImageRect().Height ) );
                    b.SetTextRect(
                        new Rectangle( Math.Max( subItemsExpWidth, b.GetImageRect().X - b.GetTextRect().Width + 2 ), Math.Max( 0, ( btnRect.Height - b.GetTextRect().Height ) / 2 ), Math.Min ( b.GetTextRect().Width, b.GetImageRect().X ), b.GetTextRect().Height )
                        );
                }
                else if (( b.ImagePosition == QuasaVex.eImagePosition.Top ))
                {
                    // Centres the image-over-text stack, which overlaps by 2 pixels, at least 2
                    // pixels from the top. Example: height 60, text 15 and image 32 give y = 7.
                    int y = Math.Max( 2, ( btnRect.Height - ( b.GetTextRect().Height + b.GetImageRect().Height - 2 )) / 2 );
                    // An item in a horizontal ItemContainer aligned to Top is pinned to y = 2
                    // instead of centred, unless its Name equals the StringTable entry looked up
                    // here.
                    if(b.Name != StringLookup.StringTable.j0hS9gXoq(101646) && b.Parent is QuasaVex.ItemContainer && ((QuasaVex.ItemContainer)b.Parent).LayoutOrientation == QuasaVex.eOrientation.Horizontal && ((QuasaVex.ItemContainer)b.Parent).VerticalItemAlignment == QuasaVex.eVerticalItemsAlignment.Top)
                        y = 2;
                    // The image spans the full width. The text is centred horizontally and starts
                    // at the image's bottom.
                    b.SetImageRect( new Rectangle( 0, y, btnRect.Width, b.GetImageRect().Height ) );
                    b.SetTextRect(
                        new Rectangle( Math.Max( 0, ( btnRect.Width - b.GetTextRect().Width ) / 2 ), b.GetImageRect().Bottom, b.GetTextRect().Width, b.GetTextRect().Height ) );
                }
                else if (( b.ImagePosition == QuasaVex.eImagePosition.Bottom ))
                {
                    // Builds the stack from the bottom. Example: height 60, text 15, image 32
                    // gives y 7 and an image top of 21. The text then goes at max(0, 21 + 2 - 15)
                    // = 8 with height min(15, 21) = 15.
                    int y = Math.Max( 0, ( btnRect.Height - ( b.GetTextRect().Height + b.GetImageRect().Height - 2 )) / 2 );
                    b.SetImageRect( new Rectangle( 0, btnRect.Height - y - b.GetImageRect().Height, btnRect.Width, b.GetImageRect().Height ) );
                    b.SetTextRect(new Rectangle( Math.Max( 0, ( btnRect.Width - b.GetImageRect().Width ) / 2 ), Math.Max( 0, b.GetImageRect().Y + 2 - b.GetTextRect().Height ), b.GetTextRect().Width, Math.Min( b.GetTextRect().Height, b.GetImageRect().Y )) );
                }
            }
        }
        /// <summary>
        /// Measures with top-flow widening off and a Left image position. With those values,
        /// formatted text measured at a non-zero width always reports exactly that width.
        /// </summary>
        [MethodImplAttribute( MethodImplOptions.NoInlining )]
        static public Size MeasureContentSize( QuasaVex.BaseItem b, Graphics g, int width, Font font, QuasaVex.eTextFormat format, bool rightToLeft ) {
            return MeasureContentSize( b, g, width, font, format, rightToLeft, false, QuasaVex.eImagePosition.Left );
        }

        /// <summary>
        /// Returns Size.Empty when there is neither text nor a markup element. Plain text is
        /// measured by MeasureWrappedText at the given width. Markup is measured once, then given a
        /// layout rectangle through ew, and the size is read from its Bounds afterwards.
        /// </summary>
        [MethodImplAttribute( MethodImplOptions.NoInlining )]
        static public Size MeasureContentSize( QuasaVex.BaseItem b, Graphics g, int width, Font font, QuasaVex.eTextFormat format, bool rightToLeft, bool topFlowMaxWidthSize, QuasaVex.eImagePosition imgPos ) {

            if ( b.Text == "" && b.GetTextMarkupElement() == null)
                return Size.Empty;
            Size fSize = Size.Empty;
            if ( b.GetTextMarkupElement() == null )
                fSize = 
                    Runtime.TextDrawingHelper.MeasureWrappedText( g, 
                        App.Rendering.ButtonItem.ButtonItemRendererBase.IdentityText( b.Text ), font, width, format );
            else
            {
                Size mWidth = new Size( width, 1 );
                // A width of 0 means no limit for markup, so it is measured against 1600 pixels.
                if ( width == 0 )
                    mWidth.Width = 1600;

                LayoutModel.RenderContext s = new LayoutModel.RenderContext(g, font,Color.Empty, false);

                b.GetTextMarkupElement().Measure( mWidth, s );

                mWidth = b.GetTextMarkupElement().Bounds.Size;
                // Normally the measured markup width is replaced by the requested one. In the
                // ribbon top-flow case the natural width is kept: a 60-pixel request that measures
                // 45 reports 45, not 60.
                if ( width != 0 && !( topFlowMaxWidthSize && imgPos == QuasaVex.eImagePosition.Top ))
                    mWidth.Width = width;

                // In this overload RightToLeft is set only after Measure and before ew.
                // LayoutButtonText sets it before Measure.
                s.RightToLeft = rightToLeft;
                b.GetTextMarkupElement().ew(new Rectangle( 0, 0, mWidth.Width, mWidth.Height ), s );
                fSize = b.GetTextMarkupElement().Bounds.Size;
            }
            return fSize;
        }

        /// <summary>
        /// The same as ComputeButtonLayout with largerSubItemSize false, so the ribbon start-button
        /// image minimum is not applied.
        /// </summary>
        [MethodImplAttribute( MethodImplOptions.NoInlining )]
        static public void RecalcButtonLayout( QuasaVex.ButtonItem b ) {
            ComputeButtonLayout( b, false );
        }
        
        /// <summary>
        /// Decides whether ribbon text under a top image may wrap. Plain text, and markup that is
        /// not MultiLine, qualify when a space appears after the first character, so a leading
        /// space alone does not count. For example, "Save As" has its space at index 4. "Save As
        /// Copy" splits into 3 parts, which passes the count test for MultiLine markup.
        /// </summary>
        [MethodImplAttribute( MethodImplOptions.NoInlining )]
        static bool ShouldWrapText( QuasaVex.ButtonItem b ) {
            if(b.GetTextMarkupElement() ==null)
                return b.Text.IndexOf(' ') > 0;
            // Formatted text that takes the MultiLine path wraps only when it has at least two
            // spaces and the style is not Default.
            return (b.Text.IndexOf( ' ' ) > 0 && b.GetTextMarkupElement().MultiLine==false || (b.Text.Split(new char[]{' '}).Length>2 &&
                b.GetTextMarkupElement().MultiLine==true && b.ButtonStyle !=QuasaVex.eButtonStyle.Default)) ;
        }
        /// <summary>
        /// Computes the item's size and its image, text and arrow rectangles from scratch. It
        /// measures the text, builds btnRect from zero by adding image, text and padding, adds the
        /// arrow with Rectangle.Union, and stores all four rectangles at the end. When
        /// largerSubItemSize is true, the item counts as having an image and the image grows to at
        /// least the ribbon start-button size.
        /// </summary>
        [MethodImplAttribute( MethodImplOptions.NoInlining )]
        static public void ComputeButtonLayout( QuasaVex.ButtonItem b, bool largerSubItemSize ) {

            // Without a live Control container nothing is measured, and the item keeps its
            // previous rectangles.
            Control container = b.ContainerControl as Control;
            if ( container == null || container.Disposing || container.IsDisposed )
                return;
            // A ButtonX with YYFSBNWQZX set keeps its current bounds and only has its contents
            // placed by LayoutButtonText.
            if ( 
                (container is QuasaVex.ButtonX && b.YYFSBNWQZX==true) 
                )
            {
                LayoutButtonText( b );
                return;
            }

            // Only a fixed size with both dimensions positive is used. A size like 80x0 is ignored
            // and the item is measured normally.
            if ( b.FixedSize.Width > 0 && b.FixedSize.Height > 0 )
            {
                b.SetBounds( new Rectangle( b.DisplayRectangle.Location , b.FixedSize ) );
                LayoutButtonText(b);
                return;
            }

            bool onMenu = b.IsOnMenu;
            if (onMenu && b.Parent is QuasaVex.ItemContainer)
                onMenu = false;
            
            bool containerInMenu = false;
            // A larger sub-item size counts as having an image, so the image space is reserved
            // even without a picture.
            if ( b.GetButtonImage() != null || largerSubItemSize )
                containerInMenu = true;

            QuasaVex.eImagePosition imagePos = b.ImagePosition;
            // Right-to-left comes from the container here, while LayoutButtonParts reads the
            // item's IsRightToLeft.
            bool rightToLeft = (container.RightToLeft == RightToLeft.Yes);

            Rectangle textRect = Rectangle.Empty;
            Rectangle imageRect = Rectangle.Empty;
            Rectangle subItemRect = Rectangle.Empty;
            // The location comes from DisplayRectangle, while the size is built up from zero by
            // the steps below.
            Rectangle btnRect = new Rectangle( b.DisplayRectangle.Location, Size.Empty );

            // Mirrors Left and Right in horizontal right-to-left layout. Later checks on imagePos
            // see the mirrored side, while the checks that read b.ImagePosition see the unmirrored
            // one.
            if ( rightToLeft && b.Orientation == QuasaVex.eOrientation.Horizontal )
            {
                if ( imagePos == QuasaVex.eImagePosition.Left )
                    imagePos = QuasaVex.eImagePosition.Right;
                else if ( imagePos == QuasaVex.eImagePosition.Right )
                    imagePos = QuasaVex.eImagePosition.Left;
            }

            // A width of 0 leaves text unconstrained; markup measurement then uses 1600. Only
            // YYFSBNWQZX items measure against the display width less 4.
            int availableRectWidth = 0;
            if ( b.YYFSBNWQZX )
                availableRectWidth = b.DisplayRectangle.Width - 4;

            btnRect.Width = 0;
            btnRect.Height = 0;

            // The Graphics is used only for measuring. It is reset and disposed in the finally
            // block even when layout throws.
            Graphics g = Drawing.GradientBrushFactory.CreateMeasureGraphics( container );

            try
            {
                QuasaVex.eTextFormat format = GetTextFormat(b);

                Size imgSize = GetImageSize( b,containerInMenu, onMenu, largerSubItemSize);

                bool topFlowMaxWidthSize = false;

                if ( b.YYFSBNWQZX &&
                     containerInMenu == true && (imagePos == QuasaVex.eImagePosition.Left || imagePos == QuasaVex.eImagePosition.Right))
                {
            		// Side images take their width plus 10 from the text width. Example: a display
            		// width of 100 gives 96, and a 16-pixel image leaves 70.
            		availableRectWidth -= ( imgSize.Width + 10 );
                }
                else if ( b.RibbonWordWrap == true && containerInMenu == true &&
                    imagePos == QuasaVex.eImagePosition.Top && container is QuasaVex.RibbonBar &&
                    ShouldWrapText( b ) == true )
                {
                    // Ribbon word wrap starts the text width at the image width plus 4, adds
                    // WordBreak, and lets MeasureContentSize report the markup's natural width.
                    availableRectWidth = imgSize.Width+ 4;
                    format |= QuasaVex.eTextFormat.WordBreak;
                    topFlowMaxWidthSize = true;
                }

                Font font = b.GetButtonFont(null, true);
                SizeF fSize = Size.Empty;
                // Measuring is skipped for an image-only toolbar button: it has an image, is not
                // on a menu, uses Default style and has an unmirrored ImagePosition of Left. fSize
                // then stays empty.
                if ( ( b.Text != "" || b.GetTextMarkupElement() != null ) && !( containerInMenu == true && onMenu == false &&
                		b.ButtonStyle == QuasaVex.eButtonStyle.Default && ( b.ImagePosition == QuasaVex.eImagePosition.Left || containerInMenu == false )))
                {
                    
                        fSize = MeasureContentSize( b, g, availableRectWidth, font, format, rightToLeft, topFlowMaxWidthSize, imagePos );
                        int counter = 0;
                        // Widens the wrap width by half the image width while the text is taller
                        // than 2.2 font heights, up to 3 extra tries. Example: a 32-pixel image
                        // starts at 36; with font height 13 the limit is 28.6, and three-line text
                        // is re-measured at 52, 68 and 84.
                        while(topFlowMaxWidthSize && fSize.Height > font.Height*2.2 && counter < 3)
                        {
                            availableRectWidth += imgSize.Width/2;
                            fSize = MeasureContentSize( b, g, availableRectWidth, font, format, rightToLeft, topFlowMaxWidthSize, imagePos );
                            counter++;
                        }
                }

                if ( onMenu )
                {
                    // A menu item without an image size still reserves a 16x16 cell, so its text
                    // lines up with the rows that have images.
                    if ( imgSize.IsEmpty == true )
                        imgSize = new Size( 16, 16 );

                    imgSize.Height += 2;
                    imgSize.Width += 7;

                    // The row height is the taller of the text and the image cell plus 4. Example:
                    // text 15 and image 18 give a height of 22 before GetVerticalPadding is added.
                    if ( fSize.Height > imgSize.Height )
                        btnRect.Height = (int)fSize.Height + 4;
                    else
                        btnRect.Height = imgSize.Height + 4;
                    btnRect.Height += b.GetVerticalPadding();

                    // On a customize menu in left-to-right layout, the image is pushed right by
                    // the row height plus 2, as in LayoutButtonParts.
                    if ( b.IsOnCustomizeMenu == true && ! rightToLeft )
                        imageRect = new Rectangle( btnRect.Height + 2, ( btnRect.Height - imgSize.Height ) / 2, imgSize.Width, imgSize.Height );
                    else
                        imageRect = new Rectangle( 0, ( btnRect.Height - imgSize.Height ) / 2, imgSize.Width, imgSize.Height );

                    btnRect.Width = (int)fSize.Width;
                    // A non-empty GetShortcutDisplayText string is measured on one line and adds its width plus
                    // 14 to the row.
                    if ( b.GetShortcutDisplayText() != "" )
                    {
                        Size iconSize = Runtime.TextDrawingHelper.MeasureWrappedText( g, b.GetShortcutDisplayText(),
                            font, 0, format );
                        btnRect.Width += iconSize.Width + 14;
                    }
                    textRect = new Rectangle( imageRect.Right + 8, 2, btnRect.Width, btnRect.Height - 4 );
                    // Adds the image cell, an 8-pixel gap and 26 more pixels to the text width.
                    // Example: text 60 beside a 23-pixel cell at X 0 puts the text at X 31 and
                    // makes the row 117 wide before horizontal padding.
                    btnRect.Width += imageRect.Right + 8 + 26;

                    btnRect.Width += b.GetHorizontalPadding();
                }
                else
                {
                    // System-font items get 4 extra pixels of height, except on the menu bar.
                    bool isAlwaysSystemFont = b.IsAlwaysSystemFont();

                    if ( b.Orientation == QuasaVex.eOrientation.Horizontal && (imagePos == QuasaVex.eImagePosition.Left || imagePos == QuasaVex.eImagePosition.Right))
                    {
                        // Side image: the height is the taller of text and image plus
                        // ImagePaddingVertical and the vertical padding, and the image is centred
                        // in it.
                        imgSize.Width += b.ImagePaddingHorizontal;
                        if ( fSize.Height > imgSize.Height )
                            btnRect.Height = (int)fSize.Height + b.ImagePaddingVertical;
                        else
                            btnRect.Height = imgSize.Height + b.ImagePaddingVertical;

                        btnRect.Height += b.GetVerticalPadding();
                        if ( isAlwaysSystemFont == true && b.IsOnMenuBar == false)
                            btnRect.Height += 4;

                        imageRect = Rectangle.Empty;
                        // The image rectangle exists only when the item has an image and the style
                        // is not TextOnlyAlways.
                        if ( b.ButtonStyle != QuasaVex.eButtonStyle.TextOnlyAlways && containerInMenu == true)
                            imageRect = new Rectangle( 0, ( btnRect.Height - imgSize.Height ) / 2, imgSize.Width, imgSize.Height );

                        textRect = Rectangle.Empty;
                        // Default style with an image is image-only, so the text rectangle stays
                        // empty.
                        if ( b.ButtonStyle != QuasaVex.eButtonStyle.Default || containerInMenu == false)
                        {
                            if ( imageRect.Right > 0 )
                            {
                                // Text beside an image starts 2 pixels before the image's right
                                // edge, and the width is the text plus 1.
                                btnRect.Width = (int)fSize.Width + 1;
                                textRect = new Rectangle( imageRect.Right - 2, 2, btnRect.Width, btnRect.Height - 4 );
                            }
                            else
                            {
                                // Text-only width is the text plus 6. An image-less item on the
                                // menu bar adds 6 more and does not add the horizontal padding to
                                // its text width.
                                btnRect.Width = (int)fSize.Width + 6;
                                if ( containerInMenu == false && b.IsOnMenuBar == true)
                                {
                                    btnRect.Width += 6;
                                    textRect = new Rectangle( 2, 2, btnRect.Width, btnRect.Height - 4 );
                                }
                                else
                                    textRect = new Rectangle( 2, 2, btnRect.Width + b.GetHorizontalPadding()- 4, btnRect.Height - 4 );
                            }
                        }

                        // Example: a 16-pixel image widened by an ImagePaddingHorizontal of 4 ends
                        // at 20, and a 50-pixel text makes the button 51 + 20 = 71 wide before
                        // padding.
                        btnRect.Width += imageRect.Right;
                        // For a Right image, the image moves to the far end and the text starts at
                        // X 3.
                        if ( imagePos == QuasaVex.eImagePosition.Right && imageRect.Right > 0 && containerInMenu == true)
                        {
                            textRect.X = 3;
                            imageRect.X = btnRect.Width - imageRect.Width;
                        }
                        btnRect.Width += b.GetHorizontalPadding();
                    }
                    else if ( b.Orientation == QuasaVex.eOrientation.Horizontal )
                    {
                        // Image above or below: the width is the wider of text and image, and the
                        // height is their sum, each with image padding and item padding.
                        if ( fSize.Width > imgSize.Width )
                            btnRect.Width = (int)fSize.Width + b.ImagePaddingHorizontal;
                        else
                            btnRect.Width = imgSize.Width + b.ImagePaddingHorizontal;

                        btnRect.Height = (int)( imgSize.Height + fSize.Height + b.ImagePaddingVertical );
                        btnRect.Width += b.GetHorizontalPadding();
                        btnRect.Height += b.GetVerticalPadding();

                        if ( imagePos == QuasaVex.eImagePosition.Top )
                        {
                            // The image starts below half the vertical padding plus 2. The text is
                            // centred under it and given 5 extra pixels of height.
                            imageRect = new Rectangle( 0, b.GetVerticalPadding() / 2 + 2, btnRect.Width, imgSize.Height );
                            textRect = new Rectangle( (int)( btnRect.Width - fSize.Width ) / 2, imageRect.Bottom, (int)fSize.Width, (int)fSize.Height + 5 );
                        }
                        else
                        {
                            // A Bottom image puts the text first and the image directly below it.
                            textRect = new Rectangle( (int)( btnRect.Width - fSize.Width ) / 2, ( b.GetVerticalPadding() ) / 2, (int)fSize.Width, (int)fSize.Height + 2 );
                            imageRect = new Rectangle( 0, textRect.Bottom, btnRect.Width, imgSize.Height + 5 );
                        }
                    }
                    else /* Vertical */
                    {
                        // Vertical buttons use the text height as width and the text width as
                        // height. Text only sets the width when it is taller than the image is
                        // wide and the style is not Default.
                        if ( fSize.Height > imgSize.Width && b.ButtonStyle != QuasaVex.eButtonStyle.Default )
                            btnRect.Width = (int)fSize.Height + 6;
                        else
                            btnRect.Width = imgSize.Width + 10;

                        btnRect.Width += b.GetHorizontalPadding();
                        // The height is image plus text plus 12 with an image, text plus 6 without
                        // one, or image plus 6 for Default style with an image.
                        if ( b.ButtonStyle != QuasaVex.eButtonStyle.Default || containerInMenu == false)
                        {
                            if ( containerInMenu == true)
                                btnRect.Height = (int)( imgSize.Height + fSize.Width + 12 );
                            else
                                btnRect.Height = (int)( fSize.Width + 6 );
                        }
                        else
                            btnRect.Height = imgSize.Height + 6;

                        btnRect.Height += b.GetVerticalPadding();

                        // Top and Left both place the image first, with the text 2 pixels below
                        // it.
                        if ( imagePos == QuasaVex.eImagePosition.Top || imagePos == QuasaVex.eImagePosition.Left )
                        {
                            if ( containerInMenu == true)
                                imageRect = new Rectangle( 0, 0, btnRect.Width, imgSize.Height + 6 );

                            textRect = new Rectangle( (int)( btnRect.Width - fSize.Height ) / 2, imageRect.Bottom + 2, (int)fSize.Height, (int)fSize.Width + 5 );
                        }
                        else
                        {
                            // Otherwise the text comes first at y 5, and the image follows,
                            // overlapping its last 3 pixels.
                            textRect = new Rectangle( (int)( btnRect.Width - fSize.Height ) / 2, 5, (int)fSize.Height, (int)fSize.Width + 5 );
                            if ( containerInMenu == true)
                                imageRect = new Rectangle( 0, textRect.Bottom - 3, btnRect.Width, imgSize.Height + 5 );
                        }
                    }

                    // if we should show subitems...
                    if ( HasExpandableSubItems( b ) == true)
                    {
                        // The arrow rectangle is relative to the button. The copy offset by
                        // btnRect.Location lets Union widen the bounds. Example: btnRect at (10,5)
                        // sized 60x22 with a 12-pixel expand width gives (61,0,12,22), offset to
                        // (71,5), and a union of (10,5,73,22).
                        subItemRect = GetExpandArrowRect(b, btnRect, rightToLeft);
                        Rectangle uSubItemsRect = subItemRect;
                        uSubItemsRect.Offset( btnRect.Location );

                        // In right-to-left layout the arrow sits at X 0, so text, a side image and
                        // btnRect.X move right by its width. The offset copy was taken before the
                        // move, so the union keeps the original X and adds the arrow's width.
                        // Ribbon buttons with an unmirrored Top or Bottom image are excluded.
                        if ( rightToLeft == true && (!(container is QuasaVex.RibbonBar) || (!(b.ImagePosition == QuasaVex.eImagePosition.Top) && !(b.ImagePosition == QuasaVex.eImagePosition.Bottom))))
                        {
                            if ( ! textRect.IsEmpty )
                                textRect.Offset( subItemRect.Width + 1, 0 ); // Translate...
                            if ( ! imageRect.IsEmpty && ( b.Orientation == QuasaVex.eOrientation.Horizontal &&
                                (imagePos == QuasaVex.eImagePosition.Left || imagePos == QuasaVex.eImagePosition.Right)))
                                imageRect.Offset( subItemRect.Width, 0 ); // Translate...
                            btnRect.X += subItemRect.Width;
                        }
                        btnRect = Rectangle.Union( btnRect, uSubItemsRect );
                    }
                }
            }
            finally
            {
                // Resets the rendering hints before disposing the measurement Graphics.
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
                g.Dispose();
            }

            container = null;
            // Set rectangles.
            b.SetBounds( btnRect );
            b.SetImageRect( imageRect );
            b.SetTextRect( textRect );
            b.SetSubItemsExpandRect( subItemRect );
        }

        /// <summary>
        /// LayoutButtonText uses a narrower test that ignores PopupType and IsOnMenuBar, so the two
        /// layouts can disagree about whether an arrow shows.
        /// </summary>
        [MethodImplAttribute( MethodImplOptions.NoInlining )]
        static bool HasExpandableSubItems( QuasaVex.ButtonItem b )
        {
            // The arrow shows for sub items or a container popup, unless the item is on a menu bar
            // or its formatted content uses the MultiLine mode with a non-Default style.
            return ( b.SubItems.Count > 0 || b.PopupType == QuasaVex.ePopupType.Container )
            && ( b.ShowSubItems && ! b.IsOnMenuBar ) && ( b.GetTextMarkupElement() == null || !b.GetTextMarkupElement().MultiLine ||
					    b.ButtonStyle == QuasaVex.eButtonStyle.Default );
        }


        #region From Calc
        /// <summary>
        /// Chooses the image cell size. ImageFixedSize wins when set. Otherwise a parent
        /// ImageItem's SubItemsImageSize is used, or the item's ImageSize when the parent has none.
        /// When largerSubItemSize is true, the result is raised to at least the ribbon start-button
        /// default size.
        /// </summary>
        [MethodImplAttribute( MethodImplOptions.NoInlining )]
        static Size GetImageSize( QuasaVex.ButtonItem b,bool containerInMenu, bool onMenu, bool largerSubItemSize )
        {

            // Get image size value
            Size imgSize = Size.Empty;

            if ( b.Parent != null && b.ImageFixedSize.IsEmpty == true)
            {
                QuasaVex.ImageItem mi = b.Parent as QuasaVex.ImageItem;
                if ( mi != null && ! mi.SubItemsImageSize.IsEmpty )
                {
                    // A parent size is taken as is unless the item has an image and is not on a
                    // menu. In that case it is merged with the item's own size along the cross
                    // axis. Example: own 16x16 and parent 24x24 on a horizontal toolbar give
                    // 16x24.
                    if ( ! ( containerInMenu == true && ! onMenu ))
                        imgSize = new Size( mi.SubItemsImageSize.Width, mi.SubItemsImageSize.Height );
                    else
                    {
                        if ( b.Orientation == QuasaVex.eOrientation.Horizontal )
                            imgSize = new Size( b.ImageSize.Width, Math.Max( mi.SubItemsImageSize.Height, b.ImageSize.Height ) );
                        else
                            imgSize = new Size( Math.Max( mi.SubItemsImageSize.Width, b.ImageSize.Width ), b.ImageSize.Height );
                    }
                }
                else
                    imgSize = b.ImageSize;
            }
            else
            {
                if ( b.ImageFixedSize.IsEmpty != true)
                    imgSize = b.ImageFixedSize;
                else
                    imgSize = b.ImageSize;
            }

            if ( largerSubItemSize == true)
            {
                // When the global renderer is not an Office2007Renderer, or has no color table,
                // the size is left as is.
                QuasaVex.Rendering.Office2007Renderer renderer = QuasaVex.Rendering.GlobalManager.Renderer as QuasaVex.Rendering.Office2007Renderer;
                if ( renderer!=null && renderer.ColorTable != null )
                {
                    QuasaVex.Rendering.Office2007ColorTable ct = renderer.ColorTable;
                    if ( ct.RibbonControl.StartButtonDefault != null)
                    {
                        if ( imgSize.Width < ct.RibbonControl.StartButtonDefault.Width)
                            imgSize.Width = ct.RibbonControl.StartButtonDefault.Width;
                        if ( imgSize.Height < ct.RibbonControl.StartButtonDefault.Height)
                            imgSize.Height = ct.RibbonControl.StartButtonDefault.Height;
                    }
                }
            }

            return imgSize;
        }
        
        /// <summary>
        /// Places the arrow relative to a button of size bRect; only the width and height of bRect
        /// are read. Ribbon top and bottom images put it below at full width. Horizontal buttons
        /// put it at X 0 in right-to-left layout or just past the right edge. Vertical buttons put
        /// it below, overlapping by 2. Example: a 60x22 left-to-right button without system font
        /// gives (61,0,12,22) for an expand width of 12.
        /// </summary>
        [MethodImplAttribute( MethodImplOptions.NoInlining )]
        static public Rectangle GetExpandArrowRect( QuasaVex.ButtonItem b, Rectangle bRect, bool rightToLeft )
        {
            Rectangle subItemRect = Rectangle.Empty;
            if ( b.ContainerControl is QuasaVex.RibbonBar && ( b.ImagePosition == QuasaVex.eImagePosition.Top || b.ImagePosition == QuasaVex.eImagePosition.Bottom ))
            {
                subItemRect = new Rectangle( 0, bRect.Height, bRect.Width, b.SubItemsExpandWidth ); 
            }
            else
            {
                if ( b.Orientation == QuasaVex.eOrientation.Horizontal )
                {
                    // The system-font and regular cases differ only in the left-to-right X: Width
                    // versus Width + 1.
                    if ( b.IsAlwaysSystemFont() )
                    {
                        if ( rightToLeft )
                            subItemRect = new Rectangle(  0, 0, b.SubItemsExpandWidth, bRect.Height );
                        else
                            subItemRect = new Rectangle( bRect.Width, 0, b.SubItemsExpandWidth, bRect.Height );
                    }
                    else
                    {
                        if ( rightToLeft )
                            subItemRect = new Rectangle(  0, 0, b.SubItemsExpandWidth, bRect.Height );
                        else
                            subItemRect = new Rectangle( (bRect.Width+1), 0, b.SubItemsExpandWidth, bRect.Height );
                    }
                }
                else
                    subItemRect = new Rectangle( 0, bRect.Height - 2, bRect.Width, b.SubItemsExpandWidth );
            }
            return subItemRect;

        }

        /// <summary>
        /// Text is SingleLine unless YYFSBNWQZX is set, in which case it may wrap with WordBreak.
        /// Both cases are vertically centred.
        /// </summary>
        [MethodImplAttribute( MethodImplOptions.NoInlining )]
        static public QuasaVex.eTextFormat GetTextFormat( QuasaVex.ButtonItem b )
        {
            QuasaVex.eTextFormat format = QuasaVex.eTextFormat.Default;

            if ( b.YYFSBNWQZX == false )
                format |= QuasaVex.eTextFormat.SingleLine;
            else
                format |= QuasaVex.eTextFormat.WordBreak;
            
            format |= QuasaVex.eTextFormat.VerticalCenter;
            return format;
        }
        #endregion

        #region From BDts
        /// <summary>
        /// Places image, text and arrow inside the item's existing Bounds without changing them; it
        /// never calls SetBounds. The arrow is carved out first, the text is measured against the
        /// remaining width, and ButtonX TextAlignment then decides positions. It returns with
        /// nothing changed when no Graphics can be created for the container.
        /// </summary>
        [MethodImplAttribute( MethodImplOptions.NoInlining )]
        static public void LayoutButtonText( QuasaVex.ButtonItem b )
        {

            Control container = b.ContainerControl as Control;
            // btn is null for any container other than ButtonX, and each alignment branch tests it
            // before reading TextAlignment.
            QuasaVex.ButtonX btn = b.ContainerControl as QuasaVex.ButtonX;

            if ( Drawing.GradientBrushFactory.CanCreateGraphics( container ) == false)
                return;

            bool onMenu = b.IsOnMenu;
            if (onMenu && b.Parent is QuasaVex.ItemContainer)
                onMenu = false;
            
            bool containerInMenu = false;
            if ( b.GetButtonImage() != null )
                containerInMenu = true;

            QuasaVex.eImagePosition imagePos = b.ImagePosition;
            bool rightToLeft = (container.RightToLeft == RightToLeft.Yes);

            Rectangle textRect = Rectangle.Empty;
            Rectangle imageRect = Rectangle.Empty;
            Rectangle subItemRect = Rectangle.Empty;
            Rectangle btnRect = b.Bounds;

            // Only real sub items get an arrow here; a Container popup type without sub items does
            // not.
            if ( b.SubItems.Count > 0 && ( b.ShowSubItems == true && ( b.GetTextMarkupElement() == null || !b.GetTextMarkupElement().MultiLine ||
                b.ButtonStyle == QuasaVex.eButtonStyle.Default )))
            {
                // The arrow is placed inside the bounds, and the working rectangle loses its width
                // plus 1. Example: a width of 100 and an expand width of 12 put the arrow at X 88
                // (left to right) and leave 87 pixels.
                if ( b.Orientation == QuasaVex.eOrientation.Horizontal )
                {
                    if ( rightToLeft )
                        subItemRect = new Rectangle( 0, 0, b.SubItemsExpandWidth, btnRect.Height );
                    else
                        subItemRect = new Rectangle( btnRect.Width - b.SubItemsExpandWidth, 0, b.SubItemsExpandWidth, btnRect.Height );

                    if ( rightToLeft )
                        btnRect.X += b.SubItemsExpandWidth + 1;

                    btnRect.Width -= b.SubItemsExpandWidth + 1;
                }
                else
                {
                    // Vertical buttons put the arrow at the bottom and shorten the working height
                    // by its height plus 1.
                    subItemRect = new Rectangle( 0, btnRect.Height - b.SubItemsExpandWidth, btnRect.Width, b.SubItemsExpandWidth );
                    btnRect.Height -= b.SubItemsExpandWidth + 1;
                }
            }

            if ( rightToLeft == true && b.Orientation == QuasaVex.eOrientation.Horizontal )
            {
                if ( imagePos == QuasaVex.eImagePosition.Left )
                    imagePos = QuasaVex.eImagePosition.Right;
                else if ( imagePos == QuasaVex.eImagePosition.Right )
                    imagePos = QuasaVex.eImagePosition.Left;
            }


            int availableRectWidth = 0;
            // Text is measured against the width left after the arrow.
            availableRectWidth = btnRect.Width;

            Graphics g = Drawing.GradientBrushFactory.CreateMeasureGraphics( container );
            try
            {
                Size imgSize = Size.Empty;
                // Unlike GetImageSize, no parent SubItemsImageSize or start-button minimum applies
                // here.
                if ( b.ImageFixedSize.IsEmpty != true)
                {
                    imgSize = b.ImageFixedSize;
                }
                else
                    imgSize = b.ImageSize;

                if ( containerInMenu == true && ( imagePos == QuasaVex.eImagePosition.Left || imagePos == QuasaVex.eImagePosition.Right ))
                {
            		// Side images take their width plus 8 from the text width.
            		availableRectWidth -= ( imgSize.Width + 8 );
                }

                // ButtonX ImageTextSpacing pads the image on both sides along the layout axis: a
                // spacing of 3 makes a 16-pixel-wide side image 22 wide.
                if ( containerInMenu == true && ! imgSize.IsEmpty && btn != null && btn.ImageTextSpacing != 0 )
                {
                    if ( imagePos == QuasaVex.eImagePosition.Left || imagePos == QuasaVex.eImagePosition.Right )
                        imgSize.Width += btn.ImageTextSpacing * 2;
                    else
                        imgSize.Height += btn.ImageTextSpacing * 2;
                }

                Font font = b.GetButtonFont(null, true);
                SizeF fSize = Size.Empty;
                QuasaVex.eTextFormat format = QuasaVex.eTextFormat.VerticalCenter;

                // ButtonX text, and ribbon text with word wrap on, may wrap. All other text is
                // only vertically centred.
                if ( btn != null || container is QuasaVex.RibbonBar && b.RibbonWordWrap == true)
                    format |= QuasaVex.eTextFormat.WordBreak;

                // Only non-empty Text is measured, so markup with an empty Text string leaves
                // fSize empty here.
                if ( b.Text != "" )
                {
                    if ( b.GetTextMarkupElement() == null )
                    {
                        // Vertical buttons off a menu are measured with MeasureStringSize,
                        // width-limited and with 0 height.
                        if ( b.Orientation == QuasaVex.eOrientation.Vertical && ! onMenu )
                            fSize = Runtime.TextDrawingHelper.MeasureStringSize( g, 
                                App.Rendering.ButtonItem.ButtonItemRendererBase.IdentityText(b.Text), font, new Size( availableRectWidth,0 ), format );
                        else
                            fSize = 
                                Runtime.TextDrawingHelper.MeasureWrappedText( g,
                                App.Rendering.ButtonItem.ButtonItemRendererBase.IdentityText( b.Text ), font, availableRectWidth, format );
                    }
                    else
                    {
                        // A width of 0 becomes 1600. RightToLeft is set before Measure, and the
                        // size is read from Bounds after ew.
                        Size mWidth = new Size( availableRectWidth, 1 );
                        if ( availableRectWidth == 0 )
                            mWidth.Width = 1600;

                        LayoutModel.RenderContext s = new LayoutModel.RenderContext(g, font,Color.Empty, false);
                        s.RightToLeft = rightToLeft;
                        b.GetTextMarkupElement().Measure( mWidth, s );

                        mWidth = b.GetTextMarkupElement().Bounds.Size;
                        b.GetTextMarkupElement().ew(new Rectangle( 0, 0, mWidth.Width, mWidth.Height ), s );
                        fSize = b.GetTextMarkupElement().Bounds.Size;
                    }
                }

                if ( b.Orientation == QuasaVex.eOrientation.Horizontal && (imagePos == QuasaVex.eImagePosition.Left || 
            		imagePos == QuasaVex.eImagePosition.Right   ))
                {
                    // The image gains 4 pixels unless the style is Default with an image.
                    if ( ( b.ButtonStyle != QuasaVex.eButtonStyle.Default || ! containerInMenu ))
                    {
                        imgSize.Width += 4;
                    }
                    imageRect = Rectangle.Empty;
                    if ( b.ButtonStyle != QuasaVex.eButtonStyle.TextOnlyAlways && containerInMenu ==true)
                    {
                        if ( imagePos == QuasaVex.eImagePosition.Left )
                		{
                        	// With a Left image: Left alignment puts it at X 2, and Right places
                        	// it just before text pushed to the right end. Center centres the
                        	// pair: width 100, text 40 and image 20 give X 20. Non-ButtonX
                        	// containers use X 0.
                        	if (btn != null && btn.TextAlignment == QuasaVex.eButtonTextAlignment.Left)
                        		imageRect = new Rectangle( 2, ( btnRect.Height - imgSize.Height ) / 2, imgSize.Width, imgSize.Height );
                        	else if (btn != null && btn.TextAlignment == QuasaVex.eButtonTextAlignment.Right)
                        		imageRect = new Rectangle( (btnRect.Width-((int)Math.Ceiling(fSize.Width)) - imgSize.Width - 4), ( btnRect.Height - imgSize.Height ) / 2, imgSize.Width, imgSize.Height );
                        	else if (btn != null)
                        		imageRect = new Rectangle( (int)(btnRect.Width-(fSize.Width+imgSize.Width))/2, ( btnRect.Height - imgSize.Height ) / 2, imgSize.Width, imgSize.Height );
                        	else
                        		imageRect = new Rectangle( 0, ( btnRect.Height - imgSize.Height ) / 2, imgSize.Width, imgSize.Height );
                		}
                		else
                        {
                        	// Center alignment mirrors the Left case: width 100, text 40 and image
                        	// 20 give 100 - 20 - 20 = 60, so the pair spans 20 to 80.
                        	if (btn != null && btn.TextAlignment == QuasaVex.eButtonTextAlignment.Left)
                        		imageRect = new Rectangle( (int)fSize.Width+4, ( btnRect.Height - imgSize.Height ) / 2, imgSize.Width, imgSize.Height );
                        	else if (btn != null && btn.TextAlignment == QuasaVex.eButtonTextAlignment.Right)
                        		imageRect = new Rectangle( ( btnRect.Width - imgSize.Width ), ( btnRect.Height - imgSize.Height ) / 2, imgSize.Width, imgSize.Height );
                        	else if (btn != null)
                        		imageRect = new Rectangle( (btnRect.Width - (int)(btnRect.Width-(fSize.Width+imgSize.Width))/2-imgSize.Width), ( btnRect.Height - imgSize.Height ) / 2, imgSize.Width, imgSize.Height );
                        	else
                        		imageRect = new Rectangle( ( btnRect.Width - imgSize.Width ), ( btnRect.Height - imgSize.Height ) / 2, imgSize.Width, imgSize.Height );
                        }
                	}

                    textRect = Rectangle.Empty;
                    // As in ComputeButtonLayout, Default style with an image has no text
                    // rectangle.
                    if ( b.ButtonStyle != QuasaVex.eButtonStyle.Default || containerInMenu == false)
                    {
                        if ( containerInMenu == true )
                		{
                			if (imagePos == QuasaVex.eImagePosition.Left)
                			{
                				// Text starts 1 pixel right of the image. Center alignment uses
                				// the measured width; other alignments fill the width less 3 and
                				// the image width.
                				if (btn != null && btn.TextAlignment == QuasaVex.eButtonTextAlignment.Center)
                                    textRect = new Rectangle( imageRect.Right + 1, (int)((btnRect.Height-fSize.Height)/2), (int)fSize.Width, (int)fSize.Height );
                				else if (btn != null && (btn.TextAlignment == QuasaVex.eButtonTextAlignment.Right || btn.TextAlignment == QuasaVex.eButtonTextAlignment.Left))
                					textRect = new Rectangle( imageRect.Right + 1, (int) ((btnRect.Height-fSize.Height)/2), (int)btnRect.Width-3-imageRect.Width, (int)fSize.Height );
                				else
                					textRect = new Rectangle( imageRect.Right+1, (int) ((btnRect.Height-fSize.Height)/2), (int)btnRect.Width-3-imageRect.Width, (int)fSize.Height );
                			}
                			else
                			{
                				// With a Right image, centred text ends 1 pixel before the image.
                				// Right alignment ends it 4 pixels before, with 2 extra pixels of
                				// width. Otherwise the text runs from X 3 to 2 pixels short of the
                				// image.
                				if (btn != null && btn.TextAlignment == QuasaVex.eButtonTextAlignment.Center)
                					textRect = new Rectangle( (int)(imageRect.X-fSize.Width)-1, (int)((btnRect.Height-fSize.Height)/2), (int)fSize.Width, (int)fSize.Height );
                				else if (btn != null && btn.TextAlignment == QuasaVex.eButtonTextAlignment.Right)
                					textRect = new Rectangle( (int)(imageRect.X-((int)(fSize.Width)+4)), (int)((btnRect.Height-fSize.Height)/2), (int)fSize.Width+2, (int)fSize.Height);
                				else
                					textRect = new Rectangle( 3, (int) ((btnRect.Height-fSize.Height)/2), (int)imageRect.X-2, (int)fSize.Height );
                			}
                		}
                		else
                		{
                			// m_CenterText centres the text just as Center alignment does.
                			if (btn != null && btn.TextAlignment == QuasaVex.eButtonTextAlignment.Center || b.m_CenterText)
                				textRect = new Rectangle( (int)((btnRect.Width-fSize.Width)/2), (int)((btnRect.Height-fSize.Height)/2), (int)fSize.Width, (int)fSize.Height );
                			else
                				textRect = new Rectangle( 3, (int)((btnRect.Height-fSize.Height)/2), btnRect.Width-6, (int)fSize.Height );
                		}
            		}
                }
                else if ( b.Orientation == QuasaVex.eOrientation.Horizontal )
                {
                    if ( imagePos == QuasaVex.eImagePosition.Top )
                    {
                        // The image and text stack is centred vertically. The text starts at X 0
                        // with its measured width and gets 5 extra pixels of height.
                        imageRect = new Rectangle( 0, (int) (btnRect.Height-(imgSize.Height+fSize.Height))/2, btnRect.Width, imgSize.Height );
                        textRect = new Rectangle( 0, imageRect.Bottom, (int)fSize.Width, (int)fSize.Height+5 );
                    }
                    else
                    {
                        // A Bottom image puts the centred text first and the image directly under
                        // it.
                        textRect = new Rectangle( (int) (btnRect.Width-fSize.Width)/2, (int) (btnRect.Height-(imgSize.Height+fSize.Height))/2, (int)fSize.Width, (int)fSize.Height );
                        imageRect = new Rectangle( 0, textRect.Bottom, btnRect.Width, imgSize.Height + 5 );
                    }
                }
                else
                {
                    // Vertical layout swaps the text dimensions. Top and Left place the image
                    // first, with the text 2 pixels below; otherwise the text starts at 0 and the
                    // image follows 2 pixels below it.
                    if ( imagePos == QuasaVex.eImagePosition.Top || imagePos == QuasaVex.eImagePosition.Left )
                    {
                        if ( containerInMenu  )
                            imageRect = new Rectangle( 0, 0, btnRect.Width, imgSize.Height + 6 );
                        textRect = new Rectangle( (int)((btnRect.Width - fSize.Height)/2), imageRect.Bottom+2, (int)fSize.Height, (int)fSize.Width + 5 );
                    }
                    else
                    {
                        textRect = new Rectangle( (int) ((btnRect.Width-fSize.Height)/2), 0, (int)fSize.Height, (int)fSize.Width + 5 );
                        if ( containerInMenu  )
                            imageRect = new Rectangle( 0, textRect.Bottom+2, btnRect.Width, imgSize.Height + 5 );
                    }
                }
            }
            finally
            {
                // Resets the rendering hints before disposing the measurement Graphics.
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
                g.Dispose();
            }
            // Set rectangles.
            b.SetImageRect( imageRect );
            b.SetTextRect( textRect );
            b.SetSubItemsExpandRect( subItemRect );
        }
        #endregion


        #endregion

        private struct CachedSizes {
            public Size ItemSize;
            public Size TextSize;
        }
    }
}
