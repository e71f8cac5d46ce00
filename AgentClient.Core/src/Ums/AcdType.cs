namespace AgentClient.Core.Ums
{
    /// <summary>
    /// What a routing step of a transaction's audit trail stands on: the entry, a group or an agent.
    /// </summary>
    public enum AcdType
    {
        ART_Eingang = 0,
        ART_GRUPPE = 1,
        ART_AGENT = 2
    }
}
