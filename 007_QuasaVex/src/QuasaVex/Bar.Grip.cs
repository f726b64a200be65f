/*
 * Paints the bar's grip area (a drag handle, a caption strip or a resize corner) inside BarBounds,
 * choosing the drawing by the grab handle style, the container's orientation and layout type,
 * whether theming is on and the active state. For each style it builds a RenderBarEventArgs and
 * passes it to OnPreRender before drawing, and skips the default drawing when the handler sets
 * Cancel. Colours come from the paint arguments' colour table unless the item container or the bar
 * overrides them. The two caption styles also lay out the caption buttons and may draw the caption
 * text, and they do so even when drawing was cancelled.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QuasaVex
{
	public partial class Bar
	{
        /// <summary>
        /// Draws into e.Graphics using the bar's current BarBounds, so those bounds must already be
        /// laid out when this runs. It keeps no state between calls except what the caption layout
        /// and pre-render handler may change.
        /// </summary>
        internal void PaintGrip(ItemPaintArgs e)
        {
            // With the None style nothing is drawn and no pre-render notification is raised.
            if(this.grabHandleStyle!=eGrabHandleStyle.None)
            {
                Rectangle bounds=Rectangle.Empty;
                // Theming replaces every handle style except the three caption styles and the
                // resize handle: when IsThemed is true, Single, Double, Stripe, the dot styles and
                // the rest are all drawn as one themed combo box part.
                if(this.grabHandleStyle!=eGrabHandleStyle.Caption && this.grabHandleStyle!=eGrabHandleStyle.CaptionTaskPane && this.grabHandleStyle!=eGrabHandleStyle.CaptionDotted && IsThemed && this.grabHandleStyle != eGrabHandleStyle.ResizeHandle)
                { 
                    // The combo box drop button part is reused as a themed grip. A horizontal bar
                    // gets a vertical strip using the drop button part, and a vertical bar gets a
                    // horizontal strip using the dropdown part.
                    ComboBoxRendering.ComboBoxRenderer renderer=GetComboBoxRenderer();
                    ComboBoxParts.ComboBoxPart part = ComboBoxParts.ComboBoxPart.DropButton;

                    // A vertical bar gets a strip 5 px tall across the top, inset 2 px. For
                    // example, BarBounds (10,20,100,30) gives (12,22,96,5).
                    if(this.itemContainer.Orientation==eOrientation.Vertical)
                    {
                        part=ComboBoxParts.ComboBoxPart.Dropdown;
                        bounds=new Rectangle
                            (
                                this.BarBounds.X+2,
                                this.BarBounds.Top+2,
                                this.BarBounds.Width-4,
                                5
                            );
                    }
                    else
                    {
                        // A horizontal bar gets a strip 5 px wide down the left edge. For example,
                        // BarBounds (10,20,100,30) gives (12,22,5,26).
                        bounds = new Rectangle
                            (
                                this.BarBounds.X+2,
                                this.BarBounds.Top+2,
                                5,
                                this.BarBounds.Height-4
                            );
                    }

                    // This branch is the only one that reads args.Bounds back after the
                    // notification, so a pre-render handler can move or resize the themed grip.
                    RenderBarEventArgs args = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.GrabHandle, bounds);
                    OnPreRender(args);
                    bounds = args.Bounds;

                    // Setting Cancel in the handler suppresses only this default drawing, so the
                    // handler is expected to have drawn the part itself.
                    if(!args.Cancel)
                        renderer.DrawBackground(e.Graphics,part,ComboBoxStates2.ComboBoxState.Normal,bounds);
                }
                else
                {
                    // The non-themed handles take their base colour from the colour table's bar
                    // background. A non-empty background colour on the item container overrides
                    // it. Light and dark shades are then derived from this colour.
                    Color backColor=e.Colors.BarBackground;
                    if(!this.itemContainer.m_BackgroundColor.IsEmpty)
                        backColor=this.itemContainer.m_BackgroundColor;
                    
                    // In every grip style below, the test "Horizontal and not a DockContainer"
                    // picks a vertical handle at the left edge. Any other case, including every
                    // dock container, gets a horizontal handle along the top.
                    switch (this.grabHandleStyle)
                    {
                        // Single is one raised 3D ridge 3 px thick, inset 2 px from the bar edges.
                        case eGrabHandleStyle.Single:
                            if (this.itemContainer.Orientation == eOrientation.Horizontal && this.itemContainer.LayoutType != eLayoutType.DockContainer)
                            {
                                bounds = new Rectangle(this.BarBounds.X + 2, this.BarBounds.Top + 2, 3, this.BarBounds.Height - 4);
                            
                                RenderBarEventArgs args = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.GrabHandle, bounds);
                                OnPreRender(args);

                                if (!args.Cancel)
                                    Drawing.GradientBrushFactory.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner, Border3DSide.All, backColor);
                            }
                            else
                            {
                                // Top-strip form, 3 px high across the width minus 4 px. For
                                // example, a width of 100 gives a ridge 96 px long.
                                bounds = new Rectangle(this.BarBounds.X + 2, this.BarBounds.Top + 2, this.BarBounds.Width - 4, 3);
                            
                                RenderBarEventArgs args = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.GrabHandle, bounds);
                                OnPreRender(args);

                                if (!args.Cancel)
                                    Drawing.GradientBrushFactory.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner, Border3DSide.All, backColor);
                            }

                            break;
                        // Double is two 3 px ridges side by side, inset only 1 px. The first ridge
                        // is drawn before OnPreRender is raised, so a cancelling handler
                        // suppresses only the second.
                        case eGrabHandleStyle.Double:
                            if (this.itemContainer.Orientation == eOrientation.Horizontal && this.itemContainer.LayoutType != eLayoutType.DockContainer)
                            {
                                bounds = new Rectangle(this.BarBounds.X + 1, this.BarBounds.Top + 1, 3, this.BarBounds.Height - 2);
                                Drawing.GradientBrushFactory.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner, Border3DSide.All, backColor);
                                // The offset of 3 places the second ridge directly beside the
                                // first. For example, ridges at X+1 and X+4 together cover X+1 to
                                // X+6.
                                bounds.Offset(3, 0);

                                RenderBarEventArgs args = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.GrabHandle, bounds);
                                OnPreRender(args);

                                if (!args.Cancel)
                                    Drawing.GradientBrushFactory.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner, Border3DSide.All, backColor);
                            }
                            else
                            {
                                // Top-strip form: two stacked horizontal ridges at Top+1 and
                                // Top+4.
                                bounds = new Rectangle(this.BarBounds.X + 1, this.BarBounds.Top + 1, this.BarBounds.Width - 2, 3);
                                Drawing.GradientBrushFactory.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner, Border3DSide.All, backColor);
                                bounds.Offset(0, 3);

                                RenderBarEventArgs args = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.GrabHandle, bounds);
                                OnPreRender(args);

                                if (!args.Cancel)
                                    Drawing.GradientBrushFactory.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner, Border3DSide.All, backColor);
                            }
                            break;
                        // DoubleThin is like Double, but each ridge is drawn with only its two
                        // long sides, giving thin parallel lines instead of boxes.
                        case eGrabHandleStyle.DoubleThin:
                            if (this.itemContainer.Orientation == eOrientation.Horizontal && this.itemContainer.LayoutType != eLayoutType.DockContainer)
                            {
                                bounds = new Rectangle(this.BarBounds.X + 1, this.BarBounds.Top + 2, 3, this.BarBounds.Height - 4);
                                Drawing.GradientBrushFactory.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner, Border3DSide.Left | Border3DSide.Right, backColor);
                                bounds.Offset(3, 0);

                                RenderBarEventArgs args = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.GrabHandle, bounds);
                                OnPreRender(args);

                                if (!args.Cancel)
                                    Drawing.GradientBrushFactory.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner, Border3DSide.Left | Border3DSide.Right, backColor);
                            }
                            else
                            {
                                // In the top-strip form each ridge is 2 px high with only its top
                                // and bottom edges drawn, and the second one starts 3 px lower.
                                bounds = new Rectangle(this.BarBounds.X + 2, this.BarBounds.Top + 1, this.BarBounds.Width - 4, 2);
                                Drawing.GradientBrushFactory.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner, Border3DSide.Top | Border3DSide.Bottom, backColor);
                                bounds.Offset(0, 3);

                                RenderBarEventArgs args = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.GrabHandle, bounds);
                                OnPreRender(args);

                                if (!args.Cancel)
                                    Drawing.GradientBrushFactory.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner, Border3DSide.Top | Border3DSide.Bottom, backColor);
                            }


                            break;
                        // DoubleFlat draws two plain 1 px lines in the dark shade of the
                        // background. The notification carries the whole BarBounds because the
                        // lines are not confined to a small rectangle.
                        case eGrabHandleStyle.DoubleFlat:
                            
                            RenderBarEventArgs flatArgs = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.GrabHandle, this.BarBounds);
                            OnPreRender(flatArgs);
                            

                            if (!flatArgs.Cancel)
                            {
                                Pen pen = new Pen(ControlPaint.Dark(backColor), 1.0f);
                                if(this.itemContainer.Orientation==eOrientation.Horizontal && this.itemContainer.LayoutType!=eLayoutType.DockContainer)
                                {
                                    e.Graphics.DrawLine(pen, this.BarBounds.X + 2, this.BarBounds.Top + 2, this.BarBounds.X + 2, this.BarBounds.Height-4);
                                    e.Graphics.DrawLine(pen, this.BarBounds.X + 5, this.BarBounds.Top + 2, this.BarBounds.X + 5, this.BarBounds.Height-4);
                                }
                                else
                                {
                                    e.Graphics.DrawLine(pen, this.BarBounds.X + 2, this.BarBounds.Top + 2, this.BarBounds.Width-4, this.BarBounds.Y + 2);
                                    e.Graphics.DrawLine(pen, this.BarBounds.X + 2, this.BarBounds.Top + 5, this.BarBounds.Width-4, this.BarBounds.Y + 5);

                                }
                                // The pen is created for each paint and disposed here because GDI+
                                // pens hold native resources.
                                pen.Dispose();
                                pen=null;
                            }
                            break;
                        // Dotted draws two rows (or columns) of embossed dots. Each dot is a 2x2
                        // dark square with a 1x1 light pixel at its top-left corner.
                        case eGrabHandleStyle.Dotted:

                            RenderBarEventArgs dottedArgs = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.GrabHandle, this.BarBounds);
                            OnPreRender(dottedArgs);
                            

                            if (!dottedArgs.Cancel)
                            {
                                Brush darkBrush = new SolidBrush(ControlPaint.Dark(backColor));
                                Brush lightBrush = new SolidBrush(ControlPaint.Light(backColor));

                                if (this.itemContainer.Orientation == eOrientation.Horizontal && this.itemContainer.LayoutType != eLayoutType.DockContainer)
                                {
                                    // Dots repeat every 4 px while i is below Height - 4. For
                                    // example, a height of 20 gives i = 0, 4, 8, 12, so four dot
                                    // pairs at Top+2 to Top+14, in columns X+1 and X+5.
                                    for (int i = 0; i < this.BarBounds.Height - 4; i += 4)
                                    {
                                        e.Graphics.FillRectangle(darkBrush, this.BarBounds.X + 1, this.BarBounds.Top + 2 + i, 2, 2);
                                        e.Graphics.FillRectangle(lightBrush, this.BarBounds.X + 1, this.BarBounds.Top + 2 + i, 1, 1);
                                        e.Graphics.FillRectangle(darkBrush, this.BarBounds.X + 5, this.BarBounds.Top + 2 + i, 2, 2);
                                        e.Graphics.FillRectangle(lightBrush, this.BarBounds.X + 5, this.BarBounds.Top + 2 + i, 1, 1);
                                    }
                                }
                                else
                                {
                                    // The top-strip form walks across the width in 4 px steps, in
                                    // rows at Y+1 and Y+5, but paints with the system ControlDark
                                    // and ControlLight brushes instead of the two brushes created
                                    // above.
                                    for (int i = 0; i < this.BarBounds.Width - 4; i += 4)
                                    {
                                        e.Graphics.FillRectangle(SystemBrushes.ControlDark, this.BarBounds.Left + 2 + i, this.BarBounds.Y + 1, 2, 2);
                                        e.Graphics.FillRectangle(SystemBrushes.ControlLight, this.BarBounds.Left + 2 + i, this.BarBounds.Y + 1, 1, 1);
                                        e.Graphics.FillRectangle(SystemBrushes.ControlDark, this.BarBounds.Left + 2 + i, this.BarBounds.Y + 5, 2, 2);
                                        e.Graphics.FillRectangle(SystemBrushes.ControlLight, this.BarBounds.Left + 2 + i, this.BarBounds.Y + 5, 1, 1);
                                    }
                                }
                                // Both brushes are disposed whichever orientation was drawn,
                                // because both were created before the orientation test.
                                darkBrush.Dispose();
                                lightBrush.Dispose();
                            }
                            break;
                        // Stripe draws a ladder of short raised ridges spaced 3 px apart.
                        case eGrabHandleStyle.Stripe:
                            
                            RenderBarEventArgs stripeArgs = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.GrabHandle, this.BarBounds);
                            OnPreRender(stripeArgs);

                            if (!stripeArgs.Cancel)
                            {
                                if (this.itemContainer.Orientation == eOrientation.Horizontal && this.itemContainer.LayoutType != eLayoutType.DockContainer)
                                {
                                    // Each ridge is 5x2 with only its top and bottom edges drawn.
                                    // For example, a height of 20 gives i = 0, 3, 6, 9, 12, 15,
                                    // which is six ridges from Top+2 to Top+17.
                                    for (int i = 0; i < this.BarBounds.Height - 4; i += 3)
                                        Drawing.GradientBrushFactory.DrawBorder3DRect(e.Graphics, this.BarBounds.X + 2, this.BarBounds.Top + i + 2, 5, 2, Border3DStyle.RaisedInner, Border3DSide.Top | Border3DSide.Bottom, backColor);
                                }
                                else
                                {
                                    // Top-strip form: 2x5 ridges with their left and right edges
                                    // drawn, stepping 3 px across the width minus 4.
                                    for (int i = 0; i < this.BarBounds.Width - 4; i += 3)
                                        Drawing.GradientBrushFactory.DrawBorder3DRect(e.Graphics, this.BarBounds.Left + i + 2, this.BarBounds.Y + 2, 2, 5, Border3DStyle.RaisedInner, Border3DSide.Left | Border3DSide.Right, backColor);
                                }
                            }

                            break;
                        // StripeFlat draws flat 1 px ticks in the colour table's stripe colour,
                        // every 2 px.
                        case eGrabHandleStyle.StripeFlat:
                            
                            RenderBarEventArgs stripeFlatArgs = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.GrabHandle, this.BarBounds);
                            OnPreRender(stripeFlatArgs);
                            

                            if (!stripeFlatArgs.Cancel)
                            {
                                Pen pen = new Pen(e.Colors.BarStripeColor, 1.0f);

                                if (this.itemContainer.Orientation == eOrientation.Horizontal && this.itemContainer.LayoutType != eLayoutType.DockContainer)
                                {
                                    // Left-edge form: short horizontal ticks from X+3 to X+5,
                                    // starting at i = 2 and ending while i < Height - 6. For
                                    // example, a height of 20 gives i = 2, 4, ..., 12, which is
                                    // six ticks at Top+5 to Top+15.
                                    for (int i = 2; i < this.BarBounds.Height - 6; i = i + 2)
                                        e.Graphics.DrawLine(pen, this.BarBounds.X + 3, this.BarBounds.Top + i + 3, this.BarBounds.X + 5, this.BarBounds.Top + i + 3);
                                }
                                else
                                {
                                    // Top-strip form: vertical ticks from Y+2 to Y+5, starting at
                                    // i = 1, so the first tick falls at Left+4.
                                    for (int i = 1; i < this.BarBounds.Width - 6; i = i + 2)
                                        e.Graphics.DrawLine(pen, this.BarBounds.Left + i + 3, this.BarBounds.Y + 2, this.BarBounds.Left + i + 3, this.BarBounds.Y + 5);
                                }
                                pen.Dispose();
                            }

                            
                            break;
                        // The two task-pane caption styles share this branch. Both fill the whole
                        // bar and draw a dot column at the left. Only CaptionDotted goes on to
                        // draw the caption text.
                        case eGrabHandleStyle.CaptionTaskPane:
                        case eGrabHandleStyle.CaptionDotted:
                            Rectangle taskPaneRect = this.BarBounds;
                            Brush backBrush = null;

                            // The notification uses the Caption part, not GrabHandle, so handlers
                            // can tell caption painting apart from grip painting.
                            RenderBarEventArgs taskPaneArgs = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.Caption, this.BarBounds);
                            OnPreRender(taskPaneArgs);
                            

                            if (!taskPaneArgs.Cancel)
                            {

                                // A floating bar is filled with the caption gradient colours. A
                                // docked bar is filled with the ordinary bar background instead.
                                if (this.barState == eBarState.Floating)
                                {
                                    Drawing.BackgroundFiller.FillRectangle(e.Graphics, taskPaneRect, e.Colors.BarCaptionBackground, e.Colors.BarCaptionBackground2, e.Colors.BarCaptionBackgroundGradientAngle);
                            
                                }
                                else
                                {
                                    // Precedence for a docked bar: an explicit CaptionBackColor
                                    // wins first. Next, if there is no second background colour, a
                                    // solid fill is used. Otherwise the fill is a gradient from
                                    // BarBackground to BarBackground2.
                                    if (!this.CaptionBackColor.IsEmpty)
                                        backBrush = new SolidBrush(this.CaptionBackColor);
                                    else if (e.Colors.BarBackground2.IsEmpty)
                                    {
                                        // An active CaptionDotted bar uses the caption background
                                        // colour, so the active pane stands out. Inactive bars and
                                        // task-pane bars use the plain bar background.
                                        if(IsActive && this.grabHandleStyle == eGrabHandleStyle.CaptionDotted)
                                            backBrush = new SolidBrush(e.Colors.BarCaptionBackground);
                                        else
                                            backBrush = new SolidBrush(e.Colors.BarBackground);
                                    }
                                    else
                                        backBrush = Drawing.GradientBrushFactory.CreateLinearBrush(taskPaneRect, e.Colors.BarBackground, e.Colors.BarBackground2, e.Colors.BarBackgroundGradientAngle);

                                    e.Graphics.FillRectangle(backBrush, taskPaneRect);
                                    // The brush is disposed straight after the fill because each
                                    // branch above created a new one.
                                    backBrush.Dispose();
                                    backBrush=null;

                                }

                                Brush darkBrush = null;

                                // The light shade is computed from backColor before the stripe
                                // colour can replace it, so the highlight always follows the
                                // background.
                                Brush lightBrush = new SolidBrush(ControlPaint.Light(backColor));

                                // A non-empty stripe colour in the colour table becomes the dark
                                // dot colour. Without one, the dark dot is a darkened background.
                                if(!e.Colors.BarStripeColor.IsEmpty)
                                {
                                    backColor=e.Colors.BarStripeColor;
                                    darkBrush = new SolidBrush(backColor);
                                }
                                else
                                    darkBrush=new SolidBrush(ControlPaint.Dark(backColor));

                                int top=this.BarBounds.Top + 4;
                                int left=this.BarBounds.Left + 4;

                                // One column of dots at Left+4, stepping 5 px from Top+4 while i
                                // <= Bottom - 4. For example, Top 0 and Bottom 30 give dots at 4,
                                // 9, 14, 19 and 24. Each dot is a 2x2 dark square over a light
                                // square offset by 1 px.
                                for (int i = top; i <= this.BarBounds.Bottom - 4; i += 5)
                                {
                                    e.Graphics.FillRectangle(lightBrush, left + 1, i+1, 2, 2);
                                    e.Graphics.FillRectangle(darkBrush, left, i, 2, 2);
                                }
                                if(lightBrush!=null)
                                    lightBrush.Dispose();
                                if(darkBrush!=null)
                                    darkBrush.Dispose();

                            }


                            // The next 8 px hold the dot column, so the caption area starts after
                            // them. The area is then shrunk by 1 px on each side.
                            taskPaneRect.X += 8;
                            taskPaneRect.Width -= 8;
                        
                            taskPaneRect.Inflate(-1, -1);

                            // The rectangle is passed by ref, so whatever LayoutCaptionButtons
                            // leaves in it is the area handed to the caption text. This runs even
                            // when the pre-render handler cancelled the drawing.
                            LayoutCaptionButtons(e, ref taskPaneRect);

                            if (this.grabHandleStyle == eGrabHandleStyle.CaptionDotted)
                                PaintCaptionText(e, taskPaneRect);
                            break;
                        // Caption draws a full title-bar style background, then the caption
                        // buttons and the caption text.
                        case eGrabHandleStyle.Caption:
                            Rectangle captionRect = this.BarBounds;
                            
                            RenderBarEventArgs captionArgs = new RenderBarEventArgs(this,e.Graphics, eBarRenderPart.Caption, this.BarBounds);
                            OnPreRender(captionArgs);

                            if (!captionArgs.Cancel)
                            {
                                ControlRendering.ControlRenderer captionRenderer = null;
                                CaptionParts.CaptionButtonKind buttonKind = CaptionParts.CaptionButtonKind.Default;
                                CaptionStates.CaptionButtonState buttonState = CaptionStates.CaptionButtonState.Normal;
                                // The themed caption renderer is fetched only when
                                // UseThemedButtons is true. The themed background call further
                                // down sits behind the same test.
                                if (UseThemedButtons())
                                    captionRenderer = GetControlRenderer();

                                // Without a border the caption is narrowed by 1 px on each side
                                // horizontally, while its height stays the same.
                                if (this.borderType == eBorderType.None)
                                    captionRect.Inflate(-1, 0);

                                // An explicit captionBackColor replaces every style-dependent fill
                                // below with one solid fill.
                                if (this.captionBackColor.IsEmpty)
                                {

                                    // For this bar style the caption uses the system active and
                                    // inactive caption brushes, chosen by IsActive.
                                    if (this.Style == eDotNetBarStyle.Office2000)
                                    {
                                        if(IsActive)
                                            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, captionRect);
                                        else
                                            e.Graphics.FillRectangle(SystemBrushes.InactiveCaption, captionRect);
                                    }
                                    else if (UseThemedButtons())
                                    {
                                        // The themed caption background is drawn in the Active
                                        // state only for an active bar, and in Normal otherwise.
                                        if (IsActive)
                                            buttonState = CaptionStates.CaptionButtonState.Active;
                                        captionRenderer.DrawBackground(e.Graphics, buttonKind, buttonState, captionRect);
                                    }
                                    else
                                    {
                                        // The active caption is a solid fill when no second colour
                                        // is set, otherwise a gradient using the colour table's
                                        // angle. The linear brush is disposed by the using block.
                                        if (IsActive)
                                        {
                                            if (e.Colors.BarCaptionBackground2.IsEmpty)
                                                Drawing.BackgroundFiller.FillRectangle(e.Graphics, captionRect, e.Colors.BarCaptionBackground);
                                            else
                                            {
                                                using (LinearGradientBrush activeBrush = Drawing.GradientBrushFactory.CreateLinearBrush(captionRect, e.Colors.BarCaptionBackground, e.Colors.BarCaptionBackground2, e.Colors.BarCaptionBackgroundGradientAngle))
                                                    e.Graphics.FillRectangle(activeBrush, captionRect);
                                            }
                                        }
                                        else
                                        {
                                            // An inactive caption follows the same
                                            // solid-or-gradient rule using the inactive colours.
                                            if (e.Colors.BarCaptionInactiveBackground2.IsEmpty)
                                                Drawing.BackgroundFiller.FillRectangle(e.Graphics, captionRect, e.Colors.BarCaptionInactiveBackground);
                                            else
                                            {
                                                using (LinearGradientBrush inactiveBrush = Drawing.GradientBrushFactory.CreateLinearBrush(captionRect, e.Colors.BarCaptionInactiveBackground, e.Colors.BarCaptionInactiveBackground2, e.Colors.BarCaptionInactiveBackgroundGradientAngle))
                                                    e.Graphics.FillRectangle(inactiveBrush, captionRect);
                                            }
                                            // Except for the one eDotNetBarStyle value tested
                                            // here, an inactive caption gets a 1 px outline in the
                                            // active caption colour. Each side stops one pixel
                                            // short of the corners, so the four corner pixels stay
                                            // unpainted.
                                            if(this.Style != eDotNetBarStyle.VS2005)
                                            {
                                                Pen borderPen = new Pen(e.Colors.BarCaptionBackground, 1);
                                                e.Graphics.DrawLine(borderPen, captionRect.X + 1, captionRect.Y, captionRect.Right - 2, captionRect.Y);
                                                e.Graphics.DrawLine(borderPen, captionRect.X + 1, captionRect.Bottom-1, captionRect.Right - 2, captionRect.Bottom-1);
                                                e.Graphics.DrawLine(borderPen, captionRect.X, captionRect.Y+1, captionRect.X, captionRect.Bottom-2);
                                                e.Graphics.DrawLine(borderPen, captionRect.Right-1, captionRect.Y+1, captionRect.Right-1, captionRect.Bottom-2);
                                                borderPen.Dispose();
                                            }
                                        }
                                    }
                                }
                                else
                                    Drawing.BackgroundFiller.FillRectangle(e.Graphics, captionRect, this.captionBackColor);
                            }
                            // Button layout and caption text always use a rectangle 1 px smaller
                            // all round than the painted caption, whether or not drawing was
                            // cancelled.
                            captionRect.Inflate(-1, -1);

                            LayoutCaptionButtons(e, ref captionRect);

                            PaintCaptionText(e, captionRect);
                            break;
                        // ResizeHandle draws a triangular grip of dots in the bar's bottom corner,
                        // using the ResizeHandle render part.
                        case eGrabHandleStyle.ResizeHandle:
                            RenderBarEventArgs resizeArgs = new RenderBarEventArgs(this, e.Graphics, eBarRenderPart.ResizeHandle, this.BarBounds);
                            OnPreRender(resizeArgs);

                            if (!resizeArgs.Cancel)
                            {
                                // When the containing form is maximized, break leaves the switch
                                // at once, so no resize grip is drawn.
                                Form form = FindForm();
                                if (form != null && form.WindowState == FormWindowState.Maximized)
                                    break;

                                // direction multiplies every horizontal offset, so the same
                                // drawing code mirrors the grip towards the left edge for
                                // right-to-left layouts.
                                int direction = 1;
                                
                                Point corner = new Point(this.ClientRectangle.Right, this.ClientRectangle.Bottom);
                                // In right-to-left mode the corner is the bottom-left point,
                                // raised by 2 px. Offsets of the form X - n * -1 then grow
                                // rightward from 0.
                                if (this.RightToLeft == RightToLeft.Yes)
                                {
                                    direction = -1;
                                    corner = new Point(0, this.ClientRectangle.Bottom - 2);
                                }
                                
                                // The first pass draws very light highlight ticks at each dot
                                // position. Rows 2, 6 and 10 px up from the corner have three, two
                                // and one dots, which together form a triangle.
                                Pen pen = new Pen(ControlPaint.LightLight(backColor), 1f);
                                e.Graphics.DrawLine(pen, corner.X - 2 * direction, corner.Y - 2, corner.X - 3 * direction, corner.Y - 2);
                                e.Graphics.DrawLine(pen, corner.X - 6 * direction, corner.Y - 2, corner.X - 7 * direction, corner.Y - 2);
                                e.Graphics.DrawLine(pen, corner.X - GrabWidth * direction, corner.Y - 2, corner.X - CloseButtonInset * direction, corner.Y - 2);

                                e.Graphics.DrawLine(pen, corner.X - 2 * direction, corner.Y - 2, corner.X - 2 * direction, corner.Y - 3);
                                e.Graphics.DrawLine(pen, corner.X - 6 * direction, corner.Y - 2, corner.X - 6 * direction, corner.Y - 3);
                                e.Graphics.DrawLine(pen, corner.X - GrabWidth * direction, corner.Y - 2, corner.X - GrabWidth * direction, corner.Y - 3);

                                e.Graphics.DrawLine(pen, corner.X - 2 * direction, corner.Y - 6, corner.X - 3 * direction, corner.Y - 6);
                                e.Graphics.DrawLine(pen, corner.X - 6 * direction, corner.Y - 6, corner.X - 7 * direction, corner.Y - 6);

                                e.Graphics.DrawLine(pen, corner.X - 2 * direction, corner.Y - 6, corner.X - 2 * direction, corner.Y - 7);
                                e.Graphics.DrawLine(pen, corner.X - 6 * direction, corner.Y - 6, corner.X - 6 * direction, corner.Y - 7);

                                e.Graphics.DrawLine(pen, corner.X - 2 * direction, corner.Y - 10, corner.X - 3 * direction, corner.Y - 10);
                                e.Graphics.DrawLine(pen, corner.X - 2 * direction, corner.Y - GrabWidth, corner.X - 2 * direction, corner.Y - CloseButtonInset);
                                // The second pass draws the dark dots in the stripe colour, one
                                // position off from each highlight. A DrawRectangle of size 1x1
                                // covers a 2x2 pixel block in GDI+.
                                pen = new Pen(e.Colors.BarStripeColor, 1f);

                                e.Graphics.DrawRectangle(pen,corner.X - 4 * direction, corner.Y - 4, 1, 1);
                                e.Graphics.DrawRectangle(pen,corner.X - 8 * direction, corner.Y - 4, 1, 1);
                                e.Graphics.DrawRectangle(pen,corner.X - ExpandButtonWidth * direction, corner.Y - 4, 1, 1);
                                e.Graphics.DrawRectangle(pen, corner.X - 4 * direction, corner.Y - 8, 1, 1);
                                e.Graphics.DrawRectangle(pen,corner.X - 8 * direction, corner.Y - 8, 1, 1);
                                e.Graphics.DrawRectangle(pen,corner.X - 4 * direction, corner.Y - ExpandButtonWidth, 1, 1);
                                pen.Dispose();
                                pen = null;
                            }
                            break;
                        // These two styles draw the embossed dot grip: either a line of dots
                        // centred in the bar, or a single dot in the middle.
                        case eGrabHandleStyle.Office2003:
                        case eGrabHandleStyle.Office2003SingleDot:
                            RenderBarEventArgs office2003Args = new RenderBarEventArgs(this, e.Graphics, eBarRenderPart.GrabHandle, this.BarBounds);
                            OnPreRender(office2003Args);
                            if (!office2003Args.Cancel)
                            {
                                // Default placement is a column of dots centred horizontally and
                                // starting 4 px from the top. For example, a width of 9 gives x =
                                // Left + 3.
                                int x = this.BarBounds.Left + (this.BarBounds.Width - 3) / 2;
                                int y = this.BarBounds.Top + 4;

                                // The single-dot variant centres both ways. For example, a 9x25
                                // bar gives x = Left+3 and y = Top+11.
                                if (this.grabHandleStyle == eGrabHandleStyle.Office2003SingleDot)
                                {
                                    x = this.BarBounds.Left + (this.BarBounds.Width - 3) / 2;
                                    y = this.BarBounds.Top + (this.BarBounds.Height - 3) / 2;
                                }
                                else
                                {
                                    // A vertical bar turns the column into a row that starts 4 px
                                    // from the left and is centred vertically.
                                    if (this.itemContainer.Orientation == eOrientation.Vertical)
                                    {
                                        x = this.BarBounds.Left + 4;
                                        y = this.BarBounds.Top + (this.BarBounds.Height - 3) / 2;
                                    }
                                }

                                Brush darkBrush=null;

                                Brush lightBrush = new SolidBrush(ControlPaint.Light(backColor));

                                // As in the caption case, the stripe colour, when set, replaces
                                // the darkened background for the dark dots.
                                if(!e.Colors.BarStripeColor.IsEmpty)
                                {
                                    backColor=e.Colors.BarStripeColor;
                                    darkBrush = new SolidBrush(backColor);
                                }
                                else
                                    darkBrush=new SolidBrush(ControlPaint.Dark(backColor));

                                if(this.grabHandleStyle == eGrabHandleStyle.Office2003SingleDot)
                                {
                                    e.Graphics.FillRectangle(lightBrush, x + 1, y + 1, 2, 2);
                                    e.Graphics.FillRectangle(darkBrush, x, y, 2, 2);
                                }
                                else if (this.itemContainer.Orientation == eOrientation.Vertical)
                                {
                                    // The row steps 5 px from x while i <= Right - 4. Each step
                                    // draws a light 2x2 square 1 px down-right and then the dark
                                    // 2x2 square at i.
                                    for (int i = x; i <= this.BarBounds.Right - 4; i += 5)
                                    {
                                        e.Graphics.FillRectangle(lightBrush, i + 1, y + 1, 2, 2);
                                        e.Graphics.FillRectangle(darkBrush, i, y, 2, 2);
                                    }
                                }
                                else
                                {
                                    // The column steps 5 px from y to Bottom - 4. For example, Top
                                    // 0 and Bottom 30 give dots at y = 4, 9, 14, 19 and 24.
                                    for (int i = y; i <= this.BarBounds.Bottom - 4; i += 5)
                                    {
                                        e.Graphics.FillRectangle(lightBrush, x + 1, i + 1, 2, 2);
                                        e.Graphics.FillRectangle(darkBrush, x, i, 2, 2);
                                    }
                                }
                                // Both brushes are always created in this branch, so both are
                                // disposed without null checks.
                                darkBrush.Dispose();
                                lightBrush.Dispose();
                            }
                            break;
                    }
                }
            }
        }
	}
}
