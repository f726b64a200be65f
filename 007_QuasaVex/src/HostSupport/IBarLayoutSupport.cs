using System;

namespace HostSupport
{
	/// <summary>
	/// Receives the keyboard and mouse messages of the form a bar or manager is on, before the
	/// form's controls do. True means the message was handled.
	/// </summary>
	public interface IBarLayoutSupport
	{
		bool IsModal { get; }
		bool OnKeyDown(IntPtr hWnd, IntPtr wParam, IntPtr lParam);
		bool OnMouseDown(IntPtr hWnd, IntPtr wParam, IntPtr lParam);
		bool OnMouseMove(IntPtr hWnd, IntPtr wParam, IntPtr lParam);
		bool OnMouseWheel(IntPtr hWnd, IntPtr wParam, IntPtr lParam);
		bool OnSysKeyDown(IntPtr hWnd, IntPtr wParam, IntPtr lParam);
		bool OnSysKeyUp(IntPtr hWnd, IntPtr wParam, IntPtr lParam);
	}
}
