/*
 * Gives design-time editing of a CrumbBar's item hierarchy, shown as a tree beside a property
 * grid, with buttons to add, delete and reorder items. Assigning CrumbBar rebuilds the tree by
 * walking Items and each CrumbBarItem's SubItems recursively, creating one node per item whose Tag
 * holds that item. The add, delete and drag-drop handlers change the real item collections through
 * the designer host and the component change service, then bring the tree into line. Designer
 * should be set before editing, since GetDesignerService returns null without it and AddItem then
 * creates nothing. Property grid edits flow back into the selected node's text, image and Name
 * cell.
 */
using QuasaVex;
using QuasaVex.AdvTree;
using QuasaVex.Design;
using Imaging;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ColumnHeader = QuasaVex.AdvTree.ColumnHeader;

namespace CrumbBarDesign
{
    /// <summary>
    /// User control holding the item tree on the left, the property grid on the right, and add,
    /// delete and close buttons along the bottom; it is driven through its Designer and CrumbBar
    /// properties.
    /// </summary>
    internal class CrumbBarEditor : UserControl
    {
        public CrumbBarEditor()
        {
            crumbBarControl1 = null;
            this.designer = null;
            this.components = null;
            // InitializeComponent has to run before the next line, because treeView1 only exists
            // once it has run.
            this.InitializeComponent();
            this.treeView1.LicenseKey = StringLookup.StringTable.j0hS9gXoq(129358);
        }

        protected override void Dispose(bool disposing)
        {
            // flag is true when there is nothing to dispose here: disposing is false, or no
            // components container exists, which holds while components keeps the null set in the
            // constructor.
            bool flag = !disposing || this.components == null;
            if (!flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, lays out and wires the child controls: CloseButton closes the host form,
        /// buttonX3 adds an item, and buttonX2 deletes one but starts disabled until a node is
        /// selected. The tree's drop, mouse-up and node-select events keep the tree, grid and items
        /// in step. BeginInit/EndInit and SuspendLayout batch the settings, and node1 is a
        /// placeholder that RebuildTree clears.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertyGrid1 = new PropertyGrid();
            this.CloseButton = new ButtonX();
            this.buttonX2 = new ButtonX();
            this.buttonX3 = new ButtonX();
            this.treeView1 = new AdvTree();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.node1 = new Node();
            this.elementStyle1 = new ElementStyle();
            this.label1 = new Label();
            ((ISupportInitialize)this.treeView1).BeginInit();
            base.SuspendLayout();
            this.propertyGrid1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.propertyGrid1.Location = new Point(300, 3);
            this.propertyGrid1.Name = StringLookup.StringTable.j0hS9gXoq(129434);
            this.propertyGrid1.Size = new Size(284, 331);
            this.propertyGrid1.TabIndex = 4;
            this.propertyGrid1.PropertyValueChanged += this.OnPropertyGrid1_Changed;
            this.CloseButton.AccessibleRole = AccessibleRole.PushButton;
            this.CloseButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.CloseButton.ColorTable = eButtonColor.OrangeWithBackground;
            this.CloseButton.Location = new Point(515, 341);
            this.CloseButton.Name = StringLookup.StringTable.j0hS9gXoq(129464);
            this.CloseButton.Shape = new RoundRectangleShapeDescriptor();
            this.CloseButton.Size = new Size(69, 24);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = StringLookup.StringTable.j0hS9gXoq(129484);
            this.CloseButton.Click += this.OnButtonX1_Click;
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX2.Enabled = false;
            this.buttonX2.FocusCuesEnabled = false;
            this.buttonX2.Font = new Font(StringLookup.StringTable.j0hS9gXoq(129500), 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonX2.Location = new Point(32, 341);
            this.buttonX2.Name = StringLookup.StringTable.j0hS9gXoq(129544);
            this.buttonX2.Shape = new RoundRectangleShapeDescriptor();
            this.buttonX2.Size = new Size(24, 24);
            this.buttonX2.TabIndex = 3;
            this.buttonX2.Click += this.OnButtonX2_Click;
            this.buttonX3.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX3.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.buttonX3.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX3.FocusCuesEnabled = false;
            this.buttonX3.Font = new Font(StringLookup.StringTable.j0hS9gXoq(129580), 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonX3.Location = new Point(4, 341);
            this.buttonX3.Name = StringLookup.StringTable.j0hS9gXoq(129624);
            this.buttonX3.Shape = new RoundRectangleShapeDescriptor();
            this.buttonX3.Size = new Size(24, 24);
            this.buttonX3.TabIndex = 1;
            this.buttonX3.Click += this.OnButtonX3_Click;
            this.treeView1.AccessibleRole = AccessibleRole.Outline;
            this.treeView1.AllowDrop = true;
            this.treeView1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
            this.treeView1.BackColor = SystemColors.Window;
            this.treeView1.BackgroundStyle.Class = StringLookup.StringTable.j0hS9gXoq(129654);
            this.treeView1.Columns.Add(this.columnHeader1);
            this.treeView1.Columns.Add(this.columnHeader2);
            this.treeView1.ExpandButtonType = eExpandButtonType.Triangle;
            this.treeView1.ExpandWidth = 18;
            this.treeView1.Location = new Point(3, 3);
            this.treeView1.Name = StringLookup.StringTable.j0hS9gXoq(129684);
            this.treeView1.Nodes.AddRange(new Node[]
            {
                this.node1
            });
            this.treeView1.NodeStyle = this.elementStyle1;
            this.treeView1.PathSeparator = StringLookup.StringTable.j0hS9gXoq(129704);
            this.treeView1.SelectionBoxStyle = eSelectionStyle.FullRowSelect;
            this.treeView1.Size = new Size(291, 332);
            this.treeView1.Styles.Add(this.elementStyle1);
            this.treeView1.SuspendPaint = false;
            this.treeView1.TabIndex = 0;
            this.treeView1.Text = StringLookup.StringTable.j0hS9gXoq(129710);
            this.treeView1.AfterNodeDrop += this.OnTreeView_NodesDrop;
            this.treeView1.MouseUp += this.OnTreeView_MouseUp;
            this.treeView1.AfterNodeSelect += this.OnTreeView_AfterCheck;
            this.columnHeader1.Name = StringLookup.StringTable.j0hS9gXoq(129730);
            this.columnHeader1.Text = StringLookup.StringTable.j0hS9gXoq(129760);
            this.columnHeader1.Width.Relative = 70;
            this.columnHeader2.Name = StringLookup.StringTable.j0hS9gXoq(129772);
            this.columnHeader2.Text = StringLookup.StringTable.j0hS9gXoq(129802);
            this.columnHeader2.Width.Relative = 30;
            this.node1.Expanded = true;
            this.node1.Name = StringLookup.StringTable.j0hS9gXoq(129814);
            this.node1.Text = StringLookup.StringTable.j0hS9gXoq(129828);
            this.elementStyle1.Name = StringLookup.StringTable.j0hS9gXoq(129842);
            this.elementStyle1.TextColor = SystemColors.ControlText;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(153, 352);
            this.label1.Name = StringLookup.StringTable.j0hS9gXoq(129872);
            this.label1.Size = new Size(141, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = StringLookup.StringTable.j0hS9gXoq(129888);
            this.label1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.Controls.Add(this.label1);
            base.Controls.Add(this.CloseButton);
            base.Controls.Add(this.propertyGrid1);
            base.Controls.Add(this.buttonX2);
            base.Controls.Add(this.buttonX3);
            base.Controls.Add(this.treeView1);
            base.Name = StringLookup.StringTable.j0hS9gXoq(129952);
            base.Size = new Size(587, 373);
            base.Load += this.OnLoad;
            ((ISupportInitialize)this.treeView1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Returns the service from the designer, or null whenever Designer is unset; each caller
        /// checks for null and skips its designer step.
        /// </summary>
        private object GetDesignerService(Type serviceType)
        {
            object result;
            bool flag = this.designer != null;
            if (flag)
            {
                result = this.designer.GetDesignService(serviceType);
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The host creates the item, so it is sited and given a Name, and that Name is copied into
        /// Text so the new item shows a label. Returns null without a host, which makes AddItem do
        /// nothing.
        /// </summary>
        private CrumbBarItem DesignerCreateItem()
        {
            IDesignerHost designerHost = (IDesignerHost)this.GetDesignerService(typeof(IDesignerHost));
            bool flag = designerHost == null;
            CrumbBarItem result;
            if (flag)
            {
                result = null;
            }
            else
            {
                CrumbBarItem crumbBarItem = (CrumbBarItem)designerHost.CreateComponent(typeof(CrumbBarItem));
                crumbBarItem.Text = crumbBarItem.Name;
                result = crumbBarItem;
            }
            return result;
        }

        /// <summary>
        /// Adds a top-level item.
        /// </summary>
        private void AddItem()
        {
            this.AddItem(null);
        }

        /// <summary>
        /// Creates a new item and appends it to the CrumbBar's Items when parent is null, or to
        /// parent.SubItems otherwise. The change is bracketed by
        /// OnComponentChanging/OnComponentChanged inside one designer transaction, so the designer
        /// records it as a single step. The tree is updated only after the commit: the new node
        /// goes to the root, or under SelectedNode, which is expected to be the node for parent.
        /// </summary>
        private void AddItem(CrumbBarItem parent)
        {
            IDesignerHost designerHost = (IDesignerHost)this.GetDesignerService(typeof(IDesignerHost));
            DesignerTransaction designerTransaction = null;
            bool flag = designerHost != null;
            if (flag)
            {
                designerTransaction = designerHost.CreateTransaction(StringLookup.StringTable.j0hS9gXoq(129994));
            }
            // Remembers whether the tree was empty before the add, so the first item added into an
            // empty tree can be selected at the end.
            bool flag2 = this.treeView1.Nodes.Count == 0;
            CrumbBarItem crumbBarItem = this.DesignerCreateItem();
            bool flag3 = crumbBarItem == null;
            if (!flag3)
            {
                IComponentChangeService componentChangeService = this.GetDesignerService(typeof(IComponentChangeService)) as IComponentChangeService;
                bool flag4 = componentChangeService != null;
                if (flag4)
                {
                    // The changing notice names the collection property of whichever object will
                    // own the new item, matched by the changed notice below.
                    bool flag5 = parent == null;
                    if (flag5)
                    {
                        componentChangeService.OnComponentChanging(this.crumbBarControl1, TypeDescriptor.GetProperties(this.crumbBarControl1)[StringLookup.StringTable.j0hS9gXoq(130030)]);
                    }
                    else
                    {
                        componentChangeService.OnComponentChanging(parent, TypeDescriptor.GetProperties(parent)[StringLookup.StringTable.j0hS9gXoq(130044)]);
                    }
                }
                bool flag6 = parent == null;
                if (flag6)
                {
                    this.crumbBarControl1.Items.Add(crumbBarItem);
                }
                else
                {
                    parent.SubItems.Add(crumbBarItem);
                }
                bool flag8 = componentChangeService != null;
                if (flag8)
                {
                    bool flag9 = parent == null;
                    if (flag9)
                    {
                        componentChangeService.OnComponentChanged(this.crumbBarControl1, TypeDescriptor.GetProperties(this.crumbBarControl1)[StringLookup.StringTable.j0hS9gXoq(130064)], null, null);
                    }
                    else
                    {
                        componentChangeService.OnComponentChanged(parent, TypeDescriptor.GetProperties(parent)[StringLookup.StringTable.j0hS9gXoq(130078)], null, null);
                    }
                }
                bool flag10 = designerTransaction != null;
                if (flag10)
                {
                    designerTransaction.Commit();
                }
                bool flag11 = parent == null;
                if (flag11)
                {
                    this.treeView1.Nodes.Add(this.CreateNode(crumbBarItem));
                }
                else
                {
                    // Relies on SelectedNode still being the node whose Tag is parent, which
                    // OnButtonX3_Click ensures by taking parent from it.
                    this.treeView1.SelectedNode.Nodes.Add(this.CreateNode(crumbBarItem));
                    this.treeView1.SelectedNode.Expand();
                }
                // Example: with an empty tree and no selection, adding one item makes Nodes.Count
                // 1, so node 0 is selected and the new item is ready to edit.
                bool flag12 = flag2 && this.treeView1.SelectedNode == null && this.treeView1.Nodes.Count > 0;
                if (flag12)
                {
                    this.treeView1.SelectedNode = this.treeView1.Nodes[0];
                }
            }
        }

        /// <summary>
        /// Draws both button glyphs at load time in one color: the check-box text color of the
        /// global renderer when it is an Office2007Renderer, otherwise DarkGray. buttonX3 gets a
        /// plus and buttonX2 gets a minus. When the designer supplies IUIService, a renderer from
        /// its Styles is then pushed into a property of the grid found by reflection.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            Bitmap bitmap = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Color darkGray = Color.DarkGray;
            bool flag = QuasaVex.Rendering.GlobalManager.Renderer is QuasaVex.Rendering.Office2007Renderer;
            if (flag)
            {
                darkGray = ((QuasaVex.Rendering.Office2007Renderer)QuasaVex.Rendering.GlobalManager.Renderer).ColorTable.CheckBoxItem.Default.Text;
            }
            Graphics graphics = Graphics.FromImage(bitmap);
            try
            {
                using (SolidBrush solidBrush = new SolidBrush(darkGray))
                {
                    // Vertical bar 3 px wide at x 7 to 9 and 13 px tall from y 2 to 14; the
                    // horizontal bar below spans x 2 to 14 at y 7 to 9, so the two cross near the
                    // middle of the 16x16 bitmap and form a plus.
                    graphics.FillRectangle(solidBrush, 7, 2, 3, 13);
                    graphics.FillRectangle(solidBrush, 2, 7, 13, 3);
                }
            }
            finally
            {
                bool flag2 = graphics != null;
                if (flag2)
                {
                    graphics.Dispose();
                }
            }
            this.buttonX3.Image = bitmap;
            // A fresh bitmap is needed because the first one now belongs to buttonX3.
            bitmap = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            graphics = Graphics.FromImage(bitmap);
            try
            {
                using (SolidBrush solidBrush2 = new SolidBrush(darkGray))
                {
                    // Only the horizontal bar, which gives the minus glyph.
                    graphics.FillRectangle(solidBrush2, 2, 7, 13, 3);
                }
            }
            finally
            {
                bool flag3 = graphics != null;
                if (flag3)
                {
                    graphics.Dispose();
                }
            }
            this.buttonX2.Image = bitmap;
            System.Windows.Forms.Design.IUIService iuiservice = this.GetDesignerService(typeof(System.Windows.Forms.Design.IUIService)) as System.Windows.Forms.Design.IUIService;
            bool flag4 = iuiservice != null;
            if (flag4)
            {
                // The lookup includes non-public members and is checked for null, so the grid
                // keeps its own look when its type has no such property.
                PropertyInfo property = this.propertyGrid1.GetType().GetProperty(StringLookup.StringTable.j0hS9gXoq(130098), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                bool flag5 = property != null;
                if (flag5)
                {
                    property.SetValue(this.propertyGrid1, (ToolStripProfessionalRenderer)iuiservice.Styles[StringLookup.StringTable.j0hS9gXoq(130136)], null);
                }
            }
        }

        /// <summary>
        /// Releasing the mouse over empty space, where no node is at that Y, clears the selection;
        /// a following add then goes to the top level.
        /// </summary>
        private void OnTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            Node nodeAt = this.treeView1.GetNodeAt(e.Y);
            bool flag = nodeAt == null;
            if (flag)
            {
                this.treeView1.SelectedNode = null;
            }
        }

        /// <summary>
        /// Clears every node, including the placeholder, then adds one node per top-level item when
        /// a CrumbBar is set and recurses into its sub-items. BeginUpdate/EndUpdate stops the tree
        /// from repainting for each node. With no CrumbBar the tree stays empty.
        /// </summary>
        internal void RebuildTree()
        {
            this.treeView1.Nodes.Clear();
            bool flag = this.crumbBarControl1 == null;
            if (!flag)
            {
                this.treeView1.BeginUpdate();
                foreach (CrumbBarItem item in this.crumbBarControl1.Items)
                {
                    Node node = this.CreateNode(item);
                    this.treeView1.Nodes.Add(node);
                    // The node's children are filled in after the node has joined the tree.
                    this.DesignerLoadItem(node, item);
                }
                this.treeView1.EndUpdate();
            }
        }

        /// <summary>
        /// Depth-first copy of parentItem.SubItems under parentNode. A sub-item that is not a
        /// CrumbBarItem is skipped together with everything beneath it.
        /// </summary>
        private void DesignerLoadItem(Node parentNode, CrumbBarItem parentItem)
        {
            foreach (BaseItem baseItem in parentItem.SubItems)
            {
                bool flag = baseItem is CrumbBarItem;
                if (flag)
                {
                    CrumbBarItem item = (CrumbBarItem)baseItem;
                    Node node = this.CreateNode(item);
                    parentNode.Nodes.Add(node);
                    this.DesignerLoadItem(node, item);
                }
            }
        }

        /// <summary>
        /// Builds an expanded node. Its Tag is the item, which every handler uses to map a node
        /// back to its item. Its text is the item's Text, and its image comes from the item's
        /// button image when there is one. A second cell holds the item's Name, and
        /// OnPropertyGrid1_Changed reaches that cell as Cells[1].
        /// </summary>
        private Node CreateNode(CrumbBarItem item)
        {
            Node node = new Node();
            node.Expanded = true;
            node.Tag = item;
            node.Text = item.Text;
            ButtonImage buttonImage = item.GetButtonImage();
            bool flag = buttonImage != null;
            if (flag)
            {
                node.Image = buttonImage.GetImage();
            }
            node.Cells.Add(new Cell(item.Name));
            return node;
        }

        /// <summary>
        /// A non-null designer gives the grid a PropertyGridSite backed by the designed component's
        /// site, so editors in the grid can reach designer services. Setting null leaves the
        /// earlier site in place.
        /// </summary>
        public CrumbBarDesigner Designer
        {
            get
            {
                return this.designer;
            }
            set
            {
                this.designer = value;
                bool flag = this.designer != null;
                if (flag)
                {
                    this.propertyGrid1.Site = new PropertyGridSite(this.designer.Component.Site, this.propertyGrid1);
                }
            }
        }

        /// <summary>
        /// Only a different instance, compared by reference, rebuilds the tree; assigning the same
        /// CrumbBar again does not refresh it.
        /// </summary>
        public CrumbBar CrumbBar
        {
            get
            {
                return this.crumbBarControl1;
            }
            set
            {
                bool flag = (object)value == (object)this.crumbBarControl1;
                if (!flag)
                {
                    CrumbBar oldValue = this.crumbBarControl1;
                    this.crumbBarControl1 = value;
                    this.OnCrumbBarChanged(oldValue, value);
                }
            }
        }

        private void OnCrumbBarChanged(CrumbBar oldValue, CrumbBar newValue)
        {
            this.RebuildTree();
        }

        /// <summary>
        /// When the selected node's Tag is not a CrumbBarItem, parent stays null and the new item
        /// goes to the top level.
        /// </summary>
        private void OnButtonX3_Click(object sender, EventArgs e)
        {
            CrumbBarItem parent = null;
            bool flag = this.treeView1.SelectedNode != null;
            if (flag)
            {
                parent = (this.treeView1.SelectedNode.Tag as CrumbBarItem);
            }
            this.AddItem(parent);
        }

        /// <summary>
        /// Removes the selected node first, then has the designer host destroy the item's
        /// component.
        /// </summary>
        private void OnButtonX2_Click(object sender, EventArgs e)
        {
            bool flag = this.treeView1.SelectedNode == null;
            if (!flag)
            {
                CrumbBarItem crumbBarItem = this.treeView1.SelectedNode.Tag as CrumbBarItem;
                bool flag2 = crumbBarItem == null;
                if (!flag2)
                {
                    this.treeView1.SelectedNode.Remove();
                    this.DesignerDeleteItem(crumbBarItem);
                }
            }
        }

        private void DesignerDeleteItem(CrumbBarItem item)
        {
            IDesignerHost designerHost = (IDesignerHost)this.GetDesignerService(typeof(IDesignerHost));
            bool flag = designerHost == null;
            if (!flag)
            {
                designerHost.DestroyComponent(item);
            }
        }

        /// <summary>
        /// Handles AfterNodeSelect: delete is enabled only while a node is selected, and the grid
        /// shows that node's item or is cleared.
        /// </summary>
        private void OnTreeView_AfterCheck(object sender, AdvTreeNodeEventArgs e)
        {
            this.buttonX2.Enabled = (e.Node != null);
            bool flag = e.Node != null;
            if (flag)
            {
                this.propertyGrid1.SelectedObject = e.Node.Tag;
            }
            else
            {
                this.propertyGrid1.SelectedObject = null;
            }
        }

        /// <summary>
        /// Runs after the tree has already moved the node, and moves the item in the model to
        /// match. The item is first detached from its old owner: CrumbBar Items when it has no
        /// parent, otherwise the parent's SubItems. It is then inserted at the node's new index
        /// under the new owner. Each collection edit has its own changing/changed pair, and all of
        /// them share one transaction.
        /// </summary>
        private void OnTreeView_NodesDrop(object sender, TreeDragDropEventArgs e)
        {
            IDesignerHost designerHost = (IDesignerHost)this.GetDesignerService(typeof(IDesignerHost));
            DesignerTransaction designerTransaction = null;
            bool flag = designerHost != null;
            if (flag)
            {
                designerTransaction = designerHost.CreateTransaction(StringLookup.StringTable.j0hS9gXoq(130180));
            }
            IComponentChangeService componentChangeService = this.GetDesignerService(typeof(IComponentChangeService)) as IComponentChangeService;
            try
            {
                CrumbBarItem crumbBarItem = e.Node.Tag as CrumbBarItem;
                // The cast expects the item's Parent to be a CrumbBarItem or null.
                CrumbBarItem crumbBarItem2 = (CrumbBarItem)crumbBarItem.Parent;
                bool flag2 = componentChangeService != null;
                if (flag2)
                {
                    bool flag3 = crumbBarItem2 == null;
                    if (flag3)
                    {
                        componentChangeService.OnComponentChanging(this.crumbBarControl1, TypeDescriptor.GetProperties(this.crumbBarControl1)[StringLookup.StringTable.j0hS9gXoq(130204)]);
                    }
                    else
                    {
                        componentChangeService.OnComponentChanging(crumbBarItem2, TypeDescriptor.GetProperties(crumbBarItem2)[StringLookup.StringTable.j0hS9gXoq(130218)]);
                    }
                }
                bool flag4 = crumbBarItem2 == null;
                if (flag4)
                {
                    this.crumbBarControl1.Items.Remove(crumbBarItem);
                }
                else
                {
                    crumbBarItem2.SubItems.Remove(crumbBarItem);
                }
                bool flag5 = componentChangeService != null;
                if (flag5)
                {
                    bool flag6 = crumbBarItem2 == null;
                    if (flag6)
                    {
                        componentChangeService.OnComponentChanged(this.crumbBarControl1, TypeDescriptor.GetProperties(this.crumbBarControl1)[StringLookup.StringTable.j0hS9gXoq(130238)], null, null);
                    }
                    else
                    {
                        componentChangeService.OnComponentChanged(crumbBarItem2, TypeDescriptor.GetProperties(crumbBarItem2)[StringLookup.StringTable.j0hS9gXoq(130252)], null, null);
                    }
                }
                bool flag7 = e.NewParentNode == null;
                if (flag7)
                {
                    // Example: a node dropped as the third root node has index 2, so the item goes
                    // in at Items index 2 and the model order matches the tree.
                    int num = this.treeView1.Nodes.IndexOf(e.Node);
                    bool flag8 = componentChangeService != null;
                    if (flag8)
                    {
                        componentChangeService.OnComponentChanging(this.crumbBarControl1, TypeDescriptor.GetProperties(this.crumbBarControl1)[StringLookup.StringTable.j0hS9gXoq(130272)]);
                    }
                    this.crumbBarControl1.Items.Insert(num, crumbBarItem);
                    bool flag9 = componentChangeService != null;
                    if (flag9)
                    {
                        componentChangeService.OnComponentChanged(this.crumbBarControl1, TypeDescriptor.GetProperties(this.crumbBarControl1)[StringLookup.StringTable.j0hS9gXoq(130286)], null, null);
                    }
                }
                else
                {
                    crumbBarItem2 = (e.NewParentNode.Tag as CrumbBarItem);
                    // The index under the new parent node is reused for SubItems, so sibling order
                    // in the tree and in the model stay the same.
                    int num2 = e.NewParentNode.Nodes.IndexOf(e.Node);
                    bool flag10 = componentChangeService != null;
                    if (flag10)
                    {
                        componentChangeService.OnComponentChanging(crumbBarItem2, TypeDescriptor.GetProperties(crumbBarItem2)[StringLookup.StringTable.j0hS9gXoq(130300)]);
                    }
                    crumbBarItem2.SubItems.Insert(num2, crumbBarItem);
                    bool flag11 = componentChangeService != null;
                    if (flag11)
                    {
                        componentChangeService.OnComponentChanged(crumbBarItem2, TypeDescriptor.GetProperties(crumbBarItem2)[StringLookup.StringTable.j0hS9gXoq(130320)], null, null);
                    }
                }
            }
            catch
            {
                // On any error the transaction is cancelled and the exception passed on, so the
                // designer does not keep a half-finished move.
                bool flag12 = designerTransaction != null;
                if (flag12)
                {
                    designerTransaction.Cancel();
                }
                throw;
            }
            finally
            {
                // After an error the catch has already cancelled, so Canceled is true and the
                // commit is skipped; after success the whole move is committed.
                bool flag13 = designerTransaction != null && !designerTransaction.Canceled;
                if (flag13)
                {
                    designerTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// Copies grid edits onto the selected node by matching the changed property's name against
        /// four string-table names. One of them refreshes the node text, two refresh the node
        /// image, and one refreshes the Name cell. Any other property leaves the node unchanged.
        /// </summary>
        private void OnPropertyGrid1_Changed(object sender, PropertyValueChangedEventArgs e)
        {
            bool flag = this.treeView1.SelectedNode == null;
            if (!flag)
            {
                Node selectedNode = this.treeView1.SelectedNode;
                // Expects the grid to still show the selected node's item, as the node-select
                // handler set it.
                CrumbBarItem crumbBarItem = (CrumbBarItem)this.propertyGrid1.SelectedObject;
                bool flag2 = e.ChangedItem.PropertyDescriptor.Name == StringLookup.StringTable.j0hS9gXoq(130340);
                if (flag2)
                {
                    selectedNode.Text = crumbBarItem.Text;
                }
                else
                {
                    bool flag3 = e.ChangedItem.PropertyDescriptor.Name == StringLookup.StringTable.j0hS9gXoq(130352) || e.ChangedItem.PropertyDescriptor.Name == StringLookup.StringTable.j0hS9gXoq(130366);
                    if (flag3)
                    {
                        ButtonImage buttonImage = crumbBarItem.GetButtonImage();
                        bool flag4 = buttonImage != null;
                        if (flag4)
                        {
                            // When the item no longer has a button image, the node keeps its
                            // previous image.
                            selectedNode.Image = buttonImage.GetImage();
                        }
                    }
                    else
                    {
                        bool flag5 = e.ChangedItem.PropertyDescriptor.Name == StringLookup.StringTable.j0hS9gXoq(130390);
                        if (flag5)
                        {
                            selectedNode.Cells[1].Text = crumbBarItem.Name;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the form that holds this control, and does nothing when it is not on a form.
        /// </summary>
        private void OnButtonX1_Click(object sender, EventArgs e)
        {
            Form form = base.FindForm();
            bool flag = form != null;
            if (flag)
            {
                form.Close();
            }
        }

        private AdvTree treeView1;

        private Node node1;

        private ElementStyle elementStyle1;

        private ButtonX buttonX3;

        private ColumnHeader columnHeader1;

        private ColumnHeader columnHeader2;

        private ButtonX buttonX2;

        private PropertyGrid propertyGrid1;

        internal ButtonX CloseButton;

        /// <summary>
        /// The CrumbBar being edited; it stays null until the CrumbBar property is set, and
        /// RebuildTree then leaves the tree empty.
        /// </summary>
        private CrumbBar crumbBarControl1;

        private Label label1;

        /// <summary>
        /// Source of every designer service; while it is null, GetDesignerService returns null.
        /// </summary>
        private CrumbBarDesigner designer;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Minimal site for the property grid. GetService forwards to the designed component's
        /// site, while Container is null, DesignMode is false, and Name reads null with a setter
        /// that ignores values.
        /// </summary>
        internal class PropertyGridSite : ISite, IServiceProvider
        {
            public PropertyGridSite(IServiceProvider serviceProvider, IComponent component)
            {
                this.serviceProvider = serviceProvider;
                this.component = component;
            }

            public object GetService(Type serviceType)
            {
                object result;
                // isResolving blocks re-entry: if the provider asks this site for a service while
                // a lookup is under way, the nested call returns null instead of recursing.
                bool flag = !this.isResolving && this.serviceProvider != null;
                if (flag)
                {
                    try
                    {
                        this.isResolving = true;
                        result = this.serviceProvider.GetService(serviceType);
                    }
                    finally
                    {
                        this.isResolving = false;
                    }
                }
                else
                {
                    result = null;
                }
                return result;
            }

            public IComponent Component
            {
                get
                {
                    IComponent result = this.component;
                    return result;
                }
            }

            public IContainer Container
            {
                get
                {
                    IContainer result = null;
                    return result;
                }
            }

            public bool DesignMode
            {
                get
                {
                    bool result = false;
                    return result;
                }
            }

            public string Name
            {
                get
                {
                    string result = null;
                    return result;
                }
                set
                {
                }
            }

            private IComponent component;

            /// <summary>
            /// True only while a forwarded GetService call is running.
            /// </summary>
            private bool isResolving;

            private IServiceProvider serviceProvider;
        }
    }
}
