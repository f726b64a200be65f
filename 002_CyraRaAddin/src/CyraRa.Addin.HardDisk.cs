/*
 * Registers a local-disk backup destination as an add-in that inherits NetworkProvider behaviour
 * and supplies its thumbnail from an embedded bitmap.
 */
using System.IO;
using CyraRa.Utility;
using CyraRa.Core.Providers;

namespace CyraRa.Addin
{
    [AddinAttribute("FTP", "Hard Disk", "Select this backup destination type if you're backing your files up to a local disk (internal or external).", "HardDiskConfigPanel")]
    public class HardDiskProvider : NetworkProvider
    {
        #region Constructors

        public HardDiskProvider()
        {
        }

        #endregion

        public override Stream GetThumbImage()
        {
            // GetManifestResourceStream returns null when no resource has this exact name, and
            // that null is passed straight to the caller.
            Stream thumb = ResourcesAssembly.instance.GetManifestResourceStream("CyraRa.Addin.HardDisk.thumbnail.bmp");

            return thumb;
        }
    }
}
