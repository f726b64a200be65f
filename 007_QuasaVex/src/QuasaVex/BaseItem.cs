/*
 * Writes an item and its subitems into an XML tree, as one part of a partial class. Serialize
 * takes the element to fill from the context's ItemXmlElement and writes the item's type, identity
 * and property values as attributes on it. Each subitem that allows serialization becomes an "I"
 * child under a "SubItems" element, and is written by a recursive call that shares the same
 * context. Afterwards, any registered item handlers can add their own data in an "H" element.
 * Callers must set ItemXmlElement before the call, and it points back at this item's element when
 * the call returns.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using QuasaVex.ContentManager;
using System.Xml;
using System.Reflection;

namespace QuasaVex
{
	#region ItemContainer
    public abstract partial class BaseItem : ICommandSource, QuasaVex.ContentManager.IBlock, ICloneable, IDisposable, IComponent, IBindableComponent
	{
		#region Serialize
		/// <summary>
		/// Overrides should call this base method so the type, identity and subitems are still
		/// written. The element must already exist, because it is read from the context and not
		/// created here.
		/// </summary>
		protected internal virtual void Serialize(ItemSerializationContext context)
		{
			XmlElement xe=context.ItemXmlElement;
			Type myType=this.GetType();
			AssemblyName myAssemblyName=myType.Assembly.GetName();
			// Types from other assemblies also record the public key token, so the name can be
			// resolved against the matching assembly.
			if(myAssemblyName.Name!="QuasaVex")
			{
				// The token bytes are written as lowercase hex with the dashes removed, so bytes
				// 0xB7, 0x7A give "b77a".
				xe.SetAttribute("Assembly", myAssemblyName.Name+", PublicKeyToken="+BitConverter.ToString(myAssemblyName.GetPublicKeyToken()).Replace("-","").ToLowerInvariant());
			}
			else
				xe.SetAttribute("Assembly", myAssemblyName.Name);
			xe.SetAttribute("Type", myType.FullName);
			xe.SetAttribute("Name", this.m_Name);
            xe.SetAttribute("FId", m_GlobalName);
			xe.SetAttribute("Text", m_Text);
			xe.SetAttribute("IsContainer", XmlConvert.ToString(m_IsContainer));
			xe.SetAttribute("Visible", XmlConvert.ToString(m_Visible));
			// The ItemData attribute is always written, and it is empty when the data is null or
			// its text is empty.
			if(m_ItemData!=null && m_ItemData.ToString()!="")
				xe.SetAttribute("ItemData", m_ItemData.ToString());
			else
				xe.SetAttribute("ItemData", "");
			xe.SetAttribute("Enabled", XmlConvert.ToString(m_Enabled));
			xe.SetAttribute("BeginGroup", XmlConvert.ToString(m_BeginGroup));
			xe.SetAttribute("Style", XmlConvert.ToString((int)m_Style));
			xe.SetAttribute("Description", m_Description);
			xe.SetAttribute("Tooltip", m_Tooltip);
			xe.SetAttribute("Category", m_Category);
			xe.SetAttribute("HotTrackingGroup", XmlConvert.ToString(m_HotTrackingGroup));
			xe.SetAttribute("IsOnMenu", XmlConvert.ToString(m_IsOnMenu));
			xe.SetAttribute("ItemAlignment", XmlConvert.ToString((int)m_ItemAlignment));
			xe.SetAttribute("HasKeyboardCoding", XmlConvert.ToString(m_HasKeyboardCoding));
			xe.SetAttribute("ItemAutoExpand", XmlConvert.ToString(m_ItemAutoExpand));
			xe.SetAttribute("ThemeAware", XmlConvert.ToString(m_ThemeAware));
			// The attributes from here to the cursor are written only when they differ from "",
			// AccessibleRole.Default, true, false and 600, which keeps the element small.
			if(m_HelpKeyword!="")
				xe.SetAttribute("HelpKeyword", m_HelpKeyword);
			if(m_HelpString!="")
				xe.SetAttribute("HelpString", m_HelpString);
			if(m_AccessibleName!="")
				xe.SetAttribute("AccessibleName", m_AccessibleName);
			if(m_AccessibleRole!=AccessibleRole.Default)
				xe.SetAttribute("AccessibleRole", XmlConvert.ToString((int)m_AccessibleRole));
			if(m_ShouldSerialize!=true)
				xe.SetAttribute("ShouldSerialize", XmlConvert.ToString(m_ShouldSerialize));
			if(m_DisabledCancelsCommand!=false)
				xe.SetAttribute("DisabledCancelsCommand", XmlConvert.ToString(m_DisabledCancelsCommand));
			if(m_PopupWidth!=600)
				xe.SetAttribute("PopupWidth", XmlConvert.ToString(m_PopupWidth));
			if(m_Cursor!=null)
			{
				// Each check compares the cursor object with a standard Cursors instance. Any
				// other cursor writes no MouseCursor attribute.
				if(m_Cursor==Cursors.Hand)
					xe.SetAttribute("MouseCursor", "Hand");
				else if(m_Cursor==Cursors.AppStarting)
					xe.SetAttribute("MouseCursor", "AppStarting");
				else if(m_Cursor==Cursors.Arrow)
					xe.SetAttribute("MouseCursor", "Arrow");
				else if(m_Cursor==Cursors.Cross)
					xe.SetAttribute("MouseCursor", "Cross");
				else if(m_Cursor==Cursors.Help)
					xe.SetAttribute("MouseCursor", "Help");
				else if(m_Cursor==Cursors.HSplit)
					xe.SetAttribute("MouseCursor", "HSplit");
				else if(m_Cursor==Cursors.IBeam)
					xe.SetAttribute("MouseCursor", "IBeam");
				else if(m_Cursor==Cursors.No)
					xe.SetAttribute("MouseCursor", "No");
				else if(m_Cursor==Cursors.NoMove2D)
					xe.SetAttribute("MouseCursor", "NoMove2D");
				else if(m_Cursor==Cursors.NoMoveHoriz)
					xe.SetAttribute("MouseCursor", "NoMoveHoriz");
				else if(m_Cursor==Cursors.NoMoveVert)
					xe.SetAttribute("MouseCursor", "NoMoveVert");
				else if(m_Cursor==Cursors.PanEast)
					xe.SetAttribute("MouseCursor", "PanEast");
				else if(m_Cursor==Cursors.PanNE)
					xe.SetAttribute("MouseCursor", "PanNE");
				else if(m_Cursor==Cursors.PanNorth)
					xe.SetAttribute("MouseCursor", "PanNorth");
				else if(m_Cursor==Cursors.PanNW)
					xe.SetAttribute("MouseCursor", "PanNW");
				else if(m_Cursor==Cursors.PanSE)
					xe.SetAttribute("MouseCursor", "PanSE");
				else if(m_Cursor==Cursors.PanSouth)
					xe.SetAttribute("MouseCursor", "PanSouth");
				else if(m_Cursor==Cursors.PanSW)
					xe.SetAttribute("MouseCursor", "PanSW");
				else if(m_Cursor==Cursors.PanWest)
					xe.SetAttribute("MouseCursor", "PanWest");
				else if(m_Cursor==Cursors.SizeAll)
					xe.SetAttribute("MouseCursor", "SizeAll");
				else if(m_Cursor==Cursors.SizeNESW)
					xe.SetAttribute("MouseCursor", "SizeNESW");
				else if(m_Cursor==Cursors.SizeNS)
					xe.SetAttribute("MouseCursor", "SizeNS");
				else if(m_Cursor==Cursors.SizeNWSE)
					xe.SetAttribute("MouseCursor", "SizeNWSE");
				else if(m_Cursor==Cursors.SizeWE)
					xe.SetAttribute("MouseCursor", "SizeWE");
				else if(m_Cursor==Cursors.UpArrow)
					xe.SetAttribute("MouseCursor", "UpArrow");
				else if(m_Cursor==Cursors.VSplit)
					xe.SetAttribute("MouseCursor", "VSplit");
				else if(m_Cursor==Cursors.WaitCursor)
					xe.SetAttribute("MouseCursor", "WaitCursor");
			}
			// The SubItems element is created only when there are subitems and
			// ShouldSerializeSubItems agrees. If every subitem then opts out, the element is still
			// written but left empty.
			if(SubItems.Count>0 && ShouldSerializeSubItems())
			{
				XmlElement xeSubItems=xe.OwnerDocument.CreateElement("SubItems");
				xe.AppendChild(xeSubItems);
				IEnumerator en=SubItems.GetEnumerator();
				try
				{
					while(en.MoveNext())
					{
						BaseItem subItem=((BaseItem)en.Current);
						// A subitem whose ShouldSerialize is false gets no "I" element at all.
						if(!subItem.ShouldSerialize)
							continue;
						XmlElement xeItem=xe.OwnerDocument.CreateElement("I");
						xeSubItems.AppendChild(xeItem);
						// The shared context is pointed at the child's element for the recursive
						// call and then restored. Without this, the caller would find the context
						// left on a child's element after the call.
						context.ItemXmlElement=xeItem;
						subItem.Serialize(context);
						context.ItemXmlElement=xe;
					}
				}
				finally
				{
					// The enumerator is disposed by hand, as a foreach loop would do, even if a
					// subitem's Serialize throws.
					if(en is IDisposable)
						((IDisposable)en).Dispose();
				}
			}

			if(gz!=null && gz.Count>0)
			{
				xe.SetAttribute("Shortcuts", gz.ToString(";"));
			}
			if(context.HasSerializeItemHandlers)
			{
				// The handler element is built detached, so handlers can fill it and it is added
				// to the tree only if it ends up with attributes or child nodes.
				XmlElement xeHandler=xe.OwnerDocument.CreateElement("H");
				SerializeItemEventArgs args=new SerializeItemEventArgs(this,xe,xeHandler);
				context.Serializer.InvokeSerializeItem(args);
				if(xeHandler.Attributes.Count>0 || xeHandler.ChildNodes.Count>0)
					xe.AppendChild(xeHandler);

			}
		}
		#endregion
	}
	#endregion
}
