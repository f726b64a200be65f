/*
 * Moves a dock-container bar out of its dock site into the host's auto-hide panel for one side,
 * and back again, and also forwards item lookups to the host component. The AutoHide setter
 * filters requests and then calls ApplyAutoHideState. That method records the bar's docked
 * placement in dockSiteInfo2, re-parents the bar onto the host control and registers it with the
 * side's panel. LayoutAutoHidePanel then sizes and places the bar against that panel, and
 * AnimateAutoHide slides it out from a one-pixel strip. autoHideActive, barState and dockSiteInfo2
 * are the shared state: dockSiteInfo2 holds what redocking needs, and every panel lookup reads its
 * DockSide.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
namespace QuasaVex
{
	/// <summary>
	/// Represents the menu and toolbar user interface element.
	/// </summary>
	public partial class Bar: System.Windows.Forms.Control, IOwnerMenuSupport,HostSupport.IBarLayoutSupport,IOwner, IDockInfo,IBarImageSize, System.ComponentModel.ISupportInitialize,IAccessibilitySupport, IOwnerLocalize, IRenderingSupport, QuasaVex.Design.IBarDesignerServices, ICustomSerialization
	{
		#region Properties
		/// <summary>
		/// Indicates the auto-hide side of the parent form where bar is positioned.
		/// </summary>
		[FenriNexBrowsable(false),Browsable(false), Category("Behavior"),Description("Indicates the auto-hide side of the parent form where bar is positioned.")]
		public eDockSide AutoHideSide
		{
			get
			{
				// None unless auto-hide is on; then the saved side is mapped, with any DockStyle
				// other than Left, Right or Top reported as Bottom.
				eDockSide be = eDockSide.None;
				if (autoHideActive)
				{
					switch (this.dockSiteInfo2.DockSide)
					{
						case DockStyle.Left:
							be = eDockSide.Left;
							break;
						case DockStyle.Right:
							be = eDockSide.Right;
							break;
						case DockStyle.Top:
							be = eDockSide.Top;
							break;
						default:
							be = eDockSide.Bottom;
							break;
					}
				}
				return be;
			}
		}

		/// <summary>
		/// Indicates whether the tab text is always visible when auto-hide is turned on.
		/// </summary>
		[Browsable(true), DefaultValue(false), Description(""), Category("Auto-Hide")]
		public bool AutoHideTabTextAlwaysVisible
		{
			get
			{
				return this.autoHideTextVisible;
			}
			set
			{
				autoHideTextVisible = value;
				// The panel is repainted only while the bar is auto-hidden, because
				// GetAutoHidePanel returns null otherwise.
				if (AutoHide && GetAutoHidePanel() != null)
					GetAutoHidePanel().Invalidate();
			}
		}

		/// <summary>
		/// Indicates whether Bar is in auto-hide state. Applies to non-document dockable bars only.
		/// </summary>
		[FenriNexBrowsable(true), Browsable(true), Category("Auto-Hide"), DefaultValue(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Description("Indicates whether Bar is in auto-hide state. Applies to non-document dockable bars only.")]
		public virtual bool AutoHide
		{
			get{return autoHideActive;}
			set
			{
				// The guards run in order: design time is ignored; during a show the value is only
				// stored in autoHideRequested; a bar that cannot auto-hide or is not a
				// DockContainer is ignored; a bar whose parent fills the form cannot be hidden; an
				// unchanged value returns early, so ApplyAutoHideState and AutoHideChanged run
				// only on a real transition.
				if (this.DesignMode)
					return;
				if (isShowInProgress == true)
				{
					autoHideRequested = value;
					return;
				}
				if (!canAutoHide || LayoutType != eLayoutType.DockContainer)
					return;
				if (Parent != null && Parent.Dock == DockStyle.Fill && value == true)
				{
					return; 
				}
				if (autoHideActive == value)
					return;
				// The flag must change before ApplyAutoHideState, which branches on autoHideActive
				// to choose between hiding and redocking.
				autoHideActive = value;
				ApplyAutoHideState();
				OnAutoHideChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the visibility of the bar when bar is in auto-hide state.
		/// </summary>
		[Browsable(false), FenriNexBrowsable(false), Category("Auto-Hide"), Description("Gets or sets the visibility of the bar when bar is in auto-hide state.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoHideVisible
		{
			get{return this.Visible;}
			set
			{
				// Acts only while auto-hidden and when the value differs: true slides the bar out
				// of its side panel and false slides it back. Otherwise the setter does nothing,
				// and the getter simply reports Control.Visible.
				if (AutoHide && this.Visible != value)
				{
					AutoHidePanel panel=GetAutoHidePanelForSide(this.dockSiteInfo2.DockSide);
					if (value && panel != null && autoHideActive)
						panel.SlideOutBar(this);
					else if (!value && panel != null && autoHideActive)
						panel.SlideBackBar(this);
				}
			}
		}

		/// <summary>
		/// Indicates whether Bar can be auto hidden.
		/// </summary>
		[Category("Auto-Hide"),Browsable(true),Description("Indicates whether Bar can be auto hidden."),DefaultValue(true)]
		public bool CanAutoHide
		{
			get{return canAutoHide;}
			set
			{
				canAutoHide = value;
				// Turning auto-hide off clears the buttons' hover bounds and their selected and
				// default flags, so no stale highlight is painted.
				if (!canAutoHide)
				{
					buttons.HoverBounds = Rectangle.Empty;
					buttons.SetIsSelected(false);
					buttons.SetIsDefault(false);
				}
				// A repaint is requested only once the window handle exists.
				if (IsHandleCreated)
					Invalidate();
			}
		}
		/// <summary>
		/// Determines internal parent component used by internal menu generator for designer support.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public System.ComponentModel.Component GlobalParentComponent
		{
			get{return hostComponent;}
			set{hostComponent=value;}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Retrieves the subitem with the specified name.
		/// </summary>
		/// <param name="name">Item name.</param>
		/// <returns>Item with the specified name or null.</returns>
		public BaseItem GetItem(string name)
		{
			// The bar's own item container is searched first. On a miss, the host component is
			// asked: a RibbonControl through its ribbon strip, or a DotNetBarManager directly. Any
			// other host, or no host, gives null.
			BaseItem item=Drawing.GradientBrushFactory.GetItem(this.itemContainer, name);
			if (item != null)
			   return item;

			if (GlobalParentComponent != null)
			{
				if (GlobalParentComponent is RibbonControl)
					return ((RibbonControl)GlobalParentComponent).RibbonStrip.GetItem(name);
				else if(GlobalParentComponent is DotNetBarManager)
					return ((DotNetBarManager)this.GlobalParentComponent).GetItem(name);
			}

			return null;
		}
		/// <summary>
		/// Retrieves all sub-items with specified name.
		/// </summary>
		/// <param name="ItemName">Name of item to retrieve.</param>
		/// <returns>Array of sub-items.</returns>
		public ArrayList GetItems(string ItemName)
		{
			// Unlike GetItem, the sources are not combined. With a host set, only the host's
			// results are returned; without one, only itemContainer is searched. The returned list
			// is never null and is empty when nothing matches.
			ArrayList items=new ArrayList(15);
			if (GlobalParentComponent != null)
			{
				if (GlobalParentComponent is RibbonControl)
					items.AddRange(((RibbonControl)GlobalParentComponent).RibbonStrip.GetItems(ItemName));
				else if(GlobalParentComponent is DotNetBarManager)
					items.AddRange(((DotNetBarManager)GlobalParentComponent).GetItems(ItemName));
			}
			else
				Drawing.GradientBrushFactory.GetItems(this.itemContainer,ItemName,items);

			return items;
		}
		/// <summary>
		/// Retrieve all sub-items with specified name.
		/// </summary>
		/// <param name="ItemName">Name of item to retrieve.</param>
		/// <param name="itemType">Type of item to retrieve items of.</param>
		/// <returns>Array containing found sub-items.</returns>
		public ArrayList GetItems(string ItemName, System.Type itemType)
		{
			// The same host-or-own choice as GetItems(string), with the results also limited to
			// itemType.
			ArrayList items=new ArrayList(15);
			if (GlobalParentComponent != null)
			{
				if (GlobalParentComponent is RibbonControl)
					items.AddRange(((RibbonControl)GlobalParentComponent).RibbonStrip.GetItems(ItemName, itemType));
				else if(GlobalParentComponent is DotNetBarManager)
					items.AddRange(((DotNetBarManager)GlobalParentComponent).GetItems(ItemName,itemType));
			}
			else
				Drawing.GradientBrushFactory.GetItems(this.itemContainer, ItemName, items, itemType);
			return items;
		}

		/// <summary>
		/// Retrieves all sub-items with specified name.
		/// </summary>
		/// <param name="ItemName">Name of item to retrieve.</param>
		/// <param name="itemType">Type of item to retrieve.</param>
		/// <param name="useGlobalName">Determines whether global item name will be used in search for items. Note that
		/// this parameter will work when item has GlobalName set to non-empty string.</param>
		/// <returns>Arar containing found sub-items.</returns>
		public ArrayList GetItems(string ItemName, System.Type itemType, bool useGlobalName)
		{
			// The same host-or-own choice again, with useGlobalName passed on to each search.
			ArrayList items=new ArrayList(15);
			if (GlobalParentComponent != null)
			{
				if (GlobalParentComponent is RibbonControl)
					items.AddRange(((RibbonControl)GlobalParentComponent).RibbonStrip.GetItems(ItemName, itemType, useGlobalName));
				else if(GlobalParentComponent is DotNetBarManager)
					items.AddRange(((DotNetBarManager)GlobalParentComponent).GetItems(ItemName, itemType, false,useGlobalName));
			}
			else
				Drawing.GradientBrushFactory.GetItems(this.itemContainer, ItemName, items, itemType, useGlobalName);
			return items;
		}
		#endregion
		
		#region Dockable Bars Support
		/// <summary>
		/// Returns auto-hide panel bar is docked in, if bar is not auto hidden null is returned.
		/// </summary>
		/// <returns>AutoHidePanel instance or null.</returns>
		public AutoHidePanel GetAutoHidePanel()
		{
			// Returns null while the bar is not auto-hidden, so callers can use the result to test
			// whether a panel applies.
			if (AutoHide == false)
                return null;
			else
				return GetAutoHidePanelForSide(this.dockSiteInfo2.DockSide);
		}

		/// <summary>
		/// Returns AutoHide panel of parent control.
		/// </summary>
		/// <param name="dockSide">DockStyle of AutoHideBar</param>
		/// <returns>AutoHidePanel instance or null.</returns>
		private AutoHidePanel GetAutoHidePanelForSide(DockStyle dockSide)
		{
			// The owner must implement IOwnerAutoHideSupport to supply the four side panels;
			// otherwise the result is null.
			IOwnerAutoHideSupport owner=this.owner as IOwnerAutoHideSupport;
			if (owner == null)
				return null;
			
			AutoHidePanel panel=null;

			// The panel is picked from the side saved in dockSiteInfo2, and Bottom is used for any
			// other DockStyle.
			switch(this.dockSiteInfo2.DockSide)
			{
				case DockStyle.Left:
					panel=owner.LeftAutoHidePanel;
					break;
				case DockStyle.Right:
					panel=owner.RightAutoHidePanel;
					break;
				case DockStyle.Top:
					panel=owner.TopAutoHidePanel;
					break;
				default:
					panel=owner.BottomAutoHidePanel;
					break;
			}
			// The bar's anti-alias setting is only ever switched on here, never off.
			if (this.AntiAlias)
				panel.AntiAlias = true;

			return panel;
		}

		private System.Drawing.Size GetMaxMinimumSize()
		{
			// The largest minimum width and the largest minimum height are taken independently
			// over DockContainerItem subitems. For example, minimums of 100x50 and 80x120 give
			// 100x120. With no such items the result is Size.Empty.
			System.Drawing.Size size=System.Drawing.Size.Empty;
			foreach(BaseItem i in this.itemContainer.SubItems)
			{
				if(i is DockContainerItem)
				{
					DockContainerItem dock=i as DockContainerItem;
					if(dock.MinimumSize.Width>size.Width)
						size.Width=dock.MinimumSize.Width;
					if(dock.MinimumSize.Height>size.Height)
						size.Height=dock.MinimumSize.Height;
				}
			}
			return size;
		}
		private System.Windows.Forms.Control GetParentControl()
		{
			// With a DotNetBarManager owner that has a top dock site, that site's parent is used.
			// Otherwise the owner's ParentForm is used, and with no owner the result is null. The
			// bar is hosted on this control while it is auto-hidden.
			System.Windows.Forms.Control ctrl=null;
			IOwner m_Owner=owner as IOwner;
			if(m_Owner is DotNetBarManager && ((DotNetBarManager)m_Owner).TopDockSite!=null)
				ctrl=((DotNetBarManager)m_Owner).TopDockSite.Parent;
			else if(m_Owner!=null)
				ctrl=m_Owner.ParentForm;
			return ctrl;
		}

		private void ApplyAutoHideState()
		{
			// Hides when autoHideActive is true and redocks when it is false. Nothing happens
			// without an IOwner owner or a parent control.
			IOwner m_IOwner=owner as IOwner;
			IOwnerAutoHideSupport ownerAutohide=owner as IOwnerAutoHideSupport;
			System.Windows.Forms.Control parent=GetParentControl();

			if(m_IOwner==null)
				return;
			if(parent==null)
				return;
			if (this.autoHideActive == true)
			{
				// A repeat call while already in the AutoHide state returns here, so the saved
				// placement in dockSiteInfo2 is not overwritten.
				if (this.barState == eBarState.AutoHide)
					return;

				if (this.tabStrip!=null)
					this.tabStrip.Visible=false;
				// A fresh DockSiteInfo collects what redocking needs: the docked size, line,
				// offset, side, index in the dock site and a neighbouring bar.
				this.dockSiteInfo2 = new DockSiteInfo();

				if(!isTopLevel)
				{
					// The current size is remembered. When it is zero, the container's docked size
					// plus 22 is used instead; for example, a height of 0 with GetDockedHeight 180
					// stores 202.
					if (this.Height > 0)
						this.dockSiteInfo2.DockedHeight = this.Height;
					else 
						if(this.itemContainer!=null && this.itemContainer.GetDockedHeight()>0)
						this.dockSiteInfo2.DockedHeight=this.itemContainer.GetDockedHeight() + 22;
					
					if (this.Width > 0)
						this.dockSiteInfo2.DockedWidth = this.Width;
					else 
						if(this.itemContainer!=null && this.itemContainer.GetDockedWidth()>0)
						this.dockSiteInfo2.DockedWidth=this.itemContainer.GetDockedWidth() + 22;

					// A remembered size below a DockContainerItem minimum is reset to zero.
					// LayoutAutoHidePanel treats zero as a cue to size the bar from the selected
					// tab.
					System.Drawing.Size size=this.GetMaxMinimumSize();
					if(size.Width>this.dockSiteInfo2.DockedWidth)
						this.dockSiteInfo2.DockedWidth=0;
					if(size.Height>this.dockSiteInfo2.DockedHeight)
						this.dockSiteInfo2.DockedHeight=0;

				}
				
				this.dockSiteInfo2.DockLine=this.DockLine;
				this.dockSiteInfo2.DockOffset=this.DockOffset;
				// The dock site's side is used only when the bar is docked; in any other state the
				// bar auto-hides on the left.
				if (this.Parent != null && this.barState == eBarState.Docked)
					this.dockSiteInfo2.DockSide=this.Parent.Dock;
				else
					this.dockSiteInfo2.DockSide=DockStyle.Left;

				if (this.Parent != null && this.Parent is DockSite)
				{
					// The bar's child index and its dock site are saved so it can be put back in
					// the same place.
					this.dockSiteInfo2.InsertPosition=((DockSite)this.Parent).Controls.GetChildIndex(this);
					this.dockSiteInfo2.objDockSite=(DockSite)this.DockedSite;
				}

				// The state changes before the bar leaves its site, and the repeat-call check
				// above depends on it.
				this.barState=eBarState.AutoHide;


				this.SaveAutoHideDockedSize();

				// Host layout is suspended while the bar is removed and re-added, and ResumeLayout
				// in finally runs even if a step throws.
				parent.SuspendLayout();
				try
				{
					base.Visible=false;

					if (this.Parent!=null && this.Parent is DockSite)
					{
						DockSite ds=this.Parent as DockSite;
						if(ds.DocumentDockContainer!=null)
						{
							if(ds.Dock!=DockStyle.Fill)
							{
								// In a document-layout side site, the first other visible bar in
								// the same container is recorded as MouseOverBar, together with
								// this bar's side relative to it. For example, in a horizontal
								// container, a neighbour at a lower index than this bar gives
								// Right. The redock branch passes this to ApplyDockState.
								DocumentBarContainer docContainer=ds.GetDocumentUIManager().GetDocumentFromBar(this) as DocumentBarContainer;
								if(docContainer!=null && docContainer.Parent is DocumentDockContainer)
								{
									DocumentDockContainer dc=docContainer.Parent as DocumentDockContainer;
									if((dc.Orientation==eOrientation.Horizontal && (ds.Dock==DockStyle.Top || ds.Dock==DockStyle.Bottom)) || (dc.Orientation==eOrientation.Vertical && (ds.Dock==DockStyle.Left || ds.Dock==DockStyle.Right)) && dc.Documents.Count>1)
									{
										for(int i=0;i<dc.Documents.Count;i++)
										{
											if(dc.Documents[i] is DocumentBarContainer && dc.Documents[i].Visible && dc.Documents[i]!=docContainer)
											{
												dockSiteInfo2.MouseOverBar=((DocumentBarContainer)dc.Documents[i]).Bar;
												if(i<dc.Documents.IndexOf(docContainer))
													dockSiteInfo2.MouseOverDockSide=(dc.Orientation==eOrientation.Horizontal?eDockSide.Right:eDockSide.Bottom);
												else
													dockSiteInfo2.MouseOverDockSide=(dc.Orientation==eOrientation.Horizontal?eDockSide.Left:eDockSide.Top);
												break;
											}
										}
									}			
								}
							}
							// Document-layout sites release the bar through their document UI
							// manager; other sites use RemoveBar.
							ds.GetDocumentUIManager().UnDock(this);
						}
						else
						{
							((DockSite)this.Parent).RemoveBar(this);
						}
					}

					// The bar is re-parented onto the host control at child index 0, which puts it
					// at the front of the z-order over the docked content.
					this.Parent=null;
					parent.Controls.Add(this);
					parent.Controls.SetChildIndex(this,0);
					// AddBar registers the bar with the panel for its saved side.
					AutoHidePanel panel=GetAutoHidePanelForSide(this.dockSiteInfo2.DockSide);
					panel.AddBar(this);

					// Only bars that are not top-level get sized next to the panel here.
					if(!this.isTopLevel)
						this.LayoutAutoHidePanel();
					// Shown at once unless its animation is skipped (a new or loading bar) or off; then
					// it stays hidden until AnimateAutoHide reveals it.
					if(!this.animationSkipped && this.autoHideAnimationMs!=0)
						this.Visible=true;
				}
				finally
				{
					parent.ResumeLayout();
				}

				// Update paints the bar immediately, and then the auto-hide panel is invalidated.
				if (!this.isTopLevel)
				{
					this.Update();
					this.InvalidateAutoHidePanel();
				}
			}
			else
			{
				// Redocking starts by taking the bar off its side panel.
				AutoHidePanel panel = GetAutoHidePanelForSide(this.dockSiteInfo2.DockSide);
				panel.RemoveBar(this);

				if(this.dockSiteInfo2.objDockSite!=null)
				{
					// A recorded neighbour is kept only if the original site's document manager
					// still holds that bar. Otherwise, and also when no dock site was recorded,
					// the bar redocks on a new line with no neighbour.
					if (this.dockSiteInfo2.MouseOverBar!=null)
					{
						if(this.dockSiteInfo2.objDockSite.GetDocumentUIManager()==null || this.dockSiteInfo2.objDockSite.GetDocumentUIManager().GetDocumentFromBar(this.dockSiteInfo2.MouseOverBar)==null)
						{
							this.dockSiteInfo2.MouseOverBar=null;
							this.dockSiteInfo2.MouseOverDockSide=eDockSide.None;
							this.dockSiteInfo2.NewLine=true;
						}
					}
				}
				else
				{
					this.dockSiteInfo2.MouseOverBar=null;
					this.dockSiteInfo2.MouseOverDockSide=eDockSide.None;
					this.dockSiteInfo2.NewLine=true;
				}
				// ApplyDockState puts the bar back using the saved placement, with Point.Empty as
				// the location.
				ApplyDockState(this.dockSiteInfo2,Point.Empty);

				// The bar is shown again unless ShouldStayHiddenWhenEmpty says otherwise.
				if(this.ShouldStayHiddenWhenEmpty()==false)
					this.Visible=true;

				this.RefreshDockContainer(true);
				PerformParentLayout();

				// The item container's docked height and width are reset to zero after redocking.
				this.itemContainer.SetDockedHeight(0);
				this.itemContainer.SetDockedWidth(0);
			}
		}

		internal void LayoutAutoHidePanel()
		{
			// This needs an owner that supports all three interfaces and a parent control;
			// otherwise it does nothing.
			IOwner m_IOwner=owner as IOwner;
			IOwnerBarSupport barSupport=owner as IOwnerBarSupport;
			IOwnerAutoHideSupport ownerAutohide=owner as IOwnerAutoHideSupport;
			System.Windows.Forms.Control parent=GetParentControl();
			if(m_IOwner==null || parent==null || barSupport==null || ownerAutohide==null)
				return;
			int width=parent.ClientSize.Width;
			int height=parent.ClientSize.Height;
			int x=0;
			int y=0;
			Point p;
			// The first switch finds the panel edge to place against: the right edge of the left
			// panel, the bottom of the top panel, or the location of the right and bottom panels,
			// from which the bar is later moved back by its own size.
			switch(this.dockSiteInfo2.DockSide)
			{
				case DockStyle.Left:
					width=barSupport.LeftDockSite.Parent.Width;
					height=barSupport.LeftDockSite.Parent.Height;
					p=ownerAutohide.LeftAutoHidePanel.Location;
					x=p.X + ownerAutohide.LeftAutoHidePanel.Width;
					y=p.Y;
					break;
				case DockStyle.Right:
					width=barSupport.RightDockSite.Parent.Width;
					height=barSupport.RightDockSite.Parent.Height;
					p=ownerAutohide.RightAutoHidePanel.Location;
					x=p.X;
					y=p.Y;
					break;
				case DockStyle.Top:
					width=barSupport.TopDockSite.Parent.Width;
					height=barSupport.TopDockSite.Parent.Height;
					p=ownerAutohide.TopAutoHidePanel.Location;
					x=p.X;
					y=p.Y + ownerAutohide.TopAutoHidePanel.Height;
					break;
				default:
					width=barSupport.BottomDockSite.Parent.Width;
					height=barSupport.BottomDockSite.Parent.Height;
					p=ownerAutohide.BottomAutoHidePanel.Location;
					x=p.X;
					y=p.Y;
					break;
			}
			// The second switch sets the length from the panel and the depth from the remembered
			// DockedWidth or DockedHeight. A depth of zero is computed from the selected
			// DockContainerItem tab, or else the first item, as the larger of its minimum and its
			// current size. The result after RecalcSize is then stored for later calls.
			switch(this.dockSiteInfo2.DockSide)  
			{
				case DockStyle.Left:
					height=ownerAutohide.LeftAutoHidePanel.Height;
					width=dockSiteInfo2.DockedWidth;
					if(width==0)
					{
						int selectedTab=-1;
						if(SelectedDockTab>=0 && this.Items[SelectedDockTab] is DockContainerItem)
							selectedTab=SelectedDockTab;
						else if(this.Items.Count>0 && this.Items[0] is DockContainerItem)
							selectedTab=0;
						if(selectedTab>=0)
							width=Math.Max(((DockContainerItem)this.Items[selectedTab]).MinimumSize.Width, ((DockContainerItem)this.Items[selectedTab]).Width);
						// CanDrag is off during the resize, and the finally block restores it even
						// if RecalcSize throws.
						this.CanDrag=false;
						try
						{
							this.Size=new Size(width,height);
							this.RecalcSize();
						}
						finally
						{
							this.CanDrag=true;
						}
						width=this.Width;
						dockSiteInfo2.DockedWidth=width;
					}
					break;
				case DockStyle.Right:
					height=ownerAutohide.RightAutoHidePanel.Height;
					width=dockSiteInfo2.DockedWidth;
					if(width==0)
					{
						int selectedTab=-1;
						if(SelectedDockTab>=0 && this.Items[SelectedDockTab] is DockContainerItem)
							selectedTab=SelectedDockTab;
						else if(this.Items.Count>0 && this.Items[0] is DockContainerItem)
							selectedTab=0;
						if(selectedTab>=0)
							width=Math.Max(((DockContainerItem)this.Items[selectedTab]).MinimumSize.Width, ((DockContainerItem)this.Items[selectedTab]).Width);
						this.CanDrag=false;
						try
						{
							this.Size=new Size(width,height);
							this.RecalcSize();
						}
						finally
						{
							this.CanDrag=true;
						}
						width=this.Width;
						dockSiteInfo2.DockedWidth=width;
					}
					// The right side places the bar's right edge on the panel's left edge; for
					// example, a panel at x 900 and a width of 250 give x 650.
					x=x - width;
					break;
				case DockStyle.Top:
					width=ownerAutohide.TopAutoHidePanel.Width;
					height=dockSiteInfo2.DockedHeight;
					if(height==0)
					{
						int selectedTab=-1;
						if(SelectedDockTab>=0 && this.Items[SelectedDockTab] is DockContainerItem)
							selectedTab=SelectedDockTab;
						else if(this.Items.Count>0 && this.Items[0] is DockContainerItem)
							selectedTab=0;
						if(selectedTab>=0)
							height=Math.Max(((DockContainerItem)this.Items[selectedTab]).MinimumSize.Height, ((DockContainerItem)this.Items[selectedTab]).Height);
						this.CanDrag=false;
						try
						{
							this.Size=new Size(width,height);
							this.RecalcSize();
						}
						finally
						{
							this.CanDrag=true;
						}
						height=this.Height;
						dockSiteInfo2.DockedHeight=height;
					}
					break;
				default:
					width=ownerAutohide.BottomAutoHidePanel.Width;
					height=dockSiteInfo2.DockedHeight;
					if(height==0)
					{
						int selectedTab=-1;
						if(SelectedDockTab>=0 && this.Items[SelectedDockTab] is DockContainerItem)
							selectedTab=SelectedDockTab;
						else if(this.Items.Count>0 && this.Items[0] is DockContainerItem)
							selectedTab=0;
						if(selectedTab>=0)
							height=Math.Max(((DockContainerItem)this.Items[selectedTab]).MinimumSize.Height, ((DockContainerItem)this.Items[selectedTab]).Height);
						this.CanDrag=false;
						try
						{
							this.Size=new Size(width,height);
							this.RecalcSize();
						}
						finally
						{
							this.CanDrag=true;
						}
						height=this.Height;
						dockSiteInfo2.DockedHeight=height;
						// For the bottom side, the tab strip height is added to the stored height
						// but not to the layout height used here.
						if(tabStrip!=null)
							dockSiteInfo2.DockedHeight+=tabStrip.Height;
					}
					// The bottom side places the bar's bottom edge on the top edge of the panel.
					y=y - height;
					break;
			}

			// First the bar's own handler and then the owner's InvokeAutoHideDisplay may change
			// DisplayRectangle on the shared args, so the owner's value is the one applied.
			Rectangle displayRect=new Rectangle(x,y,width,height);
			AutoHideDisplayEventArgs e = new AutoHideDisplayEventArgs(displayRect);
			if(autoHideDisplayHandler!=null)
			{
				autoHideDisplayHandler(this,e);
				displayRect=e.DisplayRectangle;
			}
			
			if(barSupport!=null)
			{
				barSupport.InvokeAutoHideDisplay(this,e);
				displayRect=e.DisplayRectangle;
			}
			
			this.Bounds=displayRect;
			this.RecalcSize();
			// RecalcSize may alter the size. For the bottom and right sides, the bar is shifted so
			// its far edge stays against the panel; for example, a requested height of 200 and an
			// actual height of 180 give Top += 20.
			if(dockSiteInfo2.DockSide==DockStyle.Bottom)
			{
				if(Height!=height)
					Top += height-Height;
			}
			else if(dockSiteInfo2.DockSide==DockStyle.Right)
			{
				if(Width!=width)
					Left += width-Width;
			}
		}
		/// <summary>
		/// Gets or sets the time in milliseconds that is used to play auto-hide animation.
		/// </summary>
		/// <remarks>Set to zero to disable animation.</remarks>
		[FenriNexBrowsable(true), Category("Auto-Hide"), DefaultValue(100), Browsable(true), Description("Specifies how long it takes to play the auto-hide animation, in milliseconds. Maximum value is 2000, 0 disables animation.")]
		public virtual int AutoHideAnimationTime
		{
			get{return autoHideAnimationMs;}
			set
			{
				// The value is clamped to 0 through 2000; for example, 5000 becomes 2000 and -10
				// becomes 0.
				if(value<0)
					value=0;
				if(value>2000)
					value=2000;
				autoHideAnimationMs=value;
			}
		}

		internal void AnimateAutoHide()
		{
			// Only a hidden bar is animated. Its final bounds are laid out first, it is brought to
			// the front, and it grows from a one-pixel strip on the panel's edge to full size.
			if (this.Visible)
				return;
			this.LayoutAutoHidePanel();
			Rectangle newpos=new Rectangle(Location,Size);
			Rectangle initialPos=newpos;
			this.Parent.Controls.SetChildIndex(this,0);
			// When the animation is skipped or the time is zero, the start equals the end, so
			// AnimateBarBounds receives identical bounds.
			if(!animationSkipped && this.autoHideAnimationMs>0)
			{
				switch(this.dockSiteInfo2.DockSide)
				{
					case DockStyle.Left:
						initialPos.Width=1;
						break;
					case DockStyle.Right:
						initialPos.X=initialPos.Right-1;
						initialPos.Width=1;
						break;
					case DockStyle.Top:
						initialPos.Height=1;
						break;
					default:
						initialPos.Y=initialPos.Bottom-1;
						initialPos.Height=1;
						break;
				}
			}
			try
			{
				// isAnimating is set for the duration and cleared in finally even if the animation
				// throws.
				this.isAnimating=true;
				Drawing.GradientBrushFactory.AnimateBarBounds(this,true,this.autoHideAnimationMs,initialPos,newpos);
			}
			finally
			{
				this.isAnimating=false;
			}
			// The skip applies to one reveal only, so it is cleared afterwards.
			animationSkipped=false;
		}
		#endregion
	}
}
