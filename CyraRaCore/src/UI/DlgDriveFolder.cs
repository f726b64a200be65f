using System;
using System.IO;
using System.Windows.Forms;

namespace CyraRa.Core.UI
{
	/// <summary>
	/// Picks a folder from a tree of the machine's drives; sub-folders are read when a node is
	/// expanded. After OK, info holds the chosen folder.
	/// </summary>
	public class DlgDriveFolder : Form
	{
		public DirectoryInfo info;

		private TreeView tree;
		private Button btnOK;
		private Button btnCancel;
		private string selectedPath = string.Empty;

		public DlgDriveFolder()
		{
			tree = new TreeView();
			btnOK = new Button();
			btnCancel = new Button();

			tree.SetBounds(8, 8, 276, 260);
			tree.BeforeExpand += new TreeViewCancelEventHandler(tree_BeforeExpand);
			btnOK.SetBounds(128, 276, 75, 23);
			btnOK.Text = "OK";
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.SetBounds(209, 276, 75, 23);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;

			ClientSize = new System.Drawing.Size(292, 307);
			Controls.Add(tree);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Folder";
			Load += new EventHandler(DlgDriveFolder_Load);
		}

		public string SelectedPath
		{
			set { selectedPath = value; }
		}

		private void DlgDriveFolder_Load(object sender, EventArgs e)
		{
			foreach (string drive in Directory.GetLogicalDrives())
				tree.Nodes.Add(NewNode(drive, drive));
			if (Directory.Exists(selectedPath))
				tree.Nodes.Add(NewNode(selectedPath, selectedPath));
		}

		private static TreeNode NewNode(string text, string path)
		{
			TreeNode node = new TreeNode(text);
			node.Tag = path;
			node.Nodes.Add(string.Empty);
			return node;
		}

		private void tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			e.Node.Nodes.Clear();
			try
			{
				foreach (string dir in Directory.GetDirectories((string)e.Node.Tag))
					e.Node.Nodes.Add(NewNode(Path.GetFileName(dir), dir));
			}
			catch (Exception x)
			{
				CyraRa.Utility.Tracer.VERBOSE("DlgDriveFolder: " + x.Message);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			info = (tree.SelectedNode == null) ? null : new DirectoryInfo((string)tree.SelectedNode.Tag);
			DialogResult = DialogResult.OK;
		}
	}
}
