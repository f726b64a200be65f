/*
 * Carries which drive letter an event concerns and what kind of drive event it was, both fixed
 * when the object is constructed and exposed read-only.
 */
using System;

namespace CyraRa.Utility.Drive {
	#region EventArguments


  [Serializable]
  [CLSCompliant(false)]
  public class DriveEventArgs : EventArgs {

		readonly private char driveLetter;
		readonly private enumDriveEvent driveEvent;

		public DriveEventArgs(enumDriveEvent eventType, char Letter) {
			driveEvent = eventType;
			driveLetter = Letter;
		}

		public char DriveLetter {
			get {return driveLetter;}
		}

		public enumDriveEvent Event {
			get {return driveEvent;}
		}
	}
	#endregion
}
