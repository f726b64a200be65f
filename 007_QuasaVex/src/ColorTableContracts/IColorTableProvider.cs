using QuasaVex.Rendering;

namespace ColorTableContracts
{
	/// <summary>
	/// A painter that draws with an Office 2007 colour table.
	/// </summary>
	internal interface IColorTableProvider
	{
		Office2007ColorTable ColorTable { get; set; }
	}
}
