using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.AgentMonitor
{
    /// <summary>
    /// Message "AcdAgentMonitorDataUpdate"
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.AcdAgentMonitorDataUpdate)]
    public class AgentMonitorUpdate : AgentMonitorData
    {
        /// <summary>
        /// Consturctor 
        /// </summary>
        /// <param name="header">Header</param>
        /// <param name="data">Data in clear text</param>
        public AgentMonitorUpdate(PowerHeader header, string data)
            : base(header, data)
        { }
    }
}
