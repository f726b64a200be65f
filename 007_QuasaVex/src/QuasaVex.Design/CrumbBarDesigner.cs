using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using CrumbBarDesign;

namespace QuasaVex.Design
{
	/// <summary>
	/// Designer of the crumb bar: its verb opens the item editor on the bar, and an item destroyed
	/// on the design surface leaves the bar's items.
	/// </summary>
	public class CrumbBarDesigner : ControlDesigner
	{
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changeService != null) changeService.ComponentRemoved += OnComponentRemoved;
		}

		protected override void Dispose(bool disposing)
		{
			IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (disposing && changeService != null) changeService.ComponentRemoved -= OnComponentRemoved;
			base.Dispose(disposing);
		}

		private void OnComponentRemoved(object sender, ComponentEventArgs e)
		{
			BaseItem item = e.Component as BaseItem;
			SubItemsCollection items = item == null ? null : item.Parent != null ? item.Parent.SubItems : ((CrumbBar)Component).Items;
			if (items != null && items.Contains(item)) items.Remove(item);
		}

		public override DesignerVerbCollection Verbs
		{
			get { return new DesignerVerbCollection(new DesignerVerb[] { new DesignerVerb("Edit Items...", OnEditItems) }); }
		}

		/// <summary>
		/// A service of the design surface the bar is on.
		/// </summary>
		public object GetDesignService(Type serviceType)
		{
			return GetService(serviceType);
		}

		private void OnEditItems(object sender, EventArgs e)
		{
			using (Form form = new Form())
			{
				CrumbBarEditor editor = new CrumbBarEditor();
				editor.Dock = DockStyle.Fill;
				editor.Designer = this;
				editor.CrumbBar = (CrumbBar)Component;
				form.ClientSize = editor.Size;
				form.Controls.Add(editor);
				form.ShowDialog();
			}
		}
	}
}
