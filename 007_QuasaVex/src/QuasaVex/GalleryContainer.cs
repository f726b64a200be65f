using System.Collections.ObjectModel;

namespace QuasaVex
{
	/// <summary>
	/// Item container that shows its items as a gallery, in titled groups.
	/// </summary>
	public class GalleryContainer : ItemContainer
	{
		private Collection<GalleryGroup> m_GalleryGroups = new Collection<GalleryGroup>();

		/// <summary>
		/// The groups of the gallery.
		/// </summary>
		public Collection<GalleryGroup> GalleryGroups
		{
			get { return m_GalleryGroups; }
		}
	}
}
