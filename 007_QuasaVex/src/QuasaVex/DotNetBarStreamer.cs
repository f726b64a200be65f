using System.Collections;
using System.Xml;

namespace QuasaVex
{
	/// <summary>
	/// Writes a manager's bars, with their items, to XML and creates them again from it.
	/// </summary>
	internal class DotNetBarStreamer
	{
		public static void Save(DotNetBarManager manager, XmlDocument doc)
		{
			XmlElement root = doc.CreateElement(CustomConst.DotNetBarManager);
			root.SetAttribute(LayoutXmlNames.Version, CustomConst.VersionValue);
			doc.AppendChild(root);
			XmlElement bars = doc.CreateElement(CustomConst.DockWindowsBars);
			root.AppendChild(bars);
			foreach (Bar bar in manager.Bars)
			{
				XmlElement e = doc.CreateElement(CustomConst.Bar);
				bars.AppendChild(e);
				bar.SaveDefinition(e);
			}
		}

		/// <summary>
		/// Creates the saved bars in the manager; a bar of the manager with the same name is
		/// replaced.
		/// </summary>
		public static void Load(DotNetBarManager manager, XmlDocument doc)
		{
			XmlElement bars = doc.DocumentElement[CustomConst.DockWindowsBars];
			if (bars == null)
				throw new XmlException("No bars in the layout.");
			manager.BeginLoadLayout();
			try
			{
				foreach (XmlElement e in bars.ChildNodes)
				{
					Bar old = manager.Bars[e.GetAttribute("Name")];
					if (old != null)
					{
						manager.Bars.Remove(old);
						old.Dispose();
					}
					Bar bar = new Bar();
					bar.Owner = manager;
					ItemSerializationContext context = new ItemSerializationContext();
					context.Serializer = bar;
					context.m_DotNetBarManager = manager;
					bar.LoadFromXml(e, context);
					manager.Bars.Add(bar);
					// For a manager the reader leaves auto-hide out: the bar docks first, then hides.
					if (e.HasAttribute("AllowDock"))
						bar.AutoHide = true;
				}
			}
			finally
			{
				manager.EndLoadLayout();
			}
		}
	}
}
