namespace AgentClient.CrossCutting.Enum
{
    /// <summary>
    /// Named by an alias in the call control; none of its values is used yet.
    /// </summary>
    public enum DiscposerEnum
    {
    }
}
