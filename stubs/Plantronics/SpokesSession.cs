// Stand-in for a session with the Plantronics Spokes runtime (SDK 2 and SDK 3 wrappers alike): the
// connection, the audio link to the headset and the device events the softphone engine subscribes
// to. The runtime is always reachable and no headset is attached, so no device event is raised,
// the capabilities are all false and the headset is not muted.
using System;

namespace Interop.Plantronics
{
    public class SpokesSession<TButtonArgs, TMuteArgs, TAttachedArgs, TCapabilities>
    {
        private bool audioLinkActive;

        public event EventHandler CapabilitiesChanged;
        public event EventHandler<TButtonArgs> ButtonPress;
        public event EventHandler<TMuteArgs> MuteChanged;
        public event EventHandler<TAttachedArgs> Attached;
        public event EventHandler Detached;
        public event EventHandler PutOn;
        public event EventHandler TakenOff;
        public event EventHandler Near;
        public event EventHandler Far;
        public event EventHandler InRange;
        public event EventHandler OutOfRange;
        public event EventHandler Docked;
        public event EventHandler UnDocked;

        public TCapabilities DeviceCapabilities { get; } = default(TCapabilities);

        public bool Connect(string applicationName)
        {
            return true;
        }

        public void Disconnect()
        {
            this.audioLinkActive = false;
        }

        public void ConnectAudioLinkToDevice(bool connect)
        {
            this.audioLinkActive = connect;
        }

        public bool IsAudioLinkToDeviceActive()
        {
            return this.audioLinkActive;
        }

        public bool GetMute()
        {
            return false;
        }
    }
}
