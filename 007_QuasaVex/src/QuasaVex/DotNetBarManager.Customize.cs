using System;
using System.Xml;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml.XPath;
using System.Resources;
using Drawing;
using Button = System.Windows.Forms.Button;
namespace QuasaVex
{
	/// <summary>
	/// DotNetBarManager component manages and coordinates events, and dock sites of all bars within one Form.
	/// Each Form requires its own instance of DotNetBarManager, however all bars should be provided here.
	/// </summary>
	public partial class DotNetBarManager:System.ComponentModel.Component, IOwnerMenuSupport, IOwner,IExtenderProvider, IOwnerItemEvents, IOwnerBarSupport, IOwnerLocalize, ICustomSerialization, IOwnerAutoHideSupport, HostSupport.IBarLayoutSupport
	{
		#region Public Properties
		/// <summary>
		/// Gets or sets whether custom customize dialog is displayed when bar is customized.
		/// <seealso cref="EnterCustomizeMode"></seealso>
		/// </summary>
		[Browsable(true),Category("Run-time Behavior"),Description("Specifies that custom customize dialog will be used. Use EnterCustomize event to show your custom dialog box."),DefaultValue(false)]
		public bool UseCustomCustomizeDialog
		{
			get {return contextMenuEnabled;}
			set {contextMenuEnabled=value;}
		}
		#endregion
		#region Private Methods
		internal void SaveCustomLayout(System.Xml.XmlDocument doc)
		{
			// Save all dock sites and their position
			XmlElement dm=doc.CreateElement(CustomConst.DotNetBarManager);
			dm.SetAttribute(LayoutXmlNames.Version,CustomConst.VersionValue);
			doc.AppendChild(dm);

			// The dock-site order is stored as an attribute on the root element so it can be
			// restored before the bars themselves are laid out.
			dm.SetAttribute(CustomConst.DockSites,SaveDockSitePositionInfo());

			if(this.topDockSite!=null)
				WriteDockSiteLayout(this.topDockSite,dm);
			if(this.bottomDockSite!=null)
				WriteDockSiteLayout(this.bottomDockSite,dm);
			if(this.leftDockSite!=null)
				WriteDockSiteLayout(this.leftDockSite,dm);
			if(this.rightDockSite!=null)
				WriteDockSiteLayout(this.rightDockSite,dm);
			if(this.fillDockSite!=null)
				WriteDockSiteLayout(this.fillDockSite,dm);

			// Document, content and float dock sites are written under a separate child element,
			// apart from the edge sites written straight under the root.
			XmlElement dwbars=doc.CreateElement(CustomConst.DockWindowsBars);
			dm.AppendChild(dwbars);
			if(this.documentDockSite!=null)
				WriteDockSiteLayout(this.documentDockSite,dwbars);
			if(this.contentDockSite!=null)
				WriteDockSiteLayout(this.contentDockSite,dwbars);
			if(this.floatLeftDockSite!=null)
				WriteDockSiteLayout(this.floatLeftDockSite,dwbars);
			if(this.floatRightDockSite!=null)
				WriteDockSiteLayout(this.floatRightDockSite,dwbars);

			// Only floating bars and bars docked as documents that have a non-empty name and
			// SaveLayoutChanges set are written here; a document site writes only its bars' names
			// and sizes. Bars in the edge sites are written by WriteDockSiteLayout.
			foreach(Bar b in this.bars)
			{
				if((b.DockSide==eDockSide.None || b.DockSide==eDockSide.Document) && b.Name!="" && b.SaveLayoutChanges==true)
				{
					XmlElement barnode=doc.CreateElement(CustomConst.Bar);
					dwbars.AppendChild(barnode);

					b.SaveCustomize(barnode);
				}
			}
		}

		/// <summary>
		/// Records the z-order (child index in the parent's Controls) of the four edge dock sites
		/// as "top,bottom,left,right", for example "3,2,1,0". A site that is missing or has no
		/// parent leaves an empty slot, such as "3,,1,0", so the positions of the other values
		/// never shift.
		/// </summary>
		private string SaveDockSitePositionInfo()
		{
			string s="";
			if(this.topDockSite!=null && this.topDockSite.Parent!=null)
				s+=this.topDockSite.Parent.Controls.IndexOf(this.topDockSite);
			s+=",";
			if(this.bottomDockSite!=null && this.bottomDockSite.Parent!=null)
				s+=this.bottomDockSite.Parent.Controls.IndexOf(this.bottomDockSite);
			s+=",";
			if(this.leftDockSite!=null && this.leftDockSite.Parent!=null)
				s+=this.leftDockSite.Parent.Controls.IndexOf(this.leftDockSite);
			s+=",";
			if(this.rightDockSite!=null && this.rightDockSite.Parent!=null)
				s+=this.rightDockSite.Parent.Controls.IndexOf(this.rightDockSite);
			return s;
		}
		/// <summary>
		/// Parses the four comma-separated indices written by SaveDockSitePositionInfo, in top,
		/// bottom, left, right order. An empty slot leaves that site's index as it is. A string
		/// with fewer than four slots, or a slot that is not an integer, throws, and the catch
		/// below drops the rest of the restore silently.
		/// </summary>
		private void ApplyDockSiteIndices(string s)
		{
			try
			{
				string[] s1=s.Split(',');
				if(s1[0]!="" && this.topDockSite!=null && this.topDockSite.Parent!=null)
					this.topDockSite.Parent.Controls.SetChildIndex(this.topDockSite,int.Parse(s1[0]));
				if(s1[1]!="" && this.bottomDockSite!=null && this.bottomDockSite.Parent!=null)
					this.bottomDockSite.Parent.Controls.SetChildIndex(this.bottomDockSite,int.Parse(s1[1]));
				if(s1[2]!="" && this.leftDockSite!=null && this.leftDockSite.Parent!=null)
					this.leftDockSite.Parent.Controls.SetChildIndex(this.leftDockSite,int.Parse(s1[2]));
				if(s1[3]!="" && this.rightDockSite!=null && this.rightDockSite.Parent!=null)
					this.rightDockSite.Parent.Controls.SetChildIndex(this.rightDockSite,int.Parse(s1[3]));
			}
			catch{}
		}
		/// <summary>
		/// Writes the full bar definitions (SaveDefinition), not just their layout. A site run by a
		/// document UI manager hands the whole save to that manager and writes no Bar elements
		/// itself.
		/// </summary>
		private void WriteDockSiteBars(DockSite ds,XmlElement parent)
		{
			if(ds.IsDockSiteInstalled() || ds.DocumentDockContainer!=null)
			{
				DocumentUIManager dm=ds.GetDocumentUIManager();
				dm.Save(parent);
				return;
			}
			foreach(Control c in ds.Controls)
			{
				if(c is Bar)
				{
					XmlElement barnode=parent.OwnerDocument.CreateElement(CustomConst.Bar);
					parent.AppendChild(barnode);
					Bar bc=(Bar)c;
					bc.SaveDefinition(barnode);
				}
			}
		}
		/// <summary>
		/// Writes only the customizable layout (SaveCustomize) of bars that have a name and
		/// SaveLayoutChanges set. Unnamed bars are skipped.
		/// </summary>
		private void WriteDockSiteLayout(DockSite ds,XmlElement parent)
		{
			if(ds.IsDockSiteInstalled() || ds.DocumentDockContainer!=null)
			{
				DocumentUIManager dm=ds.GetDocumentUIManager();
				dm.SaveBarsInfo(parent);
				return;
			}
			foreach(Control c in ds.Controls)
			{
				if(c is Bar && c.Name!="" && ((Bar)c).SaveLayoutChanges)
				{
					XmlElement barnode=parent.OwnerDocument.CreateElement(CustomConst.Bar);
					parent.AppendChild(barnode);
					Bar bc=(Bar)c;
					bc.SaveCustomize(barnode);
				}
			}
		}

		internal void UseCustomLayout(bool bVisible)
		{
			foreach(Bar bc in bars)
			{
				if(bc.DockSide==eDockSide.Document && bc.Visible!=bVisible)
					bc.Visible=bVisible;
			}
		}

		/// <summary>
		/// Displays customize dialog box that allows customization of toolbars. Please note that if UseCustomCustomizeDialog property is set to True,
		/// custom customize dialog is displayed and event EnterCustomizeMode is fired. Otherwise standard customize dialog is shown.
		/// </summary>
		public void Customize()
		{
			Customize(null);
		}
		/// <summary>
		/// Disables every enabled control on the top-level form except the dock sites, and records
		/// each one in disabledControls so the same set can be re-enabled later. Controls that were
		/// already disabled are not recorded, so they stay disabled afterwards.
		/// </summary>
		public void Customize(Design.DotNetBarManagerDesigner designerservices)
		{
			if(disabledControls==null)
			{
				// first disable parent form
				disabledControls=new ArrayList();
			}

			// Falls back to ParentForm when the host's top-level control is not a Form. If both
			// are null, the loop below throws.
			Form topForm=hostForm.TopLevelControl as Form;
			if(topForm==null)
				topForm=ParentForm;
            
			foreach(Control c in topForm.Controls)
			{
				if(!(c is DockSite) && c.Enabled==true)
				{
					c.Enabled=false;
					disabledControls.Add(c);
				}
			}
			customizing=true;
			// This will initialize the items array dynamically
			if(this.Items.Count==0)
			{
				clearItemsOnClose=true;
				RebuildItemsFromToolbars();
			}
			// UseCustomCustomizeDialog reads and writes contextMenuEnabled, so this branch shows
			// the built-in dialog only when the custom dialog is not requested.
			if(!contextMenuEnabled)
			{
				if(customizeForm==null)
					customizeForm=new frmCustomize(this);
				// The handler receives the built-in dialog as sender, so it can adjust the form
				// before it is shown. In the custom branch the sender is null instead.
				if(enterCustomizeHandler!=null)
					enterCustomizeHandler(customizeForm,new EventArgs());
				customizeForm.Show();
				// The owner is set after Show, and the same dialog instance is reused on later
				// calls.
				customizeForm.Owner=ParentForm;
			}
			else
			{
				if(enterCustomizeHandler!=null)
					enterCustomizeHandler(null,new EventArgs());
				else
					MessageBox.Show("You have specified that custom customize dialog will be used but no custom dialog box is defied. Please write a custom dialog box and handle EnterCustomize event to show your custom dialog.");
			}
		}
		internal bool IsCustomizing()
		{
			return customizing;
		}
		/// <summary>
		/// Only toolbar-type bars are scanned. Items already in the collection are discarded first.
		/// </summary>
		private void RebuildItemsFromToolbars()
		{
			DotNetBarManager dbm=this;
			if(dbm.Bars.Count==0)
				return;
				
			// Items are cleared from the collection just in case...
			dbm.Items.Clear();
			// go through all bars
			foreach(Bar b in dbm.Bars)
			{
                if(b.LayoutType==eLayoutType.Toolbar)
				{
					foreach(BaseItem bi in b.Items)
					{
						AddToCollection(bi);
					}
				}
			}
		}
		/// <summary>
		/// Adds a copy of each item that has both a category and a name. When a name is repeated,
		/// the first one found wins. All descendants are visited.
		/// </summary>
		private void AddToCollection(BaseItem rootItem)
		{
			// See if root item is one we care about
			if(rootItem.Category!="" && rootItem.Name!="" && this.Items.Contains(rootItem.Name)==false) // If it is we add it to our list
				this.Items.Add(rootItem.Copy());
			
			foreach(BaseItem bi in rootItem.SubItems)
			{
				AddToCollection(bi);
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Gets all items identified by ItemName.
		/// </summary>
		/// <param name="ItemName">Specifies name of the item to find.</param>
		/// <returns>Collection of all items identified by ItemName.</returns>
		public ArrayList GetItems(string ItemName)
		{
			ArrayList overallItems=new ArrayList(15);

			foreach(Bar b in bars)
			{
				if(!b.IsDisposed)
					CollectItemsByName(b.ItemsContainer,ItemName,overallItems);
			}
			
			if(contextMenuBar!=null) // Check the customize item
			{
				CollectItemsByName(contextMenuBar.ItemsContainer,ItemName,overallItems);
			}
			
			return overallItems;
		}
		
		/// <summary>
		/// Gets all items identified by ItemName.
		/// </summary>
		/// <param name="ItemName">Specifies name of the item to find.</param>
		/// <param name="FullSearch">Indicates whether all items contained in each item are searched as well.</param>
		/// <returns>Collection of all items identified by ItemName.</returns>
		public ArrayList GetItems(string ItemName,bool FullSearch)
		{
			if(FullSearch==false)
				return GetItems(ItemName);
				
			ArrayList overallItems=new ArrayList(15);

			foreach(Bar b in bars)
			{
				if(!b.IsDisposed)
					CollectItemsByName(b.ItemsContainer,ItemName,overallItems);
			}
			
			foreach(DictionaryEntry de in this.itemDictionary)
			{
				BaseItem bi=(BaseItem)de.Value;
				if(bi.Name==ItemName)
					overallItems.Add(bi);
				CollectItemsByName(bi,ItemName,overallItems);
			}
			foreach(BaseItem bi2 in this.contextMenus)
			{
				if(bi2.Name==ItemName)
					overallItems.Add(bi2);
				CollectItemsByName(bi2,ItemName,overallItems);
			}
			return overallItems;
		}
		/// <summary>
		/// Gets all items of type itemType.
		/// </summary>
		/// <param name="itemName">Specifies name of the item to find.</param>
		/// <param name="itemType">specifies type of the items to find.</param>
		/// <returns>Collection of all items of type itemType identified by ItemName.</returns>
		public ArrayList GetItems(string itemName,Type itemType)
		{
			ArrayList overallItems=new ArrayList(15);
			
			foreach(Bar b in bars)
			{
                if(!b.IsDisposed)
					GradientBrushFactory.FindItem(b.ItemsContainer,itemName,overallItems,itemType,false);
			}
			
			if(contextMenuBar!=null) // Check the customize item
			{
				if(!contextMenuBar.IsDisposed)
					GradientBrushFactory.FindItem(contextMenuBar.ItemsContainer,itemName,overallItems,itemType,false);
			}
			
			return overallItems;

		}
		/// <summary>
		/// Gets all items of type itemType.
		/// </summary>
		/// <param name="itemName">Specifies name of the item to find.</param>
		/// <param name="itemType">specifies type of the items to find.</param>
		/// <param name="fullSearch">Indicates whether all items contained in each item are searched as well.</param>
		/// <returns>Collection of all items of type itemType identified by ItemName.</returns>
		public ArrayList GetItems(string itemName,Type itemType,bool fullSearch)
		{
			ArrayList overallItems=GetItems(itemName,itemType,fullSearch,false);
			return overallItems;
		}
		/// <summary>
		/// Gets all items of type itemType.
		/// </summary>
		/// <param name="itemName">Specifies name of the item to find.</param>
		/// <param name="itemType">specifies type of the items to find.</param>
		/// <param name="fullSearch">Indicates whether all items contained in each item are searched as well.</param>
		/// <returns>Collection of all items of type itemType identified by ItemName.</returns>
		public ArrayList GetItems(string itemName,Type itemType,bool fullSearch,bool useGlobalName)
		{
			ArrayList overallItems=new ArrayList(15);

			if(bars==null || IsDisposed==true)
				return overallItems;
				
			foreach(Bar b in bars)
			{
				if(!b.IsDisposed)
					GradientBrushFactory.FindItem(b.ItemsContainer,itemName,overallItems,itemType,useGlobalName);
			}
			
			if(contextMenuBar!=null && !contextMenuBar.IsDisposed) // Check the customize item
			{
				GradientBrushFactory.FindItem(contextMenuBar.ItemsContainer,itemName,overallItems,itemType,useGlobalName);
			}
			if(fullSearch)
			{
				foreach(DictionaryEntry de in this.itemDictionary)
				{
					BaseItem bi=(BaseItem)de.Value;
					// The type must match exactly; subclasses of itemType do not match.
					// useGlobalName switches the comparison from Name to GlobalName.
					if(((!useGlobalName && bi.Name==itemName) || (useGlobalName && bi.GlobalName==itemName)) && bi.GetType()==itemType)
						overallItems.Add(bi);
					GradientBrushFactory.FindItem(bi,itemName,overallItems,itemType,useGlobalName);
				}
				foreach(BaseItem bi2 in this.contextMenus)
				{
					if(((!useGlobalName && bi2.Name==itemName) || (useGlobalName && bi2.GlobalName==itemName)) && bi2.GetType()==itemType)
						overallItems.Add(bi2);
					GradientBrushFactory.FindItem(bi2,itemName,overallItems,itemType,useGlobalName);
				}
			}
			return overallItems;
		}
		/// <summary>
		/// Gets item specified by ItemName (null if item is not found).
		/// </summary>
		/// <param name="ItemName">Specifies name of the item.</param>
		/// <returns>Reference to the item specified by ItemName (null if item can't be found).</returns>
		public BaseItem GetItem(string ItemName)
		{
			BaseItem overallItem=null;
			// Stops at the first match. Results from a disposed bar are skipped, but a null is not
			// allowed to overwrite a match that was already found.
			foreach(Bar b in bars)
			{
				if(!b.IsDisposed)
					overallItem=FindItemByName(b.ItemsContainer,ItemName);
				
				if(overallItem!=null)
					break;
			}
			
			if(contextMenuBar!=null && overallItem==null) // Check the customize item
				overallItem=FindItemByName(contextMenuBar.ItemsContainer,ItemName);

			return overallItem;
		}
		/// <summary>
		/// Gets item specified by ItemName (null if item is not found).
		/// </summary>
		/// <param name="ItemName">Specifies name of the item.</param>
		/// <param name="FullSearch">Indicates whether all items contained in each item are searched as well.</param>
		/// <returns>Reference to the item specified by ItemName (null if item can't be found).</returns>
		public BaseItem GetItem(string ItemName,bool FullSearch)
		{
			BaseItem overallItem=null;
			foreach(Bar b in bars)
			{
				if(!b.IsDisposed)
				{
					overallItem=FindItemByName(b.ItemsContainer,ItemName);
					if(overallItem!=null)
						return overallItem;
				}
				
			}
			
			if(contextMenuBar!=null && !contextMenuBar.IsDisposed) // Check the customize item
			{
				overallItem=FindItemByName(contextMenuBar.ItemsContainer,ItemName);
				if(overallItem!=null)
					return overallItem;
			}
			foreach(DictionaryEntry de in this.itemDictionary)
			{
				BaseItem bi=(BaseItem)de.Value;
				if(bi.Name==ItemName)
					return bi;
				overallItem=FindItemByName(bi,ItemName);
				if(overallItem!=null)
					return overallItem;
			}
			foreach(BaseItem bi2 in this.contextMenus)
			{
				if(bi2.Name==ItemName)
					return bi2;
				overallItem=FindItemByName(bi2,ItemName);
				if(overallItem!=null)
					return overallItem;
			}
			
			return overallItem;
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// The item hosted by a container's ContainerControl is not tested itself; only its
		/// subitems are searched. Roots are never matched, only their descendants.
		/// </summary>
		private void CollectItemsByName(BaseItem rootItem,string Name,ArrayList SearchResult)
		{
			if(rootItem is GenericItemContainer)
			{
				GenericItemContainer gic=rootItem as GenericItemContainer;
				if(gic.ContainerControl!=null)
				{
					CollectItemsByName(gic.ContainerControl,Name,SearchResult);
				}
			}
			// See if root item matches the search criteria
			foreach(BaseItem bi in rootItem.SubItems)
			{
				if(bi.Name==Name)
					SearchResult.Add(bi);
				if(bi.SubItems.Count>0)
					CollectItemsByName(bi,Name,SearchResult);
			}
		}
		private void CollectItemsByNameAndType(BaseItem rootItem,string Name,ArrayList SearchResult,Type ItemType)
		{
			if(rootItem is GenericItemContainer)
			{
				GenericItemContainer gic=rootItem as GenericItemContainer;
				if(gic.ContainerControl!=null)
				{
					CollectItemsByNameAndType(gic.ContainerControl,Name,SearchResult,ItemType);
				}
			}
			// See if root item matches the search criteria
			if(rootItem.SubItems!=null)
			{
				foreach(BaseItem bi in rootItem.SubItems)
				{
					if(bi.GetType()==ItemType && bi.Name==Name)
						SearchResult.Add(bi);
					if(bi.SubItems.Count>0)
						CollectItemsByNameAndType(bi,Name,SearchResult,ItemType);
				}
			}
		}
		/// <summary>
		/// Depth-first search. The ContainerControl subtree is searched before the direct subitems,
		/// and the first match returns at once.
		/// </summary>
		private BaseItem FindItemByName(BaseItem rootItem,string Name)
		{
			BaseItem myItem;
			if(rootItem is GenericItemContainer)
			{
				GenericItemContainer gic=rootItem as GenericItemContainer;
				if(gic.ContainerControl!=null)
				{
					myItem=FindItemByName(gic.ContainerControl,Name);
					if(myItem!=null)
						return myItem;
				}
			}

			// See if root item matches the search criteria
			foreach(BaseItem bi in rootItem.SubItems)
			{
				if(bi.Name==Name)
					return bi;
				if(bi.SubItems.Count>0)
				{
					myItem=FindItemByName(bi,Name);
					if(myItem!=null)
						return myItem;
				}
			}
			return null;
		}
		#endregion
	}
}
