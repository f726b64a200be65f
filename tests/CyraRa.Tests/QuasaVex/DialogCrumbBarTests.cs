using System;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using CrumbBarDesign;
using QuasaVex;
using QuasaVex.AdvTree;
using QuasaVex.Design;
using Xunit;

namespace CyraRa.Tests.QuasaVex
{
	// One collection: libgdiplus text measuring is not safe from two test threads at once.
	[Collection("QuasaVex dialogs")]
	public class DialogCrumbBarTests
	{
		private static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		[Fact]
		public void EditorAddsRemovesAndMovesTheItemsOfABarOnTheDesignSurface()
		{
			IServiceProvider surface = DialogDesignTimeTests.NewDesignSurface();
			IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			CrumbBar bar = (CrumbBar)host.CreateComponent(typeof(CrumbBar));
			using (Form form = new Form())
			{
				CrumbBarEditor editor = new CrumbBarEditor();
				form.Controls.Add(editor);
				form.Show();
				editor.Designer = (CrumbBarDesigner)host.GetDesigner(bar);
				editor.CrumbBar = bar;
				AdvTree tree = Field<AdvTree>(editor, "treeView1");
				ButtonX add = Field<ButtonX>(editor, "buttonX3");
				ButtonX remove = Field<ButtonX>(editor, "buttonX2");

				// + adds at top level (the first item gets selected), then under the selected node.
				add.PerformClick();
				CrumbBarItem first = (CrumbBarItem)Assert.Single(bar.Items);
				Assert.Same(first, tree.SelectedNode.Tag);
				Assert.True(remove.Enabled);
				add.PerformClick();
				CrumbBarItem child = (CrumbBarItem)Assert.Single(first.SubItems);
				Node childNode = tree.Nodes[0].Nodes[0];
				Assert.Same(child, childNode.Tag);

				// The tree moves the dragged node to the top, then the editor moves the item.
				childNode.Remove();
				tree.Nodes.Insert(0, childNode);
				Field<TreeDragDropEventHandler>(tree, "afterNodeDropHandler")(tree, new TreeDragDropEventArgs(eTreeAction.Mouse, childNode, tree.Nodes[1], null));
				Assert.Same(child, bar.Items[0]);
				Assert.Null(child.Parent);
				Assert.Empty(first.SubItems);
				Assert.False(host.InTransaction);

				// - removes the selected node and destroys its item, which leaves the bar.
				tree.SelectedNode = childNode;
				remove.PerformClick();
				Assert.Same(first, Assert.Single(bar.Items));
				Assert.Single(tree.Nodes);
				Assert.Null(child.Site);
			}
		}
	}
}
