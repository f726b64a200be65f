using System.ComponentModel.Design;

namespace QuasaVex.Design
{
	/// <summary>
	/// Designer of a DotNetBarManager.
	/// </summary>
	public class DotNetBarManagerDesigner : ComponentDesigner
	{
	}
}
