namespace QuasaVex
{
	// Temporary: makes the type known to the painters (which test "Owner is DotNetBarManager")
	// until the DotNetBarManager files build. Delete this file then.
	public partial class DotNetBarManager : System.ComponentModel.Component
	{
	}
}
