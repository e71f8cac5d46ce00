/*
 * Snapshot of which agent actions are allowed, with one AbleTo flag per action, from answering and
 * hold through pause, ready, recording, picking and transfer. Every member is marked as used
 * implicitly, so tooling treats it as used even without a direct reference in code.
 */
using AgentClient.Core.Annotations;

namespace AgentClient.Core.Acd.ExtendedStates
{
    public interface IExtendedState
    {
        [UsedImplicitly]
        bool AbleToAnswerCall { get;}

        [UsedImplicitly]
        bool AbleToBack { get;}

        [UsedImplicitly]
        bool AbleToTransferBlind { get;}

        [UsedImplicitly]
        bool AbleToCreateConference { get;}

        [UsedImplicitly]
        bool AbleToHangUp { get;}

        [UsedImplicitly]
        bool AbleToPutOnHold { get;}

        [UsedImplicitly]
        bool AbleToMakeInquiryCall { get;}

        [UsedImplicitly]
        bool AbleToConsult { get;}

        [UsedImplicitly]
        bool AbleToMarkAsJunk { get;}

        [UsedImplicitly]
        bool AbleToLogout { get;}

        [UsedImplicitly]
        bool AbleToSetMute { get;}

        [UsedImplicitly]
        bool AbleToMakeOutboundCall { get;}

        [UsedImplicitly]
        bool AbleToSetPause { get;}
        
        [UsedImplicitly]
        bool AbleToPickCall { get; }
        
        [UsedImplicitly]
        bool AbleToPickUms { get; }
                
        [UsedImplicitly]
        bool AbleToRecording { get; }
        
        [UsedImplicitly]
        bool AbleToSetReady { get; }

        [UsedImplicitly]
        bool AbleToTransfer { get; }
    }
} 
