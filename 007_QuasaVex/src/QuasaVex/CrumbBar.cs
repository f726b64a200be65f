using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuasaVex.Design;

namespace QuasaVex
{
	/// <summary>
	/// Crumb bar: shows a path of items, each level one crumb. Items holds the top level; each
	/// item's sub-items hold the next one.
	/// </summary>
	[Designer(typeof(CrumbBarDesigner))]
	public class CrumbBar : Control
	{
		// No owner item: the top-level items have no parent.
		private SubItemsCollection m_Items = new SubItemsCollection(null);

		/// <summary>
		/// The top-level items of the bar.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SubItemsCollection Items
		{
			get { return m_Items; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int x = 2;
			foreach (BaseItem item in m_Items)
			{
				string text = item.Text + " >";
				TextRenderer.DrawText(e.Graphics, text, Font, new Point(x, 2), ForeColor);
				x += TextRenderer.MeasureText(e.Graphics, text, Font).Width;
			}
			base.OnPaint(e);
		}
	}
}
