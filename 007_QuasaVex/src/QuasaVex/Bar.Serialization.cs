/*
 * Writes a bar's settings into an XML element and hands an XML element back for loading.
 * ReSerialize creates one ItemSerializationContext tied to this bar and sets attributes on the
 * given root element. Many attributes are written only when they differ from a default. It then
 * adds optional ColorScheme and Image child elements and, unless forClient is true, a BaseItems
 * element with one BaseItem child for each item that asks to be saved. DeserializeFromXml builds
 * the same kind of context and passes the element to LoadFromXml. The two private dock-side checks
 * decide which docked size is written for a bar that is not in auto-hide.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml;
using QuasaVex.Design;
using Drawing;
using StringLookup;

namespace QuasaVex
{
	/// <summary>
	/// Represents the enhanced toolbar to host collection of items.
	/// </summary>
	public partial class Bar
	{
		#region Internal Implementation
		/// <summary>
		/// Root must belong to an XmlDocument, because root.OwnerDocument creates every child
		/// element. One context is shared by all items, and only its ItemXmlElement changes from
		/// item to item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ReSerialize(XmlElement root, bool forClient)
		{
			// The handler flags come from the bar's ICustomSerialization view, so each item's
			// Serialize sees whether custom item handlers are attached.
			ItemSerializationContext context=new ItemSerializationContext();
			context.Serializer=this;
			context.HasDeserializeItemHandlers=((ICustomSerialization)this).HasDeserializeItemHandlers;
			context.HasSerializeItemHandlers=((ICustomSerialization)this).HasSerializeItemHandlers;
			//Bar element
			root.SetAttribute("Name",Name);
			// The attribute names below are the saved format, and each one is paired with the
			// field whose value it stores. Booleans go through XmlConvert, so they are written as
			// "true" or "false".
			root.SetAttribute("MultiLine",XmlConvert.ToString(isVisibleOnScreen));
			root.SetAttribute("ParagraphFlow",XmlConvert.ToString(allowDrag));
			root.SetAttribute("AutoResizeLocation",XmlConvert.ToString(isAutoSized));
			root.SetAttribute("DestroyOnUndock",XmlConvert.ToString(isDesignMode));
			root.SetAttribute("LockMode",XmlConvert.ToString(allowResize));
			root.SetAttribute("UseOldGrip",XmlConvert.ToString(allowAutoHide));
			root.SetAttribute("Text",Text);
			root.SetAttribute("DockRow",XmlConvert.ToString(dockIndex2));

			// Only one coordinate is kept. A bar docked Top or Bottom stores X, Left or Right
			// stores Y, and any other side stores neither.
			if(this.DockSide == eDockSide.Top || 
				this.DockSide == eDockSide.Bottom)
				root.SetAttribute("X", XmlConvert.ToString(this.Left));
			else if(this.DockSide == eDockSide.Left || 
				this.DockSide == eDockSide.Right)
				root.SetAttribute("Y", XmlConvert.ToString(this.Top));

			// Enums are stored as their integer values, so reordering enum members changes the
			// meaning of values already saved.
			root.SetAttribute("GrabHandleStyle",XmlConvert.ToString((int)grabHandleStyle));
			root.SetAttribute("ShowNoResizeHandle",XmlConvert.ToString(isAutoHidden));
			root.SetAttribute("IsSystemBar",XmlConvert.ToString(isAnchored));
			root.SetAttribute("Style",XmlConvert.ToString((int)itemContainer.Style));
			root.SetAttribute("HideFloatingBar",XmlConvert.ToString(hasCaption));
			root.SetAttribute(StringTable.j0hS9gXoq(8980),XmlConvert.ToString(allowRearrange));
			
			// These four flags are written only in their non-default state. DockedWidth appears
			// only as "true", DockedHeight only as "false", and so on.
			if(isMinimized)
				root.SetAttribute("DockedWidth",XmlConvert.ToString(isMinimized));
			if(!isHidden)
				root.SetAttribute("DockedHeight",XmlConvert.ToString(isHidden));
			if(isResizing)
				root.SetAttribute("Protected",XmlConvert.ToString(isResizing));
			if(!isOpaque)
				root.SetAttribute("AutoHideAnimation",XmlConvert.ToString(isOpaque));
			
			if(itemContainer.MoreItemsOnMenu) root.SetAttribute("CanMoveItems",XmlConvert.ToString(itemContainer.MoreItemsOnMenu));
			
			// An auto-hidden bar gets a fixed AllowDock of 2 and its side from dockSiteInfo2, and
			// DockState and DockSide are not written. A DockStyle other than the four edges, such
			// as Fill, leaves eDockSide.None.
			if(autoHideActive)
			{
				root.SetAttribute("AllowDock",XmlConvert.ToString((int)2));
				eDockSide ds=eDockSide.None;
				switch(dockSiteInfo2.DockSide)
				{
					case System.Windows.Forms.DockStyle.Left:
						ds=eDockSide.Left;
						break;
					case System.Windows.Forms.DockStyle.Right:
						ds=eDockSide.Right;
						break;
					case System.Windows.Forms.DockStyle.Top:
						ds=eDockSide.Top;
						break;
					case System.Windows.Forms.DockStyle.Bottom:
						ds=eDockSide.Bottom;
						break;
				}
				root.SetAttribute("DockedSide",XmlConvert.ToString((int)ds));
			}
			else
			{
				root.SetAttribute("DockState",XmlConvert.ToString((int)barState));
				root.SetAttribute("DockSide",XmlConvert.ToString((int)DockSide));
				// The location comes from the floating host, but the size comes from the bar's
				// DisplayRectangle. For example, a host at (100,200) with a 300x150 display area
				// gives "100,200,300,150".
				if(DockSide==eDockSide.None && floatingHost!=null)
				{
					root.SetAttribute("FloatingLocation",floatingHost.Location.X + ","+ floatingHost.Location.Y + "," + DisplayRectangle.Width + "," + DisplayRectangle.Height);
				}
			}
			IOwnerBarSupport ownerBarSupport=owner as IOwnerBarSupport;
			// A floating bar that is hidden now but listed in the owner's WereVisible collection
			// is saved as visible. The Count check short-circuits before Contains.
			if(barState==eBarState.Floating && !this.Visible && ownerBarSupport!=null && ownerBarSupport.WereVisible.Count>0 && ownerBarSupport.WereVisible.Contains(this))
			{
				root.SetAttribute("Visible",XmlConvert.ToString(true));
			}
			else
			{
				// Auto-hidden bars are always saved as visible and are also flagged
				// RemoveWhenEmpty.
				if(autoHideActive)
				{
					root.SetAttribute("Visible",XmlConvert.ToString(true));
					root.SetAttribute("RemoveWhenEmpty",XmlConvert.ToString(true));
				}
				else
					root.SetAttribute("Visible",XmlConvert.ToString(this.Visible));
			}
			root.SetAttribute("NoTabText",XmlConvert.ToString(customBar));
			root.SetAttribute(StringTable.j0hS9gXoq(9302),XmlConvert.ToString(showCloseButton));
			root.SetAttribute("DotNetBarSize",XmlConvert.ToString((int)imageSize));
			root.SetAttribute("ItemSpacing",XmlConvert.ToString(itemContainer.ItemSpacing));
			root.SetAttribute("HideForCustomize",XmlConvert.ToString(isPaintSuspended));
			if(!itemContainer.CanCustomize)
				root.SetAttribute("CanCustomize",XmlConvert.ToString(itemContainer.CanCustomize));
            // The font is written only when isActivated is set. FontStyle is stored as its flag
            // bits, so Bold plus Italic is saved as 3.
            if (Font != null)
            {
                if (isActivated)
                {
                    root.SetAttribute("FontName", Font.Name);
                    root.SetAttribute("FontSize", XmlConvert.ToString(Font.Size));
                    root.SetAttribute("FontStyle", XmlConvert.ToString((int)(Font.Style)));
                }
            }
            // The test reads the container's explicit background field, but the value written is
            // its BackColor property, as a hex string.
            if (!itemContainer.m_BackgroundColor.IsEmpty)
            {
                root.SetAttribute("Background", GradientBrushFactory.ColorToHexString(itemContainer.BackColor));
            }
			root.SetAttribute("LayoutType",XmlConvert.ToString((int)itemContainer.LayoutType));
			root.SetAttribute("EqualButtonSize",XmlConvert.ToString(itemContainer.EqualButtonSize));
			if(borderType!=eBorderType.None)
				root.SetAttribute("BorderType",XmlConvert.ToString((int)borderType));

			if(!acceptDropItems) root.SetAttribute("XPThickBorder",XmlConvert.ToString(acceptDropItems));
			// Color equality also compares known-color state. A color with the same ARGB as
			// ControlDark but not created as that system color is still written.
			if(borderColor!=SystemColors.ControlDark)
				root.SetAttribute("BorderColor",GradientBrushFactory.ColorToHexString(borderColor));
			if(!captionBackColor.IsEmpty)
				root.SetAttribute("GlowArcColor",GradientBrushFactory.ColorToHexString(captionBackColor));
			if(!captionTextColor.IsEmpty)
				root.SetAttribute("GlowColor",GradientBrushFactory.ColorToHexString(captionTextColor));
			if(hideWhenEmpty) root.SetAttribute("UseGlobalColors",XmlConvert.ToString(hideWhenEmpty));

			//Dock tabstrip
			if(AutoHide)
			{
                // The container's docked size is preferred, with dockSiteInfo2 as a fallback. For
                // example, a container width of 0 and a site width of 250 writes
                // DockTabWidth="250", and two zeros write nothing.
                if (itemContainer.GetDockedWidth() != 0)
					root.SetAttribute("DockTabWidth",XmlConvert.ToString(itemContainer.GetDockedWidth()));
				else if(dockSiteInfo2.DockedWidth!=0)
					root.SetAttribute("DockTabWidth",XmlConvert.ToString(dockSiteInfo2.DockedWidth));
                if (itemContainer.GetDockedHeight() != 0)
					root.SetAttribute("DockTabHeight",XmlConvert.ToString(itemContainer.GetDockedHeight()));
				else if(dockSiteInfo2.DockedHeight!=0)
					root.SetAttribute("DockTabHeight",XmlConvert.ToString(dockSiteInfo2.DockedHeight)); 
			}
			else
			{
                // Outside auto-hide, width is kept only for Left, Right or undocked bars, and
                // height only for Top, Bottom or undocked bars. A Top-docked bar therefore saves
                // its height but not its width.
                if (itemContainer.GetDockedWidth() != 0 && IsNotTopOrBottomDock())
					root.SetAttribute("DockTabWidth",XmlConvert.ToString(itemContainer.GetDockedWidth()));
                if (itemContainer.GetDockedHeight() != 0 && IsNotLeftOrRightDock())
					root.SetAttribute("DockTabHeight",XmlConvert.ToString(itemContainer.GetDockedHeight()));
			}
			if(borderInset>0) root.SetAttribute(StringTable.j0hS9gXoq(9776),XmlConvert.ToString(borderInset));
			if(lastIndex>0) root.SetAttribute(StringTable.j0hS9gXoq(9814),XmlConvert.ToString(lastIndex));
			// The padding values are written only when they are not 1.
			if(itemContainer.PaddingBottom!=1) root.SetAttribute("PaddingBottom",XmlConvert.ToString(itemContainer.PaddingBottom));
			if(itemContainer.PaddingLeft!=1) root.SetAttribute("PaddingLeft",XmlConvert.ToString(itemContainer.PaddingLeft));
			if(itemContainer.PaddingRight!=1) root.SetAttribute("PaddingRight",XmlConvert.ToString(itemContainer.PaddingRight));
			if(itemContainer.PaddingTop!=1) root.SetAttribute("PaddingTop",XmlConvert.ToString(itemContainer.PaddingTop));
			// The selected tab is saved only for a DockContainer layout and a non-negative index.
			if(itemContainer.LayoutType==eLayoutType.DockContainer && SelectedDockTab>=0)
				root.SetAttribute("SelectedDockTab",XmlConvert.ToString(SelectedDockTab));
			if(!canAutoHide)
				root.SetAttribute("CaptionVisible",XmlConvert.ToString(canAutoHide));
			if(!allowFloating)
				root.SetAttribute("NoMoveHorizontal",XmlConvert.ToString(allowFloating));
			if(!allowDocking)
				root.SetAttribute("NoMoveVertical",XmlConvert.ToString(allowDocking));
			if(!hideFloatingInactive)
				root.SetAttribute("NoSizeVertical",XmlConvert.ToString(hideFloatingInactive));
			if(this.tabStripAlignment!=eTabStripAlignment.Bottom)
				root.SetAttribute("TabStripAlignment",XmlConvert.ToString((int)tabStripAlignment));
			// The value 100 is the omitted default here. Any other value is stored under
			// DockTabSize.
			if(this.autoHideAnimationMs!=100)
				root.SetAttribute("DockTabSize",XmlConvert.ToString(autoHideAnimationMs));
			if(!this.isLinkedToParent)
				root.SetAttribute("UseTabText",XmlConvert.ToString(isLinkedToParent));
			if(this.hasDockedPanel)
				root.SetAttribute("RoundedMarginalLine",XmlConvert.ToString(hasDockedPanel));
			if(!this.isGlassEnabled)
				root.SetAttribute(StringTable.j0hS9gXoq(10156),XmlConvert.ToString(isGlassEnabled));
			// The color scheme gets a child element only after it has been changed, and
			// colorScheme.Serialize fills that element.
			if(colorScheme.SchemeChanged)
			{
				XmlElement xSchemeEl=root.OwnerDocument.CreateElement("ColorScheme");
				colorScheme.Serialize(xSchemeEl);
				root.AppendChild(xSchemeEl);
			}
			if(BackgroundImage!=null)
			{
				// The Image element is appended first and then filled by GradientBrushFactory.bfx.
				// After that, the position enum and the transparency value are added as
				// attributes.
				XmlElement xImgEl=root.OwnerDocument.CreateElement("Image");
				root.AppendChild(xImgEl);
				GradientBrushFactory.bfx(BackgroundImage,xImgEl);
				xImgEl.SetAttribute("Position",((int)backgroundImagePosition).ToString());
				xImgEl.SetAttribute("Transparency",backgroundImageAlpha.ToString());
			}
			// With forClient set, no items are written and the output holds only bar-level
			// settings. Otherwise each item whose ShouldSerialize is false is skipped. Each
			// remaining item gets its own BaseItem element through context.ItemXmlElement before
			// its Serialize runs.
			if(!forClient)
			{
				XmlElement xItsEl=root.OwnerDocument.CreateElement("BaseItems");
				root.AppendChild(xItsEl);
				XmlElement xSubEl;
				foreach(BaseItem item in itemContainer.SubItems) 
				{
					if(!item.ShouldSerialize) continue;

					xSubEl=root.OwnerDocument.CreateElement("BaseItem");
					xItsEl.AppendChild(xSubEl);
					context.ItemXmlElement = xSubEl;
					item.Serialize(context);
				}
			}
		}

		/// <summary>
		/// Returns true if the bar is not docked or is docked to the Left or Right side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool IsNotTopOrBottomDock()
		{
			// A Top or Bottom dock returns false, which is what stops ReSerialize from writing
			// DockTabWidth for those bars.
			eDockSide ds=this.DockSide;
			return(ds==eDockSide.None || ds==eDockSide.Left || ds==eDockSide.Right);
		}

		/// <summary>
		/// Returns true if the bar is not docked or is docked to the Top or Bottom side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool IsNotLeftOrRightDock()
		{
			// A Left or Right dock returns false, so DockTabHeight is not written for those bars.
			eDockSide ds=this.DockSide;
			return(ds==eDockSide.None || ds==eDockSide.Top || ds==eDockSide.Bottom);
		}

		/// <summary>
		/// The context is set up the same way as in ReSerialize. This lets LoadFromXml and any item
		/// handlers see the same Serializer and flags when loading as when saving.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void DeserializeFromXml(XmlElement root)
		{
			ItemSerializationContext context=new ItemSerializationContext();
			context.Serializer=this;
			context.HasDeserializeItemHandlers=((ICustomSerialization)this).HasDeserializeItemHandlers;
			context.HasSerializeItemHandlers=((ICustomSerialization)this).HasSerializeItemHandlers;
			LoadFromXml(root,context);
		}
		#endregion
	}
}
