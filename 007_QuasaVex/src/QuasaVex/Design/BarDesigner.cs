using System;
using System.ComponentModel.Design;

namespace QuasaVex.Design
{
	/// <summary>
	/// Designer of a bar: its verbs add items to the bar.
	/// </summary>
	public class BarDesigner : BarBaseControlDesigner
	{
		public override DesignerVerbCollection Verbs
		{
			get { return new DesignerVerbCollection(new DesignerVerb[] { new DesignerVerb("Add ButtonItem", CreateButton) }); }
		}

		/// <summary>
		/// Called for each item the designer creates, before it is shown.
		/// </summary>
		protected virtual void OnitemCreated(BaseItem item)
		{
		}

		protected void CreateButton(object sender, EventArgs e)
		{
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			Bar bar = Control as Bar;
			if (host == null || bar == null)
				return;
			ButtonItem item = (ButtonItem)host.CreateComponent(typeof(ButtonItem));
			OnitemCreated(item);
			bar.Items.Add(item);
			bar.RecalcLayout();
		}
	}
}
