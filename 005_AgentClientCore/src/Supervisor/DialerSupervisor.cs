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
        private readonly StateBuck<ChangeState> stateBuck;

        public event EventHandler<StateChangeEventArgs<ChangeState>> AgentStateChanged;

        internal DialerSupervisor()
            : base(Service.OM)
        {
            stateBuck = new StateBuck<ChangeState>(ChangeState.DefaultOffline);
            stateBuck.StateChange += (sender, args) => InvokeEventHandler(AgentStateChanged, args);
            RegisterMessageHandler(PowerMessageId.ChangeState, (sender, message) => stateBuck.ChangeState((ChangeState)message));
        }

        public ChangeState CurrentState
        {
            get { return stateBuck.CurrentState; }
        }
    }
}
