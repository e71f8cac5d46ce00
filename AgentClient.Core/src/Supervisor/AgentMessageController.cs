using System;
using AgentClient.Core.Common;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// Passes on the messages the server sends to the agent: an open message form takes each one
    /// (it sets Handled); when none does, a new form is asked for.
    /// </summary>
    public class AgentMessageController : ControllerBase
    {
        public AgentMessageController(TelephonyAgent agent)
        {
            agent.MessageReceivedEventHandler += HandleMessageReceived;
        }

        public event AgentMessageReceivedEventhandler AgentMessageReceivedEventHandler;

        public event EventHandler AgentMessageForNewFormReceivedEventHandler;

        private void HandleMessageReceived(object sender, AgentMessageReceivedEventArgs args)
        {
            InvokeEventHandler(AgentMessageReceivedEventHandler, args);
            if (!args.Handled) InvokeEventHandler(AgentMessageForNewFormReceivedEventHandler, EventArgs.Empty);
        }
    }
}
