using System.Collections;
using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// A group of document parts side by side (Horizontal) or one above the other (Vertical),
	/// sharing the group's area; a part with a Size keeps that width or height.
	/// </summary>
	public class DocumentDockContainer : DocumentBaseContainer
	{
		public eOrientation Orientation = eOrientation.Horizontal;
		public readonly DocumentBaseContainerCollection Documents = new DocumentBaseContainerCollection();

		public Rectangle DisplayBounds
		{
			get { return LayoutBounds; }
		}

		public override void Layout(Rectangle bounds)
		{
			base.Layout(bounds);
			ArrayList visible = new ArrayList();
			foreach (DocumentBaseContainer doc in Documents)
				if (doc.Visible)
					visible.Add(doc);
			if (visible.Count == 0)
				return;
			bool horizontal = Orientation == eOrientation.Horizontal;
			int total = horizontal ? bounds.Width : bounds.Height, pos = horizontal ? bounds.X : bounds.Y;
			for (int i = 0; i < visible.Count; i++)
			{
				DocumentBaseContainer doc = (DocumentBaseContainer)visible[i];
				int size = i == visible.Count - 1 ? (horizontal ? bounds.Right : bounds.Bottom) - pos : total / visible.Count;
				int fixedSize = horizontal ? doc.Size.Width : doc.Size.Height;
				if (fixedSize > 0 && i < visible.Count - 1)
					size = fixedSize;
				doc.Layout(horizontal ? new Rectangle(pos, bounds.Y, size, bounds.Height) : new Rectangle(bounds.X, pos, bounds.Width, size));
				pos += size;
			}
		}
	}

	/// <summary>
	/// The parts of a document group, in order.
	/// </summary>
	public class DocumentBaseContainerCollection : CollectionBase
	{
		public DocumentBaseContainer this[int index]
		{
			get { return (DocumentBaseContainer)List[index]; }
		}

		public void Add(DocumentBaseContainer doc) { List.Add(doc); }
		public void Insert(int index, DocumentBaseContainer doc) { List.Insert(index, doc); }
		public void Remove(DocumentBaseContainer doc) { List.Remove(doc); }
		public int IndexOf(DocumentBaseContainer doc) { return List.IndexOf(doc); }
	}
}
