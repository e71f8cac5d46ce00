namespace AgentClient.Core.Common
{
    /// <summary>
    /// Passes a report from the scripting interface to the agent server.
    /// </summary>
    public interface IRamsesWhisper
    {
        void SendRamsesReport(string description);
    }
}
