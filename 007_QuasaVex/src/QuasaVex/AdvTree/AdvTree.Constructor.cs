using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

using QuasaVex;
using QuasaVex.Controls;
using QuasaVex.AdvTree.Display;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// Advanced tree control that supports Nodes, Cells, multiple Columns and more.
	/// </summary>
	public partial class AdvTree: ScrollableControl, INodeNotify, ISupportInitialize
	{
		#region Events
		/// <summary>
		/// Occurs when the control is bound to a data value that needs to be converted.
		/// </summary>
		[Description("Occurs when the control is bound to a data value that need to be converted.")]
		public event TreeConvertEventHandler Format = null;
		/// <summary>
		/// Occurs when FormattingEnabled property changes.
		/// </summary>
		[Description("Occurs when FormattingEnabled property changes.")]
		public event EventHandler FormattingEnabledChanged=null;
		/// <summary>
		/// Occurs when FormatString property changes.
		/// </summary>
		[Description("Occurs when FormatString property changes.")]
		public event EventHandler FormatStringChanged=null;
		/// <summary>
		/// Occurs when FormatInfo property has changed.
		/// </summary>
		[Description("Occurs when FormatInfo property has changed.")]
		public event EventHandler FormatInfoChanged=null;
		/// <summary>
		/// Occurs when Node is created after data binding and allows you to modify it.
		/// </summary>
		[Description("Occurs when a Node for an data-bound object item has been created and provides you with opportunity to modify the node")]
		public event DataNodeEventHandler DataNodeCreated=null;
		/// <summary>
		/// Occurs when group Node is created after data binding and allows you to modify it.
		/// </summary>
		[Description("Occurs when a group Node is created as result of GroupingMembers property setting and provides you with opportunity to modify the node")]
		public event DataNodeEventHandler GroupNodeCreated=null;
		/// <summary>
		/// Occurs when property named in ValueMember property is changed.
		/// </summary>
		[Description("Occurs when value of ValueMember property has changed.")]
		public event EventHandler ValueMemberChanged=null;
		/// <summary>
		/// Occurs when selection changes because SelectedNode has changed.
		/// </summary>
		[Description("Occurs when value of SelectedValue property has changed.")]
		public event EventHandler SelectedValueChanged=null;
		/// <summary>
		/// Occurs when selection changes because SelectedNode has changed.
		/// </summary>
		[Description("Occurs when value of SelectedValue property has changed.")]
		public event EventHandler SelectedIndexChanged=null;
		/// <summary>
		/// Occurs when column is added to Columns collection as result of data binding and allows you to modify it.
		/// </summary>
		[Description("Occurs when ColumnHeader is automatically created by control as result of data binding and provides you with opportunity to modify it.")]
		public event DataColumnEventHandler DataColumnCreated=null;
		#endregion

        #region Constructor/Disopose
            public AdvTree()
        {
			// System colors and display settings are read once, by the first tree created, and
			// every later instance reuses them.
			if(!ColorFunctions.ColorsLoaded)
			{
				NativeMethods.NativeMethods.UpdateSystemSettings();
				NativeMethods.NativeMethods.UpdateDisplaySettings();
				ColorFunctions.LoadColors();
			}
			_SelectedNodes.TreeControl=this;
			// Double buffering significantly improves UI performance
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// Opaque together with AllPaintingInWmPaint means the background is never erased on
			// its own, so the paint code has to fill the whole client area itself.
			this.SetStyle(ControlStyles.Opaque, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, true);
			// This call is required by the Windows.Forms Designer.
			InitializeComponents();
			// The background style is created after InitializeComponents and is subscribed before
			// OwnerControl is set, so later style changes reach BackgrounStyleChanged.
			m_BackgroundStyle=new ElementStyle();
			m_BackgroundStyle.StyleChanged+=new EventHandler(this.BackgrounStyleChanged);
			m_BackgroundStyle.OwnerControl=this;
			m_Columns=new ColumnHeaderCollection(this);
			// The layout needs the column collection and the control's current client rectangle,
			// so it is created after the columns; its spacing and direction are copied from the
			// control right after.
			m_TreeLayout=new QuasaVex.AdvTree.Layout.TreeLayout(this, this.ClientRectangle);
			m_TreeLayout.NodeVerticalSpacing=m_NodeSpacing;
			// The left/right direction goes through RtlTranslateLeftRight, so under right-to-left
			// settings the layout starts from the mirrored side.
			m_TreeLayout.LeftRight=RtlTranslateLeftRight(LeftRightAlignment.Left);
			m_NodeDisplay=new QuasaVex.AdvTree.Display.NodeTreeDisplay(this);
			m_HeadersCollection=new HeadersCollection();
			m_Nodes.m_Owner=this;
			m_Styles.m_Owner=this;
			m_ColorScheme=new ColorScheme(eColorSchemeStyle.Office2007);
			// The default cell size is computed after the color scheme is assigned.
			m_CellSize=GetDefaultCellSize();
			this.AllowDrop=true;
			this.IsAccessible=true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}

				// The timer field is cleared before it is stopped and disposed, so nothing that
				// reads the field afterwards sees a disposed timer.
				Timer ti=m_HelpTextTimer;
				m_HelpTextTimer=null;
				if(ti!=null)
				{
					ti.Stop();
					ti.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponents()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion
		
		#region Data Binding and Data related Properties
		/// <summary>
		/// Indicates whether the selected tree node remains highlighted even when the tree control has lost the focus.
		/// </summary>
		[Description("Indicates whether the selected tree node remains highlighted even when the tree control has lost the focus.")]
		[DefaultValue(false), Category("Selection")]
		public bool HideSelection
		{
			get {return _HideSelection;}
			set
			{
				_HideSelection=value;
				// A repaint is only needed when a node is selected and the control lacks focus,
				// because that is the only state in which this setting changes what is drawn.
				if(this.SelectedNode!=null && !this.Focused)
					this.Invalidate();
			}
		}
		protected override void OnLostFocus(EventArgs e)
		{
			// With multiple selection every selected node changes its highlight when focus leaves,
			// so each one has to be refreshed, not just SelectedNode.
			if(_MultiSelect)
			{
				foreach(Node n in _SelectedNodes)
					UpdateNodeState(n);
			}
			else
			{
				if(this.SelectedNode!=null)
					UpdateNodeState(this.SelectedNode);
			}
			// Node states are updated before the base handler runs, so LostFocus subscribers see
			// nodes that already reflect the unfocused highlight.
			base.OnLostFocus (e);
		}
		protected override void OnGotFocus(EventArgs e)
		{
			if(_MultiSelect)
			{
				foreach(Node n in _SelectedNodes)
					UpdateNodeState(n);
			}
			else
			{
				if(this.SelectedNode != null)
					UpdateNodeState(this.SelectedNode);
			}
			// Node states are updated before the base handler runs, so GotFocus subscribers see
			// the focused highlight already applied.
			base.OnGotFocus(e);
		}

		internal ArrayList GetCachedNodeList()
		{
			return _CachedNodeList;
		}

		internal void SetCachedNodeList(ArrayList value)
		{
			_CachedNodeList = value;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the ContextMenuBar that is associated with this tree.
		/// </summary>
		[DefaultValue(null), Browsable(false), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public ContextMenuBar ContextMenuBar
		{
			get {return _ContextMenuBar;}
			set {_ContextMenuBar=value;}
		}
		/// <summary>
		/// Indicates zoom factor for the control.
		/// </summary>
		[Browsable(false), DefaultValue(1f), Category("Layout"), Description("Indicates zoom factor for the control.")]
		public float Zoom
		{
			get {return _Zoom;}
			set
			{
				// Values at or below 0.1 are ignored without an error, so the previous zoom stays
				// in effect; a zoom of 0.05 leaves the control unchanged.
				if(value<=.1)return;
				_Zoom=value;
				RecalcLayout();
			}
		}
		
		/// <summary>
		/// Gets the control full size when fully expanded.
		/// </summary>
		[Browsable(false)]
		public Size TreeSize
		{
			// This size comes from the last layout pass and covers the whole tree, not just the
			// visible client area.
			get {return new Size(m_TreeLayout.MaximumWidth, m_TreeLayout.MaximumHeight);}
		}
		#endregion
		#region Display Renderer
		/// <summary>
		/// Gets or sets the renderer used to paint the visual part of the node.
		/// </summary>
		[DefaultValue(null), Browsable(false), Description("Indicates render mode used to render the node."), Category("Style")]
		internal QuasaVex.AdvTree.Display.TreeRenderer CustomRenderer
		{
			get {return m_Renderer;}
			set
			{
				m_Renderer=value;
				this.RecalcLayout();
			}
		}

		/// <summary>
		/// Indicates render mode used to render the node.
		/// </summary>
		[DefaultValue(eNodeRenderMode.Default), Category("Style"), Description("Indicates render mode used to render the node."), Browsable(true)]
		internal eNodeRenderMode NodeRenderMode
		{
			get {return _RenderMode;}
			set
			{
				_RenderMode=value;
				this.RecalcLayout();
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Gets the style for the background of the control.
		/// </summary>
		[Description("Gets the style for the background of the control."),
             Category("Appearance"),
             DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 Browsable(true)]
		public ElementStyle BackgroundStyle
		{
			get {return m_BackgroundStyle;}
		}

		/// <summary>
		/// Gets the renderer used to paint the visual part of the node.
		/// </summary>
		public QuasaVex.AdvTree.Display.TreeRenderer GetRenderer()
		{
			// In Default mode the renderer comes from the node display, and the CustomRenderer
			// property is ignored even when it is set. This returns null when the display is not a
			// NodeTreeDisplay.
			if(_RenderMode==eNodeRenderMode.Default)
			{
				if(m_NodeDisplay is Display.NodeTreeDisplay)
					return ((Display.NodeTreeDisplay)m_NodeDisplay).SystemRenderer;

				return null;
			}

			// Any mode other than Default returns m_Renderer as it stands, which may still be null
			// if CustomRenderer was never assigned.
			return m_Renderer;
		}
		#endregion
	}
}
