using CyraRa.Core.Providers;

namespace CyraRa.Addin
{
    [AddinAttribute("USBDevice", "USB Device", "Select this backup destination type if you're backing your files up to a removable disk.", "USBDeviceConfigPanel")]
    public class USBDeviceProvider : NetworkProvider
    {
    }
}
