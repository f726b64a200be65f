/*
 * Restores a Bar from an XML layout element. LoadFromXml raises the isTopLevel and
 * animationSkipped flags and first calls ReadAttributes, which copies root attributes onto fields
 * and itemContainer. It then walks the child elements to rebuild items, the color scheme and the
 * background image, and finally applies floating location, selected tab, dock row, dock side and
 * visibility. Numbers and booleans are parsed with XmlConvert, so a malformed value throws out of
 * LoadFromXml; the finally block still clears isTopLevel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using QuasaVex.Design;
using StringLookup;

namespace QuasaVex
{
	public partial class Bar : Control, 
			IOwnerMenuSupport, HostSupport.IBarLayoutSupport, IAccessibilitySupport, IRenderingSupport, IDockInfo, IOwner, IBarImageSize, ISupportInitialize, QuasaVex.Design.IBarDesignerServices, ICustomSerialization, IOwnerLocalize
	{
		#region Serialization and De-Serialization

		/// <summary>
		/// Restores this bar from a saved layout element. Child items are rebuilt through the
		/// context, then dock line, size, dock side and visibility are applied in that order.
		/// DockRow and DockSide (DockedSide for an auto-hidden bar) must always be present, since
		/// XmlConvert throws on the empty string GetAttribute returns for a missing attribute.
		/// </summary>
		internal void LoadFromXml(XmlElement root, ItemSerializationContext context)
		{
			// isTopLevel is cleared in the finally block, but animationSkipped stays true after
			// loading because nothing here resets it.
			isTopLevel=true;
			animationSkipped = true;

		  // If anything in this block throws, isTopLevel is still cleared, but isRoundedCorners
		  // and UpdateAccessibleNames are skipped because they sit after the finally block.
		  try
		  {
				ReadAttributes(root);
				// Cleared first so a layout without an Image node leaves no image from the
				// previous state.
				BackgroundImage=null;

				// Every child of root must be an element, since foreach casts each node to
				// XmlElement and a text or comment node throws InvalidCastException.
				foreach(XmlElement node in root.ChildNodes)
				{
					// Child elements with any other name are skipped without error.
					switch(node.Name)
					{
						case "BaseItems":
				
							foreach(XmlElement nodeItem in node.ChildNodes)
							{
								// Items are appended in document order, so an item's position
								// among these nodes is the index that SelectedDockTab refers to
								// below.
								BaseItem bi = context.CreateFromXml(nodeItem);
						
								itemContainer.SubItems.Add(bi);
								// The context must point at the item's own node before Deserialize
								// is called, so each item reads its settings from its own element.
								context.ItemXmlElement = nodeItem;
								bi.Deserialize(context);
							}
							break;
						case "ColorScheme":
							colorScheme.Deserialize(node);
							break;
						case "Image":
							// This replaces the null set above, so the last Image element wins if
							// several are present.
							BackgroundImage = Drawing.GradientBrushFactory.DeserializeImage(node);
							// Position and Transparency are required here. Transparency must fit a
							// byte (0 to 255), or XmlConvert throws OverflowException.
							backgroundImagePosition=(eBackgroundImagePosition)XmlConvert.ToInt32(node.GetAttribute("Position"));
							backgroundImageAlpha=XmlConvert.ToByte(node.GetAttribute("Transparency"));
							break;
					}			
				}

				// Only layouts of a floating bar (side 0, None) restore a floating location and may
				// start hidden while floating.
				if(XmlConvert.ToInt32(root.GetAttribute(root.HasAttribute("AllowDock")?"DockedSide":"DockSide"))==0)
				{
					if(root.HasAttribute("FloatingLocation"))
					{
						string toks = root.GetAttribute("FloatingLocation");
						// FloatingLocation is x,y,width,height: "100,50,300,200" yields a
						// rectangle at (100,50) sized 300 by 200.
						string [] vals=toks.Split(',');
						// Any other token count leaves dockedRect unchanged; a non-integer token
						// among four throws.
						if(vals.Length==4)
						{
							Rectangle r=new Rectangle(XmlConvert.ToInt32(vals[0]), XmlConvert.ToInt32(vals[1]), XmlConvert.ToInt32(vals[2]), XmlConvert.ToInt32(vals[3]));
							dockedRect=r;
						}
					}
					// The flag stays set through InitializeDockContainer and the DockSide
					// assignment, and is cleared right after them.
					if(root.HasAttribute("AllowDock") && (!root.HasAttribute("IsContainer") || !XmlConvert.ToBoolean(root.GetAttribute("IsContainer"))))
						hideFloatingWhileLoading=true;
				}

				if(root.HasAttribute("SelectedDockTab"))
				{
					// For example, 1 with three items hides items 0 and 2 and shows item 1; a
					// negative or too-large value leaves every item's Displayed state untouched.
					int visItem = XmlConvert.ToInt32(root.GetAttribute("SelectedDockTab"));
					if(visItem >=0 && visItem < itemContainer.SubItems.Count)
					{
						foreach(BaseItem bi in itemContainer.SubItems)
						{
							bi.Displayed=false;
						}
						itemContainer.SubItems[visItem].Displayed=true;
					}
				}

				// This overwrites any dockIndex2 value taken in
				// ReadAttributes.
				dockIndex2=XmlConvert.ToInt32(root.GetAttribute("DockRow"));

				// LayoutType was already applied to itemContainer in ReadAttributes, which is why
				// attributes are read before this check.
				if(itemContainer.LayoutType==eLayoutType.DockContainer)
				{
					InitializeDockContainer(true);
				}

				// Set only after dockIndex2 and the dock container are in place, so docking uses
				// the restored row.
				DockSide=(eDockSide)XmlConvert.ToInt32(root.GetAttribute(root.HasAttribute("AllowDock")?"DockedSide":"DockSide"));

				if(hideFloatingWhileLoading)
					hideFloatingWhileLoading=false;
				
				// Only its presence matters, not its value.
				if(root.HasAttribute("AllowDock") && context.m_DotNetBarManager==null)
				{
					// Sets the base Control's Visible directly rather than this bar's Visible
					// property.
					base.Visible=false;
					// Saved sizes are applied only when positive, but dockSiteInfo2 below receives
					// them even when they are zero.
					if(itemContainer.GetSavedWidth()>0)
						Width =itemContainer.GetSavedWidth();
					if(itemContainer.GetSavedHeight()>0)
						Height = itemContainer.GetSavedHeight();
					AutoHide=true;
					dockSiteInfo2.DockedWidth=itemContainer.GetSavedWidth();
					dockSiteInfo2.DockedHeight=itemContainer.GetSavedHeight();
				}
				else if(context.m_DotNetBarManager==null) 
				{
					// In this branch the Visible attribute is required, since XmlConvert.ToBoolean
					// throws on an empty string.
					Visible=XmlConvert.ToBoolean(root.GetAttribute("Visible"));
				}
				else
					Visible=true;
			}
			finally
			{
				isTopLevel=false;
			}
			// Reached only when loading succeeded.
			isRoundedCorners=false;
			UpdateAccessibleNames();

		}

		private void ReadAttributes(XmlElement root)
		{
			// Every load starts from the Docked state; the final DockSide assignment in
			// LoadFromXml decides the actual side.
			barState=eBarState.Docked;

			// Name is assigned unconditionally, unlike the optional attributes that follow.
			Name=root.GetAttribute("Name");

			// Each optional attribute is read only when present, so a missing one keeps the
			// field's current value.
			if(root.HasAttribute("MultiLine")) isVisibleOnScreen=XmlConvert.ToBoolean(root.GetAttribute("MultiLine"));
			if(root.HasAttribute("ParagraphFlow")) allowDrag=XmlConvert.ToBoolean(root.GetAttribute("ParagraphFlow"));
			if(root.HasAttribute("AutoResizeLocation")) isAutoSized=XmlConvert.ToBoolean(root.GetAttribute("AutoResizeLocation"));
			if(root.HasAttribute("DestroyOnUndock")) isDesignMode=XmlConvert.ToBoolean(root.GetAttribute("DestroyOnUndock"));
			if(root.HasAttribute("LockMode")) allowResize=XmlConvert.ToBoolean(root.GetAttribute("LockMode"));
			if(root.HasAttribute("UseOldGrip")) allowAutoHide=XmlConvert.ToBoolean(root.GetAttribute("UseOldGrip"));
			if(root.HasAttribute("Text")) Text=root.GetAttribute("Text");
			if(root.HasAttribute("DockRow")) dockIndex2=XmlConvert.ToInt32(root.GetAttribute("DockRow"));
			if(root.HasAttribute("X")) anchorIndex=XmlConvert.ToInt32(root.GetAttribute("X"));	
			// When both X and Y are present, Y is read second and its value is the one kept in
			// anchorIndex.
			if(root.HasAttribute("Y")) anchorIndex=XmlConvert.ToInt32(root.GetAttribute("Y"));
			if(root.HasAttribute("GrabHandleStyle")) grabHandleStyle=(eGrabHandleStyle)XmlConvert.ToInt32(root.GetAttribute("GrabHandleStyle"));
			if(root.HasAttribute("ShowNoResizeHandle")) isAutoHidden=XmlConvert.ToBoolean(root.GetAttribute("ShowNoResizeHandle"));				
			if(root.HasAttribute("IsSystemBar")) isAnchored=XmlConvert.ToBoolean(root.GetAttribute("IsSystemBar"));				
			if(root.HasAttribute("HideFloatingBar")) hasCaption=XmlConvert.ToBoolean(root.GetAttribute("HideFloatingBar"));				
			if(root.HasAttribute(StringTable.j0hS9gXoq(8980))) allowRearrange=XmlConvert.ToBoolean(root.GetAttribute(StringTable.j0hS9gXoq(8980)));				
			if(root.HasAttribute("NoTabText")) customBar=XmlConvert.ToBoolean(root.GetAttribute("NoTabText"));				
			if(root.HasAttribute(StringTable.j0hS9gXoq(9302))) showCloseButton=XmlConvert.ToBoolean(root.GetAttribute(StringTable.j0hS9gXoq(9302)));				
			if(root.HasAttribute("DotNetBarSize")) imageSize=(eBarImageSize)XmlConvert.ToInt32(root.GetAttribute("DotNetBarSize"));				
			if(root.HasAttribute("ItemSpacing")) itemContainer.ItemSpacing=XmlConvert.ToInt32(root.GetAttribute("ItemSpacing"));				
			// Colors are stored as hex RGB strings and converted by
			// GradientBrushFactory.GetColorFromHexRGB.
			if(root.HasAttribute("Background")) itemContainer.BackColor=Drawing.GradientBrushFactory.GetColorFromHexRGB(root.GetAttribute("Background"));				
			if(root.HasAttribute("LayoutType")) itemContainer.LayoutType=(eLayoutType)XmlConvert.ToInt32(root.GetAttribute("LayoutType"));				
			if(root.HasAttribute("EqualButtonSize")) itemContainer.EqualButtonSize=XmlConvert.ToBoolean(root.GetAttribute("EqualButtonSize"));				
			if(root.HasAttribute("BorderType")) borderType=(eBorderType)XmlConvert.ToInt32(root.GetAttribute("BorderType"));				
			if(root.HasAttribute("XPThickBorder")) acceptDropItems=XmlConvert.ToBoolean(root.GetAttribute("XPThickBorder"));				
			if(root.HasAttribute("BorderColor")) borderColor=Drawing.GradientBrushFactory.GetColorFromHexRGB(root.GetAttribute("BorderColor"));				
			if(root.HasAttribute("GlowArcColor")) captionBackColor=Drawing.GradientBrushFactory.GetColorFromHexRGB(root.GetAttribute("GlowArcColor"));				
			if(root.HasAttribute("GlowColor")) captionTextColor=Drawing.GradientBrushFactory.GetColorFromHexRGB(root.GetAttribute("GlowColor"));				
			if(root.HasAttribute("DockTabWidth")) itemContainer.SetTabLayoutType(XmlConvert.ToInt32(root.GetAttribute("DockTabWidth")));
			if(root.HasAttribute("DockTabHeight")) itemContainer.SetTabFont(XmlConvert.ToInt32(root.GetAttribute("DockTabHeight")));
			// Unlike its neighbours, borderInset falls back to 0 when the attribute is absent
			// instead of keeping its old value.
			if(root.HasAttribute(StringTable.j0hS9gXoq(9776))) borderInset=XmlConvert.ToInt32(root.GetAttribute(StringTable.j0hS9gXoq(9776)));
			else borderInset=0;
			if(root.HasAttribute(StringTable.j0hS9gXoq(9814))) lastIndex=XmlConvert.ToInt32(root.GetAttribute(StringTable.j0hS9gXoq(9814)));
			if(root.HasAttribute("PaddingBottom")) itemContainer.PaddingBottom=XmlConvert.ToInt32(root.GetAttribute("PaddingBottom"));
			if(root.HasAttribute("PaddingLeft")) itemContainer.PaddingLeft=XmlConvert.ToInt32(root.GetAttribute("PaddingLeft"));
			if(root.HasAttribute("PaddingRight")) itemContainer.PaddingRight=XmlConvert.ToInt32(root.GetAttribute("PaddingRight"));
			if(root.HasAttribute("PaddingTop")) itemContainer.PaddingTop=XmlConvert.ToInt32(root.GetAttribute("PaddingTop"));
			if(root.HasAttribute("DockedWidth")) isMinimized=XmlConvert.ToBoolean(root.GetAttribute("DockedWidth"));
			if(root.HasAttribute("DockedHeight")) isHidden=XmlConvert.ToBoolean(root.GetAttribute("DockedHeight"));
			if(root.HasAttribute("NoMoveHorizontal")) allowFloating=XmlConvert.ToBoolean(root.GetAttribute("NoMoveHorizontal"));
			if(root.HasAttribute("NoMoveVertical")) allowDocking=XmlConvert.ToBoolean(root.GetAttribute("NoMoveVertical"));
			if(root.HasAttribute("CaptionVisible")) canAutoHide=XmlConvert.ToBoolean(root.GetAttribute("CaptionVisible"));
			if(root.HasAttribute("CanCustomize")) itemContainer.CanCustomize=XmlConvert.ToBoolean(root.GetAttribute("CanCustomize"));
			if(root.HasAttribute("TabStripAlignment")) tabStripAlignment=(eTabStripAlignment)XmlConvert.ToInt32(root.GetAttribute("TabStripAlignment"));
			if(root.HasAttribute("UseGlobalColors")) hideWhenEmpty=XmlConvert.ToBoolean(root.GetAttribute("UseGlobalColors"));
			if(root.HasAttribute("NoSizeVertical")) hideFloatingInactive=XmlConvert.ToBoolean(root.GetAttribute("NoSizeVertical"));
			if(root.HasAttribute("HideForCustomize")) 
			{ 
				// The same parsed value drives both isPaintSuspended and itemContainer.ThemeAware,
				// so the two always agree after loading.
				isPaintSuspended=XmlConvert.ToBoolean(root.GetAttribute("HideForCustomize")); 
				itemContainer.ThemeAware=isPaintSuspended;		
			}
			if(root.HasAttribute("Protected")) isResizing=XmlConvert.ToBoolean(root.GetAttribute("Protected"));			
			if(root.HasAttribute("AutoHideAnimation")) isOpaque=XmlConvert.ToBoolean(root.GetAttribute("AutoHideAnimation"));			
			if(root.HasAttribute("CanMoveItems")) itemContainer.MoreItemsOnMenu=XmlConvert.ToBoolean(root.GetAttribute("CanMoveItems"));			
			if(root.HasAttribute("UseTabText")) isLinkedToParent=XmlConvert.ToBoolean(root.GetAttribute("UseTabText"));	
			if(root.HasAttribute("RoundedMarginalLine")) AutoSyncBarCaption=XmlConvert.ToBoolean(root.GetAttribute("RoundedMarginalLine"));			
		
			string val;
			if(root.HasAttribute("Style")) 
			{
				val=root.GetAttribute("Style");
				// The integer is cast to eDotNetBarStyle without a range check.
				Style=(eDotNetBarStyle)XmlConvert.ToInt32(val);
			}
			if(root.HasAttribute("FontName")) 
			{
				string fontName=root.GetAttribute("FontName");
				// When FontName is given, FontSize and FontStyle must be present too, or XmlConvert
				// throws.
				float fontSize=XmlConvert.ToSingle(root.GetAttribute("FontSize"));
				FontStyle fontStyle=(FontStyle)XmlConvert.ToInt32(root.GetAttribute("FontStyle"));
				
				try
				{
					// Only the Font construction is guarded, so invalid font arguments fall back
					// to a copy of the system menu font, while a malformed FontSize or FontStyle
					// has already thrown above.
					Font=new Font(fontName, fontSize, fontStyle);
				}
				catch(Exception)
				{
					Font=(SystemInformation.MenuFont.Clone() as Font);
				}
				// Set whenever FontName is present, whether the requested font or the fallback was
				// used.
				isActivated=true;
			}
			if(root.HasAttribute("DockTabSize")) autoHideAnimationMs=XmlConvert.ToInt32(root.GetAttribute("DockTabSize"));
			if(root.HasAttribute(StringTable.j0hS9gXoq(10156))) isGlassEnabled=XmlConvert.ToBoolean(root.GetAttribute(StringTable.j0hS9gXoq(10156)));
		}
		#endregion Serialization and De-Serialization
	}
}
