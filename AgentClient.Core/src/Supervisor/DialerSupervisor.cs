using System;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// Supervisor of the dialer service; like a dialer agent it keeps its last reported state.
    /// </summary>
    public sealed class DialerSupervisor : Supervisor
    {
        private readonly StateRetainer<ChangeState> stateRetainer;

        public event EventHandler<StateChangeEventArgs<ChangeState>> AgentStateChanged;

        internal DialerSupervisor()
            : base(Service.OM)
        {
            stateRetainer = new StateRetainer<ChangeState>(ChangeState.DefaultOffline);
            stateRetainer.StateChange += (sender, args) => InvokeEventHandler(AgentStateChanged, args);
            RegisterMessageHandler(PowerMessageId.ChangeState, (sender, message) => stateRetainer.ChangeState((ChangeState)message));
        }

        public ChangeState CurrentState
        {
            get { return stateRetainer.CurrentState; }
        }
    }
}
