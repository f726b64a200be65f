using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// An item that can show an image. SubItemsImageSize, when set, is the image size every
	/// sub-item lays out with.
	/// </summary>
	public abstract class ImageItem : BaseItem
	{
		private Size m_SubItemsImageSize = Size.Empty;

		public virtual Size ImageSize
		{
			get { return Size.Empty; }
		}

		public Size SubItemsImageSize
		{
			get { return m_SubItemsImageSize; }
			set { m_SubItemsImageSize = value; }
		}
	}
}
