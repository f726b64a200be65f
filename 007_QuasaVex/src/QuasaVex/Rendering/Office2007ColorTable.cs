using System.Collections.Generic;
using QuasaVex.AdvTree.Display;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// All colours of the Office 2007 look, one section per kind of item or control. Every section
	/// exists from the start with empty colours; ColorTableBuilders.Office2007ColorSetup fills them.
	/// </summary>
	public class Office2007ColorTable
	{
		/// <summary>When true, painters draw copies of the start button images instead of the images themselves.</summary>
		public static bool CloneImagesOnAccess = false;

		public Office2007RibbonBarColorTable RibbonBar = new Office2007RibbonBarColorTable();
		public Office2007ColorTableCollection<Office2007RibbonTabItemColorTable> RibbonTabItemColors = new Office2007ColorTableCollection<Office2007RibbonTabItemColorTable>(delegate(Office2007RibbonTabItemColorTable t) { return t.Name; });
		public Office2007ColorTableCollection<Office2007ButtonItemColorTable> ButtonItemColors = new Office2007ColorTableCollection<Office2007ButtonItemColorTable>(delegate(Office2007ButtonItemColorTable t) { return t.Name; });
		public Office2007ColorTableCollection<Office2007ButtonItemColorTable> RibbonButtonItemColors = new Office2007ColorTableCollection<Office2007ButtonItemColorTable>(delegate(Office2007ButtonItemColorTable t) { return t.Name; });
		public Office2007ColorTableCollection<Office2007ButtonItemColorTable> MenuButtonItemColors = new Office2007ColorTableCollection<Office2007ButtonItemColorTable>(delegate(Office2007ButtonItemColorTable t) { return t.Name; });
		public Office2007ColorTableCollection<Office2007RibbonTabGroupColorTable> RibbonTabGroupColors = new Office2007ColorTableCollection<Office2007RibbonTabGroupColorTable>(delegate(Office2007RibbonTabGroupColorTable t) { return t.Name; });
		public Office2007RibbonColorTable RibbonControl = new Office2007RibbonColorTable();
		public Office2007ItemGroupColorTable ItemGroup = new Office2007ItemGroupColorTable();
		public Office2007BarColorTable Bar = new Office2007BarColorTable();
		public Office2007MenuColorTable Menu = new Office2007MenuColorTable();
		public Office2007ComboBoxColorTable ComboBox = new Office2007ComboBoxColorTable();
		public Office2007DialogLauncherColorTable DialogLauncher = new Office2007DialogLauncherColorTable();
		public ColorScheme LegacyColors = new ColorScheme();
		public Office2007SystemButtonColorTable SystemButton = new Office2007SystemButtonColorTable();
		public Office2007FormColorTable Form = new Office2007FormColorTable();
		public Office2007QuickAccessToolbarColorTable QuickAccessToolbar = new Office2007QuickAccessToolbarColorTable();
		public Office2007TabColorTable TabControl = new Office2007TabColorTable();
		public Office2007CheckBoxColorTable CheckBoxItem = new Office2007CheckBoxColorTable();
		public Office2007ScrollBarColorTable ScrollBar = new Office2007ScrollBarColorTable();
		public Office2007ScrollBarColorTable AppScrollBar = new Office2007ScrollBarColorTable();
		public Office2007ProgressBarColorTable ProgressBarItem = new Office2007ProgressBarColorTable();
		public Office2007ProgressBarColorTable ProgressBarItemPaused = new Office2007ProgressBarColorTable();
		public Office2007ProgressBarColorTable ProgressBarItemError = new Office2007ProgressBarColorTable();
		public Office2007GalleryColorTable Gallery = new Office2007GalleryColorTable();
		public Office2007ListViewColorTable ListViewEx = new Office2007ListViewColorTable();
		public Office2007NavigationPaneColorTable NavigationPane = new Office2007NavigationPaneColorTable();
		public Office2007SuperTooltipColorTable SuperTooltip = new Office2007SuperTooltipColorTable();
		public Office2007SliderColorTable Slider = new Office2007SliderColorTable();
		public Office2007DataGridViewColorTable DataGridView = new Office2007DataGridViewColorTable();
		public TreeColorTable AdvTree = new TreeColorTable();
		public CrumbBarItemViewColorTable CrumbBarItemView = new CrumbBarItemViewColorTable();
		/// <summary>Element styles of the look, by style class name.</summary>
		public Dictionary<string, ElementStyle> StyleClasses = new Dictionary<string, ElementStyle>();
		public Office2007SideBarColorTable SideBar = new Office2007SideBarColorTable();
		public Office2007WarningBoxColorTable WarningBox = new Office2007WarningBoxColorTable();
		public Office2007ColorItemColorTable ColorItem = new Office2007ColorItemColorTable();
	}
}
