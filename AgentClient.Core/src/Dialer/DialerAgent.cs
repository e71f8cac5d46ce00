/*
 * Represents a TelephonyAgent for Service.OM that tracks the agent's dialer state. A StateRetainer
 * seeded with the offline default holds the current ChangeState. Incoming ChangeState messages
 * feed the retainer, and its StateChange event is re-raised as AgentStateChanged. Connection
 * changes are forwarded asynchronously, and a confirmed connection triggers RequeryAgentState.
 * ChangeStateSelf pushes a locally built state through the same receive path as server messages.
 */
using System;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer
{
    public sealed class DialerAgent : TelephonyAgent
    {
        private readonly StateRetainer<ChangeState> stateRetainer;

        public event EventHandler<StateChangeEventArgs<ChangeState>> AgentStateChanged;

        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        internal DialerAgent()
            : base(Service.OM)
        {
            Logger.Trace("DialerAgent created AgentGuid={0}", AgentGuid);
            // Seeds the retainer with DefaultOffline, so CurrentState starts from an offline
            // snapshot before any server message.
            stateRetainer = new StateRetainer<ChangeState>(ChangeState.DefaultOffline);
            stateRetainer.StateChange += HandleStateChange;

            RegisterMessageHandler();
        }

        private void RegisterMessageHandler()
        {
            Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
            RegisterMessageHandler(PowerMessageId.ChangeState, HandleChangeState);
        }

        private void HandleChangeState(object sender, PowerMessage message)
        {
            // The direct cast relies on this handler being registered only for the ChangeState id.
            var changeState = (ChangeState) message;

            stateRetainer.ChangeState(changeState);
            Logger.Debug("#{0} {1}.{2}: {3}", 300, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, changeState);
        }

        private void HandleStateChange(object sender, StateChangeEventArgs<ChangeState> args)
        {
            InvokeEventHandler(AgentStateChanged, args);
        }

        public ChangeState CurrentState
        {
            get
            {
                return stateRetainer.CurrentState;
            }
        }

        protected override void OnLiveConnectionStateChanged(object sender, ConnectionStateChangedEventArgs args)
        {
            try
            {
                InvokeAsyncEventHandler(ConnectionStateChanged, args);

                // Only a Confirmed connection re-queries the state; other transitions are just
                // forwarded.
                if (args.CurrentState == ConnectionState.Confirmed)
                    RequeryAgentState();

                // Sits inside the try, so if forwarding or the re-query throws, the base handler
                // is skipped and the error is only logged.
                base.OnLiveConnectionStateChanged(sender, args);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        public void ChangeStateSelf(ChangeState changeState)
        {
            Logger.Debug("DialerAgent.ChangeStateSelf {0}", changeState);
            // Routes the locally built state through OnMessageReceived instead of the retainer
            // directly, so it takes the same dispatch path as a server message.
            OnMessageReceived(this, changeState);
        }

        internal override bool AllowToUsingMessengerManually
        {
            get
            {
                return false;
            }
        }

        public override string ToString()
        {
            return string.Format("DialerAgent Id={0}, Name={1}, Guid={2}", AgentId, Name, AgentGuid);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <filterpriority>2</filterpriority>
        public override void Dispose()
        {
            // Detaches the forwarding handler before the base disposal, so retainer changes no
            // longer raise AgentStateChanged.
            if (stateRetainer != null)
            {
                stateRetainer.StateChange -= HandleStateChange;
            }

            base.Dispose();
        }
    }
}
