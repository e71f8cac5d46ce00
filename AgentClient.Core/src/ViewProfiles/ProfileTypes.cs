namespace AgentClient.Core.ViewProfiles
{
    /// <summary>
    /// Whose view profile it is; the server sends the number. An agent's own profiles are type 3.
    /// </summary>
    public enum ProfileTypes
    {
        Phone = 0,
        Factory = 1,
        Customer = 2,
        Agent = 3
    }
}
