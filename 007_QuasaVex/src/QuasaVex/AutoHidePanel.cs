using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// The strip along one side of the form that holds a tab for each auto-hidden bar of that
	/// side. Clicking a tab slides its bar out; the bar slides back when the mouse leaves it and
	/// its tab, or, once it got the focus with the mouse over it, when it loses the focus.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class AutoHidePanel : Control
	{
		private const int PanelSize = 22, TabPadding = 8;
		private object m_Owner;
		private ArrayList m_Bars = new ArrayList();
		private bool m_AntiAlias;
		private Timer m_MouseTimer = new Timer();

		public AutoHidePanel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			m_MouseTimer.Interval = 200;
			m_MouseTimer.Tick += new EventHandler(MouseTimerTick);
		}

		public void SetOwner(object owner)
		{
			m_Owner = owner;
		}

		public bool AntiAlias
		{
			get { return m_AntiAlias; }
			set { m_AntiAlias = value; Invalidate(); }
		}

		private bool IsVertical
		{
			get { return this.Dock == DockStyle.Left || this.Dock == DockStyle.Right; }
		}

		public void AddBar(Bar bar)
		{
			if (!m_Bars.Contains(bar))
				m_Bars.Add(bar);
			UpdateSize();
		}

		public void RemoveBar(Bar bar)
		{
			m_Bars.Remove(bar);
			UpdateSize();
		}

		private void UpdateSize()
		{
			this.Visible = m_Bars.Count > 0;
			if (IsVertical)
				this.Width = m_Bars.Count > 0 ? PanelSize : 0;
			else
				this.Height = m_Bars.Count > 0 ? PanelSize : 0;
			Invalidate();
		}

		/// <summary>
		/// Slides a bar of the panel out.
		/// </summary>
		internal void SlideOutBar(Bar bar)
		{
			foreach (Bar other in m_Bars)
				if (other != bar && other.Visible)
					SlideBackBar(other);
			bar.AnimateAutoHide();
			bar.Visible = true;
			bar.BringToFront();
			m_MouseTimer.Start();
		}

		/// <summary>
		/// Slides a bar of the panel back.
		/// </summary>
		internal void SlideBackBar(Bar bar)
		{
			m_MouseTimer.Stop();
			if (bar.Visible)
				bar.Visible = false;
		}

		/// <summary>
		/// A bar of the panel lost the focus: it slides back.
		/// </summary>
		internal void OnBarLostFocus()
		{
			foreach (Bar bar in m_Bars)
				if (bar.Visible)
					SlideBackBar(bar);
		}

		/// <summary>
		/// A bar of the panel got the focus with the mouse over it: it stays out until it loses the focus.
		/// </summary>
		internal void OnBarGotFocus()
		{
			m_MouseTimer.Stop();
		}

		/// <summary>
		/// While a bar is out and no mouse button is down: the bar slides back once the mouse is
		/// over neither the bar nor the panel.
		/// </summary>
		private void MouseTimerTick(object sender, EventArgs e)
		{
			Point p = Control.MousePosition;
			if (Control.MouseButtons != MouseButtons.None || RectangleToScreen(ClientRectangle).Contains(p))
				return;
			foreach (Bar bar in m_Bars)
				if (bar.Visible && !bar.RectangleToScreen(bar.ClientRectangle).Contains(p))
					SlideBackBar(bar);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_MouseTimer.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The bounds of the bars' tabs, one after the other along the panel.
		/// </summary>
		private Rectangle[] GetTabBounds()
		{
			Rectangle[] tabs = new Rectangle[m_Bars.Count];
			int pos = 0;
			using (Graphics g = CreateGraphics())
			{
				for (int i = 0; i < tabs.Length; i++)
				{
					int length = (int)g.MeasureString(((Bar)m_Bars[i]).Text, Font).Width + TabPadding * 2;
					tabs[i] = IsVertical ? new Rectangle(0, pos, Width, length) : new Rectangle(pos, 0, length, Height);
					pos += length;
				}
			}
			return tabs;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_AntiAlias)
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				Rectangle[] tabs = GetTabBounds();
				for (int i = 0; i < tabs.Length; i++)
				{
					Rectangle r = tabs[i];
					e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
					// Text on a vertical tab is drawn turned 90 degrees, as TabStrip draws it.
					if (IsVertical)
					{
						e.Graphics.RotateTransform(90f);
						r = new Rectangle(r.Top, -r.Right, r.Height, r.Width);
					}
					using (Brush brush = new SolidBrush(ForeColor))
						e.Graphics.DrawString(((Bar)m_Bars[i]).Text, Font, brush, r, sf);
					e.Graphics.ResetTransform();
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Rectangle[] tabs = GetTabBounds();
			for (int i = 0; i < tabs.Length; i++)
			{
				if (tabs[i].Contains(e.X, e.Y))
				{
					Bar bar = (Bar)m_Bars[i];
					if (bar.Visible)
						SlideBackBar(bar);
					else
						SlideOutBar(bar);
					break;
				}
			}
		}
	}
}
