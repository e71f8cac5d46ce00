/*
 * Filter choices for a call list: all, missed, inbound or outbound.
 */
namespace AgentClient.App.Controls
{
    internal enum CallViewSelection
    {
        All,
        Missed,
        Inbound,
        Outbound
    }
}
