using System.ComponentModel;

namespace QuasaVex
{
	/// <summary>
	/// Holds the context menus a control shows. Only the type is written so far (the AdvTree keeps
	/// a reference to one); the bar issue gives it its Bar base and members.
	/// </summary>
	public class ContextMenuBar : Component
	{
	}
}
