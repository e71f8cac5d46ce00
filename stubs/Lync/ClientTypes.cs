// Stand-in for the Lync client API (Microsoft.Lync.Model): the event arguments and enumerations
// the Lync integration of AgentClient.Core reads.
using System;

namespace Microsoft.Lync.Model
{
    public enum ClientState
    {
        Invalid = -1,
        Uninitialized = 0,
        SignedOut = 1,
        SigningIn = 2,
        SignedIn = 3,
        SigningOut = 4
    }

    public enum ContactAvailability
    {
        None = 0,
        Free = 3500,
        Busy = 6500,
        DoNotDisturb = 9500,
        Away = 15500,
        Offline = 18500
    }

    public enum ContactInformationType
    {
        Availability = 1
    }

    public class ClientStateChangedEventArgs : EventArgs
    {
        public ClientStateChangedEventArgs(ClientState oldState, ClientState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public ClientState OldState { get; }

        public ClientState NewState { get; }
    }

    public class ContactInformationChangedEventArgs : EventArgs
    {
    }
}
