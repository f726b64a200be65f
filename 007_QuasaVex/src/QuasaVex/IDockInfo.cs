using System.Drawing;
using System.Windows.Forms;

namespace QuasaVex
{
	/// <summary>
	/// What a dock site needs to know of a bar it lays out.
	/// </summary>
	public interface IDockInfo
	{
		bool CanDockTop { get; }
		bool CanDockBottom { get; }
		bool CanDockLeft { get; }
		bool CanDockRight { get; }
		bool CanDockDocument { get; }
		Size MinimumDockSize(eOrientation dockOrientation);
		Size PreferredDockSize(eOrientation dockOrientation);
		bool Stretch { get; set; }
		int DockOffset { get; set; }
		int DockLine { get; set; }
		eOrientation DockOrientation { get; set; }
		bool Docked { get; }
		Control DockedSite { get; }
		eDockSide DockSide { get; set; }
		void SetDockLine(int iLine);
		bool LockDockPosition { get; set; }
	}
}
