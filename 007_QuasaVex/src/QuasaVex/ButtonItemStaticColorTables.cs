using ColorTableBuilders;
using QuasaVex.Rendering;

namespace QuasaVex
{
	/// <summary>
	/// Button colour tables that are the same in every colour scheme.
	/// </summary>
	internal static class ButtonItemStaticColorTables
	{
		/// <summary>
		/// The blue table of the application (orb) button, named "BlueOrb": the blue button
		/// palette with its default and disabled overrides.
		/// </summary>
		public static Office2007ButtonItemColorTable CreateBlueOrbColorTable(ColorFactory factory)
		{
			Office2007ButtonItemColorTable table = Office2007ColorSetup.CreateSecondaryColorTableWithDefaultOverrides(factory);
			table.Name = "BlueOrb";
			return table;
		}
	}
}
