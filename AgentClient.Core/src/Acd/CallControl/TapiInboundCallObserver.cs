/*
 * Watches an agent's TAPI line for inbound calls and, depending on AutoAnswer and the latest
 * extended agent state, either answers them at once or holds the single offering call for a manual
 * AnswerCall. State changes from the provider are remembered even before a line is set, so later
 * calls are judged against the current state. AbleToAnswerCall and its change event tell listeners
 * whether an offering call is waiting. Dispose detaches from both the provider and the line.
 */
using AgentClient.CrossCutting.Logger;
using System;
using System.Reflection;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.TapiCore;

namespace AgentClient.Core.Acd.CallControl
{
    public class TapiInboundCallObserver : IInboundCallObserver, IDisposable
    {
        private AgentClient.Core.TapiCore.ITapiLine observedTapiLine;
        /// <summary>
        /// Until the first state event the agent counts as idle and offline, so no auto-answer can
        /// match.
        /// </summary>
        private ExtendedStates.ExtendedState currentState = new ExtendedStates.IdleOffline();
        /// <summary>
        /// At most one offering call is tracked; a newer one replaces it.
        /// </summary>
        private AgentClient.Core.TapiCore.ITapiCall offeringTapiCall;
        private readonly IExtendedAgentStateChangedProvider extendedAgentStateChangedProvider;
        private bool disposed;
        private bool ableToAnswerCall;

        public TapiInboundCallObserver(IExtendedAgentStateChangedProvider extendedAgentStateChangedProvider)
        {
            // This subscription keeps the observer attached to the provider until Dispose removes
            // it.
            extendedAgentStateChangedProvider.ExtendedAgentStateChanged += HandleExtendedAgentStateChanged;
            this.extendedAgentStateChangedProvider = extendedAgentStateChangedProvider;
        }

        ~TapiInboundCallObserver()
        {
            // The finalizer runs the same Dispose, which returns at once if it already ran.
            Dispose();
        }

        public void Dispose()
        {
            if (disposed)
                return;

            extendedAgentStateChangedProvider.ExtendedAgentStateChanged -= HandleExtendedAgentStateChanged;

            // Assigning null through the property detaches the NewCall handler from the current
            // line.
            ObservedTapiLine = null;
            disposed = true;
        }

        public AgentClient.Core.TapiCore.ITapiLine ObservedTapiLine
        {
            get { return observedTapiLine; }
            set
            {
                // The handler is removed from the old line before the new one is attached, so
                // changing lines never leaves this observer on two lines; reassigning the same
                // line detaches and reattaches once.
                if (observedTapiLine != null)
                    observedTapiLine.NewCall -= OnObservedTapiLineNewCall;

                observedTapiLine = value;
                if (observedTapiLine != null)
                {
                    observedTapiLine.NewCall += OnObservedTapiLineNewCall;
                    Logger.Trace("TapiInboundCallObserver set tapiLine {0}", value);
                }
                else
                    Logger.Trace("TapiInboundCallObserver reset tapiLine");
            }
        }

        private void HandleExtendedAgentStateChanged(object sender, ExtendedStateEventArgs args)
        {
            try
            {
                // The state is stored before the line check, so a call arriving after a line is
                // set is judged against the latest state.
                currentState = args.NewState;
                if (observedTapiLine == null)
                    return;

                if (!AutoAnswerRequired(currentState))
                    return;

                Logger.Trace("TapiInboundCallObserver.HandleCall automatically call answering matched (LINEDISCONNECTMODE={0})", AutoAnswer);
                // Entering an alerting state with a matching setting answers through the line
                // rather than through a specific call object.
                observedTapiLine.Answer();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void OnObservedTapiLineNewCall(object sender, TapiCallEventArgs args)
        {
            try
            {
                var tapiCall = args.TapiCall;
                // Only inbound calls are handled; any other call is logged and ignored.
                if (tapiCall.Inbound)
                {
                    if (AutoAnswerRequired(currentState))
                    {
                        Logger.Trace("TapiInboundCallObserver.OnObservedTapiLineNewCall automatically call answering matched (LINEDISCONNECTMODE={0})", AutoAnswer);
                        tapiCall.Answer();
                    }
                    else
                    {
                        // Without auto-answer the call is kept so the user can answer it later
                        // through AnswerCall.
                        RegardOfferingTapiCall(tapiCall);
                    }
                }
                else
                    Logger.Warn("{0}.{1} ignore", MethodInfo.GetCurrentMethod().DeclaringType.Name,MethodInfo.GetCurrentMethod().Name);

            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private bool AutoAnswerRequired(ExtendedStates.ExtendedState extendedState)
        {
            // Answering is required for OutboundAgentAlerting when AutoAnswer is AllCalls or
            // Outbound, and for Alerting when it is AllCalls or Inbound; every other state or
            // setting gives false.
            return (((extendedState is ExtendedStates.OutboundAgentAlerting) && (AutoAnswer == AgentClient.Core.Enums.AutomaticCallAnswering.AllCalls
                    || AutoAnswer == AgentClient.Core.Enums.AutomaticCallAnswering.Outbound)) ||
                   ((extendedState is ExtendedStates.Alerting) && (AutoAnswer == AgentClient.Core.Enums.AutomaticCallAnswering.AllCalls
                    || AutoAnswer == AgentClient.Core.Enums.AutomaticCallAnswering.Inbound)));
        }

        private void RegardOfferingTapiCall(AgentClient.Core.TapiCore.ITapiCall offeringTapiCall)
        {
            // Any earlier offering call is unsubscribed and cleared first, which also drops
            // AbleToAnswerCall to false before it may be set again.
            RemoveOfferingTapiCall();
            Logger.Trace("StateController.RegardOfferingTapiCall TapiCall {0}", offeringTapiCall);
            this.offeringTapiCall = offeringTapiCall;
            // Handlers are attached before the state check so that a state change right after the
            // check still reaches OnOfferingTapiCall_CallState; RemoveOfferingTapiCall detaches
            // them again when the call is rejected.
            offeringTapiCall.Disposed += OnOfferingTapiCall_Disposed;
            offeringTapiCall.CallState += OnOfferingTapiCall_CallState;
             
            // A call already past that state on arrival is dropped at once; only one still
            // offered can be answered.
            if (offeringTapiCall.LineCallState > ((LINECALLSTATE) 4))
                RemoveOfferingTapiCall();
            else
                AbleToAnswerCall = true;
        }

        public void AnswerCall()
        {
            // With no offering call this does nothing.
            if (offeringTapiCall != null)
                offeringTapiCall.Answer();
        }

        public bool AbleToAnswerCall
        {
            get { return ableToAnswerCall; }
            set
            {
                // The change event fires only on a real transition, so repeated removals raise
                // nothing.
                if (ableToAnswerCall == value)
                    return;

                ableToAnswerCall = value;
                AbleToAnswerCallChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler AbleToAnswerCallChanged;

        private void OnOfferingTapiCall_CallState(object sender, CallStateEventArgs args)
        {
            // The same state threshold as on arrival: once the call passes it, the call is
            // released and can no longer be answered.
            if (args.NewState > ((LINECALLSTATE) 4))
                RemoveOfferingTapiCall();
        }

        private void OnOfferingTapiCall_Disposed(object sender, TapiCallEventArgs args)
        {
            // A disposed call is released the same way.
            RemoveOfferingTapiCall();
        }

        private void RemoveOfferingTapiCall()
        {
            // Once the call is cleared, further calls return here without raising anything.
            if (offeringTapiCall == null)
                return;

            Logger.Trace("StateController.RemoveOfferingTapiCall TapiCall={0}", offeringTapiCall);
            offeringTapiCall.Disposed -= OnOfferingTapiCall_Disposed;
            offeringTapiCall.CallState -= OnOfferingTapiCall_CallState;

            offeringTapiCall = null;
            AbleToAnswerCall = false;
        }

        /// <summary>
        /// Holds the enum's zero value until it is set from inside the assembly.
        /// </summary>
        internal Enums.AutomaticCallAnswering AutoAnswer { get; set; }
    }
}
