using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using QuasaVex.Design;

namespace QuasaVex
{
	public partial class Bar : Control, 
			IOwnerMenuSupport, HostSupport.IBarLayoutSupport, IAccessibilitySupport, IRenderingSupport, IDockInfo, IOwner, IBarImageSize, ISupportInitialize, QuasaVex.Design.IBarDesignerServices, ICustomSerialization, IOwnerLocalize
	{
		#region Serialization and De-Serialization

		/// <summary>
		/// Restores this bar from a saved layout element. Child items are rebuilt through the
		/// context, then dock line, size, dock side and visibility are applied in that order.
		/// DockRow and DockSide must always be present, since XmlConvert throws on the
		/// empty string GetAttribute returns for a missing attribute.
		/// </summary>
		internal void LoadFromXml(XmlElement root, ItemSerializationContext context)
		{
			// These flags stay set for the whole load. isTopLevel is cleared in the finally block
			// even when parsing throws.
			isTopLevel=true;
			animationSkipped = true;

		  try
		  {
				ReadAttributes(root);
				// Cleared first so a layout without a backimage node leaves no image from the
				// previous state.
				BackgroundImage=null;

				foreach(XmlElement node in root.ChildNodes)
				{
					switch(node.Name)
					{
						case "BaseItems":
				
							foreach(XmlElement nodeItem in node.ChildNodes)
							{
								BaseItem bi = context.CreateFromXml(nodeItem);
						
								// The item is added to the container before it deserializes.
								// ItemXmlElement is reset for each item so every item reads its
								// own node.
								itemContainer.SubItems.Add(bi);
								context.ItemXmlElement = nodeItem;
								bi.Deserialize(context);
							}
							break;
						case "ColorScheme":
							colorScheme.Deserialize(node);
							break;
						case "Image":
							BackgroundImage = Drawing3.GradientBrushFactory.DeserializeImage(node);
							// Position and Alpha are required here. Alpha must fit a byte (0 to
							// 255), or XmlConvert throws OverflowException.
							backgroundImagePosition=(eBackgroundImagePosition)XmlConvert.ToInt32(node.GetAttribute("Position"));
							backgroundImageAlpha=XmlConvert.ToByte(node.GetAttribute("Alpha"));
							break;
					}			
				}

				// Only layouts on dock line 0 restore a display rectangle and may start hidden
				// while floating.
				if(XmlConvert.ToInt32(root.GetAttribute("DockRow"))==0)
				{
					if(root.HasAttribute("DisplayRectangle"))
					{
						string toks = root.GetAttribute("DisplayRectangle");
						// The expected form is "x,y,width,height", for example "10,20,200,150".
						// Any other number of parts is ignored and dockedRect is left unchanged.
						string [] vals=toks.Split(',');
						if(vals.Length==4)
						{
							Rectangle r=new Rectangle(XmlConvert.ToInt32(vals[0]), XmlConvert.ToInt32(vals[1]), XmlConvert.ToInt32(vals[2]), XmlConvert.ToInt32(vals[3]));
							dockedRect=r;
						}
					}
					// The flag is raised only around the DockSide assignment below and cleared
					// right after it, so only that assignment sees it.
					if(root.HasAttribute("AllowDock") && (!root.HasAttribute("IsContainer") || !XmlConvert.ToBoolean(root.GetAttribute("IsContainer"))))
						hideFloatingWhileLoading=true;
				}

				// An index outside the item range is ignored and the Displayed flags stay
				// unchanged. Otherwise exactly one item ends up displayed.
				if(root.HasAttribute("VisibleItem"))
				{
					int visItem = XmlConvert.ToInt32(root.GetAttribute("VisibleItem"));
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

				// The dock container is prepared before DockSide is assigned, so the dock change
				// acts on an initialized container.
				if(itemContainer.LayoutType==eLayoutType.DockContainer)
				{
					InitializeDockContainer(true);
				}

				DockSide=(eDockSide)XmlConvert.ToInt32(root.GetAttribute("DockSide"));

				if(hideFloatingWhileLoading)
					hideFloatingWhileLoading=false;
				
				// Only its presence matters, not its value.
				if(root.HasAttribute("AllowDock") && context.m_DotNetBarManager==null)
				{
					// base.Visible hides the control without going through this class's Visible
					// property. Saved sizes of 0 or less keep the current size, but they are still
					// copied into the docked width and height.
					base.Visible=false;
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
					// Without a manager the Visible attribute is required. With a manager the bar
					// is always shown.
					Visible=XmlConvert.ToBoolean(root.GetAttribute("Visible"));
				}
				else
					Visible=true;
			}
			finally
			{
				isTopLevel=false;
			}
			// This step and the accessible names update run only when the load completes without
			// an exception.
			isRoundedCorners=false;
			UpdateAccessibleNames();

		}

		private void ReadAttributes(XmlElement root)
		{
			// Every load starts from the docked state before any attribute is applied.
			barState=eBarState.Docked;

			Name=root.GetAttribute("Name");

			if(root.HasAttribute("AcceptUserCustomizations")) isVisibleOnScreen=XmlConvert.ToBoolean(root.GetAttribute("AcceptUserCustomizations"));
			if(root.HasAttribute("AcceptUserDocking")) allowDrag=XmlConvert.ToBoolean(root.GetAttribute("AcceptUserDocking"));
			if(root.HasAttribute("EnableRightClick")) isAutoSized=XmlConvert.ToBoolean(root.GetAttribute("EnableRightClick"));
			if(root.HasAttribute("Enabled")) isDesignMode=XmlConvert.ToBoolean(root.GetAttribute("Enabled"));
			if(root.HasAttribute("DockTab")) allowResize=XmlConvert.ToBoolean(root.GetAttribute("DockTab"));
			if(root.HasAttribute("MessageBar")) allowAutoHide=XmlConvert.ToBoolean(root.GetAttribute("MessageBar"));
			if(root.HasAttribute("Text")) Text=root.GetAttribute("Text");
			if(root.HasAttribute("DockRow")) dockIndex2=XmlConvert.ToInt32(root.GetAttribute("DockRow"));
			if(root.HasAttribute("VisibleOrder")) anchorIndex=XmlConvert.ToInt32(root.GetAttribute("VisibleOrder"));	
			if(root.HasAttribute("GrabHandleStyle")) grabHandleStyle=(eGrabHandleStyle)XmlConvert.ToInt32(root.GetAttribute("GrabHandleStyle"));
			if(root.HasAttribute("IsMaximized")) isAutoHidden=XmlConvert.ToBoolean(root.GetAttribute("IsMaximized"));				
			if(root.HasAttribute("IsMinimized")) isAnchored=XmlConvert.ToBoolean(root.GetAttribute("IsMinimized"));				
			if(root.HasAttribute("PopupFullDrag")) hasCaption=XmlConvert.ToBoolean(root.GetAttribute("PopupFullDrag"));				
			if(root.HasAttribute("PopupAnimation")) allowRearrange=XmlConvert.ToBoolean(root.GetAttribute("PopupAnimation"));				
			if(root.HasAttribute("PopupShadowEnabled")) customBar=XmlConvert.ToBoolean(root.GetAttribute("PopupShadowEnabled"));				
			if(root.HasAttribute("ToolBar")) showCloseButton=XmlConvert.ToBoolean(root.GetAttribute("ToolBar"));				
			if(root.HasAttribute("ImageFixedSize")) imageSize=(eBarImageSize)XmlConvert.ToInt32(root.GetAttribute("ImageFixedSize"));				
			if(root.HasAttribute("ItemSpacing")) itemContainer.ItemSpacing=XmlConvert.ToInt32(root.GetAttribute("ItemSpacing"));				
			if(root.HasAttribute("BackgroundColor")) itemContainer.BackColor=Drawing3.GradientBrushFactory.GetColorFromHexRGB(root.GetAttribute("BackgroundColor"));				
			if(root.HasAttribute("LayoutType")) itemContainer.LayoutType=(eLayoutType)XmlConvert.ToInt32(root.GetAttribute("LayoutType"));				
			if(root.HasAttribute("EqualButtonSize")) itemContainer.EqualButtonSize=XmlConvert.ToBoolean(root.GetAttribute("EqualButtonSize"));				
			if(root.HasAttribute("BorderStyle")) borderType=(eBorderType)XmlConvert.ToInt32(root.GetAttribute("BorderStyle"));				
			if(root.HasAttribute("BorderHorizontalSpacing")) acceptDropItems=XmlConvert.ToBoolean(root.GetAttribute("BorderHorizontalSpacing"));				
			if(root.HasAttribute("BackgroundImageAlpha")) borderColor=Drawing3.GradientBrushFactory.GetColorFromHexRGB(root.GetAttribute("BackgroundImageAlpha"));				
			if(root.HasAttribute("BackColor")) captionBackColor=Drawing3.GradientBrushFactory.GetColorFromHexRGB(root.GetAttribute("BackColor"));				
			if(root.HasAttribute("TabStripColor")) captionTextColor=Drawing3.GradientBrushFactory.GetColorFromHexRGB(root.GetAttribute("TabStripColor"));				
			if(root.HasAttribute("TabLayoutType")) itemContainer.SetTabLayoutType(XmlConvert.ToInt32(root.GetAttribute("TabLayoutType")));
			if(root.HasAttribute("TabFont")) itemContainer.SetTabFont(XmlConvert.ToInt32(root.GetAttribute("TabFont")));
			// This value resets to 0 when the attribute is absent. The other attributes keep their
			// current value when absent.
			if(root.HasAttribute("TabAlignment")) borderInset=XmlConvert.ToInt32(root.GetAttribute("TabAlignment"));
			else borderInset=0;
			if(root.HasAttribute("LastIndex")) lastIndex=XmlConvert.ToInt32(root.GetAttribute("LastIndex"));
			if(root.HasAttribute("TabPaddingBottom")) itemContainer.PaddingBottom=XmlConvert.ToInt32(root.GetAttribute("TabPaddingBottom"));
			if(root.HasAttribute("TabPaddingLeft")) itemContainer.PaddingLeft=XmlConvert.ToInt32(root.GetAttribute("TabPaddingLeft"));
			if(root.HasAttribute("TabPaddingRight")) itemContainer.PaddingRight=XmlConvert.ToInt32(root.GetAttribute("TabPaddingRight"));
			if(root.HasAttribute("TabPaddingTop")) itemContainer.PaddingTop=XmlConvert.ToInt32(root.GetAttribute("TabPaddingTop"));
			if(root.HasAttribute("TabStripAntiAlias")) isMinimized=XmlConvert.ToBoolean(root.GetAttribute("TabStripAntiAlias"));
			if(root.HasAttribute("TabsVisible")) isHidden=XmlConvert.ToBoolean(root.GetAttribute("TabsVisible"));
			if(root.HasAttribute("TabKeyboardHandlingEnabled")) allowFloating=XmlConvert.ToBoolean(root.GetAttribute("TabKeyboardHandlingEnabled"));
			if(root.HasAttribute("DisplayTabShortcutsAsToolTip")) allowDocking=XmlConvert.ToBoolean(root.GetAttribute("DisplayTabShortcutsAsToolTip"));
			if(root.HasAttribute("ShowToolTips")) canAutoHide=XmlConvert.ToBoolean(root.GetAttribute("ShowToolTips"));
			if(root.HasAttribute("CanCustomizeItems")) itemContainer.CanCustomize=XmlConvert.ToBoolean(root.GetAttribute("CanCustomizeItems"));
			if(root.HasAttribute("TabStripTheme")) tabStripAlignment=(eTabStripAlignment)XmlConvert.ToInt32(root.GetAttribute("TabStripTheme"));
			if(root.HasAttribute("TabThemeAware")) hideWhenEmpty=XmlConvert.ToBoolean(root.GetAttribute("TabThemeAware"));
			if(root.HasAttribute("TabLayoutUsePageTitleForTab")) hideFloatingInactive=XmlConvert.ToBoolean(root.GetAttribute("TabLayoutUsePageTitleForTab"));
			if(root.HasAttribute("ThemeAware")) 
			{ 
				// One value drives both the field and the item container.
				isPaintSuspended=XmlConvert.ToBoolean(root.GetAttribute("ThemeAware")); 
				itemContainer.ThemeAware=isPaintSuspended;		
			}
			if(root.HasAttribute("StretchOnFill")) isResizing=XmlConvert.ToBoolean(root.GetAttribute("StretchOnFill"));			
			if(root.HasAttribute("RoundCornersOnTop")) isOpaque=XmlConvert.ToBoolean(root.GetAttribute("RoundCornersOnTop"));			
			if(root.HasAttribute("MenuBarShowMoreItems")) itemContainer.MoreItemsOnMenu=XmlConvert.ToBoolean(root.GetAttribute("MenuBarShowMoreItems"));			
			if(root.HasAttribute("MenuBarShowGripAndDocking")) isLinkedToParent=XmlConvert.ToBoolean(root.GetAttribute("MenuBarShowGripAndDocking"));	
			if(root.HasAttribute("AutoSyncBarCaption")) AutoSyncBarCaption=XmlConvert.ToBoolean(root.GetAttribute("AutoSyncBarCaption"));			
		
			string val;
			if(root.HasAttribute("Style")) 
			{
				val=root.GetAttribute("Style");
				Style=(eDotNetBarStyle)XmlConvert.ToInt32(val);
			}
			if(root.HasAttribute("Font")) 
			{
				string fontName=root.GetAttribute("Font");
				// When Font is given, FontSize and FontStyle must be present too, or XmlConvert
				// throws.
				float fontSize=XmlConvert.ToSingle(root.GetAttribute("FontSize"));
				FontStyle fontStyle=(FontStyle)XmlConvert.ToInt32(root.GetAttribute("FontStyle"));
				
				try
				{
					// If the font cannot be created, for example because the name or size is
					// invalid, the system menu font is used. A clone is assigned so this control
					// holds its own Font instance.
					Font=new Font(fontName, fontSize, fontStyle);
				}
				catch(Exception)
				{
					Font=(SystemInformation.MenuFont.Clone() as Font);
				}
				isActivated=true;
			}
			if(root.HasAttribute("CustomizeKey")) autoHideAnimationMs=XmlConvert.ToInt32(root.GetAttribute("CustomizeKey"));
			if(root.HasAttribute("AlwaysDisplayDockTab")) isGlassEnabled=XmlConvert.ToBoolean(root.GetAttribute("AlwaysDisplayDockTab"));
		}
		#endregion Serialization and De-Serialization
	}
}
