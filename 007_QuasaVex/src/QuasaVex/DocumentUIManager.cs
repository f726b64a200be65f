using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace QuasaVex
{
	/// <summary>
	/// Docks bars as documents into the site that fills the form: each bar gets a document
	/// container in the site's DocumentDockContainer, which shares the site's area out among them.
	/// </summary>
	public class DocumentUIManager
	{
		private DockSite m_Site;

		public DocumentUIManager(DockSite site)
		{
			m_Site = site;
		}

		private DocumentDockContainer Root
		{
			get { return m_Site.DocumentDockContainer; }
		}

		/// <summary>
		/// Docks a bar as a document; beside referenceBar when one is given, on the given side of it.
		/// </summary>
		public void Dock(Bar referenceBar, Bar bar, eDockSide side)
		{
			if (GetDocumentFromBar(bar) == null)
			{
				DocumentBarContainer doc = new DocumentBarContainer(bar);
				DocumentBaseContainer reference = referenceBar != null ? GetDocumentFromBar(referenceBar) : null;
				int index = reference != null ? Root.Documents.IndexOf(reference) : -1;
				if (index < 0)
					Root.Documents.Add(doc);
				else
					Root.Documents.Insert(side == eDockSide.Left || side == eDockSide.Top ? index : index + 1, doc);
				doc.Parent = Root;
				if (side == eDockSide.Top || side == eDockSide.Bottom)
					Root.Orientation = eOrientation.Vertical;
				else if (side == eDockSide.Left || side == eDockSide.Right)
					Root.Orientation = eOrientation.Horizontal;
			}
			bar.DockSide = eDockSide.Document;
			if (!m_Site.Controls.Contains(bar))
				m_Site.Controls.Add(bar);
			m_Site.RecalcLayout();
		}

		public void UnDock(Bar bar)
		{
			DocumentBaseContainer doc = GetDocumentFromBar(bar);
			if (doc != null)
				Root.Documents.Remove(doc);
			if (m_Site.Controls.Contains(bar))
				m_Site.Controls.Remove(bar);
			m_Site.RecalcLayout();
		}

		public DocumentBaseContainer GetDocumentFromBar(Bar bar)
		{
			if (Root == null)
				return null;
			foreach (DocumentBaseContainer doc in Root.Documents)
			{
				DocumentBarContainer barDoc = doc as DocumentBarContainer;
				if (barDoc != null && barDoc.Bar == bar)
					return doc;
			}
			return null;
		}

		public void SetBarWidth(Bar bar, int width)
		{
			DocumentBaseContainer doc = GetDocumentFromBar(bar);
			if (doc != null)
				doc.Size = new Size(width, doc.Size.Height);
			m_Site.RecalcLayout();
		}

		public void SetBarHeight(Bar bar, int height)
		{
			DocumentBaseContainer doc = GetDocumentFromBar(bar);
			if (doc != null)
				doc.Size = new Size(doc.Size.Width, height);
			m_Site.RecalcLayout();
		}

		/// <summary>
		/// Moves a bar's document first or last among the documents.
		/// </summary>
		public void SetItemPosition(Bar bar, bool first)
		{
			DocumentBaseContainer doc = GetDocumentFromBar(bar);
			if (doc == null)
				return;
			Root.Documents.Remove(doc);
			if (first)
				Root.Documents.Insert(0, doc);
			else
				Root.Documents.Add(doc);
			m_Site.RecalcLayout();
		}

		/// <summary>
		/// Writes the document layout: the orientation and the names of the document bars in order.
		/// </summary>
		public void Save(XmlElement parent)
		{
			if (Root == null)
				return;
			XmlElement docs = parent.OwnerDocument.CreateElement("documents");
			docs.SetAttribute("orientation", ((int)Root.Orientation).ToString());
			parent.AppendChild(docs);
			SaveBarsInfo(docs);
		}

		public void SaveBarsInfo(XmlElement parent)
		{
			if (Root == null)
				return;
			foreach (DocumentBaseContainer doc in Root.Documents)
			{
				DocumentBarContainer barDoc = doc as DocumentBarContainer;
				if (barDoc == null)
					continue;
				XmlElement e = parent.OwnerDocument.CreateElement("document");
				e.SetAttribute("bar", barDoc.Bar.Name);
				e.SetAttribute("width", doc.Size.Width.ToString());
				e.SetAttribute("height", doc.Size.Height.ToString());
				parent.AppendChild(e);
			}
		}
	}
}
