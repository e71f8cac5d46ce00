// Stand-in for the Spokes SDK 3 wrapper (AgentClient.Softphone.Plantronics3): its session and the
// event args and capabilities the softphone engine reads from it.
using Interop.Plantronics;

namespace AgentClient.Softphone.Plantronics3
{
    public class Spokes : SpokesSession<ButtonPressArgs, MuteChangedArgs, AttachedArgs, SpokesDeviceCaps>
    {
        public static Spokes Instance { get; } = new Spokes();
    }

    public struct SpokesDeviceCaps
    {
        public bool HasProximity;
        public bool HasDocking;
        public bool HasWearingSensor;
    }

    public class ButtonPressArgs : System.EventArgs
    {
        public DeviceHeadsetButton headsetButton;
    }

    public class MuteChangedArgs : System.EventArgs
    {
        public bool m_muteon;
    }

    public class AttachedArgs : System.EventArgs
    {
        public IDevice m_device;
    }
}
