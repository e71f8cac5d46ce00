namespace AgentClient.App
{
    /// <summary>
    /// Enumeration über die unterschiedlichen System-Typen.
    /// </summary>
    public enum SystemType
    {
        /// <summary>
        /// Where the client runs: local desktop or a remote session.
        /// </summary>
        Desktop,
        RDP,
        Citrix,
        Unknown
    }
}
