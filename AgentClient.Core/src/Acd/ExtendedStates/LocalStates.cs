/*
 * Extended agent states, each bound by its attribute to an ExtendedStateValues value. Each
 * constructor starts from the capability flags set by its base class and changes only the ones it
 * names. Some states also override StrongSimplifiedState to map themselves to a coarser state.
 */
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Common;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.ExtendedStates
{
    /// <summary>
    /// Turns off almost every call action and leaves only pause, ACD logout and logout on; any flag
    /// not named keeps the value set by Free.
    /// </summary>
    [ExtendedState(ExtendedStateValue = Enums.ExtendedStateValues.ExternBusy)]
    public class ExternBusy : Free
    {
        public ExternBusy(Enums.ExtendedStateValues extendedStateValue) : base(extendedStateValue)
        {
            ableToAcdLogin = false;
            ableToAnswerCall = false;
            ableToSetReady = false;
            ableToPickCall = false;
            ableToPickUms = false;
            ableToOutboundCall = false;
            ableToTransfer = false;
            ableToBlindTransfer = false;
            ableToInquiryCall = false;
            ableToConsult = false;
            ableToHoldCall = false;
            ableToConferencing = false;
            ableToBack = false;
            ableToMute = false;
            ableToHangUp = false;
            ableToRecording = false;
            ableToJunking = false;
            ableToStopRecordingEvaluation = false;
            ableToStartMeetMe = false;

            ableToPause = true;
            ableToAcdLogout = true;
            ableToLogout = true;
        }

        /// <summary>
        /// Reports Call even though the class derives from Free.
        /// </summary>
        public override Enums.StrongSimplifiedState StrongSimplifiedState
        {
            get { return Enums.StrongSimplifiedState.Call; }
        }
    }

    [ExtendedState(ExtendedStateValue = Enums.ExtendedStateValues.FreeNoConnect)]
    public class FreeNoConnect : Free
    {
        public FreeNoConnect(Enums.ExtendedStateValues extendedStateValue) : base(extendedStateValue)
        {
        }
    }

    /// <summary>
    /// Adds back, transfer and conferencing to the flags inherited from ReadyLogoutPause and
    /// reports PreparingCall.
    /// </summary>
    [ExtendedState(ExtendedStateValue = Enums.ExtendedStateValues.AgentCall)]
    public class AgentCall : ReadyLogoutPause
    {
        public AgentCall(Enums.ExtendedStateValues extendedStateValue)
            : base(extendedStateValue)
        {
            ableToBack = true;
            ableToTransfer = true;
            ableToConferencing = true;
        }

        public override Enums.StrongSimplifiedState StrongSimplifiedState
        {
            get { return Enums.StrongSimplifiedState.PreparingCall; }
        }
    }

    /// <summary>
    /// Derives from ExtendedState directly, so beyond its base only ready and pause are switched on
    /// here.
    /// </summary>
    [ExtendedState(ExtendedStateValue = Enums.ExtendedStateValues.Blending)]
    public class Blending : ExtendedState
    {
        public Blending(Enums.ExtendedStateValues extendedStateValue) : base(extendedStateValue)
        {
            ableToSetReady = true;
            ableToPause = true;
        }

        public override Enums.StrongSimplifiedState StrongSimplifiedState
        {
            get { return Enums.StrongSimplifiedState.NoCall; }
        }
    }

    /// <summary>
    /// Adds junking on top of ReadyLogoutPause and reports Call.
    /// </summary>
    [ExtendedState(ExtendedStateValue = Enums.ExtendedStateValues.CallReasonsPhoneInput)]
    public class CallReasonsPhoneInput : ReadyLogoutPause
    {
        public CallReasonsPhoneInput(Enums.ExtendedStateValues extendedStateValue) : base(extendedStateValue)
        {
            ableToJunking = true;
        }

        public override Enums.StrongSimplifiedState StrongSimplifiedState
        {
            get { return Enums.StrongSimplifiedState.Call; }
        }
    }

    [ExtendedState(ExtendedStateValue = Enums.ExtendedStateValues.FreeBusy)]
    public class FreeBusy : Free
    {
        public FreeBusy(Enums.ExtendedStateValues extendedStateValue) : base(extendedStateValue)
        {
        }
    }

    [ExtendedState(ExtendedStateValue = Enums.ExtendedStateValues.FreeNoAnswer)]
    public class FreeNoAnswer : Free
    {
        public FreeNoAnswer(Enums.ExtendedStateValues extendedStateValue) : base(extendedStateValue)
        {
        }
    }

    /// <summary>
    /// Keeps Idle's flags but reports Offline.
    /// </summary>
    [ExtendedState(ExtendedStateValue = Enums.ExtendedStateValues.IdleForce)]
    public class IdleForce : Idle
    {
        public IdleForce(Enums.ExtendedStateValues extendedStateValue) : base(extendedStateValue)
        {
        }

        public override Enums.StrongSimplifiedState StrongSimplifiedState
        {
            get { return Enums.StrongSimplifiedState.Offline; }
        }
    }
}
