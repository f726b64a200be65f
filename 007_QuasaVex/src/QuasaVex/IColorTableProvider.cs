using QuasaVex.Rendering;

namespace QuasaVex
{
	/// <summary>
	/// A painter that draws with an Office 2007 colour table.
	/// </summary>
	public interface IColorTableProvider
	{
		Office2007ColorTable ColorTable { get; set; }
	}
}
