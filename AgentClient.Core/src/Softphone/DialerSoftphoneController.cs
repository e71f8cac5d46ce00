/*
 * Registers and unregisters the agent's SIP user on the softphone according to the dialer agent
 * state. It remembers the latest agent state and rechecks registration whenever that state changes
 * or the softphone instance is replaced, unless the controller is paused. It registers in
 * WaitForCall or any later state, and in OutDialError, and it unregisters on Offline. While not
 * paused it also calls AnswerCall whenever the softphone's ability to answer changes.
 */
using System;
using System.Reflection;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Softphone
{
    public class DialerSoftphoneController : SoftphoneController
    {
        AgentStateValue currentState;
        /// <summary>
        /// Passed unchanged into the SoftphoneUserData when registering.
        /// </summary>
        int softphoneSecurtiySetting;

        internal DialerSoftphoneController(IAgentInfo agentInfo, string sipPassword, int softphoneSecurtiySetting,
                                           LicenseType licenseType)
            : base(agentInfo, sipPassword, licenseType)
        {
            currentState = AgentStateValue.Offline;
            SoftphoneChanged += HandleSoftphoneChanged;
            this.softphoneSecurtiySetting = softphoneSecurtiySetting;
            AbleToConnectDialer = true;
        }

        /// <summary>
        /// Raised by the base class after each Softphone assignment, so a new softphone gets the
        /// current agent state applied.
        /// </summary>
        void HandleSoftphoneChanged(object sender, EventArgs args)
        {
            if (Paused)
                return;

            if (Available)
                CheckRegistrationState(currentState);
        }

        /// <summary>
        /// Duplicate states are ignored. A new state is stored even while paused, so the next check
        /// after pausing ends uses it.
        /// </summary>
        public void HandleAgentState(DialerAgentStateEventArgs args)
        {
            if (currentState == args.NewState.Value)
                return;

            currentState = args.NewState.Value;

            if (Paused)
                return;

            CheckRegistrationState(currentState);
        }

        public void HandleAgentState(object sender, StateChangeEventArgs<ChangeState> args)
        {
            HandleAgentState(new DialerAgentStateEventArgs(args.NewState, args.LastState, null));
        }

        /// <summary>
        /// The argument is not used; the check always uses the stored currentState.
        /// </summary>
        public void CheckRegistrationState(object state)
        {
            CheckRegistrationState(currentState);
        }

        void CheckRegistrationState(AgentStateValue state)
        {
            Logger.Debug("{0}.{1}, isRegistered: {2}, current user state: {3}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, IsRegistered, state);

            if (!Available)
                return;

            // Relies on the declared order of AgentStateValue: any value at or above WaitForCall
            // registers, and so does OutDialError. Other states below WaitForCall, except Offline,
            // leave registration unchanged.
            if (!IsRegistered && ((int)state >= (int)AgentStateValue.WaitForCall ||
                                  state == AgentStateValue.OutDialError))
                RegisterUser();
            else if (IsRegistered && (state == AgentStateValue.Offline))
                Softphone.UnregisterUser();
        }

        /// <summary>
        /// Returns quietly when already registered, when there is no softphone (as with a non-VoIP
        /// license), when the agent has no out-dial, or when the current number is not a SIP
        /// address. The user and host come from parsing that SIP number, and errors are logged
        /// rather than thrown.
        /// </summary>
        void RegisterUser()
        {
            try
            {
                if (IsRegistered || Softphone == null)
                    return;

                if (!AgentInfo.OutDial)
                    return;

                if (!AgentInfo.CurrentAgentNumber.NumberIsSipAddress)
                {
                    Logger.Warn("DialerSoftphoneController.HandleStrongSimplifiedState current number isn't SIP address!");
                    return;
                }

                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                var target = new SipUriParser(AgentInfo.CurrentAgentNumber.CompleteNumber);

                Softphone.RegisterUser(new SoftphoneUserData(target.User, SipPassword, target.Host, false,
                                                             softphoneSecurtiySetting));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Answers automatically unless paused. A failing answer is only logged, and the base
        /// handler still raises AbleToAnswerCallChanged afterwards.
        /// </summary>
        protected override void HandleSoftphoneAbleAnswerCallChanged(object sender, EventArgs args)
        {
            try
            {
                if (!Paused)
                {
                    Logger.Trace("DialerSoftphoneController.OnSoftphoneAbleAnswerCallChanged answer call");

                    Softphone.AnswerCall();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

            base.HandleSoftphoneAbleAnswerCallChanged(sender, args);
        }

        public void ConnectDialer(string customerName, string sipProxyAddress)
        {
            if (Softphone == null)
                return;

            Logger.Trace("DialerSoftphoneController.ConnectDialerViaVoip");
            Softphone.ConnectDialer(AgentInfo.Name, customerName, sipProxyAddress, SipPassword);
        }

        public override string ToString()
        {
            return "DialerSoftphoneController";
        }
    }
}
