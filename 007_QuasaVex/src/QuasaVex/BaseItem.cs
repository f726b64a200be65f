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
		protected internal virtual void Serialize(ItemSerializationContext context)
		{
			XmlElement xe=context.ItemXmlElement;
			Type myType=this.GetType();
			AssemblyName myAssemblyName=myType.Assembly.GetName();
			// Items from this library record only the assembly name; items from other assemblies
			// also record their public key so the type can be found again.
			if(myAssemblyName.Name!="QuasaVex")
			{
				xe.SetAttribute("Assembly", myAssemblyName.Name+", PublicKeyToken="+BitConverter.ToString(myAssemblyName.GetPublicKeyToken()).Replace("-","").ToLowerInvariant());
			}
			else
				xe.SetAttribute("Assembly", myAssemblyName.Name);
			xe.SetAttribute("Type", myType.FullName);
			xe.SetAttribute("Name", this.m_Name);
            xe.SetAttribute("FId", HVOys8vBh);
			xe.SetAttribute("Text", m_Text);
			xe.SetAttribute("IsContainer", XmlConvert.ToString(m_IsContainer));
			xe.SetAttribute("Visible", XmlConvert.ToString(m_Visible));
			// ItemData is kept as its string form; null or an empty string both become an empty
			// attribute.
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
			xe.SetAttribute("HotTrackingGroup", XmlConvert.ToString(KvFQeQIfK));
			xe.SetAttribute("IsOnMenu", XmlConvert.ToString(hrOz8qpJl));
			xe.SetAttribute("ItemAlignment", XmlConvert.ToString((int)DmQSoqWbc5));
			xe.SetAttribute("HasKeyboardCoding", XmlConvert.ToString(f3kSSB85fS));
			xe.SetAttribute("ItemAutoExpand", XmlConvert.ToString(JxJSuWtVnw));
			xe.SetAttribute("ThemeAware", XmlConvert.ToString(m_ThemeAware));
			// Help and accessibility values are written only when they differ from their defaults,
			// which keeps the element short; a reader must treat a missing attribute as the
			// default.
			if(KGWS7t0XYI!="")
				xe.SetAttribute("HelpKeyword", KGWS7t0XYI);
			if(Ky7SCEuYHK!="")
				xe.SetAttribute("HelpString", Ky7SCEuYHK);
			if(LfESA6h9qV!="")
				xe.SetAttribute("AccessibleName", LfESA6h9qV);
			if(RmMSWOfvsj!=AccessibleRole.Default)
				xe.SetAttribute("AccessibleRole", XmlConvert.ToString((int)RmMSWOfvsj));
			// ShouldSerialize is stored only when false, and DisabledCancelsCommand only when
			// true.
			if(pBpS5dI92s!=true)
				xe.SetAttribute("ShouldSerialize", XmlConvert.ToString(pBpS5dI92s));
			if(AwnSdOqD9r!=false)
				xe.SetAttribute("DisabledCancelsCommand", XmlConvert.ToString(AwnSdOqD9r));
			// A popup width of 600 is the default and is omitted, so 600 is written as nothing and
			// 601 as "601".
			if(csQS2USgGr!=600)
				xe.SetAttribute("PopupWidth", XmlConvert.ToString(csQS2USgGr));
			if(Kg5SvOfAJu!=null)
			{
				// Only the standard cursors are matched, by reference; any other cursor writes no
				// MouseCursor attribute, so it is not saved.
				if(Kg5SvOfAJu==Cursors.Hand)
					xe.SetAttribute("MouseCursor", "Hand");
				else if(Kg5SvOfAJu==Cursors.AppStarting)
					xe.SetAttribute("MouseCursor", "AppStarting");
				else if(Kg5SvOfAJu==Cursors.Arrow)
					xe.SetAttribute("MouseCursor", "Arrow");
				else if(Kg5SvOfAJu==Cursors.Cross)
					xe.SetAttribute("MouseCursor", "Cross");
				else if(Kg5SvOfAJu==Cursors.Help)
					xe.SetAttribute("MouseCursor", "Help");
				else if(Kg5SvOfAJu==Cursors.HSplit)
					xe.SetAttribute("MouseCursor", "HSplit");
				else if(Kg5SvOfAJu==Cursors.IBeam)
					xe.SetAttribute("MouseCursor", "IBeam");
				else if(Kg5SvOfAJu==Cursors.No)
					xe.SetAttribute("MouseCursor", "No");
				else if(Kg5SvOfAJu==Cursors.NoMove2D)
					xe.SetAttribute("MouseCursor", "NoMove2D");
				else if(Kg5SvOfAJu==Cursors.NoMoveHoriz)
					xe.SetAttribute("MouseCursor", "NoMoveHoriz");
				else if(Kg5SvOfAJu==Cursors.NoMoveVert)
					xe.SetAttribute("MouseCursor", "NoMoveVert");
				else if(Kg5SvOfAJu==Cursors.PanEast)
					xe.SetAttribute("MouseCursor", "PanEast");
				else if(Kg5SvOfAJu==Cursors.PanNE)
					xe.SetAttribute("MouseCursor", "PanNE");
				else if(Kg5SvOfAJu==Cursors.PanNorth)
					xe.SetAttribute("MouseCursor", "PanNorth");
				else if(Kg5SvOfAJu==Cursors.PanNW)
					xe.SetAttribute("MouseCursor", "PanNW");
				else if(Kg5SvOfAJu==Cursors.PanSE)
					xe.SetAttribute("MouseCursor", "PanSE");
				else if(Kg5SvOfAJu==Cursors.PanSouth)
					xe.SetAttribute("MouseCursor", "PanSouth");
				else if(Kg5SvOfAJu==Cursors.PanSW)
					xe.SetAttribute("MouseCursor", "PanSW");
				else if(Kg5SvOfAJu==Cursors.PanWest)
					xe.SetAttribute("MouseCursor", "PanWest");
				else if(Kg5SvOfAJu==Cursors.SizeAll)
					xe.SetAttribute("MouseCursor", "SizeAll");
				else if(Kg5SvOfAJu==Cursors.SizeNESW)
					xe.SetAttribute("MouseCursor", "SizeNESW");
				else if(Kg5SvOfAJu==Cursors.SizeNS)
					xe.SetAttribute("MouseCursor", "SizeNS");
				else if(Kg5SvOfAJu==Cursors.SizeNWSE)
					xe.SetAttribute("MouseCursor", "SizeNWSE");
				else if(Kg5SvOfAJu==Cursors.SizeWE)
					xe.SetAttribute("MouseCursor", "SizeWE");
				else if(Kg5SvOfAJu==Cursors.UpArrow)
					xe.SetAttribute("MouseCursor", "UpArrow");
				else if(Kg5SvOfAJu==Cursors.VSplit)
					xe.SetAttribute("MouseCursor", "VSplit");
				else if(Kg5SvOfAJu==Cursors.WaitCursor)
					xe.SetAttribute("MouseCursor", "WaitCursor");
			}
			// A "SubItems" element is written only when there are children and the item allows it;
			// an empty collection leaves no element.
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
						// Children that opt out are skipped before any element is created, so no
						// empty "I" element is left behind.
						if(!subItem.ShouldSerialize)
							continue;
						XmlElement xeItem=xe.OwnerDocument.CreateElement("I");
						xeSubItems.AppendChild(xeItem);
						// The shared context is pointed at the child element for the recursive
						// call and restored afterwards; without the restore, later attributes and
						// handler data would land on the last child.
						context.ItemXmlElement=xeItem;
						subItem.Serialize(context);
						context.ItemXmlElement=xe;
					}
				}
				finally
				{
					// The enumerator is disposed even if a child's serialization throws.
					if(en is IDisposable)
						((IDisposable)en).Dispose();
				}
			}

			if(gz!=null && gz.Count>0)
			{
				// Shortcuts are stored as a single ";"-separated attribute, and only when there is
				// at least one.
				xe.SetAttribute("Shortcuts", gz.ToString(";"));
			}
			if(context.HasSerializeItemHandlers)
			{
				XmlElement xeHandler=xe.OwnerDocument.CreateElement("H");
				SerializeItemEventArgs args=new SerializeItemEventArgs(this,xe,xeHandler);
				context.Serializer.InvokeSerializeItem(args);
				// The handler element is attached only if some handler wrote to it, so items
				// without handler data keep no empty "H" child.
				if(xeHandler.Attributes.Count>0 || xeHandler.ChildNodes.Count>0)
					xe.AppendChild(xeHandler);

			}
		}
		#endregion
	}
	#endregion
}
