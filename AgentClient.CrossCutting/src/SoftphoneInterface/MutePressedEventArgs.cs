/*
 * Event arguments that carry the mute state as a boolean, fixed at construction.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System;

    public class MutePressedEventArgs : EventArgs
    {
        private readonly bool mute;

        public MutePressedEventArgs(bool mute)
        {
            this.mute = mute;
        }

        public bool Mute
        {
            get { return this.mute; }
        }
    }
}
