using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// A panel docked to one side of the form (or filling it) that lays out the bars docked in it.
	/// Bars stand on lines (rows at the top and bottom, columns at the left and right), each bar at
	/// its DockLine, in the order of the site's controls. A site that fills the form holds
	/// document bars, laid out by its DocumentUIManager.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class DockSite : Control
	{
		private DotNetBarManager m_Owner;
		private DocumentDockContainer m_DocumentDockContainer;
		private DocumentUIManager m_DocumentUIManager;
		private bool m_NeedsLayout;
		private bool m_InLayout;

		public DockSite()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public void SetManager(DotNetBarManager owner)
		{
			m_Owner = owner;
		}

		public eBackgroundImagePosition BackgroundImagePosition
		{
			get { return eBackgroundImagePosition.Stretch; }
		}

		public byte BackgroundImageAlpha
		{
			get { return 255; }
		}

		public bool NeedsLayout
		{
			get { return m_NeedsLayout; }
			set { m_NeedsLayout = value; }
		}

		/// <summary>
		/// The container of the document bars; only a site that fills the form has one.
		/// </summary>
		public DocumentDockContainer DocumentDockContainer
		{
			get
			{
				if (m_DocumentDockContainer == null && this.Dock == DockStyle.Fill)
					m_DocumentDockContainer = new DocumentDockContainer();
				return m_DocumentDockContainer;
			}
		}

		public DocumentUIManager GetDocumentUIManager()
		{
			if (m_DocumentUIManager == null)
				m_DocumentUIManager = new DocumentUIManager(this);
			return m_DocumentUIManager;
		}

		/// <summary>
		/// True when the site holds document bars (it fills the form).
		/// </summary>
		internal bool IsDocumentSite()
		{
			return this.Dock == DockStyle.Fill;
		}

		/// <summary>
		/// True when the site is laid out before the other controls of its side, that is, it is
		/// nearer the form's edge.
		/// </summary>
		public bool IsDockedFirst()
		{
			if (this.Parent == null)
				return true;
			return this.Parent.Controls.GetChildIndex(this) == this.Parent.Controls.Count - 1;
		}

		/// <summary>
		/// True when the site lays its bars out as documents (it fills the form).
		/// </summary>
		public bool IsDockSiteInstalled()
		{
			return this.Parent != null && this.Dock == DockStyle.Fill;
		}

		private bool IsHorizontal
		{
			get { return this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom; }
		}

		private eDockSide SiteSide
		{
			get
			{
				switch (this.Dock)
				{
					case DockStyle.Top: return eDockSide.Top;
					case DockStyle.Bottom: return eDockSide.Bottom;
					case DockStyle.Left: return eDockSide.Left;
					case DockStyle.Right: return eDockSide.Right;
					case DockStyle.Fill: return eDockSide.Document;
				}
				return eDockSide.None;
			}
		}

		/// <summary>
		/// Removes a bar from the site.
		/// </summary>
		internal void RemoveBar(Bar bar)
		{
			if (this.Controls.Contains(bar))
				this.Controls.Remove(bar);
			RecalcLayout();
		}

		/// <summary>
		/// Adds a bar after the site's other bars.
		/// </summary>
		internal void AddBar(Bar bar)
		{
			InsertBar(bar, -10);
		}

		/// <summary>
		/// Adds a bar at a position among the site's bars (-10 = after the last).
		/// </summary>
		internal void InsertBar(Bar bar, int insertPos)
		{
			PrepareBar(bar);
			this.Controls.Add(bar);
			if (insertPos >= 0 && insertPos < this.Controls.Count)
				this.Controls.SetChildIndex(bar, insertPos);
			RecalcLayout();
		}

		/// <summary>
		/// Moves a bar of the site to a new line of its own at the given position.
		/// </summary>
		internal void MoveBarToNewLine(Bar bar, int insertPos, bool newLine)
		{
			if (newLine)
			{
				foreach (Control c in this.Controls)
				{
					Bar b = c as Bar;
					if (b != null && b != bar && b.DockLine >= bar.DockLine)
						b.DockLine++;
				}
			}
			MoveBar(bar, insertPos);
		}

		/// <summary>
		/// Moves a bar of the site after the others.
		/// </summary>
		internal void MoveBarToEnd(Bar bar)
		{
			if (this.Controls.Contains(bar))
				this.Controls.SetChildIndex(bar, this.Controls.Count - 1);
		}

		/// <summary>
		/// Moves a bar of the site to a position among its bars.
		/// </summary>
		internal void MoveBar(Bar bar, int insertPos)
		{
			if (this.Controls.Contains(bar) && insertPos >= 0 && insertPos < this.Controls.Count)
				this.Controls.SetChildIndex(bar, insertPos);
			RecalcLayout();
		}

		public void DisposeBar(Bar bar)
		{
			RemoveBar(bar);
		}

		private void PrepareBar(Bar bar)
		{
			bar.DockOrientation = IsHorizontal || this.Dock == DockStyle.Fill ? eOrientation.Horizontal : eOrientation.Vertical;
			if (bar.DockSide != SiteSide)
				bar.DockSide = SiteSide;
		}

		/// <summary>
		/// The visible bars of the site by line, each line in the order of the site's controls.
		/// </summary>
		private SortedList GetLines()
		{
			SortedList lines = new SortedList();
			for (int i = 0; i < this.Controls.Count; i++)
			{
				Bar bar = this.Controls[i] as Bar;
				if (bar == null || !bar.Visible)
					continue;
				ArrayList line = (ArrayList)lines[bar.DockLine];
				if (line == null)
				{
					line = new ArrayList();
					lines[bar.DockLine] = line;
				}
				line.Add(bar);
			}
			return lines;
		}

		/// <summary>
		/// Lays the bars out on their lines and sizes the site to hold them.
		/// </summary>
		public void RecalcLayout()
		{
			if (m_InLayout)
				return;
			m_InLayout = true;
			try
			{
				if (this.Dock == DockStyle.Fill)
				{
					if (m_DocumentDockContainer != null)
						m_DocumentDockContainer.Layout(this.ClientRectangle);
					return;
				}
				bool horizontal = IsHorizontal;
				int pos = 0, line = 0;
				SortedList lines = GetLines();
				foreach (ArrayList bars in lines.Values)
				{
					int offset = 0, thickness = 0, share = 0, containers = 0;
					foreach (Bar bar in bars)
						if (bar.LayoutType == eLayoutType.DockContainer)
							containers++;
					foreach (Bar bar in bars)
					{
						PrepareBar(bar);
						bar.DockLine = line;
						if (bar.LayoutType == eLayoutType.DockContainer)
						{
							// Dock windows share the length of the line and keep the width (height)
							// the user gave them, else their preferred one.
							int length = ((horizontal ? Width : Height) - share) / containers--;
							share += length;
							int width = bar.ItemsContainer.GetDockedWidth(), height = bar.ItemsContainer.GetDockedHeight();
							Size preferred = ((IDockInfo)bar).PreferredDockSize(horizontal ? eOrientation.Horizontal : eOrientation.Vertical);
							bar.Size = horizontal ? new Size(length, height > 0 ? height : preferred.Height) : new Size(width > 0 ? width : preferred.Width, length);
						}
						bar.RecalcSize();
						if (horizontal)
						{
							bar.Location = new Point(Math.Max(offset, bar.Stretch ? 0 : Math.Min(bar.DockOffset, Math.Max(0, Width - bar.Width))), pos);
							offset = bar.Right;
							thickness = Math.Max(thickness, bar.Height);
						}
						else
						{
							bar.Location = new Point(pos, Math.Max(offset, bar.Stretch ? 0 : Math.Min(bar.DockOffset, Math.Max(0, Height - bar.Height))));
							offset = bar.Bottom;
							thickness = Math.Max(thickness, bar.Width);
						}
					}
					if (this.Dock == DockStyle.Bottom || this.Dock == DockStyle.Right)
					{
						// Lines fill from the form's edge inwards: line 0 is nearest the edge.
						foreach (Bar bar in bars)
						{
							if (horizontal)
								bar.Top = -pos - thickness;
							else
								bar.Left = -pos - thickness;
						}
					}
					pos += thickness;
					line++;
				}
				if (this.Dock == DockStyle.Bottom || this.Dock == DockStyle.Right)
				{
					foreach (ArrayList bars in lines.Values)
						foreach (Bar bar in bars)
						{
							if (horizontal)
								bar.Top += pos;
							else
								bar.Left += pos;
						}
				}
				if (horizontal)
					this.Height = pos;
				else
					this.Width = pos;
				m_NeedsLayout = false;
			}
			finally
			{
				m_InLayout = false;
			}
		}

		/// <summary>
		/// The screen rectangle a dragged bar would take in this site; it also fills in the line
		/// and position the bar would dock at.
		/// </summary>
		public Rectangle GetDockOutline(Bar bar, ref DockSiteInfo info)
		{
			Rectangle r = this.RectangleToScreen(this.ClientRectangle);
			if (this.Dock == DockStyle.Fill)
				return r;
			Size size = ((IDockInfo)bar).PreferredDockSize(IsHorizontal ? eOrientation.Horizontal : eOrientation.Vertical);
			switch (this.Dock)
			{
				case DockStyle.Top:
					return new Rectangle(r.X, r.Bottom, r.Width, size.Height);
				case DockStyle.Bottom:
					return new Rectangle(r.X, r.Top - size.Height, r.Width, size.Height);
				case DockStyle.Left:
					return new Rectangle(r.Right, r.Y, size.Width, r.Height);
				default:
					return new Rectangle(r.Left - size.Width, r.Y, size.Width, r.Height);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (this.Dock == DockStyle.Fill || this.IsHandleCreated)
				RecalcLayout();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			if (this.Dock == DockStyle.Fill && m_DocumentDockContainer != null && e.Control is Bar)
				GetDocumentUIManager().UnDock((Bar)e.Control);
		}
	}
}
