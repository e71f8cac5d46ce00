/*
 * Agent identity and phone number state: name, id, outdial flag, and the current agent number with
 * an optional extension. It also has ChangeAgentNumber returning an AgentNumber, the monitoring
 * mode, and the blending partner's availability and login. The partner login is confirmed through
 * BlendingPartnerLoginConfirmed.
 */
using System;
using AgentClient.Core.Annotations;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Common
{
    public interface IAgentInfo
    {
        event EventHandler BlendingPartnerLoginConfirmed;
        
        string Name { get; }
        bool OutDial { get; }
        void SetAgentNumberExtension(string extension);

        [UsedImplicitly]
        bool IsAgentNumberExtensionRequired { get; }

        bool AlternateNumberActive { get; }

        AgentNumber CurrentAgentNumber { get; }

        string SuggestionNumberExtension { get; }

        [UsedImplicitly]
        MonitoringMode MonitoringMode { get; }

        [UsedImplicitly]
        bool IsTapiOrSnomAgent { get; }

        int AgentId { get; }
        AgentNumber ChangeAgentNumber();
        void InvokeCompleteNumberChanged();
        bool BlendingPartnerAvailable { get; }
        bool BlendingPartnerLoggedIn { get; set; }
    }
}
