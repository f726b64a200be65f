using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace WindowsInterop
{
	/// <summary>
	/// Calls TrackMouseEvent for a control.
	/// </summary>
	internal class NativeMouseTracker
	{
		[DllImport("user32")]
		private static extern bool TrackMouseEvent(ref TrackMouseEventData lpEventTrack);
		/// <summary>
		/// Calls TrackMouseEvent for the control twice, the second time with TME_HOVER added.
		/// </summary>
		/// <param name="b">Control object</param>
		/// <remarks>Must be called once.</remarks>
		public static void TrackMouseLeave(Control b)
		{
			// Reading Handle would create the window handle, so a control without one is skipped
			// rather than forced into existence.
			if(b==null || !b.IsHandleCreated)
				return;
			TrackMouseEventData eventData;
			eventData=new TrackMouseEventData();
			eventData.Flags=TME_QUERY;
			eventData.TrackHandle=b.Handle;
			// The API needs the structure size filled in before the call; with these four fields
			// it is 16 in a 32-bit process and 24 in a 64-bit process.
			eventData.Size=Marshal.SizeOf(eventData);
			// Because of TME_QUERY, this call only overwrites the structure with the tracking
			// already in effect, including its flags and hover time.
			TrackMouseEvent(ref eventData);
			// Notice that we are adding TME_HOVER flag to above struct becuase TrackMouseEvent
			// is called once. If we hover over non-client area and then hover over client area
			// without calling TrackMouseEvent second time, WM_MOUSEHOVER will never be sent!
			eventData.Flags|=TME_HOVER;
			TrackMouseEvent(ref eventData);
		}

		#region TRACKMOUSEEVENT structure definition
		/// <summary>
		/// Field order and widths must match the native layout, because the structure is passed by
		/// reference to user32.
		/// </summary>
		private struct TrackMouseEventData		/* size is 16 bytes in 32-bit, 24 bytes in 64-bit */
		{
			public Int32 Size;
			public uint Flags;
			public IntPtr TrackHandle;
			public Int32 HoverTime;
		}
		#endregion

		#region Constants
		const uint TME_HOVER=0x00000001;		// The caller wants hover notification. Notification is delivered as a WM_MOUSEHOVER message.
		const uint TME_LEAVE=0x00000002;		// The caller wants leave notification. Notification is delivered as a WM_MOUSELEAVE message.
		const uint TME_NONCLIENT=0x00000010;	// The caller wants hover and leave notification for the nonclient areas.  Notification is delivered as WM_NCMOUSEHOVER and WM_NCMOUSELEAVE messages.
		const uint TME_QUERY=0x40000000;		// The function fills in the structure instead of treating it as a tracking request. The structure is filled such that had that structure been passed to TrackMouseEvent, it would generate the current tracking.  The only anticipated use is for passing the data structure along to other processes.
		const uint TME_CANCEL=0x80000000;		// The function cancels the specified tracking request. The HWND must either be NULL or valid.
		const uint HOVER_DEFAULT=0xFFFFFFFF;	// Use the system default hover time-out.
		#endregion
	}
}
