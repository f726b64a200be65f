/*
 * An owner-drawn list box that shows BaseItem objects. LoadItems measures every item, gives all
 * rows the tallest height and adds the items to the list. OnDrawItem then places each item at its
 * row's bounds and paints it with the global renderer. Until LoadItems runs, items is null and no
 * row is painted.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaVex;
using QuasaVex.Rendering;
namespace OwnerDrawListBoxControls
{
	internal class OfficeListBox :ListBox
	{
		ArrayList items=null;
        internal eDotNetBarStyle barStyle = eDotNetBarStyle.Office2003;
		internal OfficeListBox()
		{
			this.DrawMode=DrawMode.OwnerDrawFixed;
			items=null;
			this.IntegralHeight=false;
			this.BackColor=SystemColors.Control;

		}

		protected override void OnDrawItem(DrawItemEventArgs b)
		{
			base.OnDrawItem (b);
			if(items==null || b.Index<0)
				return;
			BaseItem i=this.Items[b.Index] as BaseItem;
			b.DrawBackground();
			if(i==null)
				return;
			i.LeftInternal = b.Bounds.Left;
			i.TopInternal = b.Bounds.Top;
			i.WidthInternal=b.Bounds.Width;
			// For a selected row, the item is put into its mouse-over state, with the pointer two
			// pixels inside its top-left corner, so it paints highlighted; it leaves that state
			// again after painting.
			if((b.State & DrawItemState.Selected)==DrawItemState.Selected)
			{
				i.InternalMouseEnter();
				i.InternalMouseMove(new MouseEventArgs(MouseButtons.None,0,i.LeftInternal+2,i.TopInternal+2,0));
			}
            ItemPaintArgs pa = new ItemPaintArgs(null, this, b.Graphics, new ColorScheme(this.barStyle));
			pa.SetRenderer(GetRenderer());
			i.Paint(pa);
			if((b.State & DrawItemState.Selected)==DrawItemState.Selected)
			{
				i.InternalMouseLeave();
			}
		}

		private BaseRenderer GetRenderer()
		{
			BaseRenderer r=GlobalManager.Renderer;
			return r;
		}
		internal void LoadItems(ArrayList itms)
		{
			this.items=itms;
			Items.Clear();
			int iHeight=0;
			foreach(BaseItem bi in items)
			{
				bi.ContainerControl=this;
				bi.hl(true);
				bi.Visible=true;
				bi.WidthInternal=ClientSize.Width;
				bi.RecalcSize();
				// The row height is the largest measured height, for example 22 for items of 18
				// and 22, or 16 when every item measures zero.
				if(bi.HeightInternal>iHeight)
					iHeight=bi.HeightInternal;
			}
			if(iHeight==0)
				iHeight=16;
			this.ItemHeight=iHeight;
			// This second pass is needed because the shared height is only known once every item
			// has been measured.
			foreach(BaseItem bi in items)
			{
				bi.HeightInternal=iHeight;
				Items.Add(bi);
			}
		}
	}
}
