using System.Drawing;

namespace QuasaVex
{
	/// <summary>
	/// An item or control that takes items dropped on it at design time.
	/// </summary>
	public interface IDesignTimeProvider
	{
		InsertPosition GetInsertPosition(Point pScreen, BaseItem DragItem);
		void DrawReversibleMarker(int iPos, bool Before);
		void InsertItemAt(BaseItem objItem, int iPos, bool Before);
	}
}
