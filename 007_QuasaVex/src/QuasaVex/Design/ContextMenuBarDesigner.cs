/*
 * Customizes design-time support for a context menu bar: it hides many bar properties from the
 * property grid, offers a single designer verb, and adjusts newly created button items before the
 * base designer handles them.
 */
namespace QuasaVex.Design {
	using System.ComponentModel.Design;
	using System.Windows.Forms.Design;
	using System.Collections;
	using System.Windows.Forms;
	using System.Windows.Forms.Design.Behavior;
	using System.Runtime.CompilerServices;
	using System.Drawing.Design;
	public class ContextMenuBarDesigner:global::QuasaVex.Design.BarDesigner {
		[MethodImpl(MethodImplOptions.@NoInlining)]
		protected override void PreFilterProperties(IDictionary properties) {
			// Base filtering runs first so that the removals below apply to the property set it
			// produces.
			base.PreFilterProperties(properties);
			string[] props =
				new[] {
					"FrameColor", "BackColor", "Style", "ItemImageSize", "OptionsButton", "ReflectColorTables",
					"VerticalTextAlignment", "TextColor", "ItemSpacing", "DesignTimePopup", "EnableColumns", "Visible",
					"DockSide", "CanMove", "TextColor", "AntiAlias", "ShowToolTips", "Movable", "DockLine", "DockOffset",
					"DockTabAlignment", "ShowToolTips", "AlwaysDisplayDockTab", "ConfigureVisible", "CustomizeVisible",
					"Closable", "AllowDrop", "Dockable", "AccessibleDescription", "AccessibleName", "AccessibleRole",
					"DisplayMode", "AntiAlias", "DockLine", "DockOffset", "DockTabAlignment", "DockTabStyle",
					"EnableCustomization", "Padding", "PaddingBottom", "PaddingTop", "PaddingLeft", "PaddingRight"
				};
			// Some names appear twice; IDictionary.Remove leaves the dictionary unchanged for
			// absent keys, so repeats and names the base never added cause no error.
			foreach (string p in props)
				properties.Remove(p);
		}
		public override DesignerVerbCollection Verbs {
			[MethodImpl(MethodImplOptions.@NoInlining)]
			get {
				// A new collection is built on each read, holding only one verb, which calls
				// CreateButton.
				return
					new DesignerVerbCollection(new DesignerVerb[] {new DesignerVerb("Add ButtonItem", CreateButton)});
			}
		}
		[MethodImpl(MethodImplOptions.@NoInlining)]
		protected override void OnitemCreated(BaseItem item) {
			// Only ButtonItem instances are changed, and the flag is set before the base handler
			// receives the item.
			if (item is ButtonItem) ((ButtonItem) item).AutoExpandOnClick = true;
			base.OnitemCreated(item);
		}
	}
}
