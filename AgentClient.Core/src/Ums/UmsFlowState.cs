namespace AgentClient.Core.Ums
{
    /// <summary>
    /// The state number the server gives a routing step of a transaction's audit trail.
    /// </summary>
    public enum UmsFlowState
    {
    }
}
