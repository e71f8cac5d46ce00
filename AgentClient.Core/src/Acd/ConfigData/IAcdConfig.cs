/*
 * Groups the ACD configuration sections: guideline, telephony and client features, client
 * permissions and extended agent settings.
 */
using AgentClient.Core.Guideline;

namespace AgentClient.Core.Acd.ConfigData
{
    public interface IAcdConfig
    {
        GuidelineConfiguration GuidelineConfiguration { get; }
        AcdTelephonyFeatures TelephonyFeatures { get;}
        AcdClientFeatures ClientFeatures { get; }
        AcdClientPermissions ClientPermissions { get; }
        AgentExtendedSettings AgentExtendedSettings { get;}
    }
}
