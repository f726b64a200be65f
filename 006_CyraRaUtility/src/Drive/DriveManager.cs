/*
 * Declares the drive event kinds, drive type codes numbered from one, and the handler signature
 * for drive events.
 */
using System;

namespace CyraRa.Utility.Drive
{
    public enum enumDriveEvent
    {
        Arrival,
        Removal
    }

    public enum enumDriveType
    {
        NO_ROOT = 1,
        REMOVABLE = 2,
        FIXED = 3,
        REMOTE = 4,
        CDROM = 5
    }

    [CLSCompliant(false)]
    public delegate void DriveEventHandler(Object o, DriveEventArgs a);
}
