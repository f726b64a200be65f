using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CyraRa.Utility.Drive
{
	/// <summary>
	/// Watches for drive arrival and removal.
	/// </summary>
	[System.CLSCompliant(false)]
	public class DriveSpy : System.Windows.Forms.NativeWindow

	{
		/// <summary>
		/// Device-change notifications arrive as this message; the event type is in WParam and a
		/// pointer to a DEV_BROADCAST_HDR is in LParam.
		/// </summary>
		private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

		private const int DBT_DEVTYP_VOLUME = 2;
		
		private const int DBTF_MEDIA = 0x0001;
		
		/// <summary>
		/// Field order and sizes must stay as they are, because the struct is read straight from
		/// the memory LParam points to.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct DEV_BROADCAST_VOLUME
		{
			public UInt32 dbcv_dbch_size;
			public UInt32 dbcv_dbch_devicetype;
			public UInt32 dbcv_dbch_reserved;
			public UInt32 dbcv_dbch_unitmask;
			public UInt16 dbcv_dbch_flags; 
		}
				
		[StructLayout(LayoutKind.Sequential)]
		private struct DEV_BROADCAST_HDR
		{
			public UInt32		    dbch_size;
			public UInt32		    dbch_devicetype;
			public UInt32		    dbch_reserved;
		}

	    public DriveSpy() : base()
		{
		}

        public event DriveEventHandler Notify;

		private void OnNotify(DriveEventArgs e)
		{
            if (Notify != null) 
			{			
				Notify(this,e);			
			}
		}

		/// <summary>
		/// A method to get convert a drive mask to a drive letter
		/// </summary>
		/// <param name="unitmask">a mask from a DEV_BROADCAST_VOLUME struct</param>
		/// <returns>the drive letter designated by a bit set in the unitmask</returns>		
		protected char FirstDriveFromMask (UInt32 unitmask)
			// provides the drive letter (A-Z) for a given drive mask
		{
			// Finds the lowest set bit, so if several drives arrive in one message only the first
			// letter is reported. For example, mask 0x14 (bits 2 and 4) gives n = 2, which is 'C'.
			UInt32 i = unitmask;
			int n = 0;
			// The n < 26 bound stops an empty mask from looping forever; in that case n ends at 26
			// and the result is '[', not a letter.
			while( (i & 0x1) != 0x1 && n < 26)
			{ i = i >> 1; n++;}

			int c = Convert.ToInt32('A');
			c += n;
			char Let = Convert.ToChar(c);
			return Let; 
		}

		/// <summary>
		/// Handles WM_DEVICECHANGE messages
		/// </summary>
		/// <param name="m">the message</param>
		protected unsafe void HandleDeviceChange (ref Message m)
		{
			// LParam is only read after the event type has been checked, and it is cast to the
			// volume layout only when the header says the device type is a volume.
			DEV_BROADCAST_HDR * pBHdr = (DEV_BROADCAST_HDR *) m.LParam;
			int devEventType = (int) m.WParam;

			if ( devEventType == DBT_DEVICEARRIVAL )
			{
				if ( pBHdr -> dbch_devicetype == DBT_DEVTYP_VOLUME )
				{
					DEV_BROADCAST_VOLUME * pBDV = (DEV_BROADCAST_VOLUME*) pBHdr;
					OnNotify(new DriveEventArgs(enumDriveEvent.Arrival,FirstDriveFromMask(pBDV -> dbcv_dbch_unitmask)));		
				}
			}
			else if (devEventType == DBT_DEVICEREMOVECOMPLETE)
			{
				if ( pBHdr -> dbch_devicetype == DBT_DEVTYP_VOLUME )
				{
					DEV_BROADCAST_VOLUME * pBDV = (DEV_BROADCAST_VOLUME*) pBHdr;
					OnNotify(new DriveEventArgs(enumDriveEvent.Removal,FirstDriveFromMask(pBDV -> dbcv_dbch_unitmask)));
				}
			}
		}

		/// <summary>
		/// Traps WM_DEVICECHANGE messages
		/// </summary>
		protected override void WndProc (ref System.Windows.Forms.Message m)
		{
			if (m.Msg == WM_DEVICECHANGE )
			{
				HandleDeviceChange(ref m);
			}
			// The message is always passed on to the base class, so default handling of every
			// message continues.
			base.WndProc(ref m);
		}		

	


	} // class DriveSpy

} // namespace CyraRa.Utility.Drive
