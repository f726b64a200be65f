namespace CyraRa.Utility
{
    using System;

    /// <summary>
    /// Event payload for a tray icon click. It carries only the id given at construction, which
    /// cannot be changed afterwards.
    /// </summary>
    public class TrayIconOnClickArgs
    {
        private Guid referenceId;

        public TrayIconOnClickArgs(Guid id)
        {
            this.referenceId = id;
        }

        public Guid ReferenceId
        {
            get
            {
                return this.referenceId;
            }
        }
    }
}
