/*
 * Declares the utility's result codes and a set of copy options that can be combined as bit flags.
 */
using System;

namespace CyraRa.Utility
{
    public enum enumResult
    {
        OK, Error, DoNothing, NoCacheSpace
    }

    [Flags]
    public enum enumCopyAction
    {
        None = 0,
        FailIfExists = 1,
        Restartable = 2,
        AllowDecryptedDestination = 8
    }
}
