using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The customize dialog of a DotNetBarManager: lists the manager's bars with a check box each
	/// that shows or hides the bar. Closing it ends customizing.
	/// </summary>
	internal class frmCustomize : Form
	{
		private const int WM_STARTITEMDRAG = 1731;
		private DotNetBarManager m_Manager;
		private CheckedListBox m_BarList = new CheckedListBox();
		private Button m_Close = new Button();
		private BaseItem m_DragItem;
		private bool m_DragInProgress;

		public frmCustomize(DotNetBarManager manager)
		{
			m_Manager = manager;
			this.Text = "Customize";
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(260, 240);
			m_BarList.SetBounds(8, 8, 244, 190);
			m_BarList.CheckOnClick = true;
			m_Close.Text = "Close";
			m_Close.SetBounds(172, 206, 80, 26);
			m_Close.Click += delegate { Close(); };
			this.Controls.Add(m_BarList);
			this.Controls.Add(m_Close);
			foreach (Bar bar in manager.Bars)
				m_BarList.Items.Add(new BarEntry(bar), bar.Visible);
			m_BarList.ItemCheck += new ItemCheckEventHandler(BarListItemCheck);
		}

		private void BarListItemCheck(object sender, ItemCheckEventArgs e)
		{
			Bar bar = ((BarEntry)m_BarList.Items[e.Index]).Bar;
			bar.Visible = e.NewValue == CheckState.Checked;
		}

		public BaseItem DragItem
		{
			get { return m_DragItem; }
			set { m_DragItem = value; }
		}

		public bool DragInProgress
		{
			get { return m_DragInProgress; }
		}

		/// <summary>
		/// The context menu of an item while customizing: the item can be removed.
		/// </summary>
		public void DesignTimeContextMenu(BaseItem item)
		{
			ContextMenu menu = new ContextMenu();
			menu.MenuItems.Add("Delete", delegate
			{
				if (item.Parent != null)
					item.Parent.SubItems.Remove(item);
			});
			menu.Show(this, PointToClient(Control.MousePosition));
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_STARTITEMDRAG)
				m_DragInProgress = m_DragItem != null;
			base.WndProc(ref m);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			m_DragInProgress = false;
			m_DragItem = null;
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			m_Manager.CustomizeClosing();
		}

		private class BarEntry
		{
			public readonly Bar Bar;

			public BarEntry(Bar bar)
			{
				Bar = bar;
			}

			public override string ToString()
			{
				return Bar.Text;
			}
		}
	}
}
