// Stand-in for the Plantronics headset SDK's interop types (Interop.Plantronics): the headset
// buttons of SDK 2 and SDK 3, and the device, contact, audio type and base button types that the
// Spokes event args of AgentClient.Softphone carry.
namespace Interop.Plantronics
{
    public enum HeadsetButton
    {
        HeadsetButton_Unknown,
        HeadsetButton_VolumeUp,
        HeadsetButton_VolumeDown,
        HeadsetButton_VolumeUpHeld,
        HeadsetButton_VolumeDownHeld,
        HeadsetButton_Mute,
        HeadsetButton_MuteHeld,
        HeadsetButton_Talk,
        HeadsetButton_Audio
    }

    public enum DeviceHeadsetButton
    {
        DeviceHeadsetButton_Unknown,
        DeviceHeadsetButton_VolumeUp,
        DeviceHeadsetButton_VolumeDown,
        DeviceHeadsetButton_VolumeUpHeld,
        DeviceHeadsetButton_VolumeDownHeld,
        DeviceHeadsetButton_Mute,
        DeviceHeadsetButton_MuteHeld,
        DeviceHeadsetButton_Talk,
        DeviceHeadsetButton_Audio
    }

    public enum AudioType
    {
    }

    public enum BaseButton
    {
    }

    public interface IDevice
    {
        string ProductName { get; }
    }

    public class Contact
    {
    }
}
