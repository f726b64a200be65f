/*
 * Computes where each visible tab of the strip goes. LayoutTabs measures every tab and places the
 * tabs one after another along the alignment axis, offset by the scroll amount in layoutPass. In
 * multiline mode it wraps tabs into extra rows, and a measureTabItem handler may override each
 * tab's size. After placement it moves rows so the hot tab's row sits at one edge, sets the
 * navigation box's button states and ScrollArea, and in single-line layout scales oversized tabs
 * down to fit. The remaining members test for and raise the measure and render delegates, and find
 * the first visible tab.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Runtime;

namespace QuasaVex
{
	public partial class TabStrip:Control
	{
		/// <summary>
		/// Lays out the tabs and the navigation buttons
		/// </summary>
		private void LayoutTabs(Graphics g,Rectangle rect)
		{
			// dim is the run length the tabs may fill: width for Top/Bottom, height for
			// Left/Right. x tracks the length used in the current row, count the visible tabs, and
			// start the index of the first visible tab.
			int dim=rect.Width;
			int x=0;
			int count=0;
			int start=-1;
			eTextFormat flags=eTextFormat.Default;

			if(alignment==eTabStripAlignment.Left || alignment==eTabStripAlignment.Right)
				dim=rect.Height;

			// Get the height of the tab strip
			int height=MeasureTabHeight(g);
			// cachedTabHeight starts as one row's thickness and grows by height+firstVisibleIndex
			// for each wrap below.
			cachedTabHeight = height;

			int tabstart=rect.X;
			int posy=rect.Y;

			// Top alignment puts the row against rect's bottom edge and Left alignment against
			// rect's right edge.
			if(alignment==eTabStripAlignment.Top)
				posy=rect.Bottom-height;
			else if(alignment==eTabStripAlignment.Left)
				tabstart=rect.Right-height;
			
			// layoutPass is the scroll offset: subtracting it shifts every tab back along the run,
			// so scrolled-past tabs land before rect's start.
			if(alignment==eTabStripAlignment.Left || alignment==eTabStripAlignment.Right)
				posy -= layoutPass;
			else
				tabstart -= layoutPass;

			// startx and starty keep the first row's origin, used to restart a row on wrap and for
			// the final row shift.
			int startx=tabstart;
			int starty=posy;
			bool endmultiline=false;
			
			// Space for the navigation buttons plus a 4 pixel gap is taken off the run, so
			// overflow is detected before tabs reach the buttons.
			if(this.IsNavigationBoxVisible())
			{
				dim-=(this.navigationBox.ButtonAreaSize+4);
			}

			// Holds the cross-axis coordinate of each row once wrapping starts, first row
			// included, as boxed ints.
			ArrayList multilinearray=new ArrayList();
			
			foreach(TabItem ti in tabs)
			{
				// Each tab starts with 4 pixels of padding; automatic sizing adds icon or image,
				// text and close button, while a nonzero tabSize.Width gives every tab that fixed
				// length.
				int itemSize=4;
				if(!ti.Visible)
					continue;

				if(start==-1)
					start=tabs.IndexOf(ti);

				count ++;

				if(tabSize.Width==0)
				{
                    Image img = ti.GetImage();
                    if (ti.Icon != null)
                    {
                        itemSize += ti.GetIconSize().Width;
                        if (tabStyle != eTabStripStyle.OneNote || IsWinXP())
                        {
                            itemSize += 4;
                        }
                    }
                    else if (img != null)
                    {
                        itemSize += img.Width;
                        if (tabStyle != eTabStripStyle.OneNote || IsWinXP())
                        {
                            itemSize += 4;
                        }
                    }
					
					// Non-XP OneNote tabs add height-6, so with a 20 pixel row a text-only tab
					// gets 4+14 plus its text width.
					if(tabStyle==eTabStripStyle.OneNote && !this.IsWinXP())
						itemSize+=height-6;
					else if(tabStyle==eTabStripStyle.VS2005Document && !this.IsWinXP())
						itemSize+=4;
				
					// Text counts only when non-empty and, with hideUnselectedText, only for the
					// hot tab; the hot tab is measured in selectedFont when one is set, and
					// vertical text is measured as wrapped text.
					if(ti.Text!="" && !(hideUnselectedText && ti!=hotTab))
					{
						Font f=this.Font;
						if(this.selectedFont!=null && ti==this.hotTab)
							f=this.selectedFont;
						Size sz=Size.Empty;

						if(IsTextHorizontal())
							sz=TextDrawingHelper.MeasureStringSize(g,ti.Text,f,Size.Empty,flags);
						else
							sz=TextDrawingHelper.MeasureWrappedText(g,ti.Text,f,0,flags);
						itemSize+=sz.Width;

						if(!((tabStyle==eTabStripStyle.OneNote || tabStyle==eTabStripStyle.VS2005Document) && !this.IsWinXP() && alignment!=eTabStripAlignment.Top && alignment!=eTabStripAlignment.Bottom))
							itemSize+=4;
                        if (IsWinXP())
                            itemSize += 10;
					}
                    // Close buttons add their width in every style but OneNote.
                    if (this.closeButtonsEnabled && ti.CloseButtonVisible && tabStyle != eTabStripStyle.OneNote)
                    {
                        itemSize += this.closeButtonSize.Width;
                    }
				}
				else
				{
					itemSize=tabSize.Width;
				}

				// Check for wrap ...
				if(IsMultiline() && x+itemSize>dim && count>1)
				{
					// A wrap happens only in multiline mode when this tab would pass dim, and
					// never for the first visible tab. The first wrap records the first row's
					// position; each wrap then moves one row thickness plus firstVisibleIndex
					// across the axis and restarts the run at the row origin.
					endmultiline=true;
					switch(alignment)
					{
						case eTabStripAlignment.Left:
						case eTabStripAlignment.Right:

							if(multilinearray.Count==0)
								multilinearray.Add(tabstart);

							tabstart+=height+firstVisibleIndex;
							posy=starty;
							multilinearray.Add(tabstart);
							break;
						
						case eTabStripAlignment.Top:
						case eTabStripAlignment.Bottom:

							if(multilinearray.Count==0)
								multilinearray.Add(posy);

							posy+=height+firstVisibleIndex;
							tabstart=startx;
							multilinearray.Add(posy);
							break;
					}

					cachedTabHeight += (height + firstVisibleIndex);

					// Reset count
					x=0;
				}

				// Vertical alignments swap width and height, so a tab's length runs down the
				// strip.
				if(alignment==eTabStripAlignment.Left || alignment==eTabStripAlignment.Right)
				{
					ti.SetDisplayRectangle(new Rectangle(tabstart,posy,height,itemSize));
				}
				else
				{
					ti.SetDisplayRectangle(new Rectangle(tabstart,posy,itemSize,height));
				}

				// A measureTabItem handler may change the size; the location comes from
				// GetBaseRectangle, and the handler's size along the run becomes the advance to
				// the next tab.
				if(measureTabItem!=null)
				{
					MeasureTabItemEventArgs e=new MeasureTabItemEventArgs(ti,ti.DisplayRectangle.Size);
					measureTabItem(this,e);
					ti.SetDisplayRectangle(new Rectangle(ti.GetBaseRectangle().Location,e.Size));
					if(alignment==eTabStripAlignment.Left || alignment==eTabStripAlignment.Right)
						itemSize=e.Size.Height;
					else
						itemSize=e.Size.Width;
                }

				// Calc next tab location
				if(alignment==eTabStripAlignment.Left || alignment==eTabStripAlignment.Right)
					posy+=itemSize;
				else
					tabstart+=itemSize;

				// x holds only the current row's used length, since a wrap resets it, so the later
				// overflow checks see the last row.
				x+=itemSize;
			} // end foreach

			// Rows were stacked by increasing the coordinate; for Top and Left the whole block
			// moves back by the distance grown, so the last row ends at the first row's origin.
			// Example: starty 30, row thickness 20, two wraps give rows 30, 50, 70; diff is -40,
			// so the rows become -10, 10, 30.
			if(endmultiline==true)
			{
                if (alignment == eTabStripAlignment.Top)
				{
					int diff=starty-posy;
                    
					foreach(TabItem ti in tabs)
						ti.SetDisplayRectangle(new Rectangle(ti.DisplayRectangle.X,ti.DisplayRectangle.Y+diff,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));
                   
					for(int i=0;i<multilinearray.Count;i++)
     					multilinearray[i]=(int)multilinearray[i]+diff;
				}
				else if(alignment==eTabStripAlignment.Left)
				{
					int diff=startx-tabstart;
                    
					foreach(TabItem ti in tabs)
						ti.SetDisplayRectangle(new Rectangle(ti.DisplayRectangle.X+diff,ti.DisplayRectangle.Y,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));
                    
					for(int i=0;i<multilinearray.Count;i++)
						multilinearray[i]=(int)multilinearray[i]+diff;
				}

				// The row holding hotTab trades places with the edge row: the last recorded row
				// for Left and Top, the first for Right and Bottom. Every tab in either row gets
				// the other row's coordinate. In the example above, a hot tab at -10 swaps rows
				// -10 and 30 and leaves row 10 alone.
				switch(alignment)
				{
					case eTabStripAlignment.Left:
						// Adjust Last Tab
						if(hotTab.DisplayRectangle.X!=(int)multilinearray[multilinearray.Count-1])
						{
							int xx=hotTab.DisplayRectangle.X;
							int k=(int)multilinearray[multilinearray.Count-1];
                            
							foreach(TabItem ti in tabs)
							{
								if(ti.DisplayRectangle.X==k)
									ti.SetDisplayRectangle(new Rectangle(xx,ti.DisplayRectangle.Y,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));
								else if(ti.DisplayRectangle.X==xx)
									ti.SetDisplayRectangle(new Rectangle(k,ti.DisplayRectangle.Y,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));
							} // end foreach
						}
						break; // end case Left
					
					case eTabStripAlignment.Right:
						if(hotTab.DisplayRectangle.X!=(int)multilinearray[0])
						{
							int xx=hotTab.DisplayRectangle.X;
							int k=(int)multilinearray[0];
                            
							foreach(TabItem ti in tabs)
							{
								if(ti.DisplayRectangle.X==k)
									ti.SetDisplayRectangle(new Rectangle(xx,ti.DisplayRectangle.Y,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));
								else if(ti.DisplayRectangle.X==xx)
									ti.SetDisplayRectangle(new Rectangle(k,ti.DisplayRectangle.Y,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));
							} // end foreach
						}
						break; // end case Right

					case eTabStripAlignment.Top:
						// Adjust Last Tab
						if(hotTab.DisplayRectangle.Y!=(int)multilinearray[multilinearray.Count-1])
						{
							int xx=hotTab.DisplayRectangle.Y;
							int k=(int)multilinearray[multilinearray.Count-1];
                            
							foreach(TabItem ti in tabs)
							{
								if(ti.DisplayRectangle.Y==k)
									ti.SetDisplayRectangle(new Rectangle(ti.DisplayRectangle.X,xx,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));
								else if(ti.DisplayRectangle.Y==xx)
									ti.SetDisplayRectangle(new Rectangle(ti.DisplayRectangle.X,k,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));
							} // end foreach
						}
						break; // end case Top
					case eTabStripAlignment.Bottom:
						if(hotTab.DisplayRectangle.Y!=(int)multilinearray[0])
						{
							int xx=hotTab.DisplayRectangle.Y;
							int k=(int)multilinearray[0];
                            
							foreach(TabItem ti in tabs)
							{
								if(ti.DisplayRectangle.Y==k)
									ti.SetDisplayRectangle(new Rectangle(ti.DisplayRectangle.X,xx,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));
								else if(ti.DisplayRectangle.Y==xx)
									ti.SetDisplayRectangle(new Rectangle(ti.DisplayRectangle.X,k,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));
							} // end foreach
						}
						break; // end case Bottom
				}//end switch
			}// end if

			// Previous is enabled whenever the strip is scrolled away from the start. Next is
			// enabled when the current row's length beyond the scroll offset still exceeds dim;
			// for example x 500, layoutPass 100 and dim 300 enable Next.
			if(IsNavigationBoxVisible())
			{
				if(layoutPass!=0)
					navigationBox.SetPreviousButtonEnabled(true);
				else
					navigationBox.SetPreviousButtonEnabled(false);

				if(x-layoutPass>dim)
					navigationBox.SetNextButtonEnabled(true); 
				else
					navigationBox.SetNextButtonEnabled(false);

				// Only single-line layout with allowScroll makes scrolling depend on overflow;
				// every other case sets ScrollingEnabled.
				if(allowScroll && !IsMultiline())
				{
					if(x>dim)
						navigationBox.ScrollingEnabled=true;
					else
						navigationBox.ScrollingEnabled=false;
				}
				else
				{
					navigationBox.ScrollingEnabled=true;
				}
			
				// ScrollArea size comes from the first visible tab's rectangle, or from rect when
				// no tab is visible and start stays -1. Left and Right put a ButtonAreaSize-tall
				// area 3 pixels above the client bottom. Top puts a ButtonAreaSize-wide area at
				// the client's right edge, or its left edge in right-to-left mode. VS2005 style
				// off XP nudges the area by one pixel.
				Rectangle r=Rectangle.Empty;
				switch(alignment)
				{
					case eTabStripAlignment.Left:

						int lx;

						if(start>=0)
						{
							lx=tabs[start].DisplayRectangle.X;
						}
						else
						{
							lx=rect.X;
						}

						int ly=ClientRectangle.Bottom-this.navigationBox.ButtonAreaSize-3;

						int width;
						if(start>=0)
							width=tabs[start].DisplayRectangle.Width;
						else
							width=rect.Width;

						r=new Rectangle(lx+0,ly,width,this.navigationBox.ButtonAreaSize);

						if(tabStyle==eTabStripStyle.VS2005 && !IsWinXP())
							r.X-=1;
						break; // end case TabAlignment==Left

					case eTabStripAlignment.Right:
						int rx=rect.X;

						int ry=ClientRectangle.Bottom-this.navigationBox.ButtonAreaSize-3;

						int rw;
						if(start>=0)
							rw=tabs[start].DisplayRectangle.Width;
						else
							rw=rect.Width;

						r=new Rectangle(rx+0,ry,rw,navigationBox.ButtonAreaSize);

						if(tabStyle==eTabStripStyle.VS2005 && !IsWinXP())
							r.X+=1;
						break; // end case TabAlignment==Right

					case eTabStripAlignment.Top:
				
						if(IsRightToLeft())
						{

							int tempx=ClientRectangle.Left;
							int temp;
							if(start>=0)
								temp=tabs[start].DisplayRectangle.Y;
							else
								temp=rect.Y;
							int tw=navigationBox.ButtonAreaSize;
							int th;
							if(start>=0)
								th=tabs[start].DisplayRectangle.Height;
							else
								th=rect.Height;
							r=new Rectangle(tempx,temp,tw,th);
						}
						else
						{
							int tx=ClientRectangle.Right-this.navigationBox.ButtonAreaSize-3;

							int ty;
							if(start>=0)
								ty=tabs[start].DisplayRectangle.Y;
							else
								ty=rect.Y;

							int tw=navigationBox.ButtonAreaSize;

							int th;
							if(start>=0)
								th=tabs[start].DisplayRectangle.Height;
							else
								th=rect.Height;
							r=new Rectangle(tx,ty,tw,th);
						}

						if(tabStyle==eTabStripStyle.VS2005 && !IsWinXP())
							r.Y-=1;
						break;
					// Reached for Bottom; this area is 2 pixels wider than the Top one and takes
					// its Y from rect.
					default:
				
						if(IsRightToLeft())
						{
							int fx=ClientRectangle.Left;
							int fy=rect.Y;
							int fw=this.navigationBox.ButtonAreaSize+2;

							int fh;
							if(start>=0)
								fh=tabs[start].DisplayRectangle.Height;
							else
								fh=rect.Height;

							r=new Rectangle(fx,fy,fw,fh);
						}
						else
						{
							int fx=ClientRectangle.Right-this.navigationBox.ButtonAreaSize-2;
							int fy=rect.Y;
							int fw=this.navigationBox.ButtonAreaSize+2;
							int fh;

							if(start>=0)
								fh=tabs[start].DisplayRectangle.Height;
							else
								fh=rect.Height;
							r=new Rectangle(fx,fy,fw,fh);
						}

						if(tabStyle==eTabStripStyle.VS2005 && !IsWinXP())
							r.Y+=1;
						break;
				}

				navigationBox.ScrollArea=r;
			}
			
			// Need to shrink the tabs?
			if(x>dim && layoutType==eTabLayoutType.SingleLine && !IsMultiline())
			{
				// Shrinking applies to single-line layout on overflow: tabs no longer than the
				// even share per keep their length, and the rest split what is left in proportion.
				// Example: dim 300, lengths 50, 200, 150 give x 400 and per 100; the 50 tab leaves
				// dim 250 and x 350, so chidx is about 0.714 and the others become 142 and 107,
				// total 299.
				if(count>0)
				{
					if(alignment==eTabStripAlignment.Left || alignment==eTabStripAlignment.Right)
					{
						// Tabs restart at rect's origin, so the layoutPass offset is dropped when
						// shrinking.
						tabstart=rect.X;
						posy=rect.Y;
						if(alignment==eTabStripAlignment.Left)
							tabstart=rect.Right-height;
						int per=dim/count;
						int balance=0;
						foreach(TabItem ti in tabs)
						{
							if(ti.Visible==false)
								continue;

							if(ti.DisplayRectangle.Height>per)
							{
								balance++;
								continue;
							}

							dim-=ti.DisplayRectangle.Height;
							x-=ti.DisplayRectangle.Height;
						}

						// Because x exceeds dim, at least one tab is longer than per, so x stays
						// positive here.
						float chidx=(float)dim/(float)x;

						foreach(TabItem ti in tabs)
						{
							if(ti.Visible==false)
								continue;

							if(ti.DisplayRectangle.Height>per)
							{
								// When every tab is longer than per, each gets exactly per instead
								// of a scaled length.
								if(balance==count)
									ti.SetDisplayRectangle(new Rectangle(tabstart,posy,ti.DisplayRectangle.Width,per));
								else
									ti.SetDisplayRectangle(new Rectangle(tabstart,posy,ti.DisplayRectangle.Width,((int)((float)ti.DisplayRectangle.Height*chidx))));
							}
							else
								ti.SetDisplayRectangle(new Rectangle(tabstart,posy,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));

							// Tabs are laid end to end using the length just set.
							posy+=ti.DisplayRectangle.Height;
						}
					}
					else
					{
                        tabstart = rect.X;
                        int per = dim / count;
						int balance=0;
						foreach(TabItem ti in tabs)
						{
							if(ti.Visible==false)
								continue;

							if(ti.DisplayRectangle.Width>per)
							{
								balance++;
								continue;
							}

							dim-=ti.DisplayRectangle.Width;
							x-=ti.DisplayRectangle.Width;
						}

						float chidx=(float)dim/(float)x;

						foreach(TabItem ti in tabs)
						{
							if(ti.Visible==false)
								continue;

							if(ti.DisplayRectangle.Width>per)
							{
								if(balance==count)
									ti.SetDisplayRectangle(new Rectangle(tabstart,posy,per,ti.DisplayRectangle.Height));
								else
									ti.SetDisplayRectangle(new Rectangle(tabstart,posy,((int)((float)ti.DisplayRectangle.Width*chidx)),ti.DisplayRectangle.Height));
							}
							else
								ti.SetDisplayRectangle(new Rectangle(tabstart,posy,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));

							tabstart+=ti.DisplayRectangle.Width;
						}
					}
				}
			}
			else
			{
				// In right-to-left mode with a non-single-line layout on Top or Bottom, tabs are
				// mirrored: the first visible tab goes to the right end and each following one to
				// its left. On overflow the right end is the last visible tab's right edge, plus
				// ScrollArea.Right when scrolling is enabled; otherwise it is rect.Right.
				if(IsRightToLeft() && layoutType!=eTabLayoutType.SingleLine && (alignment==eTabStripAlignment.Top || alignment==eTabStripAlignment.Bottom))
				{
					if(x>dim)
					{
						int idx=tabs.Count-1;
						while(idx>=0)
						{
							if(tabs[idx].Visible)
							{
								tabstart=tabs[idx].DisplayRectangle.Right;
								break;
							}
							idx--;
						}

						if(navigationBox.ScrollingEnabled)
							tabstart+=navigationBox.ScrollArea.Right;
					}
					else
					{
						tabstart=rect.Right;
					}

					foreach(TabItem ti in tabs)
					{
						if(ti.Visible==false)
							continue;

						// Subtracting before placing makes tabstart the tab's left edge.
						tabstart-=ti.DisplayRectangle.Width;

						ti.SetDisplayRectangle(new Rectangle(tabstart,ti.DisplayRectangle.Y,ti.DisplayRectangle.Width,ti.DisplayRectangle.Height));
					}
				}
			}
		}

		/// <summary>
		/// Gets whether a handler is attached to the tab measuring
		/// </summary>
		internal bool HasMeasureTabItemListeners()
		{
			// Tests the same delegate that LayoutTabs invokes directly.
			return measureTabItem!=null;
		}

		/// <summary>
		/// Raises the tab measuring
		/// </summary>
		internal void OnMeasureTabItem(MeasureTabItemEventArgs e)
		{
			// Raising does nothing when no handler is attached.
			if(measureTabItem!=null)
				measureTabItem(this,e);
		}

		/// <summary>
		/// Gets whether a handler is attached to the tab rendering
		/// </summary>
		internal bool HasRenderTabItemListeners()
		{
			// Tests preRenderTabItemHandler, the delegate that OnRenderTabItem raises.
			return preRenderTabItemHandler!=null;
		}

		/// <summary>
		/// Gets whether a handler is attached to the tab strip rendering
		/// </summary>
		internal bool HasRenderTabStripListeners()
		{
			// Tests postRenderTabItemHandler, the delegate that OnRenderTabStrip raises.
			return postRenderTabItemHandler!=null;
		}

		/// <summary>
		/// Raises the tab rendering
		/// </summary>
		internal void OnRenderTabItem(RenderTabItemEventArgs e)
		{
			if(preRenderTabItemHandler!=null)
				preRenderTabItemHandler(this,e);
		}

		/// <summary>
		/// Raises the tab strip rendering
		/// </summary>
		internal void OnRenderTabStrip(RenderTabItemEventArgs e)
		{
			// Uses RenderTabItemEventArgs, the same argument type as the per-tab render event.
			if(postRenderTabItemHandler!=null)
				postRenderTabItemHandler(this,e);
		}

		/// <summary>
		/// Returns the first visible tab or null
		/// </summary>
		private TabItem FindFirstVisibleTab()
		{
			// Checks tabs in collection order; an empty or all-hidden collection yields null.
			foreach(TabItem ti in tabs)
			{
				if(ti.Visible)
					return ti;
			}
			return null;
		}
	}
}
