using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.Core;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Hosts the monitored agent's name, state and campaign or group in a tool strip and hands
    /// the supervisor's updates on to that display.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    internal class SupervisorMonitoredAgentToolStripItem : ToolStripControlHostEx
    {
        private readonly AgentStatusInformationForMonitoring agentStatusInformationForMonitoring;

        internal SupervisorMonitoredAgentToolStripItem()
            : base(new AgentStatusInformationForMonitoring())
        {
            agentStatusInformationForMonitoring = (AgentStatusInformationForMonitoring) Control;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal AgentStatusInformationForMonitoring AgentStatusInformationForMonitoring
        {
            get { return agentStatusInformationForMonitoring; }
        }

        internal void InitializeLabelValues(BasicAgentInformation basicAgentInformation, AgentStateChangedEventArgs e)
        {
            agentStatusInformationForMonitoring.InitializeLabelValues(basicAgentInformation, e);
        }

        internal void ChangeAgentImage(SupervisorAgentConnectionChangedEventArgs e)
        {
            agentStatusInformationForMonitoring.ChangeAgentImage(e);
        }

        internal void ChangeCallCampaignOrGroup(Service service, string campaignOrGroupName)
        {
            agentStatusInformationForMonitoring.ChangeCallCampaignOrGroup(service, campaignOrGroupName);
        }

        internal void SetCampaignOrGroup(Service service)
        {
            agentStatusInformationForMonitoring.SetCampaignOrGroup(service);
        }
    }
}
