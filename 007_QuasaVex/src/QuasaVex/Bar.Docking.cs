/*
 * Moves a Bar between floating, docked and tab-docked placements and keeps its floating window,
 * dock sites, owner and sub-items in step. ApplyDockState is the central path, and it handles two
 * cases. With no target site, it records the current placement in dockSiteInfo2, reparents the bar
 * into a FloatingBarForm and raises undock events. Otherwise it adds placeholder tabs to a tab
 * dock container, docks the bar into a site (through DockToSite or the document UI manager), moves
 * it within or between sites, or just moves the floating window. ProcessDelayedItems applies a
 * dock side queued in dragOffset, and font changes recalculate item sizes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using QuasaVex.Design;

namespace QuasaVex
{
	public partial class Bar : Control, IOwnerMenuSupport, QuasaVex.Design.IBarDesignerServices
	{
		/// <summary>
		/// Applies a dock side queued in dragOffset, then lets each top-level sub-item run its
		/// delayed commands. A negative dragOffset means nothing is queued, and the method returns
		/// without touching any item. The assignment is skipped only when the queued value is 5 and
		/// DockSide is already eDockSide.Document.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ProcessDelayedItems()
		{
			if (this.dragOffset < 0)
				return;
			if (this.dragOffset != 5 || this.DockSide != eDockSide.Document)
				this.DockSide = (eDockSide)this.dragOffset;
			// Reset before the items run, so a delayed command that calls back into this method
			// finds nothing queued and returns at once.
			this.dragOffset = -1;
			// The explicit enumerator with try/finally behaves like a foreach: the enumerator is
			// disposed, if it implements IDisposable, even when an item throws.
			IEnumerator enumerator = this.itemContainer.SubItems.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					BaseItem item = (BaseItem)enumerator.Current;
					item.OnProcessDelayedCommands();
				}
			} finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
		}

		#region Properties
		/// <summary>
		/// When true, ApplyDockState keeps a newly floated bar's window hidden instead of showing
		/// it. The property is hidden from the property grid and never serialized by the designer.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LoadingHideFloating
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return hideFloatingWhileLoading; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ this.hideFloatingWhileLoading = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Depth-first search that returns true when control is parent itself or any nested child
		/// at any depth. ApplyDockState uses it to find out whether the form's active control sits
		/// inside this bar before the bar is reparented. A null control matches nothing and yields
		/// false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsDescendantControl(Control parent, Control control)
		{
			if (parent == control)
				return true;
			foreach (Control child in parent.Controls)
			{
				if (child == control || this.IsDescendantControl(child, control))
					return true;
			}
			return false;
		}

		/// <summary>
		/// The grip size grows with the font: Font.Height plus 2, but never below MinimumGripSize.
		/// For example, a 13-pixel font gives 15, which is used only if MinimumGripSize is smaller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetMinimumGripSize()
		{
			if (this.Font != null)
			{ return Math.Max(Bar.MinimumGripSize, this.Font.Height + 2); }
			else
			{ return Bar.MinimumGripSize; }
		}

		/// <summary>
		/// Same rule as GetMinimumGripSize, with ButtonSize as the floor instead of
		/// MinimumGripSize.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetMinimumToolbarSize()
		{
			if (this.Font != null)
			{ return Math.Max(Bar.ButtonSize, this.Font.Height + 2); }
			else
			{ return Bar.ButtonSize; }
		}

		/// <summary>
		/// Chooses the reference bar and side passed to the site's document UI manager. A Fill site
		/// always docks relative to the bar and side under the mouse. On edge sites, DockLine -1 or
		/// 999 docks with a null reference bar. On a Left or Right site, -1 maps to eDockSide.Left
		/// and 999 to eDockSide.Right; on a Top or Bottom site they map to Top and Bottom. Every
		/// other DockLine falls back to the mouse-over bar and side.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DockToSite(DockSiteInfo objDockSiteInfo)
		{
			DocumentUIManager objDockUIManager = objDockSiteInfo.objDockSite.GetDocumentUIManager();
			if (objDockSiteInfo.objDockSite.Dock == DockStyle.Fill)
			{
				objDockUIManager.Dock(objDockSiteInfo.MouseOverBar, this, objDockSiteInfo.MouseOverDockSide);
				return;
			}
			else if ((objDockSiteInfo.DockLine == -1 || objDockSiteInfo.DockLine == 999) && (objDockSiteInfo.objDockSite.Dock == DockStyle.Left || objDockSiteInfo.objDockSite.Dock == DockStyle.Right))
			{
				objDockUIManager.Dock(null, this, objDockSiteInfo.DockLine == -1 ? eDockSide.Left : eDockSide.Right);
				return;
			}
			else if ((objDockSiteInfo.DockLine == -1 || objDockSiteInfo.DockLine == 999) && (objDockSiteInfo.objDockSite.Dock == DockStyle.Top || objDockSiteInfo.objDockSite.Dock == DockStyle.Bottom))
			{
				objDockUIManager.Dock(null, this, objDockSiteInfo.DockLine == -1 ? eDockSide.Top : eDockSide.Bottom);
				return;
			}
			else
			{ objDockUIManager.Dock(objDockSiteInfo.MouseOverBar, this, objDockSiteInfo.MouseOverDockSide); }
		}

		/// <summary>
		/// Records the host's location with the bar's current size in dockedRect, so
		/// GetFloatingSize can reuse that size on the next float. The bar is removed from the
		/// host's Controls before Dispose, because disposing a Form also disposes its child
		/// controls. Does nothing when no host exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ReleaseFloatingHost()
		{
			if (this.floatingHost == null)
				return;
			this.dockedRect = new Rectangle(this.floatingHost.Location, this.Size);
			this.floatingHost.Controls.Remove(this);
			this.floatingHost.Hide();
			this.floatingHost.Dispose();
			this.floatingHost = null;
		}

		/// <summary>
		/// Main placement transition, driven by the target described in objDockSiteInfo and the
		/// cursor point ptLocation. It returns at once when the target tab container is the one
		/// already holding this bar's placeholders. With no target site it floats the bar, unless
		/// the bar is already floating with a live host. Otherwise it may first reorder the target
		/// site's z-order, then docks, moves or repositions the bar. Last, it refreshes a
		/// dock-container layout and raises dock events if the bar did not end up floating.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ApplyDockState(DockSiteInfo objDockSiteInfo, Point ptLocation)
		{
			if (this.parentBar != null && objDockSiteInfo.TabDockContainer == this.parentBar)
				return;
			if (objDockSiteInfo.objDockSite == null && (this.barState != eBarState.Floating || this.floatingHost == null))
			{
				// isChangingDock stays true through the whole reparenting and is cleared before
				// the undock handlers run, so handlers see the bar in its final floating state.
				this.isChangingDock = true;
				if (this.parentBar != null)
				{
					this.RemoveAutoTabItems();
					this.parentBar.RecalcLayout();
					this.parentBar = null;
				}
				// Captures the current docked placement: size, line, offset, parent dock side,
				// child index and site. When there is no parent, the side defaults to Left.
				this.dockSiteInfo2 = new DockSiteInfo();
				this.dockSiteInfo2.DockedHeight = this.Height;
				this.dockSiteInfo2.DockedWidth = this.Width;
				this.dockSiteInfo2.DockLine = this.DockLine;
				this.dockSiteInfo2.DockOffset = this.DockOffset;
				if (this.Parent != null)
				{ this.dockSiteInfo2.DockSide = this.Parent.Dock; }
				else
				{ this.dockSiteInfo2.DockSide = DockStyle.Left; }
				if (this.Parent != null && this.Parent is DockSite)
				{
					this.dockSiteInfo2.InsertPosition = ((DockSite)this.Parent).Controls.GetChildIndex(this);
					this.dockSiteInfo2.objDockSite = (DockSite)this.DockedSite;
				}
				// When the parent was not a DockSite, the owner's edge site matching the recorded
				// side is used instead. A side other than Left, Right, Top or Bottom leaves the
				// site null.
				if (this.dockSiteInfo2.objDockSite == null)
				{
					IOwnerBarSupport ownerSupport = this.owner as IOwnerBarSupport;
					if (ownerSupport != null)
					{
						switch (this.dockSiteInfo2.DockSide)
						{
							case DockStyle.Left:
								this.dockSiteInfo2.objDockSite = ownerSupport.LeftDockSite;
								break;
							case DockStyle.Right:
								this.dockSiteInfo2.objDockSite = ownerSupport.RightDockSite;
								break;
							case DockStyle.Top:
								this.dockSiteInfo2.objDockSite = ownerSupport.TopDockSite;
								break;
							case DockStyle.Bottom:
								this.dockSiteInfo2.objDockSite = ownerSupport.BottomDockSite;
								break;
						}
					}
				}
				this.barState = eBarState.Floating;
				// An existing host is reused. CreateControl creates the new form's handle before
				// the bar is added to it.
				if (this.floatingHost == null)
				{
					this.floatingHost = new FloatingBarForm(this);
					this.floatingHost.CreateControl();
				}
				// If the form's active control is the bar or lies inside it, ActiveControl is
				// cleared and the bar takes focus. This moves focus off controls that are about to
				// leave the form's control tree.
				IOwner barOwner = this.owner as IOwner;
				if (barOwner.ParentForm != null && barOwner.ParentForm.ActiveControl == this)
				{
					barOwner.ParentForm.ActiveControl = null;
					this.Focus();
				}
				else if (barOwner.ParentForm != null && this.IsDescendantControl(this, barOwner.ParentForm.ActiveControl))
				{
					barOwner.ParentForm.ActiveControl = null;
					this.Focus();
				}
				// Document sites, and sites holding a DocumentDockContainer, release the bar
				// through their document UI manager; plain sites use RemoveBar.
				if (this.Parent != null && this.Parent is DockSite)
				{
					if (((DockSite)this.Parent).IsDocumentSite() || ((DockSite)this.Parent).DocumentDockContainer != null)
					{ ((DockSite)this.Parent).GetDocumentUIManager().UnDock(this); }
					else
					{ ((DockSite)this.Parent).RemoveBar(this); }
				}
				this.Parent = null;
				this.floatingHost.Controls.Add(this);
				if (!this.Visible)
				{ base.Visible = true; }
				// The bar sits at the host's client origin. Its size comes from GetFloatingSize,
				// which prefers a previously stored non-empty dockedRect size.
				base.Location = new Point(0, 0);
				this.dockedRect = new Rectangle(this.dockedRect.Location, this.GetFloatingSize());
				this.Size = this.dockedRect.Size;
				this.DockOrientation = eOrientation.Horizontal;
				if (this.itemContainer.LayoutType == eLayoutType.DockContainer && this.hideWhenEmpty)
				{ this.RefreshDockContainer(true); }
				this.RecalcSize();
				// The size produced by RecalcSize is written back, so dockedRect matches the
				// actual floating size.
				this.dockedRect.Size = this.Size;
				this.floatingHost.Location = ptLocation;
				// dragGripOffset is the cursor's hold point inside the floating bar. It is used
				// later to place the window at ptLocation minus this offset. For example, a
				// 200-wide dock container gets (100, 8), and toolbars always get (8, 8).
				if (this.itemContainer.LayoutType != eLayoutType.Toolbar)
				{ this.dragGripOffset = new Point(this.Width / 2, 8); }
				else
				{ this.dragGripOffset = new Point(8, 8); }
				if (this.hideFloatingWhileLoading)
				{ this.floatingHost.Visible = false; }
				else
				{ this.floatingHost.Show(); }
				// dockedRect takes the host's actual location after it is shown or hidden, and the
				// host width is forced to match the stored width.
				this.dockedRect.Location = this.floatingHost.Location;
				if (this.floatingHost.Width != this.dockedRect.Width)
				{ this.floatingHost.Width = this.dockedRect.Width; }
				// Reactivates the owner's form after the floating window is shown.
				if (barOwner.ParentForm != null)
				{ barOwner.ParentForm.Activate(); }
				this.isChangingDock = false;
				if (this.barUndockHandler != null)
				{ this.barUndockHandler(this, new EventArgs()); }
				IOwnerBarSupport ownerBarSup = this.owner as IOwnerBarSupport;
				if (ownerBarSup != null)
				{ ownerBarSup.InvokeBarUndock(this, new System.EventArgs()); }
				this.PerformParentLayout();
			}
			else
			{
				// The site's z-order is changed only for full- or partial-size docks with a
				// non-negative index, a site, and a parent holding that site.
				if ((objDockSiteInfo.FullSizeDock || objDockSiteInfo.PartialSizeDock) && objDockSiteInfo.DockSiteZOrderIndex >= 0 && objDockSiteInfo.objDockSite != null && objDockSiteInfo.objDockSite.Parent != null)
				{ objDockSiteInfo.objDockSite.Parent.Controls.SetChildIndex(objDockSiteInfo.objDockSite, objDockSiteInfo.DockSiteZOrderIndex); }
				// Without an owner, the docking branches are skipped, and only the final layout
				// refresh and dock events can run.
				if (this.owner != null)
				{
					if (objDockSiteInfo.TabDockContainer != null)
					{
						// Leaving a different tab container first strips this bar's placeholder
						// tabs from it.
						if (this.parentBar != null && objDockSiteInfo.TabDockContainer != this.parentBar)
						{
							this.RemoveAutoTabItems();
							this.parentBar.RecalcLayout();
							this.parentBar = null;
						}
						if (this.parentBar != objDockSiteInfo.TabDockContainer)
						{
							this.isChangingDock = true;
							// With lastRowIndex -1, a placeholder is added for every
							// DockContainerItem; otherwise only the item at lastRowIndex is
							// copied. Each placeholder copies text and images, is not Displayed,
							// and carries the marker tag that RemoveAutoTabItems later removes.
							if (this.lastRowIndex == -1)
							{
								if (this.floatingHost != null && this.floatingHost.Visible)
								{
									IOwner barOwner = this.owner as IOwner;
									if (barOwner.ParentForm != null)
									{ barOwner.ParentForm.Activate(); }
									this.dockedRect = new Rectangle(this.floatingHost.Location, this.Size);
									this.anchorIndex = objDockSiteInfo.DockOffset;
									this.dockIndex2 = objDockSiteInfo.DockLine;
									this.floatingHost.Controls.Remove(this);
									this.floatingHost.Hide();
									this.floatingHost.Dispose();
									this.floatingHost = null;
								}
								else if (this.Parent != null && this.Parent is DockSite)
								{ ((DockSite)this.Parent).RemoveBar(this); }
								this.barState = eBarState.Docked;
								// The bar itself is hidden, unless it is top-level, because the
								// target container now shows its items as placeholder tabs.
								if (!this.isTopLevel)
								{ base.Visible = false; }
								foreach (BaseItem item in this.itemContainer.SubItems)
								{
									DockContainerItem dci = item as DockContainerItem;
									if (dci != null)
									{
										DockContainerItem dci2 = new DockContainerItem();
										dci2.Displayed = false;
										dci2.Text = item.Text;
										dci2.Image = dci.Image;
										dci2.ImageIndex = dci.ImageIndex;
										dci2.Icon = dci.Icon;
										dci2.Tag = "Navy";
										objDockSiteInfo.TabDockContainer.Items.Add(dci2);
									}
									this.parentBar = objDockSiteInfo.TabDockContainer;
									this.parentBar.RecalcLayout();
									this.parentBar.Refresh();
								}
							}
							else
							{
								DockContainerItem dci = this.itemContainer.SubItems[this.lastRowIndex] as DockContainerItem;
								if (dci != null)
								{
									DockContainerItem dci2 = new DockContainerItem();
									dci2.Displayed = false;
									dci2.Text = dci.Text;
									dci2.Image = dci.Image;
									dci2.ImageIndex = dci.ImageIndex;
									dci2.Icon = dci.Icon;
									dci2.Tag = "Navy";
									objDockSiteInfo.TabDockContainer.Items.Add(dci2);
								}
								this.parentBar = objDockSiteInfo.TabDockContainer;
								this.parentBar.RecalcLayout();
								this.parentBar.Refresh();
							}
							this.isChangingDock = false;
						}
					}
					else
					{
						// Docking to a normal target while tab-docked removes the placeholders.
						// The exception is a target that is the tab container's own parent site,
						// where the method returns with nothing changed.
						if (this.parentBar != null)
						{
							// pokud ten kontejner zustava pro me aby te metoda ryhle skoncila i v tomto pripade
							if (objDockSiteInfo.objDockSite == this.parentBar.Parent)
								return;
							this.RemoveAutoTabItems();
							this.parentBar.RecalcLayout();
							this.parentBar = null;
						}
						if (!this.Visible && !this.isTopLevel)
						{ this.Visible = true; }
						// Docking from a non-docked state. A floating host is torn down the same
						// way as in ReleaseFloatingHost, and barState becomes Docked before the
						// site adds the bar.
						if (objDockSiteInfo.objDockSite != null && this.barState != eBarState.Docked)
						{
							this.isChangingDock = true;
							if (this.floatingHost != null && this.barState == eBarState.Floating)
							{
								IOwner barOwner = this.owner as IOwner;
								if (barOwner.ParentForm != null)
								{ barOwner.ParentForm.Activate(); }
								this.dockedRect = new Rectangle(this.floatingHost.Location, this.Size);
								this.anchorIndex = objDockSiteInfo.DockOffset;
								this.dockIndex2 = objDockSiteInfo.DockLine;
								this.floatingHost.Controls.Remove(this);
								this.floatingHost.Hide();
								this.floatingHost.Dispose();
								this.floatingHost = null;
							}
							this.barState = eBarState.Docked;
							if (objDockSiteInfo.objDockSite.IsDocumentSite() || objDockSiteInfo.objDockSite.DocumentDockContainer != null)
							{ this.DockToSite(objDockSiteInfo); }
							else if (objDockSiteInfo.InsertPosition == -10)
							{ objDockSiteInfo.objDockSite.AddBar(this); }
							else
							{ objDockSiteInfo.objDockSite.InsertBar(this, objDockSiteInfo.InsertPosition); }
							this.isChangingDock = false;
						}
						else if (objDockSiteInfo.objDockSite != null && objDockSiteInfo.objDockSite != this.Parent)
						{
							this.isChangingDock = true;
							IOwner barOwner = this.owner as IOwner;
							if (barOwner.ParentForm != null && barOwner.ParentForm.ActiveControl == this)
							{
								barOwner.ParentForm.ActiveControl = null;
								this.Focus();
							}
							else if (barOwner.ParentForm != null && this.IsDescendantControl(this, barOwner.ParentForm.ActiveControl))
							{
								barOwner.ParentForm.ActiveControl = null;
								this.Focus();
							}
							if (this.Parent != null && this.Parent is DockSite)
							{
								if (((DockSite)this.Parent).IsDocumentSite() || ((DockSite)this.Parent).DocumentDockContainer != null)
								{ ((DockSite)this.Parent).GetDocumentUIManager().UnDock(this); }
								else
								{ ((DockSite)this.Parent).RemoveBar(this); }
							}
							if (!this.Visible && !this.isTopLevel)
							{ this.Visible = true; }
							this.anchorIndex = objDockSiteInfo.DockOffset;
							this.dockIndex2 = objDockSiteInfo.DockLine;
							if (objDockSiteInfo.objDockSite.IsDocumentSite() || objDockSiteInfo.objDockSite.DocumentDockContainer != null)
							{ objDockSiteInfo.objDockSite.GetDocumentUIManager().Dock(objDockSiteInfo.MouseOverBar, this, objDockSiteInfo.MouseOverDockSide); }
							else if (objDockSiteInfo.InsertPosition == -10)
							{ objDockSiteInfo.objDockSite.AddBar(this); }
							else
							{ objDockSiteInfo.objDockSite.InsertBar(this, objDockSiteInfo.InsertPosition); }
							this.isChangingDock = false;
						}
						else if (this.Parent != null && objDockSiteInfo.objDockSite == this.Parent)
						{
							if (objDockSiteInfo.objDockSite.IsDocumentSite() || objDockSiteInfo.objDockSite.DocumentDockContainer != null)
							{ objDockSiteInfo.objDockSite.GetDocumentUIManager().Dock(objDockSiteInfo.MouseOverBar, this, objDockSiteInfo.MouseOverDockSide); }
							else if (!(this.dockIndex2 == objDockSiteInfo.DockLine && (this.anchorIndex == objDockSiteInfo.DockOffset || this.Stretch)
							         && objDockSiteInfo.objDockSite.Controls.GetChildIndex(this) == objDockSiteInfo.InsertPosition && !objDockSiteInfo.NewLine))
							{
								this.dockIndex2 = objDockSiteInfo.DockLine;
								this.anchorIndex = objDockSiteInfo.DockOffset;
								if (!this.Visible && !this.isTopLevel)
								{ this.Visible = true; }
								if (objDockSiteInfo.NewLine)
								{ objDockSiteInfo.objDockSite.MoveBarToNewLine(this, objDockSiteInfo.InsertPosition, true); }
								else if (objDockSiteInfo.InsertPosition == -10)
								{
									objDockSiteInfo.objDockSite.MoveBarToEnd(this);
									objDockSiteInfo.objDockSite.RecalcLayout();
								}
								else
								{ objDockSiteInfo.objDockSite.MoveBar(this, objDockSiteInfo.InsertPosition); }
							}
						}
						else
						{
							// The remaining case drags the floating window. Its top-left corner is
							// the cursor minus the grip offset: a cursor at (500, 300) with offset
							// (100, 8) gives (400, 292). When hit info is returned, Y is clamped
							// so Y + 8 stays below its bgi bottom. For example, Y 295 with a
							// bottom of 300 becomes 292.
							Point ptBoxLocation = new Point(ptLocation.X - this.dragGripOffset.X, ptLocation.Y - this.dragGripOffset.Y);
							DockHitInfo hitInfo = Drawing.GradientBrushFactory.bgd(this.floatingHost);
							if (hitInfo != null)
							{
								if (ptBoxLocation.Y + 8 >= hitInfo.bgi.Bottom)
									ptBoxLocation.Y = hitInfo.bgi.Bottom - 8;
							}
							this.floatingHost.Location = ptBoxLocation;
							// Update makes the owner's form repaint at once while the window
							// moves.
							if (((IOwner)this.owner).ParentForm != null)
							{ ((IOwner)this.owner).ParentForm.Update(); }
						}
					}
				}
				// Applies only to a DockContainer layout with no visible tab strip. It refreshes
				// unless the bar is floating with at most one visible item, and also requires
				// hideWhenEmpty or at least one visible item. barState is temporarily set to
				// Docked for the refresh and then restored.
				if (this.itemContainer.LayoutType == eLayoutType.DockContainer && (this.tabStrip == null || !this.tabStrip.Visible))
				{
					int visCount = this.itemContainer.VisibleSubItems;
					if ((this.barState != eBarState.Floating || visCount > 1) && (this.hideWhenEmpty || visCount > 0))
					{
						eBarState saveState = this.barState;
						this.barState = eBarState.Docked;
						this.RefreshDockContainer(false);
						this.barState = saveState;
					}
				}
				// Dock events fire only when the bar did not end up floating.
				if (this.barState != eBarState.Floating)
				{ this.RaiseDockEvents(); }
			}
		}

		/// <summary>
		/// Raises the bar's own dock event first, then the owner's, if the owner supports bar
		/// events.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseDockEvents()
		{
			if (this.barDockHandler != null)
			{ this.barDockHandler(this, new EventArgs()); }
			IOwnerBarSupport ownerBarSup = this.owner as IOwnerBarSupport;
			if (ownerBarSup != null)
			{ ownerBarSup.InvokeBarDock(this, new System.EventArgs()); }
		}

		/// <summary>
		/// A non-empty stored dockedRect size always wins. Otherwise a DockContainer uses the
		/// selected tab's DefaultFloatingSize, then the first item's. Failing that, it uses a
		/// square of width + 16 when vertical or height + 24 when horizontal; a height of 100 gives
		/// 124 x 124. Other layouts get the working area of the screen showing the bar.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Size GetFloatingSize()
		{
			Size szFloatingSize = this.dockedRect.Size;
			if (szFloatingSize.IsEmpty)
			{
				if (this.itemContainer.LayoutType == eLayoutType.DockContainer)
				{
					int nSelTab = this.SelectedDockTab;
					if (nSelTab >= 0 && this.itemContainer.SubItems[nSelTab] is DockContainerItem)
					{
						DockContainerItem dci = this.itemContainer.SubItems[nSelTab] as DockContainerItem;
						szFloatingSize = dci.DefaultFloatingSize;
					}
					else if (this.itemContainer.SubItems.Count > 0 && this.itemContainer.SubItems[0] is DockContainerItem)
					{
						DockContainerItem dci = this.itemContainer.SubItems[0] as DockContainerItem;
						szFloatingSize = dci.DefaultFloatingSize;
					}
					else if (this.itemContainer.Orientation == eOrientation.Vertical)
					{ szFloatingSize = new Size(this.itemContainer.WidthInternal + 16, this.itemContainer.WidthInternal + 16); }
					else
					{ szFloatingSize = new Size(this.itemContainer.HeightInternal + 24, this.itemContainer.HeightInternal + 24); }
				}
				else
				{ szFloatingSize = Screen.FromControl(this).WorkingArea.Size; }
			}
			return szFloatingSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveAutoTabItems()
		{
			if (this.parentBar != null)
			{
				// Items are copied to a separate list first, so removing them does not change the
				// collection being iterated. Only items whose Tag text equals the marker set by
				// ApplyDockState are removed.
				ArrayList objDockedItems = new ArrayList(this.parentBar.Items.Count);
				this.parentBar.Items.CopyToList(objDockedItems);
				foreach (BaseItem objItem in objDockedItems)
				{
					if (objItem.Tag != null && objItem.Tag.ToString() == "Navy")
						this.parentBar.Items.Remove(objItem);
				}
			}
		}

		/// <summary>
		/// Returns the tab container holding this bar's placeholder tabs, or null when there is
		/// none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal Bar GetTabDockContainer()
		{ return this.parentBar; }

		/// <summary>
		/// Process the move event
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SimulateMouseMove()
		{
			// Converts the screen cursor to client coordinates and replays it as a left-button
			// move, so the drag logic runs without a real mouse event.
			Point ptMouse = this.PointToClient(Control.MousePosition);
			this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, ptMouse.X, ptMouse.Y, 0));
		}

		/// <summary>
		/// Process items MouseUp event. This causes MouseUp event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SimulateMouseUp()
		{
			// Same conversion as SimulateMouseMove, replayed through OnMouseUp as a left-button
			// release.
			Point ptMouse = this.PointToClient(Control.MousePosition);
			this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 0, ptMouse.X, ptMouse.Y, 0));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ForwardMouseMove(MouseEventArgs e)
		{ this.OnMouseMove(e); }

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		internal bool IsSuspended()
		{ return this.isLayoutSuspended; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ResetFloatingLocation()
		{ this.EndDrag(true, Point.Empty); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnFontChanged(EventArgs e)
		{
			// Item sizes are recalculated recursively before the base handler raises FontChanged,
			// so listeners see sizes based on the new font.
			this.ClearItemLayouts();
			base.OnFontChanged(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearItemLayouts()
		{
			if (this.itemContainer != null)
			{
				BarUtilities.RecalcSizeRecursive(this.itemContainer.SubItems);
			}
		}
		#endregion
	}
}
