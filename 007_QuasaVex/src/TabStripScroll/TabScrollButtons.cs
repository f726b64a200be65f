/*
 * Draws a small previous, next and close button group inside a tab strip's scroll area and turns
 * mouse input over it into PreviousClicked, NextClicked and CloseClicked events. Each button has a
 * None, Hot or Down state. The mouse handlers set these states and invalidate the owner, and Paint
 * reads them to draw highlights. Paint also computes the button hit rectangles, so ScrollArea must
 * be set and a paint must run before any handler can hit a button. Clicks fire on left mouse up.
 * Holding a scroll button with auto-repeat on starts a timer that raises the scroll event on each
 * tick until release, StopScrolling or disabling a button. The mouse wheel raises the scroll
 * events directly.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QuasaVex;

namespace TabStripScroll
{
    #region TabScrollButtons
    internal class TabScrollButtons
    {
        #region Internal Implementation

        /// <summary>
        /// An empty ScrollArea means no buttons are laid out; Paint and the move, down, up and
        /// leave handlers all return early in that case.
        /// </summary>
        public Rectangle ScrollArea = Rectangle.Empty;
        /// <summary>
        /// These three hit rectangles are assigned only inside Paint, so they hold the layout of
        /// the last paint and stay empty, matching nothing, before the first one.
        /// </summary>
        private Rectangle m_CloseBoxRect = Rectangle.Empty;
        private Rectangle m_NextBoxRect = Rectangle.Empty;
        private Rectangle m_PreviousBoxRect = Rectangle.Empty;
        /// <summary>
        /// The width reserved for the button group is 43 with the close button and 32 without it,
        /// and SetCloseButtonVisible keeps it in step.
        /// </summary>
        public int ButtonAreaSize = 43;
        private bool m_PreviousButtonEnabled = true;
        private bool m_NextButtonEnabled = true;
        private bool m_CloseButtonVisible = true;

        public event EventHandler PreviousClicked;
        public event EventHandler NextClicked;
        public event EventHandler CloseClicked;

        /// <summary>
        /// HandleMouseMove clears all three states before marking the button under the pointer, so
        /// after a move at most one of them is not None.
        /// </summary>
        private eMouseState m_CloseState = eMouseState.None;
        private eMouseState m_PreviousState = eMouseState.None;
        private eMouseState m_NextState = eMouseState.None;

        /// <summary>
        /// The owner supplies the colour scheme, style, alignment, selected tab and auto-repeat
        /// settings, and receives every invalidation.
        /// </summary>
        private TabStrip m_TabStrip = null;
        protected QuasaVex.ToolTip ScrollToolTip ;

		/// <summary>
		/// The timer is created on the first auto-repeat press; ClearFlags stops, disposes and
		/// nulls it, so the next press builds a new one.
		/// </summary>
		private Timer m_AutoRepeatTimer = null;
		/// <summary>
		/// Mouse down sets at most one of these two direction flags, and the tick handler reads
		/// them to choose which event to raise.
		/// </summary>
		private bool m_ForwardRepeat = false;
		private bool m_BackwardRepeat = false;

        public bool ScrollingEnabled = true;
        #endregion

		/// <summary>
		/// Creates new instance of the class.
		/// </summary>
        public TabScrollButtons(TabStrip tabStrip)
        {
			ScrollArea=Rectangle.Empty;
			m_CloseBoxRect = Rectangle.Empty;
			m_NextBoxRect = Rectangle.Empty;
			m_PreviousBoxRect = Rectangle.Empty;
			ButtonAreaSize = 43;
			m_PreviousButtonEnabled = true;
			m_NextButtonEnabled = true;
			m_CloseButtonVisible = true;
			m_CloseState = eMouseState.None;
			m_PreviousState = eMouseState.None;
			m_NextState = eMouseState.None;
			m_TabStrip = null;
			ScrollToolTip = null;
			m_AutoRepeatTimer = null;
			m_BackwardRepeat =false;
			m_ForwardRepeat = false;
            ScrollingEnabled = true;
            // Paint and the mouse handlers dereference the owner without a null check, so the
            // instance needs a non-null tab strip before any of them runs.
            m_TabStrip = tabStrip;
        }

        /// <summary>
        /// This ends auto-repeat without touching the button states or repainting.
        /// </summary>
        public void StopScrolling()
        {
            ClearFlags();
        }

        #region Public Properties
        public bool IsCloseButtonVisible()
        {
            return m_CloseButtonVisible;
        }

        /// <summary>
        /// This does not invalidate anything or change ScrollArea, so the new size and the presence
        /// of the close glyph show only after the next layout and paint.
        /// </summary>
        public void SetCloseButtonVisible(bool visible)
        {
            m_CloseButtonVisible = visible;
            if (m_CloseButtonVisible)
                ButtonAreaSize = 43;
            else
                ButtonAreaSize = 32;
        }

		/// <summary>
		/// Returns the rectangle from the last Paint, which is empty if no paint has run yet.
		/// </summary>
		public Rectangle GetNextButtonBounds()
		{
			return m_NextBoxRect;
		}

		public Rectangle GetPreviousButtonBounds()
		{
			return m_PreviousBoxRect;
		}
        #endregion

	    /// <summary>
	    /// This clears both direction flags together, so disabling either scroll button also stops
	    /// a repeat running in the other direction.
	    /// </summary>
	    private void ClearFlags()
		{
			m_BackwardRepeat=false;
			m_ForwardRepeat=false;
			if(m_AutoRepeatTimer!=null)
			{
				m_AutoRepeatTimer.Stop();
				m_AutoRepeatTimer.Enabled=false;
				m_AutoRepeatTimer.Dispose();
				m_AutoRepeatTimer=null;
			}
		}

        public bool IsNextButtonEnabled()
		{
			return m_NextButtonEnabled;
		}

        /// <summary>
        /// Setting the current value does nothing. Changing it to false stops any held auto-repeat
        /// at once, so the timer stops raising events for a disabled direction. Nothing is
        /// repainted here.
        /// </summary>
        public void SetNextButtonEnabled(bool value)
		{
			if(m_NextButtonEnabled!=value)
			{
				m_NextButtonEnabled=value;
                if (m_NextButtonEnabled == false)
					ClearFlags();
			}
		}

        public bool IsPreviousButtonEnabled()
		{
			return m_PreviousButtonEnabled;
		}

        /// <summary>
        /// This mirrors SetNextButtonEnabled: only a change to disabled calls ClearFlags.
        /// </summary>
        public void SetPreviousButtonEnabled(bool value)
		{
			if(m_PreviousButtonEnabled!=value)
			{
				m_PreviousButtonEnabled=value;
                if (m_PreviousButtonEnabled == false)
					ClearFlags();
			}
		}

        #region Forward implementation of MOUSE events
        /// <summary>
        /// The tooltip is removed even when no scroll area exists. A repaint happens only if some
        /// button was lit.
        /// </summary>
        public void HandleMouseLeave()
        {
			KillToolTip();
			if (ScrollArea.IsEmpty)
				return;

			if (m_CloseState != eMouseState.None || m_PreviousState != eMouseState.None || m_NextState != eMouseState.None)
			{
				ResetMouseState();
				m_TabStrip.Invalidate(ScrollArea, false);
			}
        }

        public void ClearToolTip()
        {
			KillToolTip();
        }

        /// <summary>
        /// The state is rebuilt on every move. Everything is reset, then the button under the
        /// pointer becomes Down if the left button is held, otherwise Hot. Disabled scroll buttons
        /// and a close button with no selected tab stay None and are not lit.
        /// </summary>
        public void HandleMouseMove(MouseEventArgs eventDetail)
        {
			if (ScrollArea.IsEmpty)
				return;

			bool changed = false;
			if (m_CloseState != eMouseState.None || m_PreviousState != eMouseState.None || m_NextState != eMouseState.None)
			{
				ResetMouseState();
				changed = true;
			}

			// The states are already cleared at this point, so leaving the area repaints only when
			// something had been lit.
			if (!ScrollArea.Contains(eventDetail.X, eventDetail.Y))
			{
				if (changed)
					m_TabStrip.Invalidate(ScrollArea, false);
				return;
			}

			// The close, previous and next rectangles are tested in that order, and the first one
			// that contains the point decides the state.
			if (m_CloseBoxRect.Contains(eventDetail.X, eventDetail.Y))
            {
				if(this.IsCloseButtonVisible() && m_TabStrip.SelectedTab != null)
				{
					if (eventDetail.Button == MouseButtons.Left)
						m_CloseState = eMouseState.Down;
					else
						m_CloseState = eMouseState.Hot;
					changed = true;
				}
			}
			else if(m_PreviousBoxRect.Contains(eventDetail.X,eventDetail.Y))
			{
				if(this.IsPreviousButtonEnabled())
				{
					if (eventDetail.Button == MouseButtons.Left)
						m_PreviousState = eMouseState.Down;
					else
						m_PreviousState = eMouseState.Hot;
					changed = true;
				}
			}
			else if(m_NextBoxRect.Contains(eventDetail.X,eventDetail.Y))
			{
                if (this.IsNextButtonEnabled())
				{
					if (eventDetail.Button == MouseButtons.Left)
						m_NextState = eMouseState.Down;
					else
						m_NextState = eMouseState.Hot;
					changed = true;
				}
			}

			if (changed)
			{
				// Inflate(2,2) grows each side by 2 pixels. For example, ScrollArea (100,0,43,20)
				// is invalidated as (98,-2,47,24).
				Rectangle r = ScrollArea;
				r.Inflate(2,2);
				m_TabStrip.Invalidate(r,false);
			}
        }

        /// <summary>
        /// No event fires on press; the click is raised on mouse up. With auto-repeat on, the first
        /// repeated event comes one timer interval after the press. Other button states are not
        /// cleared here, so a state that is Hot from an earlier move also triggers the repaint
        /// below.
        /// </summary>
        public void HandleMouseDown(MouseEventArgs e)
		{
			bool shouldUpdate;
			if (e.Button != MouseButtons.Left) 
				return; // ignore everything else...
			if (ScrollArea.IsEmpty) 
				return; // no rects calced or visible...
			
			if (this.IsCloseButtonVisible() && m_CloseBoxRect.Contains(e.X, e.Y) && m_TabStrip.SelectedTab != null)
			{
				m_CloseState = eMouseState.Down;
			}
			else if (this.IsPreviousButtonEnabled() && m_PreviousBoxRect.Contains(e.X, e.Y))
			{
				m_PreviousState = eMouseState.Down;

				#region AutoRepeat
				if(m_TabStrip.TabScrollAutoRepeat==true)
				{
					m_BackwardRepeat = true;
					m_ForwardRepeat = false;

					if(m_AutoRepeatTimer==null)
						m_AutoRepeatTimer = new Timer();

					// The interval is read on each press, so a changed TabScrollRepeatInterval
					// takes effect at the next press. The Windows Forms timer throws if it is
					// given a value below 1.
					m_AutoRepeatTimer.Interval=m_TabStrip.TabScrollRepeatInterval;
					m_AutoRepeatTimer.Tick+=new System.EventHandler(m_AutoRepeatTimer_Tick);
					m_AutoRepeatTimer.Start();
				}
				#endregion
			}
			else if (this.IsNextButtonEnabled() && m_NextBoxRect.Contains(e.X,e.Y))
			{
				m_NextState = eMouseState.Down;

				#region AutoRepeat
				if(m_TabStrip.TabScrollAutoRepeat==true)
				{
					m_ForwardRepeat = true;
					m_BackwardRepeat = false;

					if(m_AutoRepeatTimer==null)
						m_AutoRepeatTimer = new Timer();

					m_AutoRepeatTimer.Interval = m_TabStrip.TabScrollRepeatInterval;
					m_AutoRepeatTimer.Tick+=new System.EventHandler(m_AutoRepeatTimer_Tick);
					m_AutoRepeatTimer.Start();
				}
				#endregion
			}

			// update on mouse down . . .
			shouldUpdate = m_CloseState != eMouseState.None 
				|| m_PreviousState != eMouseState.None 
				|| m_NextState != eMouseState.None ;
				
			if (shouldUpdate)
				m_TabStrip.Invalidate(ScrollArea,false);

		}

   		/// <summary>
   		/// Backward is tested before forward. If neither flag is set, the timer is only stopped,
   		/// not disposed, and ClearFlags still disposes it later.
   		/// </summary>
   		private void m_AutoRepeatTimer_Tick(object sender, System.EventArgs e)
		{
			if(m_BackwardRepeat)
			{
				if(PreviousClicked!=null)
					PreviousClicked(this, new EventArgs());
			}
			else if(m_ForwardRepeat)
			{
				if(NextClicked!=null)
					NextClicked(this, new EventArgs());
			}
			else
			{
				if(m_AutoRepeatTimer!=null)
					m_AutoRepeatTimer.Stop();
			}
		}

        /// <summary>
        /// ClearFlags runs before the button and area checks, so auto-repeat ends on any release,
        /// including a right-button release or one outside the area. A click event is raised only
        /// when the button under the release point is in the Down state at that moment. Both
        /// HandleMouseDown and a left-held HandleMouseMove set that state.
        /// </summary>
        public void HandleMouseUp(MouseEventArgs eventDetail)
        {
			// Decide if we need to kill the auto-repeat timer . . .
            ClearFlags();

			// Ignore if it's not the left clicked . . .
			if(eventDetail.Button!=MouseButtons.Left) return;
			// Ignore if there is no scroll area . . .
			if (ScrollArea.IsEmpty) return;

			// This is read before ResetMouseState so that clearing a pressed state still causes a
			// repaint.
			bool shouldUpdate=false;
			if (m_CloseState != eMouseState.None || m_PreviousState != eMouseState.None || m_NextState != eMouseState.None)
				shouldUpdate = true;

			if(this.IsCloseButtonVisible() && m_CloseBoxRect.Contains(eventDetail.X,eventDetail.Y) && m_TabStrip.SelectedTab != null)
			{
				// Run the event handler only if the button was pressed.
				if(m_CloseState==eMouseState.Down && CloseClicked!=null)
					CloseClicked(this, new EventArgs());

				// Closing resets everything to None, whereas a scroll release below leaves that
				// button Hot because the pointer is still over it.
				ResetMouseState();
			}
			else if(this.IsPreviousButtonEnabled() && m_PreviousBoxRect.Contains(eventDetail.X,eventDetail.Y))
			{
				// Run the event handler only if the button was pressed.
				if(m_PreviousState==eMouseState.Down && PreviousClicked!=null)
					PreviousClicked(this, new EventArgs());

				ResetMouseState();
				m_PreviousState = eMouseState.Hot;
			}
			else if (this.IsNextButtonEnabled() && m_NextBoxRect.Contains(eventDetail.X,eventDetail.Y))
			{
				// Run the event handler only if the button was pressed.
				if(m_NextState==eMouseState.Down && NextClicked!=null)
					NextClicked(this, new EventArgs());

				ResetMouseState();
				m_NextState = eMouseState.Hot;
			}

			// somethings pressed or mouseup with something pressed...
			shouldUpdate = shouldUpdate ||
				m_CloseState != eMouseState.None 
				|| m_PreviousState != eMouseState.None 
				|| m_NextState != eMouseState.None;

			if (shouldUpdate)
				m_TabStrip.Invalidate(ScrollArea,false);
        }


	    /// <summary>
	    /// A positive delta raises Previous, and zero or negative raises Next. One event fires per
	    /// call whatever the size of the delta: 120 gives one Previous and -240 gives one Next.
	    /// ScrollArea is not checked, only that the owner has tabs.
	    /// </summary>
	    public void HandleMouseWheel(MouseEventArgs eventDetail)
	    {
            if (m_TabStrip.TabCount <= 0)
                return;

		    if(eventDetail.Delta > 0)
		    {
			    if(PreviousClicked!=null && this.IsPreviousButtonEnabled())
				    PreviousClicked(this, new EventArgs());
		    }
		    else
		    {
			    if(NextClicked!=null && this.IsNextButtonEnabled())
				    NextClicked(this, new EventArgs());
		    }
	    }
        #endregion

		private void ResetMouseState()
		{
			m_CloseState=eMouseState.None;
			m_PreviousState=eMouseState.None;
			m_NextState=eMouseState.None;
		}

		/// <summary>
		/// Paint both lays out and draws. Left and Right alignment stack the buttons top to bottom;
		/// other alignments place them left to right. Each arrow glyph is 9 by 5 pixels inside a 14
		/// by 14 hit rectangle.
		/// </summary>
		public void Paint(Graphics g)
		{
			if(ScrollArea.IsEmpty)
				return;

			int x=ScrollArea.X;
			int y=ScrollArea.Y;
			Pen p;

			// The arrow colour is a lightened form of the selected tab text colour, used as it is
			// (under Mono GetNearestColor gives a transparent colour). The same pen and brush are used for the arrows
			// and the close glyph.
			Color c=ControlPaint.Light(m_TabStrip.ColorScheme.TabItemSelectedText);
			// Ensure that there is enough constrast between the arrow color and the background color
            bool bb = Math.Abs(c.GetBrightness() - m_TabStrip.ColorScheme.TabBackground.GetBrightness()) <= 0.2;
			// A difference in brightness of 0.2 or less counts as too little contrast. For
			// example, with an arrow brightness of 0.9 on a background of 0.8, the background is
			// 0.5 or brighter, so the arrow takes a darkened background colour.
			if (bb) 
				c = (m_TabStrip.ColorScheme.TabBackground.GetBrightness() < 0.5) ? 
					ControlPaint.Light(m_TabStrip.ColorScheme.TabBackground) : ControlPaint.Dark(m_TabStrip.ColorScheme.TabBackground);

			// The fill brush is created only when at least one scroll button is enabled, because
			// only enabled arrows are filled.
			SolidBrush sb = null;
			p=new Pen(c,1f);

			bb=this.IsPreviousButtonEnabled() || this.IsNextButtonEnabled();
			if(bb)
			{
				sb=new SolidBrush(c);
			}

			Point[] points;
			if(m_TabStrip.TabAlignment==eTabStripAlignment.Left || m_TabStrip.TabAlignment==eTabStripAlignment.Right)
			{
				// The 32 or 18 is the length of the button stack along the strip. For example, a
				// height of 50 with the close button visible gives y offset (50-32)/2 = 9, and a
				// width of 20 gives x offset (20-9)/2 = 5 after integer division.
				y+=(ScrollArea.Height-(m_CloseButtonVisible ? 32 : 18))/2;
				x+=(ScrollArea.Width-9)/2;

				points=new Point[3];
				// This is an up-pointing triangle with its apex at (x+4,y) and its base 4 pixels
				// lower.
				points[0].X=x+4; points[0].Y=y;
				points[1].X=x; points[1].Y=y+4;
				points[2].X=x+8; points[2].Y=y+4;

				// Calculate update rect...
				m_PreviousBoxRect=new Rectangle(x-3,y-5,14,14);
				bb=this.IsPreviousButtonEnabled();
				if(bb)
				{
                    if (m_PreviousState == eMouseState.Hot)
                    {
                        DrawHotRect(g, m_PreviousBoxRect);
                    }
                    else if (m_PreviousState == eMouseState.Down)
                    {
                        DrawPressedRect(g, m_PreviousBoxRect);
                    }

                    g.FillPolygon(sb, points);
				}
				
				// The outline is drawn whether the button is enabled or not, so a disabled arrow
				// shows as hollow.
				g.DrawPolygon(p,points);

				//Next
				y+=14;
				points[0].X=x; points[0].Y=y;
				points[1].X=x+8; points[1].Y=y;
				points[2].X=x+4; points[2].Y=y+4;

				// Calculate update rect...
				m_NextBoxRect=new Rectangle(x-3,y-5,14,14);
				
				bb=this.IsNextButtonEnabled();
				if(bb)
				{
                    if (m_NextState == eMouseState.Hot)
                    {
                        DrawHotRect(g, m_NextBoxRect);
                    }
                    else if (m_NextState == eMouseState.Down)
                    {
                        DrawPressedRect(g, m_NextBoxRect);
                    }

                    g.FillPolygon(sb, points);
				}
				g.DrawPolygon(p,points);

				// Close button
				y+=13;
				bb=IsCloseButtonVisible();
				if(bb)
				{
					// This rectangle is refreshed only while the close button is visible; once
					// hidden it keeps its last value.
					m_CloseBoxRect=new Rectangle(x-3,y-3,14,14);

				    bb=IsCloseButtonVisible();
					if(bb)
					{
                        if (m_CloseState == eMouseState.Hot)
                        {
                            DrawHotRect(g, m_CloseBoxRect);
                        }
                        else if (m_CloseState == eMouseState.Down)
                        {
                            DrawPressedRect(g, m_CloseBoxRect);
                        }
					}
					// Each diagonal of the X is drawn twice with a one-pixel offset, which makes
					// the strokes two pixels thick.
					g.DrawLine(p,x+1,y,x+7,y+6);
					g.DrawLine(p,x+1,y+1,x+7,y+7);
					g.DrawLine(p,x+1,y+6,x+7,y+0);
					g.DrawLine(p,x+1,y+7,x+7,y+1);
				}
			}
			else
			{
				// For example, a width of 43 with the close button gives x offset (43-32)/2 = 5,
				// and a height of 20 gives y offset (20-9)/2 = 5.
				x+=(ScrollArea.Width-(m_CloseButtonVisible ? 32 : 18))/2;
				y+=(ScrollArea.Height-9)/2;

				points=new Point[3];
				// This is a left-pointing triangle with its apex at (x,y+4).
				points[0].X=x+4; points[0].Y=y;
				points[1].X=x+4; points[1].Y=y+8;
				points[2].X=x; points[2].Y=y+4;

				// Calculate update rect...
				m_PreviousBoxRect=new Rectangle(x-5,y-3,14,14);
				bb=this.IsPreviousButtonEnabled();
				if(bb)
				{
                    if (m_PreviousState == eMouseState.Hot)
                    {
                        DrawHotRect(g, m_PreviousBoxRect);
                    }
                    else if (m_PreviousState == eMouseState.Down)
                    {
                        DrawPressedRect(g, m_PreviousBoxRect);
                    }

                    g.FillPolygon(sb,points);
				}
				g.DrawPolygon(p,points);

				// The right-pointing next arrow sits 14 pixels to the right, and the close glyph
				// is 13 pixels further on.
				x+=14;
				points[0].X=x; points[0].Y=y;
				points[1].X=x; points[1].Y=y+8;
				points[2].X=x+4; points[2].Y=y+4;

				// Calculate update rect...
				m_NextBoxRect=new Rectangle(x-5,y-3,14,14);
				bb=this.IsNextButtonEnabled();
				if(bb)
				{
                    if (m_NextState == eMouseState.Hot)
                    {
                        DrawHotRect(g, m_NextBoxRect);
                    }
                    else if (m_NextState == eMouseState.Down)
                    {
                        DrawPressedRect(g, m_NextBoxRect);
                    }

                    g.FillPolygon(sb,points);
				}
				g.DrawPolygon(p,points);

				x+=13;
				bb=IsCloseButtonVisible();
				if(bb)
				{
					m_CloseBoxRect=new Rectangle(x-4,y-3,14,14);
						
                    bb = IsCloseButtonVisible();
					if(bb)
					{
                        if (m_CloseState == eMouseState.Hot)
                        {
                            DrawHotRect(g, m_CloseBoxRect);
                        }
                        else if (m_CloseState == eMouseState.Down)
                        {
                            DrawPressedRect(g, m_CloseBoxRect);
                        }
					}

                    g.DrawLine(p, x, y + 1, x + 6, y + 7);
                    g.DrawLine(p, x + 1, y + 1, x + 7, y + 7);
                    g.DrawLine(p, x + 6, y + 1, x + 0, y + 7);
                    g.DrawLine(p, x + 7, y + 1, x + 1, y + 7);
                }
			}

			// The pen and the optional brush are created on every paint, so they are disposed
			// here.
			p.Dispose();

			bb=sb!=null;
			if(bb)
				sb.Dispose();
		}
        /// <summary>
        /// For the Office2003 and VS2005 family, when both of the owner's hot background colours
        /// are empty, hot colours from a new ColorScheme of the matching style are used instead.
        /// Themed styles fill solid when only the first colour is set, use a gradient when both are
        /// set, fill nothing when both are empty, and then draw the border. Any other style gets a
        /// raised 3D border.
        /// </summary>
        private void DrawHotRect(Graphics g, Rectangle r)
        {
            Color border = m_TabStrip.ColorScheme.TabItemHotBorder;
            Color bg1 = m_TabStrip.ColorScheme.TabItemHotBackground;
            Color bg2 = m_TabStrip.ColorScheme.TabItemHotBackground2;

            bool bb = ((m_TabStrip.Style == eTabStripStyle.Office2003
                     || m_TabStrip.Style == eTabStripStyle.VS2005
                     || m_TabStrip.Style == eTabStripStyle.VS2005Document
                     || m_TabStrip.Style == eTabStripStyle.VS2005Dock) &&
                    (bg1.IsEmpty && bg2.IsEmpty));
            if (bb)
            {
                ColorScheme cs;
                if (m_TabStrip.Style == eTabStripStyle.Office2003)
                    cs = new ColorScheme(eDotNetBarStyle.Office2003);
                else
                    cs = new ColorScheme(eDotNetBarStyle.VS2005);

                bg1 = cs.ItemHotBackground;
                bg2 = cs.ItemHotBackground2;
                border = cs.ItemHotBorder;
            }

            bb = (m_TabStrip.Style == eTabStripStyle.OneNote
                     || m_TabStrip.Style == eTabStripStyle.Office2007Document
                     || m_TabStrip.Style == eTabStripStyle.Office2007Dock
                     || m_TabStrip.Style == eTabStripStyle.Office2003
                     || m_TabStrip.Style == eTabStripStyle.VS2005
                     || m_TabStrip.Style == eTabStripStyle.VS2005Document
                     || m_TabStrip.Style == eTabStripStyle.VS2005Dock);
            if (bb)
            {
                bb = bg2.IsEmpty;
                if (bb)
                {
                    bb = !(bg1.IsEmpty);
                    if (bb)
                    {
                        using (SolidBrush br = new SolidBrush(bg1))
                        {
                            g.FillRectangle(br, r);
                        }
                    }
                }
                else
                {
                    using (LinearGradientBrush br = new LinearGradientBrush(r, bg1, bg2, m_TabStrip.ColorScheme.TabItemHotBackgroundGradientAngle))
                    {
                        g.FillRectangle(br, r);
                    }
                }

                using (Pen bp = new Pen(border, 1))
                {
                    g.DrawRectangle(bp, r);
                }
            }
            else
            {
                Color lightlight=ControlPaint.LightLight(m_TabStrip.ColorScheme.TabBackground);
                Drawing.GradientBrushFactory.DrawBorder3D(g, r, Border3DStyle.RaisedInner, Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom, lightlight, false);
            }

        }
        /// <summary>
        /// This works like DrawHotRect, but the fallback scheme supplies its pressed colours and
        /// the plain styles get a sunken 3D border. When no fallback applies, the owner's hot
        /// colours are still used.
        /// </summary>
        private void DrawPressedRect(Graphics g, Rectangle r)
        {
            Color border = m_TabStrip.ColorScheme.TabItemHotBorder;
            Color bg1 = m_TabStrip.ColorScheme.TabItemHotBackground;
            Color bg2 = m_TabStrip.ColorScheme.TabItemHotBackground2;
            
            bool bb = ((m_TabStrip.Style == eTabStripStyle.Office2003
                     || m_TabStrip.Style == eTabStripStyle.VS2005
                     || m_TabStrip.Style == eTabStripStyle.VS2005Document
                     || m_TabStrip.Style == eTabStripStyle.VS2005Dock) &&
                    (bg1.IsEmpty && bg2.IsEmpty));
            if (bb)
            {
                ColorScheme cs;
                if (m_TabStrip.Style == eTabStripStyle.Office2003)
                    cs = new ColorScheme(eDotNetBarStyle.Office2003);
                else
                    cs = new ColorScheme(eDotNetBarStyle.VS2005);

                bg1 = cs.ItemPressedBackground;
                bg2 = cs.ItemPressedBackground2;
                border = cs.ItemPressedBorder;
            }

            bb = (m_TabStrip.Style == eTabStripStyle.OneNote
                     || m_TabStrip.Style == eTabStripStyle.Office2007Document
                     || m_TabStrip.Style == eTabStripStyle.Office2007Dock
                     || m_TabStrip.Style == eTabStripStyle.Office2003
                     || m_TabStrip.Style == eTabStripStyle.VS2005
                     || m_TabStrip.Style == eTabStripStyle.VS2005Dock
                     || m_TabStrip.Style == eTabStripStyle.VS2005Document);
            if (bb)
            {
                bb = bg2.IsEmpty;
                if (bb)
                {
                    bb = !(bg1.IsEmpty);
                    if (bb)
                    {
                        using (SolidBrush br = new SolidBrush(bg1))
                        {
                            g.FillRectangle(br, r);
                        }
                    }
                }
                else
                {
                    // The colours are swapped compared with the hot gradient, so the pressed fill
                    // runs in reverse at the same angle.
                    using (LinearGradientBrush br = new LinearGradientBrush(r, bg2, bg1, m_TabStrip.ColorScheme.TabItemHotBackgroundGradientAngle))
                    {
                        g.FillRectangle(br, r);
                    }
                }

                using (Pen bp = new Pen(border, 1))
                {
                    g.DrawRectangle(bp, r);
                }
            }
            else
            {
                Color lightlight = ControlPaint.LightLight(m_TabStrip.ColorScheme.TabBackground);
                Drawing.GradientBrushFactory.DrawBorder3D(g, r, Border3DStyle.SunkenOuter, Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom, lightlight, false);
            }
        }

        /// <summary>
        /// Hides and disposes the tooltip, then nulls the field, so calling it again does nothing.
        /// </summary>
        private void KillToolTip()
        {
            if (ScrollToolTip != null)
            {
                ScrollToolTip.Hide();
                ScrollToolTip.Dispose();
                ScrollToolTip = null;
            }
        }
    }
    #endregion
}
