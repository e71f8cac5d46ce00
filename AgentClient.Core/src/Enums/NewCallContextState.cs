/*
 * Stages of a new call context, numbered 0 for Show up to 8 for Closed.
 */
namespace AgentClient.Core.Enums;

public enum NewCallContextState
{
    Show,
    Edit,
    Open,
    Preparation,
    Dialing,
    Alerting,
    Connected,
    WrapUp,
    Closed,
}
