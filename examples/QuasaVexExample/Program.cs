using System;
using System.Drawing;
using System.Windows.Forms;
using QuasaVex;

namespace QuasaVexExample
{
	/// <summary>
	/// Shows the library's public controls, one page of the tab control each.
	/// </summary>
	internal class ExampleForm : Form
	{
		private QuasaVex.TabControl pages;

		public ExampleForm()
		{
			Text = "QuasaVex example";
			ClientSize = new Size(640, 420);

			pages = new QuasaVex.TabControl();
			pages.Dock = DockStyle.Fill;
			pages.Style = eTabStripStyle.Office2007Document;
			Controls.Add(pages);

			AddTabStripPage();
			AddAdvTreePage();
			AddColorPickerPage();
			AddBars();
		}

		/// <summary>
		/// A DotNetBarManager with a dock site on each side, a menu bar (File, Help) and a toolbar
		/// docked at the top.
		/// </summary>
		private void AddBars()
		{
			DockSite top = new DockSite(), bottom = new DockSite(), left = new DockSite(), right = new DockSite();
			Controls.AddRange(new Control[] { top, bottom, left, right });
			DotNetBarManager manager = new DotNetBarManager();
			manager.TopDockSite = top;
			manager.BottomDockSite = bottom;
			manager.LeftDockSite = left;
			manager.RightDockSite = right;
			manager.ParentForm = this;

			Bar menu = new Bar("Menu");
			menu.MenuBar = true;
			ButtonItem file = new ButtonItem("File", "&File");
			file.SubItems.Add(new ButtonItem("Open", "&Open"));
			ButtonItem exit = new ButtonItem("Exit", "E&xit");
			exit.Click += delegate { Close(); };
			file.SubItems.Add(exit);
			menu.Items.Add(file);
			ButtonItem help = new ButtonItem("Help", "&Help");
			help.SubItems.Add(new ButtonItem("About", "&About"));
			menu.Items.Add(help);
			menu.DockSide = eDockSide.Top;
			manager.Bars.Add(menu);

			Bar tools = new Bar("Toolbar");
			tools.GrabHandleStyle = eGrabHandleStyle.Double;
			tools.Items.Add(new ButtonItem("New", "New"));
			tools.Items.Add(new ButtonItem("Save", "Save"));
			tools.DockSide = eDockSide.Top;
			manager.Bars.Add(tools);
			tools.DockLine = 1;
			top.RecalcLayout();
		}

		/// <summary>
		/// A page with a button that opens the colour picker and takes the colour chosen.
		/// </summary>
		private void AddColorPickerPage()
		{
			TabItem page = pages.CreateTab("Colour picker");
			Button pick = new Button();
			pick.Text = "Pick colour...";
			pick.SetBounds(12, 12, 120, 24);
			pick.Click += delegate
			{
				using (ColorPickerDialogs.ColorPickerForm form = new ColorPickerDialogs.ColorPickerForm())
				{
					form.BaseColor = pick.BackColor;
					form.ApplyStyle(eDotNetBarStyle.Office2007);
					if (form.ShowDialog(this) == DialogResult.OK && !form.CurrentColor.IsEmpty)
						pick.BackColor = form.CurrentColor;
				}
			};
			page.AttachedControl.Controls.Add(pick);
		}

		/// <summary>
		/// A page with a TabStrip of a few tabs that can be closed, reordered and scrolled.
		/// </summary>
		private void AddTabStripPage()
		{
			TabItem page = pages.CreateTab("TabStrip");
			TabStrip strip = new TabStrip();
			strip.Dock = DockStyle.Top;
			strip.Style = eTabStripStyle.VS2005Document;
			strip.TabAlignment = eTabStripAlignment.Top;
			strip.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
			strip.CloseButtonOnTabsVisible = true;
			foreach (string text in new string[] { "Documents", "Pictures", "Music", "Mail", "Settings" })
			{
				TabItem tab = new TabItem();
				tab.Text = text;
				strip.Tabs.Add(tab);
			}
			strip.Height = strip.MinTabStripHeight;
			page.AttachedControl.Controls.Add(strip);
		}

		/// <summary>
		/// A page with an AdvTree of two columns and a few nodes, one of them in markup.
		/// </summary>
		private void AddAdvTreePage()
		{
			TabItem page = pages.CreateTab("AdvTree");
			QuasaVex.AdvTree.AdvTree tree = new QuasaVex.AdvTree.AdvTree();
			tree.Dock = DockStyle.Fill;
			tree.Columns.Add(new QuasaVex.AdvTree.ColumnHeader("Name"));
			tree.Columns.Add(new QuasaVex.AdvTree.ColumnHeader("Size"));
			tree.Columns[0].Width.Absolute = 200;
			tree.Columns[1].Width.Absolute = 100;
			QuasaVex.AdvTree.Node folder = new QuasaVex.AdvTree.Node("Documents");
			foreach (string text in new string[] { "Letter.txt", "<b>Report</b>.doc" })
			{
				QuasaVex.AdvTree.Node node = new QuasaVex.AdvTree.Node(text);
				node.Cells.Add(new QuasaVex.AdvTree.Cell("1 KB"));
				folder.Nodes.Add(node);
			}
			folder.Expanded = true;
			tree.Nodes.Add(folder);
			tree.Nodes.Add(new QuasaVex.AdvTree.Node("Pictures"));
			page.AttachedControl.Controls.Add(tree);
		}

		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new ExampleForm());
		}
	}
}
