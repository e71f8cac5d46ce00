namespace AgentClient.Core.Ums
{
    /// <summary>
    /// Which way a chat participant's messages go; the server names a user's side "from" or "to".
    /// </summary>
    public enum ChatDirection
    {
        In,
        Out,
        from = In,
        to = Out
    }
}
