/*
 * Event arguments that wrap one SipStatus value, set in the constructor and exposed read-only
 * through Status.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
    using System;

    public class SipStatusEventArgs : EventArgs
    {
        private readonly SipStatus status;

        public SipStatusEventArgs(SipStatus status)
        {
            this.status = status;
        }

        public SipStatus Status
        {
            get { return this.status; }
        }
    }
}
