/*
 * Carries a CallSetupInformation object, given at construction or assigned later through the
 * public setter; the parameterless constructor leaves it null.
 */
using System;
using AgentClient.Core.Acd.CallControl;

namespace AgentClient.Core.CustomEventArgs
{
    public class CallSetupInformationEventArgs : EventArgs
    {
        public CallSetupInformation CallSetupInformation { get; set; }

        public CallSetupInformationEventArgs(CallSetupInformation callSetupInformation)
        {
            CallSetupInformation = callSetupInformation;
        }

        public CallSetupInformationEventArgs()
        {
        }
    }
}
