/*
 * Passes a DataCheckInformation object to event handlers; the constructor stores the reference
 * with no null check, and the property exposes it read-only.
 */
using System;
using AgentClient.Core.Dialer.ToGoDataCheck;

namespace AgentClient.Core.CustomEventArgs
{
    public class DataCheckInformationEventArgs : EventArgs
    {
        private readonly DataCheckInformation dataCheckInformation;

        public DataCheckInformationEventArgs(DataCheckInformation dataCheckInformation)
        {
            this.dataCheckInformation = dataCheckInformation;
        }

        public DataCheckInformation DataCheckInformation
        {
            get {
                return dataCheckInformation;
            }
        }
    }
}
