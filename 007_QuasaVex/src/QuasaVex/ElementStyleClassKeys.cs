namespace QuasaVex
{
	/// <summary>
	/// Names of the style classes in Office2007ColorTable.StyleClasses.
	/// </summary>
	public static class ElementStyleClassKeys
	{
		public static readonly string RibbonGalleryContainerKey = "RibbonGalleryContainer";
		public static readonly string RibbonGalleryBackgroundKey = "RibbonGalleryBackground";
		public static readonly string ItemLabelKey = "ItemLabel";
		public static readonly string MenuItemTextKey = "MenuItemText";
		public static readonly string MenuItemNormalTextKey = "MenuItemNormalText";
		public static readonly string SubItemDescriptionKey = "SubItemDescription";
		public static readonly string TabItemTextKey = "TabItemText";
		public static readonly string QuickActionButtonTextKey = "QuickActionButtonText";
		public static readonly string LabelItemTextKey = "LabelItemText";
		public static readonly string TextBoxItemTextKey = "TextBoxItemText";
		public static readonly string SeparatorItemKey = "SeparatorItem";
		public static readonly string ListViewExKey = "ListViewEx";
		public static readonly string BarTextKey = "BarText";
		public static readonly string ListBoxColumnHeaderKey = "ListBoxColumnHeader";
		public static readonly string Office2007StatusBarBackground2Key = "Office2007StatusBarBackground2";
		public static readonly string DefaultTextKey = "DefaultText";
	}
}
