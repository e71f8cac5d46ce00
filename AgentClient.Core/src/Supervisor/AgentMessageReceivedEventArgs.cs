using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor;

/// <summary>
/// Signatures for supervisor chat, monitoring requests and agent messages.
/// </summary>
public delegate void OpenNewC2CChatWindowEvent(object sender, CustomEventArgs.C2CChatEventArgs args);

public delegate void MonitoringRequestReceivedEvent(object sender, CustomEventArgs.BoolEventArgs args);

//old Supervisor
public delegate void AgentMessageReceivedEventhandler(object sender, AgentMessageReceivedEventArgs e);

/// <summary>
/// A message for the agent arrived; a form that shows it sets Handled.
/// </summary>
public class AgentMessageReceivedEventArgs : System.EventArgs
{
    public bool Handled { get; set; }
}
