/*
 * Internal contract for steering the current call through hold, mute, inquiry, back, consult,
 * transfer, blind transfer, conference and hang-up. Outbound failures are reported through
 * OutboundError.
 */
using System;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Acd.CallControl
{
    internal interface IAcdCallSteering
    {
        event EventHandler<OutboundErrorEventArgs> OutboundError;
        void PrepareReady();
        void Back();

        void CreateConference();

        void HangUp();

        void PutOnHold();

        void StartMute();
        void StopMute();

        void Transfer();
        void BlindTransfer(CallSetupInformation callSetupInformation);

        void Dispose();

        void MakeInquiryCall(CallSetupInformation callSetupInformation);

        void Consult();
    }
}
