using System.Drawing;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// The images of a cell: given directly or by index into the tree's ImageList, for the
	/// normal, disabled, mouse-over and expanded states.
	/// </summary>
	public class CellImages
	{
		private Cell m_Parent;
		private Image m_GeneratedDisabledImage = null;

		public Image Image = null;
		public Image ImageDisabled = null;
		public Image ImageMouseOver = null;
		public Image ImageExpanded = null;
		public int ImageIndex = -1;
		public int ImageDisabledIndex = -1;
		public int ImageMouseOverIndex = -1;
		public int ImageExpandedIndex = -1;

		public CellImages(Cell parent)
		{
			m_Parent = parent;
		}

		/// <summary>
		/// The size that holds every image of the cell; empty when it has none.
		/// </summary>
		public Size GetLargestImageSize()
		{
			Size size = Size.Empty;
			Image[] images = new Image[] { Image, ImageDisabled, ImageMouseOver, ImageExpanded,
				GetImageByIndex(ImageIndex), GetImageByIndex(ImageDisabledIndex), GetImageByIndex(ImageMouseOverIndex), GetImageByIndex(ImageExpandedIndex) };
			foreach (Image image in images)
			{
				if (image != null)
					size = new Size(System.Math.Max(size.Width, image.Width), System.Math.Max(size.Height, image.Height));
			}
			return size;
		}

		/// <summary>
		/// The image of the tree's ImageList at the index, or null.
		/// </summary>
		public Image GetImageByIndex(int index)
		{
			AdvTree tree = m_Parent.Parent == null ? null : m_Parent.Parent.TreeControl;
			if (index < 0 || tree == null || tree.ImageList == null || index >= tree.ImageList.Images.Count)
				return null;
			return tree.ImageList.Images[index];
		}

		public Image GetGeneratedDisabledImage()
		{
			return m_GeneratedDisabledImage;
		}

		public void SetGeneratedDisabledImage(Image image)
		{
			m_GeneratedDisabledImage = image;
		}

		public void DisposeGeneratedDisabledImage()
		{
			if (m_GeneratedDisabledImage != null)
			{
				m_GeneratedDisabledImage.Dispose();
				m_GeneratedDisabledImage = null;
			}
		}
	}
}
