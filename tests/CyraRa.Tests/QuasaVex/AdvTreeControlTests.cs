using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuasaVex.AdvTree;
using Xunit;
using ColumnHeader = global::QuasaVex.AdvTree.ColumnHeader;

namespace CyraRa.Tests.QuasaVex
{
	public class AdvTreeControlTests
	{
		private class ClickTree : AdvTree
		{
			public void Click(Point p)
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			}
		}

		private static ClickTree CreateTree(Form form)
		{
			ClickTree tree = new ClickTree();
			tree.Bounds = new Rectangle(0, 0, 300, 200);
			tree.Columns.Add(new ColumnHeader("Name"));
			tree.Columns.Add(new ColumnHeader("Size"));
			tree.Columns[0].Width.Absolute = 150;
			tree.Columns[1].Width.Absolute = 100;
			Node parent = new Node("Parent");
			parent.Cells.Add(new Cell("1 KB"));
			Node child = new Node("Child");
			child.Cells.Add(new Cell("2 KB"));
			parent.Nodes.Add(child);
			tree.Nodes.Add(parent);
			tree.Nodes.Add(new Node("Second"));
			form.Controls.Add(tree);
			return tree;
		}

		private static Point Center(Rectangle r)
		{
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		[Fact]
		public void TreeLaysOutExpandsSelectsByClickAndPaints()
		{
			using (Form form = new Form())
			{
				ClickTree tree = CreateTree(form);
				Node parent = tree.Nodes[0], child = parent.Nodes[0], second = tree.Nodes[1];
				Assert.Equal(2, tree.GetCachedNodeList().Count);
				Assert.Equal(tree.Columns[1].Bounds.X, parent.Cells[1].Bounds.X);
				Assert.True(second.Bounds.Y >= parent.Bounds.Bottom && parent.Bounds.Y >= tree.Columns[0].Bounds.Bottom);

				tree.Click(Center(parent.ExpandPartBounds));
				Assert.True(parent.Expanded);
				Assert.Equal(3, tree.GetCachedNodeList().Count);
				Assert.True(child.Bounds.Y == parent.Bounds.Bottom && child.Bounds.X > parent.Bounds.X && second.Bounds.Y >= child.Bounds.Bottom);
				Assert.Same(second, tree.GetNodeAt(second.Bounds.Y + 1));

				List<string> events = new List<string>();
				tree.AfterNodeSelect += (s, e) => events.Add("select " + e.Node.Text);
				tree.AfterNodeDeselect += (s, e) => events.Add("deselect " + e.Node.Text);
				tree.SelectedNode = parent;
				tree.Click(Center(child.Cells[0].GetTextBounds()));
				Assert.Same(child, tree.SelectedNode);
				Assert.Equal(new[] { "select Parent", "deselect Parent", "select Child" }, events);

				using (Bitmap bitmap = new Bitmap(300, 200))
				{
					tree.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 200));
					int x = child.Cells[0].Bounds.Right - 3;
					Assert.NotEqual(bitmap.GetPixel(x, Center(second.Bounds).Y), bitmap.GetPixel(x, Center(child.Bounds).Y));
					Assert.True(HasInk(bitmap, parent.Cells[1].GetTextBounds(), bitmap.GetPixel(x, Center(second.Bounds).Y)));
				}

				tree.Click(Center(parent.ExpandPartBounds));
				Assert.False(parent.Expanded);
				Assert.Equal(2, tree.GetCachedNodeList().Count);
			}
		}

		private static bool HasInk(Bitmap bitmap, Rectangle r, Color background)
		{
			for (int x = r.X; x < r.Right; x++)
				for (int y = r.Y; y < r.Bottom; y++)
					if (bitmap.GetPixel(x, y).ToArgb() != background.ToArgb())
						return true;
			return false;
		}

		[Fact]
		public void InsertAndRemoveRaiseBeforeAndAfterEvents()
		{
			AdvTree tree = new AdvTree();
			List<string> events = new List<string>();
			tree.BeforeNodeInsert += (s, e) => events.Add("before insert " + e.Node.Text + (e.ParentNode == null ? "" : " in " + e.ParentNode.Text));
			tree.AfterNodeInsert += (s, e) => events.Add("after insert " + e.Node.Text + ":" + (e.Node.TreeControl == tree));
			tree.BeforeNodeRemove += (s, e) => events.Add("before remove " + e.Node.Text + ":" + (e.Node.TreeControl == tree));
			tree.AfterNodeRemove += (s, e) => events.Add("after remove " + e.Node.Text + ":" + (e.Node.TreeControl == tree));
			Node parent = new Node("P");
			tree.Nodes.Add(parent);
			parent.Nodes.Insert(0, new Node("C"));
			tree.SelectedNode = parent.Nodes[0];
			parent.Remove();

			Assert.Null(tree.SelectedNode);
			Assert.Empty(tree.Nodes);
			Assert.Equal(new[] { "before insert P", "after insert P:True", "before insert C in P", "after insert C:True",
				"before remove P:True", "after remove P:False" }, events);
		}

		[Fact]
		public void ZoomScalesTheLayout()
		{
			using (Form form = new Form())
			{
				ClickTree tree = CreateTree(form);
				Node second = tree.Nodes[1];
				Size size = tree.TreeSize;
				tree.Zoom = 2f;
				tree.Zoom = 0.05f;
				Assert.Equal(2f, tree.Zoom);
				Assert.InRange(tree.TreeSize.Width, size.Width * 2 - 2, size.Width * 2 + 2);
				Assert.InRange(tree.TreeSize.Height, size.Height * 2 - 2, size.Height * 2 + 2);
				Assert.Same(second, tree.GetNodeAt(second.Bounds.X * 2 + 4, second.Bounds.Y * 2 + 2));
				Assert.NotSame(second, tree.GetNodeAt(second.Bounds.X + 4, second.Bounds.Y + 2));
			}
		}
	}
}
