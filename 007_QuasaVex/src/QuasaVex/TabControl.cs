using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// A TabStrip with a page for each tab: the page attached to the selected tab is shown below
	/// (or beside) the strip.
	/// </summary>
	[ToolboxItem(true)]
	public class TabControl : Control, ISupportInitialize
	{
		private TabStrip m_TabStrip;

		public TabControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_TabStrip = new TabStrip();
			m_TabStrip.TabAlignment = eTabStripAlignment.Top;
			m_TabStrip.Dock = DockStyle.Top;
			m_TabStrip.SelectedTabChanged += new SelectedTabChangedEventHandler(OnStripSelectedTabChanged);
			Controls.Add(m_TabStrip);
			Size = new Size(200, 100);
		}

		/// <summary>Gets the strip of the control.</summary>
		[Browsable(false)]
		public TabStrip TabStrip
		{
			get { return m_TabStrip; }
		}

		/// <summary>Gets the tabs of the control.</summary>
		[Browsable(false)]
		public TabsCollection Tabs
		{
			get { return m_TabStrip.Tabs; }
		}

		/// <summary>Gets or sets the selected tab.</summary>
		[Browsable(false)]
		public TabItem SelectedTab
		{
			get { return m_TabStrip.SelectedTab; }
			set { m_TabStrip.SelectedTab = value; }
		}

		/// <summary>Gets or sets the index of the selected tab.</summary>
		[Browsable(false)]
		public int SelectedTabIndex
		{
			get { return m_TabStrip.SelectedTabIndex; }
			set { m_TabStrip.SelectedTabIndex = value; }
		}

		/// <summary>Gets or sets the look of the tabs.</summary>
		public eTabStripStyle Style
		{
			get { return m_TabStrip.Style; }
			set { m_TabStrip.Style = value; }
		}

		/// <summary>Gets or sets the side the tabs sit on; the strip docks to that side.</summary>
		public eTabStripAlignment TabAlignment
		{
			get { return m_TabStrip.TabAlignment; }
			set
			{
				m_TabStrip.TabAlignment = value;
				m_TabStrip.Dock = value == eTabStripAlignment.Bottom ? DockStyle.Bottom : value == eTabStripAlignment.Left ? DockStyle.Left : value == eTabStripAlignment.Right ? DockStyle.Right : DockStyle.Top;
				SizeStrip();
			}
		}

		/// <summary>Gets the colours of the tabs.</summary>
		public TabColorScheme ColorScheme
		{
			get { return m_TabStrip.ColorScheme; }
		}

		/// <summary>Gets or sets whether the user can drag tabs to new positions.</summary>
		public bool CanReorderTabs
		{
			get { return m_TabStrip.CanReorderTabs; }
			set { m_TabStrip.CanReorderTabs = value; }
		}

		/// <summary>Gets or sets the fixed size of the tabs.</summary>
		public Size FixedTabSize
		{
			get { return m_TabStrip.FixedTabSize; }
			set { m_TabStrip.FixedTabSize = value; }
		}

		/// <summary>Gets or sets the font of the selected tab.</summary>
		public Font SelectedTabFont
		{
			get { return m_TabStrip.SelectedTabFont; }
			set { m_TabStrip.SelectedTabFont = value; }
		}

		/// <summary>Gets or sets how the tabs are laid out.</summary>
		public eTabLayoutType TabLayoutType
		{
			get { return m_TabStrip.TabLayoutType; }
			set { m_TabStrip.TabLayoutType = value; }
		}

		/// <summary>Gets or sets whether the tabs take the look of the system theme when one is active.</summary>
		public bool ThemeAware
		{
			get { return m_TabStrip.ThemeAware; }
			set { m_TabStrip.ThemeAware = value; }
		}

		void ISupportInitialize.BeginInit()
		{
			SuspendLayout();
		}

		void ISupportInitialize.EndInit()
		{
			// Pages added by a designer's code go in front of the strip, so they fill what it leaves.
			foreach (TabItem tab in Tabs)
			{
				if (tab.AttachedControl != null && tab.AttachedControl.Parent == this)
					tab.AttachedControl.BringToFront();
			}
			ResumeLayout();
			ShowPage(m_TabStrip.SelectedTab);
		}

		/// <summary>
		/// Adds a tab with a new page attached to it and returns the tab.
		/// </summary>
		public TabItem CreateTab(string text)
		{
			TabControlPanel panel = new TabControlPanel();
			panel.Dock = DockStyle.Fill;
			panel.Visible = false;
			TabItem tab = new TabItem();
			tab.Text = text;
			tab.AttachedControl = panel;
			panel.TabItem = tab;
			Controls.Add(panel);
			panel.BringToFront();
			Tabs.Add(tab);
			ShowPage(m_TabStrip.SelectedTab);
			return tab;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			SizeStrip();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			SizeStrip();
			base.OnLayout(e);
		}

		private void SizeStrip()
		{
			if (m_TabStrip.Dock == DockStyle.Left || m_TabStrip.Dock == DockStyle.Right)
				m_TabStrip.Width = m_TabStrip.MinTabStripHeight;
			else
				m_TabStrip.Height = m_TabStrip.MinTabStripHeight;
		}

		private void OnStripSelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			ShowPage(e.NewTab);
		}

		private void ShowPage(TabItem selected)
		{
			foreach (TabItem tab in Tabs)
			{
				if (tab.AttachedControl != null)
					tab.AttachedControl.Visible = tab == selected;
			}
		}
	}
}
