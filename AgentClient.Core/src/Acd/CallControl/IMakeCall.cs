/*
 * Contract for starting outbound, inquiry and blind-transfer calls, each with a matching AbleTo
 * flag callers can check first, and for sending C2C messages. The three call methods share an
 * optional suppressException argument that defaults to true.
 */
using AgentClient.Core.Annotations;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.CallControl
{
    public interface IMakeCall
    {
        [UsedImplicitly]
        bool AbleToMakeCall { get; }
        bool AbleToMakeOutboundCall { get; }
        bool AbleToMakeInquiryCall { get; }
        bool AbleToTransferBlind { get; }
        bool PhantomCallOnlyToGroup { get; }
        void MakeCall(CallSetupInformation callSetupInformation, bool suppressException = true);
        void MakeInquiryCall(CallSetupInformation callSetupInformation, bool suppressException = true);
        void TransferBlind(CallSetupInformation setupInformation, bool suppressException = true);
        void SendC2C(C2CMessageSend message);
    }
}
