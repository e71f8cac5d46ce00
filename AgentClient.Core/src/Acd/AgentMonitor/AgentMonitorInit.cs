using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.AgentMonitor
{
    /// <summary>
    /// Message "AcdAgentMonitorDataInit"
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.AcdAgentMonitorDataInit)]
    public class AgentMonitorInit : AgentMonitorData
    {
        /// <summary>
        /// Consturctor 
        /// </summary>
        /// <param name="header">Header</param>
        /// <param name="data">Data in clear text</param>
        public AgentMonitorInit(PowerHeader header, string data)
            : base(header, data)
        { }
    }
}
