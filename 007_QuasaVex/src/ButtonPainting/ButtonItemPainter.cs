/*
 * Paints a menu or toolbar button item onto the Graphics in an ItemPaintArgs and works out the
 * rectangles and text format that painting uses. PaintButtonFrame is the entry point: it clips to
 * the button's display rectangle, then paints in a fixed order: background, hover highlight,
 * customize-menu box, checked state, icon, text and shortcut, sub-item arrow, design-time border.
 * Later layers draw over earlier ones. Most steps first ask IsPopupMenuItem, and the answer picks
 * between popup-menu layout (side strip, check marks, arrows) and toolbar layout (hot tracking,
 * expanded frame, split border). Right-to-left mirrors the popup-menu layouts.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Rendering.ButtonItem;

using Drawing;
using Imaging;
using LayoutModel;
using QuasaVex;
using StringLookup;

namespace ButtonPainting {
  internal partial class ButtonItemPainter : App.Rendering.ButtonItem.ButtonItemRendererBase {
    /// <summary>
    /// Text color comes entirely from ColorResolver. Because the method is virtual, a derived
    /// painter can replace the color used for text, shortcuts and popup arrows alike.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual Color GetTextColor(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa) {
      Color textColor = ColorResolver.GetTextColor(button, pa);
      return textColor;
    }

    /// <summary>
    /// Clips to the button's display rectangle intersected with the existing clip, then paints all
    /// layers in order; the finally block puts the saved clip back even when a step throws. Themed
    /// buttons that are not on a menu or menu bar are handed off whole: to ButtonFallbackPainter
    /// inside a ButtonX, otherwise to ThemedButtonItemPainter. The method returns before any image
    /// is fetched, and the finally block still restores the clip.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PaintButtonFrame(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa) {
      // Same result IsPopupMenuItem already gives; an item whose parent is an ItemContainer is
      // laid out like a toolbar item even inside a menu.
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      bool isOnMenuBar;
      bool isThemed;
      if((isOnPopupMenu && button.Parent is QuasaVex.ItemContainer)) {
        isOnPopupMenu = false;
      }

      isOnMenuBar = pa.IsOnMenuBar;
      isThemed = button.IsThemed();
      Graphics g = pa.Graphics;
      // Graphics.Clip returns a Region copy; it is cloned here so the original clip can be
      // reassigned afterwards.
      Region oldClip = g.Clip.Clone();
      try {
        g.SetClip(button.DisplayRectangle,
          CombineMode.Intersect);
        if (((!pa.IsOnMenu && !isOnMenuBar) && isThemed)) {
          if((pa.ContainerControl is QuasaVex.ButtonX)) {
            ButtonFallbackPainter.PaintButton(button, pa);
          } else {
            QuasaVex.ThemedButtonItemPainter.PaintButton(button, pa);
          }

          return;
        }

        Rectangle displayRect = button.DisplayRectangle;
        ButtonImage image = button.GetImage();
        // Icon bounds are computed before the background is painted, but the background never
        // reads them; the order only needs the background to be filled before anything else draws.
        Rectangle iconBounds = GetIconBounds(button, pa, image);
        this.PaintButtonBackground(button, pa, image);
        Rectangle contentBounds = GetContentBounds(button, pa);
        Rectangle imageBounds = GetImageBounds(button, pa, image);
        Rectangle textBounds = GetTextBounds(button, pa, image);
        bool isMouseOver = button.IsMouseOver;
        // A toolbar button whose popup is open shows the expanded background from
        // PaintButtonBackground instead of the hover highlight.
        if((button.Expanded && !isOnPopupMenu)) {
          isMouseOver = false;
        }

        // On a popup menu, an expanded item stays highlighted while the cursor is outside the
        // bounds of the container control's parent, so the item that opened the submenu keeps its
        // hot look while the cursor is elsewhere.
        if(((((isOnPopupMenu && button.Expanded)
          && (pa.ContainerControl != null))
          && pa.ContainerControl.Parent != null)
          && (!pa.ContainerControl.Parent.Bounds.Contains(Control.MousePosition)))) {
          isMouseOver = true;
        }

        // textBounds is the highlight rectangle here. For Color hot tracking GetTextBounds returns
        // Rectangle.Empty, so the highlight fills nothing, and the gray-versus-color icon switch
        // in PaintButtonIcon is the only hover cue.
        if((button.HotTrackingStyle != QuasaVex.eHotTrackingStyle.None)) {
          if((isMouseOver || (button.IsMouseDown && !button.DesignMode))) {
            PaintButtonHighlight(button, pa, image, textBounds);
          }
        }

        // This condition is the same one GetContentBounds tests, so contentBounds is non-empty
        // whenever the customize box is painted.
        if(((((isOnPopupMenu
          && button.IsOnCustomizeMenu)
          && button.Visible)
          && (!button.SystemItem)))) {
          PaintButtonFocusRect(button, pa, contentBounds);
        }

        // Checked state is painted before the icon so the checked background lies under the icon
        // instead of covering it.
        if((((button.Checked && !button.IsOnCustomizeMenu)
          && (button.PaintsCheckedState(pa.ContainerControl) || isOnPopupMenu)))) {
          this.PaintButtonImage(button, pa, image, imageBounds);
        }

        if(((image != null)
          && button.ButtonStyle != QuasaVex.eButtonStyle.TextOnlyAlways)) {
          PaintButtonIcon(button, pa, image, iconBounds);
        }

        Color textColor = GetTextColor(button, pa);
        // Office2007StartButton items skip all text drawing, including any shortcut text.
        if((!(button is QuasaVex.Office2007StartButton))) {
          PaintButtonTint(button, pa, textColor, image);
        }

        PaintButtonSeparator(button, pa);
        if((button.Focused
          && button.DesignMode)) {
          Rectangle borderRect = displayRect;
          borderRect.Inflate(-1, -1);
          DesignTimeBorderPainter.DrawBorder(g, borderRect,
            pa.Colors.ItemDesignTimeBorder);
        }

        // The image came from button.GetImage() in this method and is disposed once both the
        // checked-state and icon steps have used it.
        if((image != null)) {
          image.Dispose();
        }
      } finally {
        if((oldClip != null)) {
          g.Clip = oldClip;
        } else {
          g.ResetClip();
        }
      }
    }

    /// <summary>
    /// True only when pa says the item is on a menu and its parent is not an ItemContainer. For
    /// example, a button inside an ItemContainer on a popup menu returns false and gets toolbar
    /// layout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual bool IsPopupMenuItem(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa) {
      bool isOnMenu = pa.IsOnMenu;
      bool result;
      if((isOnMenu && button.Parent is QuasaVex.ItemContainer)) {
        isOnMenu = false;
      }

      result = isOnMenu;
      return result;
    }

    /// <summary>
    /// Draws the image scaled into bounds and returns at once when bounds has zero or negative
    /// width or height. On popup menus the image is always drawn in color. On toolbars with Color
    /// hot tracking, the image is drawn through a grayscale color matrix until the mouse is over
    /// the button.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PaintButtonIcon(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, ButtonImage image,
      Rectangle bounds) {
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      if((bounds.Width <= 0)
        || bounds.Height <= 0) {
        return;
      }

      if(isOnPopupMenu) {
        image.Draw(pa.Graphics, bounds);
        return;
      }

      if(((!button.IsMouseOver
        && button.HotTrackingStyle == QuasaVex.eHotTrackingStyle.Color))) {
        // Every row puts the same weight into the R, G and B columns, so each output pixel has
        // equal channels (gray); the fifth row adds 0.2 to each channel, lightening the result,
        // and alpha passes through unchanged.
        float[][] matrixItems = new float[5][];
        matrixItems[0] = new float[5] {0.2125f, 0.2125f,
          0.2125f, 0, 0};
        matrixItems[1] = new float[5] {0.5f, 0.5f, 0.5f,
          0, 0};
        matrixItems[2] = new float[5] {0.0361f, 0.0361f,
          0.0361f, 0, 0};
        matrixItems[3] = new float[5] {0, 0, 0, 1, 0};
        matrixItems[4] = new float[5] {0.2f, 0.2f, 0.2f,
          0, 1};
        ColorMatrix grayMatrix = new ColorMatrix(matrixItems);
        ImageAttributes attributes = new ImageAttributes();
        attributes.SetColorMatrix(grayMatrix);
        // The source rectangle is the whole image in pixels, so the image is scaled into bounds
        // just as Draw would do.
        image.DrawImage(pa.Graphics, bounds, 0, 0, image.GetWidth(), image.GetHeight(),
          GraphicsUnit.Pixel, attributes);
      } else {
        image.Draw(pa.Graphics, bounds);
      }
    }

    /// <summary>
    /// Returns Rectangle.Empty when there is no image. Otherwise it returns an ImageSize-sized
    /// rectangle centered in the button's image draw rect, in the same coordinates as
    /// DisplayRectangle. Example: draw rect (2,3,20,16), display origin (10,5), image 16x16 gives
    /// (12,8,20,16) after the first offset, then a (2,0) offset to center, so the result is
    /// (14,8,16,16).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Rectangle GetIconBounds(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, ButtonImage image) {
      Rectangle iconRect = Rectangle.Empty;
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      if((image != null)) {
        Size imageSize = button.ImageSize;
        // Right-to-left popup items mirror the icon against the right edge without centering.
        // Example: display Right 110, draw rect X 2, image width 16 gives X = 110 - (2 + 16 + 2) =
        // 90.
        if(((pa.RightToLeft)
          && isOnPopupMenu)) {
          iconRect = new Rectangle((button.DisplayRectangle.Right
            - (button.GetImageDrawRect().X
            + (imageSize.Width + 2))),
            (button.GetImageDrawRect().Y
            + button.DisplayRectangle.Y), imageSize.Width, imageSize.Height);
        } else {
          // Toolbar images placed above or below the text are centered across the full button
          // width instead of the draw rect width.
          if(((!isOnPopupMenu
            && ((button.ImagePosition == QuasaVex.eImagePosition.Top)
            || (button.ImagePosition == QuasaVex.eImagePosition.Bottom))))) {
            iconRect = new Rectangle(button.GetImageDrawRect().X, button.GetImageDrawRect().Y,
              button.DisplayRectangle.Width, button.GetImageDrawRect().Height);
          } else {
            iconRect = new Rectangle(button.GetImageDrawRect().X,
              button.GetImageDrawRect().Y, button.GetImageDrawRect().Width,
              button.GetImageDrawRect().Height);
          }

          iconRect.Offset(button.DisplayRectangle.Left,
            button.DisplayRectangle.Top);
          iconRect.Offset((iconRect.Width - imageSize.Width) / 2,
            (iconRect.Height - imageSize.Height) / 2);
          iconRect.Width = imageSize.Width;
          iconRect.Height = imageSize.Height;
        }
      }

      return iconRect;
    }

    /// <summary>
    /// Returns the area behind the image where the checked background and check mark go. On popup
    /// menus this is the side strip: draw-rect width minus 2, full item height, shrunk by 1 on each
    /// side and placed at the left, or at the right edge for right-to-left. On toolbars it is the
    /// icon grown by 2 for Image hot tracking, otherwise the whole button.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Rectangle GetImageBounds(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, ButtonImage image) {
      Rectangle imageRect = Rectangle.Empty;
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      if(isOnPopupMenu) {
        if(pa.RightToLeft) {
          // Example: display Right 200 and draw-rect width 24 give X = 200 - 23 = 177 and width 22
          // before the inflate, then 178 and 20 after it.
          imageRect = new Rectangle((button.DisplayRectangle.Right
            - (button.GetImageDrawRect().Width - 1)),
            button.DisplayRectangle.Y, (button.GetImageDrawRect().Width - 2),
            button.DisplayRectangle.Height);
          imageRect.Inflate(-1, -1);
        } else {
          imageRect = new Rectangle(button.DisplayRectangle.X,
            button.DisplayRectangle.Y, (button.GetImageDrawRect().Width - 2),
            button.DisplayRectangle.Height);
          imageRect.Inflate(-1, -1);
        }
      } else {
        if(((button.HotTrackingStyle == QuasaVex.eHotTrackingStyle.Image)
          && (image != null))) {
          imageRect = this.GetIconBounds(button, pa, image);
          imageRect.Inflate(2, 2);
        } else {
          imageRect = button.DisplayRectangle;
        }
      }

      return imageRect;
    }

    /// <summary>
    /// Gives a square as tall as the item at its left edge, shrunk by 1 per side, but only for
    /// visible, non-system popup items on the customize menu; any other item gets Rectangle.Empty.
    /// Example: display (0,0,150,22) gives (1,1,20,20).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Rectangle GetContentBounds(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa) {
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      Rectangle contentRect = Rectangle.Empty;
      if(((((isOnPopupMenu
        && button.IsOnCustomizeMenu)
        && button.Visible)
        && (!button.SystemItem)))) {
        contentRect = new Rectangle(button.DisplayRectangle.Left,
          button.DisplayRectangle.Top, button.DisplayRectangle.Height,
          button.DisplayRectangle.Height);
        contentRect.Inflate(-1, -1);
      }

      return contentRect;
    }

    /// <summary>
    /// Despite its name, paints the customize-menu box. The fill is a hot gradient when hovered and
    /// ItemHotBackground2 is set, otherwise solid hot when hovered, otherwise a checked gradient
    /// when ItemCheckedBackground2 is set, otherwise solid checked. Over the fill it draws a
    /// checked-border frame and a two-pixel check mark in ItemCheckedText.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PaintButtonFocusRect(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, Rectangle bounds) {
      Color backColor = pa.Colors.ItemCheckedBackground;
      Graphics g = pa.Graphics;
      if((button.IsMouseOver && !pa.Colors.ItemHotBackground2.IsEmpty)) {
        LinearGradientBrush gradientBrush =
          GradientBrushFactory.CreateLinearBrush(bounds,
          pa.Colors.ItemHotBackground, pa.Colors.ItemHotBackground2,
          pa.Colors.ItemHotBackgroundGradientAngle);
        try {
          g.FillRectangle(gradientBrush, bounds);
        } finally {
          if((gradientBrush != null)) {
            gradientBrush.Dispose();
          }
        }
      } else {
        if(button.IsMouseOver) {
          backColor = pa.Colors.ItemHotBackground;
        }

        if(((!pa.Colors.ItemCheckedBackground2.IsEmpty)
          && (!button.IsMouseOver))) {
          LinearGradientBrush gradientBrush =
            GradientBrushFactory.CreateLinearBrush(bounds,
            pa.Colors.ItemCheckedBackground,
            pa.Colors.ItemCheckedBackground2,
            pa.Colors.ItemCheckedBackgroundGradientAngle);
          try {
            g.FillRectangle(gradientBrush, bounds);
          } finally {
            if((gradientBrush != null)) {
              gradientBrush.Dispose();
            }
          }
        } else {
          SolidBrush solidBrush = new SolidBrush(backColor);
          try {
            g.FillRectangle(solidBrush, bounds);
          } finally {
            if((solidBrush != null)) {
              solidBrush.Dispose();
            }
          }
        }
      }

      Pen pen = new Pen(pa.Colors.ItemCheckedBorder, 1);
      BackgroundFiller.DrawRectangle(g, pen, bounds);
      pen.Dispose();
      pen = new Pen(pa.Colors.ItemCheckedText);
      Point[] points = new Point[3];
      // Check mark geometry: for bounds (0,0,16,16) the points are (4,8), (6,10), (10,6). A second
      // pass one pixel to the right thickens the stroke.
      points[0].X = (bounds.Left + (bounds.Width - 5) / 2) - 1;
      points[0].Y = (bounds.Top + (bounds.Height - 6) / 2) + 3;
      points[1].X = points[0].X + 2;
      points[1].Y = points[0].Y + 2;
      points[2].X = points[1].X + 4;
      points[2].Y = points[1].Y - 4;
      g.DrawLines(pen, points);
      points[0].X += 1;
      points[1].X += 1;
      points[2].X += 1;
      g.DrawLines(pen, points);
      pen.Dispose();
    }

    /// <summary>
    /// Fills and frames bounds with the pressed colors while the mouse is down on a toolbar item,
    /// otherwise with the hot colors when the item is enabled. A disabled popup item gets only a
    /// hot-border frame, and a disabled toolbar item gets nothing. Each color pair uses a gradient
    /// when its second color is set and a solid brush when it is empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PaintButtonHighlight(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, ButtonImage image,
      Rectangle bounds) {
      bool isMouseDown = button.IsMouseDown;
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      Graphics g = pa.Graphics;
      Brush brush = null;
      Pen pen = null;
      if((isMouseDown && !isOnPopupMenu)) {
        if(pa.Colors.ItemPressedBackground2.IsEmpty) {
          brush = new SolidBrush(pa.Colors.ItemPressedBackground);
        } else {
          brush = GradientBrushFactory.CreateLinearBrush(bounds,
            pa.Colors.ItemPressedBackground,
            pa.Colors.ItemPressedBackground2,
            pa.Colors.ItemPressedBackgroundGradientAngle);
        }

        pen = new Pen(pa.Colors.ItemPressedBorder, 1);
      } else {
        if(ButtonItemRendererBase.IsItemEnabled(button, pa)) {
          if(pa.Colors.ItemHotBackground2.IsEmpty) {
            brush = new SolidBrush(pa.Colors.ItemHotBackground);
          } else {
            brush = GradientBrushFactory.CreateLinearBrush(bounds,
              pa.Colors.ItemHotBackground,
              pa.Colors.ItemHotBackground2,
              pa.Colors.ItemHotBackgroundGradientAngle);
          }

          pen = new Pen(pa.Colors.ItemHotBorder, 1);
        } else {
          if(isOnPopupMenu) {
            pen = new Pen(pa.Colors.ItemHotBorder, 1);
          }
        }
      }

      // The fill is drawn before the frame so the border stays visible on top; both GDI objects
      // are disposed only after all drawing is done.
      if((brush != null)) {
        g.FillRectangle(brush, bounds);
      }

      if((pen != null)) {
        BackgroundFiller.DrawRectangle(g, pen, bounds);
      }

      if((brush != null)) {
        brush.Dispose();
      }

      if((pen != null)) {
        pen.Dispose();
      }
    }

    /// <summary>
    /// Fills and frames the checked background, but not on a hovered toolbar item, where the
    /// highlight already painted must stay visible. Popup items always get it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void PaintCheckedBackground(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, Rectangle bounds) {
      Graphics g = pa.Graphics;
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      if(((!button.IsMouseOver || isOnPopupMenu))) {
        BackgroundFiller.FillGradientRectangle(g, bounds,
          pa.Colors.ItemCheckedBackground, pa.Colors.ItemCheckedBackground2,
          pa.Colors.ItemCheckedBackgroundGradientAngle);
        BackgroundFiller.DrawBorder(g,
          pa.Colors.ItemCheckedBorder, bounds);
      }
    }

    /// <summary>
    /// Paints the checked state inside bounds and does nothing for an empty rectangle. A check mark
    /// is drawn only on popup menus when there is no image to show (null image or TextOnlyAlways);
    /// otherwise the icon drawn afterwards sits on the checked background. The mark uses the same
    /// geometry as PaintButtonFocusRect, in disabled-text color when the item is disabled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PaintButtonImage(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, ButtonImage image,
      Rectangle bounds) {
      if((bounds.IsEmpty)) {
        return;
      }

      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      Graphics g = pa.Graphics;
      this.PaintCheckedBackground(button, pa, bounds);
      if(((((image == null)
        || button.ButtonStyle == QuasaVex.eButtonStyle.TextOnlyAlways)
        && isOnPopupMenu))) {
        Pen pen = new Pen(ButtonItemRendererBase.IsItemEnabled(button, pa)
          ? pa.Colors.ItemCheckedText : pa.Colors.ItemDisabledText);
        try {
          Point[] points = new Point[3];
          points[0].X = (bounds.Left + (bounds.Width - 5) / 2) - 1;
          points[0].Y = (bounds.Top + (bounds.Height - 6) / 2) + 3;
          points[1].X = points[0].X + 2;
          points[1].Y = points[0].Y + 2;
          points[2].X = points[1].X + 4;
          points[2].Y = points[1].Y - 4;
          g.DrawLines(pen, points);
          points[0].X += 1;
          points[1].X += 1;
          points[2].X += 1;
          g.DrawLines(pen, points);
        } finally {
          if((pen != null)) {
            pen.Dispose();
          }
        }
      }
    }

    /// <summary>
    /// Returns the hot-tracking highlight rectangle that PaintButtonFrame passes to
    /// PaintButtonHighlight. None and Color styles return Rectangle.Empty. Image style with an
    /// image returns the icon bounds grown by 2. Otherwise it returns the display rectangle,
    /// narrowed by one pixel on each side for popup items.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override Rectangle GetTextBounds(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, ButtonImage image) {
      Rectangle textRect = button.DisplayRectangle;
      if((button.HotTrackingStyle == QuasaVex.eHotTrackingStyle.None)
        || (button.HotTrackingStyle == QuasaVex.eHotTrackingStyle.Color)) {
        return Rectangle.Empty;
      } else {
        if(((button.HotTrackingStyle == QuasaVex.eHotTrackingStyle.Image)
          && (image != null))) {
          textRect = this.GetIconBounds(button, pa, image);
          textRect.Inflate(2, 2);
          return textRect;
        }

        bool isOnPopupMenu = IsPopupMenuItem(button, pa);
        if(isOnPopupMenu) {
          textRect.X += 1;
          textRect.Width = textRect.Width - 2;
        }

        return textRect;
      }
    }

    /// <summary>
    /// Starts from pa.ButtonStringFormat and adds flags; it never removes any. Popup items keep the
    /// base format apart from the right-to-left flag. On toolbars, centering applies on a
    /// RibbonStrip when there is no image or the image is above or below the text, or whenever
    /// ForceTextCenter is set. A ButtonX follows its TextAlignment. Other containers center on the
    /// menu bar, for image-less items on a Bar or in vertical orientation, and for top or bottom
    /// images.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override QuasaVex.eTextFormat GetStringFormat(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, ButtonImage image) {
      QuasaVex.eTextFormat format = pa.ButtonStringFormat;
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      if((!isOnPopupMenu)) {
        if(((((pa.ContainerControl is QuasaVex.RibbonStrip)
          && ((image == null)
          || (button.ImagePosition == QuasaVex.eImagePosition.Top)
          || (button.ImagePosition == QuasaVex.eImagePosition.Bottom))))
          || (button.ForceTextCenter))) {
          format = (format | QuasaVex.eTextFormat.HorizontalCenter);
        } else {
          if((pa.ContainerControl is QuasaVex.ButtonX)) {
            QuasaVex.ButtonX buttonX = pa.ContainerControl
              as QuasaVex.ButtonX;
            if((buttonX.TextAlignment == QuasaVex.eButtonTextAlignment.Center)) {
              format = (format | QuasaVex.eTextFormat.HorizontalCenter);
            } else {
              // Left alignment keeps the incoming format unchanged.
              if((buttonX.TextAlignment == QuasaVex.eButtonTextAlignment.Left)) {
                format = format;
              } else {
                // Right alignment is applied only when the text has the full width, that is with
                // no image or with the image above or below.
                if(((buttonX.TextAlignment == QuasaVex.eButtonTextAlignment.Right)
                  && ((image == null)
                  || (button.ImagePosition == QuasaVex.eImagePosition.Top)
                  || (button.ImagePosition == QuasaVex.eImagePosition.Bottom))))
                {
                  format = (format | QuasaVex.eTextFormat.Right);
                }
              }
            }
          } else {
            if(((pa.IsOnMenuBar
              || (((pa.ContainerControl is QuasaVex.Bar)
              || (pa.ContainerControl is QuasaVex.ButtonX)
              || (button.Orientation == QuasaVex.eOrientation.Vertical))
              && (image == null)))
              || (button.ImagePosition == QuasaVex.eImagePosition.Top)
              || (button.ImagePosition == QuasaVex.eImagePosition.Bottom)))
            {
              format =
                (format | QuasaVex.eTextFormat.HorizontalCenter);
            }
          }
        }

        // A RibbonBar button with its image on top lets the text wrap onto more lines below the
        // image.
        if(((pa.ContainerControl is QuasaVex.RibbonBar)
          && (image != null)
          && (button.ImagePosition == QuasaVex.eImagePosition.Top))) {
          format = (format | QuasaVex.eTextFormat.WordBreak);
        }
      }

      if((pa.RightToLeft)) {
        format = (format | QuasaVex.eTextFormat.RightToLeft);
      }

      return format;
    }

    /// <summary>
    /// Parallel to GetStringFormat, but answers only whether text is centered; PaintButtonTint uses
    /// it to position markup text, which is not laid out through format flags. It also centers
    /// buttons whose Name starts with the string table entry read here. It differs in that ButtonX
    /// right alignment is ignored, and on other containers only an image-less Bar item (not any
    /// vertical item) is centered.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual bool IsTextCentered(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, ButtonImage image) {
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      Control hostingControl = pa.ContainerControl;
      if(!isOnPopupMenu) {
        if(((((hostingControl is QuasaVex.RibbonStrip)
          && ((image == null)
          || (button.ImagePosition == QuasaVex.eImagePosition.Top)
          || (button.ImagePosition == QuasaVex.eImagePosition.Bottom))))
          || (button.Name.StartsWith(StringTable.Get(69574)))
          || (button.ForceTextCenter))) {
          return true;
        } else {
          if((hostingControl is QuasaVex.ButtonX)) {
            QuasaVex.ButtonX buttonX = hostingControl
              as QuasaVex.ButtonX;
            if((buttonX.TextAlignment == QuasaVex.eButtonTextAlignment.Center)) {
              return true;
            }
          } else {
            if((pa.IsOnMenuBar
              || ((hostingControl is QuasaVex.Bar)
              && (image == null))
              || (button.ImagePosition == QuasaVex.eImagePosition.Top)
              || (button.ImagePosition == QuasaVex.eImagePosition.Bottom)))
            {
              return true;
            }
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Builds the text rectangle from the button's text draw rect. The inner condition is true only
    /// for a toolbar item with Default style, an image, and the image placed left or right; in that
    /// case the raw GetTextDrawRect value is returned without any adjustment or offset. All other
    /// cases are adjusted, moved into display coordinates and clipped to the display rectangle.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual Rectangle GetTextRectangle(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, QuasaVex.eTextFormat format,
      ButtonImage image) {
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      bool isOnMenuBar = pa.IsOnMenuBar;
      Rectangle displayRect = button.DisplayRectangle;
      Rectangle textRect = button.GetTextDrawRect();
      Rectangle imageRect = button.GetImageDrawRect();
      bool rightToLeft = pa.RightToLeft;
      if((!((((!isOnPopupMenu
        && (button.ButtonStyle == QuasaVex.eButtonStyle.Default))
        && image != null)
        && (isOnPopupMenu
        || (((button.ImagePosition != QuasaVex.eImagePosition.Top)
        && (button.ImagePosition != QuasaVex.eImagePosition.Bottom)))))))) {
        if((isOnPopupMenu)) {
          if((rightToLeft)) {
            if((button.IsOnCustomizeMenu)) {
              // Right-to-left customize-menu items leave room for the square customize box (one
              // item height wide) on the left. Example: width 200, image width 24, height 22 give
              // X 22 and width 200 - 35 - 22 = 143.
              textRect = new Rectangle(displayRect.Height,
                textRect.Y,
                (((displayRect.Width
                - (imageRect.Width + 11))
                - displayRect.Height)),
                textRect.Height);
            } else {
              // Example: width 200 and image width 24 give X 17 and width 200 - 52 = 148.
              textRect = new Rectangle(17, textRect.Y,
                (displayRect.Width
                - (imageRect.Width + 28)),
                textRect.Height);
            }
          } else {
            // Left-to-right menu text starts at its draw rect X and leaves 26 pixels past the
            // image strip for the shortcut and arrow area.
            textRect = new Rectangle(textRect.X,
              textRect.Y,
              displayRect.Width
              - (imageRect.Right + 26),
              textRect.Height);
          }
        } else {
          if(((((button.ImagePosition == QuasaVex.eImagePosition.Top)
            || (button.ImagePosition == QuasaVex.eImagePosition.Bottom)))
            && (button.Orientation != QuasaVex.eOrientation.Vertical))) {
            // Text under or over an image spans the full button width minus one pixel on each
            // side; split buttons push it down 3 pixels.
            textRect = new Rectangle(1, textRect.Y,
              (displayRect.Width - 2),
              textRect.Height);
            if((button.SplitButton)) {
              textRect.Y +=  3;
            }
          }
        }

        // Left-aligned toolbar text with no image that would start at X 0 is moved to X 3 so it
        // does not touch the button edge.
        if(((((image == null)
          && ((format & QuasaVex.eTextFormat.HorizontalCenter)
          != QuasaVex.eTextFormat.HorizontalCenter))
          && (!isOnPopupMenu
          && (!isOnMenuBar
          && (textRect.X == 0))))
          && (!pa.RightToLeft))) {
          textRect.X = 3;
        }

        // The draw rect is relative to the button, so the offset is needed before clamping against
        // DisplayRectangle. Vertical toolbar items clamp the bottom edge; all others clamp the
        // right edge.
        textRect.Offset(displayRect.Left, displayRect.Top);
        if(((button.Orientation == QuasaVex.eOrientation.Vertical)
          && (!isOnPopupMenu))) {
          if((textRect.Bottom > displayRect.Bottom)) {
            textRect.Height = (displayRect.Bottom - textRect.Y);
          }
        } else {
          if((textRect.Right > displayRect.Right)) {
            textRect.Width = (displayRect.Right - textRect.Left);
          }
        }
      }

      return textRect;
    }

    /// <summary>
    /// Despite its name, draws the button's text: plain text, text markup, or glow text on glass.
    /// It then draws a keyboard focus rectangle and, on popup menus, the right-aligned shortcut. It
    /// returns at once when the button has no display text, so the shortcut is skipped as well. The
    /// text block is skipped under the same condition that makes GetTextRectangle return the raw
    /// rect.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PaintButtonTint(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, Color textColor,
      ButtonImage image) {
      if((!button.HasDisplayText)) {
        return;
      }

      Graphics g = pa.Graphics;
      QuasaVex.eTextFormat format = this.GetStringFormat(button, pa, image);
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      bool isOnMenuBar = pa.IsOnMenuBar;
      Rectangle displayRect = button.DisplayRectangle;
      Rectangle textBounds = GetTextRectangle(button, pa, format, image);
      Font font = button.GetFont(pa, false);
      bool rightToLeft = pa.RightToLeft;
      if((!(((!isOnPopupMenu
        && (button.ButtonStyle == QuasaVex.eButtonStyle.Default))
        && image != null)
        && (isOnPopupMenu
        || (((button.ImagePosition != QuasaVex.eImagePosition.Top)
        && (button.ImagePosition != QuasaVex.eImagePosition.Bottom))))))) {
        if(((button.Orientation == QuasaVex.eOrientation.Vertical)
          && (!isOnPopupMenu))) {
          // Rotating 90 degrees maps a point (x, y) to (-y, x), so the rectangle (Top, -Right,
          // Height, Width) lands exactly on textBounds on screen.
          g.RotateTransform(90);
          if(((button.GetTextMarkup() == null))) {
            Runtime.TextDrawingHelper.DrawStringText(g,
              ButtonItemRendererBase.IdentityText(button.Text), font, textColor,
              new Rectangle(textBounds.Top, -textBounds.Right, textBounds.Height,
              textBounds.Width), format);
          } else {
            RenderContext renderContext =
              new RenderContext(g, font, textColor, rightToLeft);
            renderContext.ShowPrefix = ((format & QuasaVex.eTextFormat.HidePrefix)
              != QuasaVex.eTextFormat.HidePrefix);
            button.GetTextMarkup().Bounds = new Rectangle(textBounds.Top,
              -textBounds.Right, button.GetTextMarkup().Bounds.Width,
              button.GetTextMarkup().Bounds.Height);
            button.GetTextMarkup().Render(renderContext);
          }

          // Resets the Graphics to the identity transform so the drawing that follows uses
          // unrotated coordinates.
          g.ResetTransform();
        } else {
          if((button.GetTextMarkup() == null)) {
            // On glass, the glow text is drawn without textColor and is left out entirely when
            // pa.SuppressGlassText is set.
            if((pa.GlassEnabled
              && (button.Parent is GlassContainer))) {
              if((!pa.SuppressGlassText)) {
                TextDrawer.DrawGlowText(g,
                  button.Text, font, textBounds,
                  Runtime.TextDrawingHelper.ToLegacyFormatFlags(format));
              }
            } else {
              Runtime.TextDrawingHelper.DrawText(g,
                ButtonItemRendererBase.IdentityText(button.Text), font, textColor, textBounds,
                format);
            }
          } else {
            RenderContext renderContext =
              new RenderContext(g, font, textColor, rightToLeft);
            renderContext.ShowPrefix = ((format & QuasaVex.eTextFormat.HidePrefix)
              != QuasaVex.eTextFormat.HidePrefix);
            renderContext.ContextObject = button;
            // Markup is placed at its own measured size, centered vertically plus one pixel. For
            // right-to-left popup items it is right-aligned in textBounds; otherwise it starts at
            // textBounds.X. Example: bounds height 22 and markup height 14 give Y = top + 4 + 1.
            Rectangle markupBounds = new Rectangle(((rightToLeft && isOnPopupMenu)
              ? (textBounds.X
              + (textBounds.Width - button.GetTextMarkup().Bounds.Width))
              : textBounds.X),
              (textBounds.Y
              + ((textBounds.Height
              - button.GetTextMarkup().Bounds.Height)
              / 2)) + 1,
              button.GetTextMarkup().Bounds.Width, button.GetTextMarkup().Bounds.Height);
            if(((IsTextCentered(button, pa, image)))) {
              markupBounds.Offset(((textBounds.Width - markupBounds.Width) / 2), 0);
            }

            if((button.ForceTextCenter)) {
              markupBounds.Y = markupBounds.Y - 1;
            }

            // The markup object stores these bounds, so each paint overwrites the position left by
            // the previous paint.
            button.GetTextMarkup().Bounds = markupBounds;
            button.GetTextMarkup().Render(renderContext);
          }

          // The focus rectangle is inset 2 pixels and appears only for a focused toolbar button
          // outside design mode and off the menu bar. Inside a ButtonX it also needs
          // FocusCuesEnabled.
          if(((!button.DesignMode
            && (button.Focused
            && (!isOnPopupMenu))
            && (!isOnMenuBar)
            && (!(pa.ContainerControl is QuasaVex.ButtonX)
            || ((QuasaVex.ButtonX)
            pa.ContainerControl).FocusCuesEnabled)))) {
            Rectangle focusRect = displayRect;
            focusRect.Inflate(-2, -2);
            System.Windows.Forms.ControlPaint.DrawFocusRectangle(g,
              focusRect);
          }
        }
      }

      // The shortcut shares textBounds with the main text, but the Right flag pushes it to the far
      // edge; HidePrefix stops an ampersand in it from becoming an underline. It is not drawn in
      // the customize dialog.
      if((button.GetShortcutText() != "")) {
        if(((isOnPopupMenu && !button.IsOnCustomizeDialog))) {
          format = (format | QuasaVex.eTextFormat.HidePrefix);
          format = (format | QuasaVex.eTextFormat.Right);
          Runtime.TextDrawingHelper.DrawText(g,
            button.GetShortcutText(), font, textColor,
            textBounds, format);
        }
      }
    }

    /// <summary>
    /// The returned rectangle is relative to the button; PaintButtonSeparator offsets it by the
    /// display location before drawing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual Rectangle GetSubItemsBorderRectangle(QuasaVex.ButtonItem button) {
      Rectangle rectangle = button.GetSubItemsBorderRect();
      return rectangle;
    }

    /// <summary>
    /// Draws the cue that an item has sub-items or a container popup, and only when ShowSubItems is
    /// set. On popup menus it fills an arrow triangle in the text color. On toolbars with a
    /// non-empty sub-items rect it may frame the split part, then calls the base PaintPopupArrow.
    /// The brush is created for every call but used only in the popup branch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PaintButtonSeparator(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa) {
      Graphics g = pa.Graphics;
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      Rectangle displayRect = button.DisplayRectangle;
      bool isMouseOver = button.IsMouseOver;
      Color arrowColor = GetTextColor(button, pa);
      SolidBrush arrowBrush = new SolidBrush(arrowColor);
      try {
        if(((((button.SubItems.Count > 0)
          || (button.PopupType == QuasaVex.ePopupType.Container))
          && (button.ShowSubItems)))) {
          if((isOnPopupMenu)) {
            Point[] points = new Point[3];
            if((pa.RightToLeft)) {
              // Example for display (0,0,100,22): right-to-left gives (8,7), (8,15), (4,11), a
              // triangle pointing left. Left-to-right gives (88,7), (88,15), (92,11), pointing
              // right 12 pixels from the edge.
              points[0].X = displayRect.Left + 8;
              points[0].Y = displayRect.Top + ((displayRect.Height - 8) / 2);
              points[1].X = points[0].X;
              points[1].Y = points[0].Y + 8;
              points[2].X = points[0].X - 4;
              points[2].Y = points[0].Y + 4;
            } else {
              points[0].X = displayRect.Left + displayRect.Width - 12;
              points[0].Y = displayRect.Top + ((displayRect.Height - 8) / 2);
              points[1].X = points[0].X;
              points[1].Y = points[0].Y + 8;
              points[2].X = points[0].X + 4;
              points[2].Y = points[0].Y + 4;
            }

            g.FillPolygon(arrowBrush, points);
          } else {
            if((!button.GetSubItemsRect().IsEmpty)) {
              // The split border is drawn only for an enabled item that is hovered or checked but
              // not expanded, with hot tracking other than None or Image and without
              // AutoExpandOnClick. It uses the hot border when hovered, otherwise the checked
              // border.
              if((((ButtonItemRendererBase.IsItemEnabled(button, pa)
                && ((isMouseOver || button.Checked)
                && (!button.Expanded)))
                && ((button.HotTrackingStyle != QuasaVex.eHotTrackingStyle.None)
                && ((button.HotTrackingStyle != QuasaVex.eHotTrackingStyle.Image)))))
                && (!button.AutoExpandOnClick)) {
                Rectangle borderRect = this.GetSubItemsBorderRectangle(button);
                borderRect.Offset(displayRect.Location);
                Pen pen = new Pen((isMouseOver
                  ? pa.Colors.ItemHotBorder : pa.Colors.ItemCheckedBorder));
                try {
                  BackgroundFiller.DrawRectangle(g, pen,
                    borderRect);
                } finally {
                  if((pen != null)) {
                    pen.Dispose();
                  }
                }
              }

              ButtonItemRendererBase.PaintPopupArrow(button, pa);
            }
          }
        }
      } finally {
        if((arrowBrush != null)) {
          arrowBrush.Dispose();
        }
      }
    }

    /// <summary>
    /// Fills the popup menu's side strip, using the unused-side colors for an item shown only when
    /// recently used and not yet used. The clip is replaced with bounds, not intersected, and then
    /// the bounds are grown by one pixel vertically. The gradient therefore spans slightly past the
    /// item while the painted area stays within it. The earlier clip is restored at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void PaintMenuSide(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, Rectangle bounds) {
      Graphics g = pa.Graphics;
      Region oldClip = g.Clip.Clone();
      g.SetClip(bounds);
      bounds.Inflate(0, 1);
      if(((button.MenuVisibility == QuasaVex.eMenuVisibility.VisibleIfRecentlyUsed)
        && (!button.RecentlyUsed))) {
        BackgroundFiller.FillGradientRectangle(g, bounds,
          pa.Colors.MenuUnusedSide, pa.Colors.MenuUnusedSide2,
          pa.Colors.MenuUnusedSideGradientAngle);
      } else {
        BackgroundFiller.FillGradientRectangle(g, bounds,
          pa.Colors.MenuSide, pa.Colors.MenuSide2,
          pa.Colors.MenuSideGradientAngle);
      }

      if((oldClip != null)) {
        g.Clip = oldClip;
      } else {
        g.ResetClip();
      }
    }

    /// <summary>
    /// Popup items get only the side strip, as wide as the image draw rect's Right and mirrored to
    /// the right edge for right-to-left. Toolbar items are filled with the item background (solid
    /// or gradient), or with the disabled background when no item background is set and the item is
    /// disabled. An expanded toolbar item that is enabled, or in design mode, then gets the
    /// expanded fill, border and shadow.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PaintButtonBackground(QuasaVex.ButtonItem button,
      QuasaVex.ItemPaintArgs pa, ButtonImage image) {
      Graphics g = pa.Graphics;
      bool isOnPopupMenu = IsPopupMenuItem(button, pa);
      Rectangle sideRect;
      if((isOnPopupMenu)) {
        sideRect = new Rectangle(button.DisplayRectangle.Left,
          button.DisplayRectangle.Top, button.GetImageDrawRect().Right, button.DisplayRectangle.Height);
        if((pa.RightToLeft)) {
          sideRect = new Rectangle(button.DisplayRectangle.Right
            - button.GetImageDrawRect().Right,
            button.DisplayRectangle.Top, button.GetImageDrawRect().Right,
            button.DisplayRectangle.Height);
        }

        this.PaintMenuSide(button, pa, sideRect);
      } else {
        if((!pa.Colors.ItemBackground.IsEmpty)) {
          if((pa.Colors.ItemBackground2.IsEmpty)) {
            SolidBrush solidBrush =
              new SolidBrush(pa.Colors.ItemBackground);
            try {
              g.FillRectangle(solidBrush, button.DisplayRectangle);
            } finally {
              if((solidBrush != null)) {
                solidBrush.Dispose();
              }
            }
          } else {
            LinearGradientBrush gradientBrush =
              GradientBrushFactory.CreateLinearBrush(button.DisplayRectangle,
              pa.Colors.ItemBackground, pa.Colors.ItemBackground2,
              pa.Colors.ItemBackgroundGradientAngle);
            try {
              g.FillRectangle(gradientBrush,
                button.DisplayRectangle);
            } finally {
              if((gradientBrush != null)) {
                gradientBrush.Dispose();
              }
            }
          }
        } else {
          if(((!ButtonItemRendererBase.IsItemEnabled(button, pa))
            && (!pa.Colors.ItemDisabledBackground.IsEmpty))) {
            SolidBrush solidBrush =
              new SolidBrush(pa.Colors.ItemDisabledBackground);
            try {
              g.FillRectangle(solidBrush, button.DisplayRectangle);
            } finally {
              if((solidBrush != null)) {
                solidBrush.Dispose();
              }
            }
          }
        }
      }

      Rectangle backRectangle = button.DisplayRectangle;
      if((ButtonItemRendererBase.IsItemEnabled(button, pa)
        || button.DesignMode)) {
        if((button.Expanded && (!isOnPopupMenu))) {
          if((pa.Colors.ItemExpandedBackground2.IsEmpty)) {
            // When a shadow color is set, the fill stops 2 pixels short of the right edge, leaving
            // room for the shadow strip drawn later.
            Rectangle fillRect = button.DisplayRectangle;
            if((!pa.Colors.ItemExpandedShadow.IsEmpty)) {
              fillRect.Width = fillRect.Width - 2;
            }

            SolidBrush solidBrush =
              new SolidBrush(pa.Colors.ItemExpandedBackground);
            try {
              g.FillRectangle(solidBrush, fillRect);
            } finally {
              if((solidBrush != null)) {
                solidBrush.Dispose();
              }
            }
          } else {
            LinearGradientBrush gradientBrush =
              GradientBrushFactory.CreateLinearBrush(new Rectangle(
              backRectangle.Left, backRectangle.Top,
              backRectangle.Width - 2, backRectangle.Height),
              pa.Colors.ItemExpandedBackground,
              pa.Colors.ItemExpandedBackground2,
              pa.Colors.ItemExpandedBackgroundGradientAngle);
            Rectangle fillRect = new Rectangle(backRectangle.Left,
              backRectangle.Top, backRectangle.Width, backRectangle.Height);
            if((!pa.Colors.ItemExpandedShadow.IsEmpty)) {
              fillRect.Width = fillRect.Width - 2;
            }

            g.FillRectangle(gradientBrush, fillRect);
            gradientBrush.Dispose();
          }

          // A horizontal item with the default popup side gets a 4-point border open at the
          // bottom: bottom-left, top-left, top-right, bottom-right. This way it joins the popup
          // opened below it. Every other case adds a fifth point back at bottom-left, which closes
          // the outline.
          Point[] points;
          if((((button.Orientation == QuasaVex.eOrientation.Horizontal)
            && (button.PopupSide == QuasaVex.ePopupSide.Default)))) {
            points = new Point[4];
          } else {
            points = new Point[5];
          }

          points[0].X = backRectangle.Left;
          points[0].Y = ((backRectangle.Top + backRectangle.Height) - 1);
          points[1].X = backRectangle.Left;
          points[1].Y = backRectangle.Top;
          if((button.Orientation == QuasaVex.eOrientation.Horizontal)) {
            if((!pa.Colors.ItemExpandedShadow.IsEmpty)) {
              // Example: back rectangle (0,0,40,22) with a shadow puts the right border at X 37,
              // and the shadow covers X 38 to 39 from Y 2 down.
              points[2].X = backRectangle.Left + backRectangle.Width - 3;
            } else {
              points[2].X = backRectangle.Right - 1;
            }
          } else {
            points[2].X = backRectangle.Left + backRectangle.Width - 1;
          }

          points[2].Y = backRectangle.Top;
          if((button.Orientation == QuasaVex.eOrientation.Horizontal)) {
            if((!pa.Colors.ItemExpandedShadow.IsEmpty)) {
              points[3].X = backRectangle.Left + backRectangle.Width - 3;
            } else {
              points[3].X = backRectangle.Right - 1;
            }
          } else {
            points[3].X = backRectangle.Left + backRectangle.Width - 1;
          }

          points[3].Y = ((backRectangle.Top + backRectangle.Height) - 1);
          if((((button.Orientation == QuasaVex.eOrientation.Vertical)
            || (button.PopupSide != QuasaVex.ePopupSide.Default)))) {
            points[4].X = backRectangle.Left;
            points[4].Y = ((backRectangle.Top + backRectangle.Height) - 1);
          }

          if((!pa.Colors.ItemExpandedBorder.IsEmpty)) {
            Pen pen = new Pen(pa.Colors.ItemExpandedBorder, 1);
            try {
              g.DrawLines(pen, points);
            } finally {
              if((pen != null)) {
                pen.Dispose();
              }
            }
          }

          // The shadow strip is 2 pixels wide along the right edge, starts 2 pixels below the top,
          // and is drawn only for horizontal items.
          if((((!pa.Colors.ItemExpandedShadow.IsEmpty)
            && (button.Orientation == QuasaVex.eOrientation.Horizontal)))) {
            SolidBrush shadowBrush =
              new SolidBrush(pa.Colors.ItemExpandedShadow);
            try {
              g.FillRectangle(shadowBrush, backRectangle.Left
                + backRectangle.Width - 2, backRectangle.Top + 2, 2,
                backRectangle.Height - 2);
            } finally {
              if((shadowBrush != null)) {
                shadowBrush.Dispose();
              }
            }
          }
        }
      }
    }
  }
}
