/*
 * Factory methods that each return a new ViewProfile carrying a fixed preset layout string as its
 * Data; because the ViewProfile constructor inspects that string, a preset whose root is
 * DockPanels yields a tabbed profile. Only the ACD variant requires an explicit profile type.
 */
using AgentClient.CrossCutting.Logger;
using SystemHelper = AgentClient.CrossCutting.Helper.SystemHelper;

namespace AgentClient.Core.ViewProfiles
{
    public static partial class DefaultProfile
    {
        public static ViewProfile CreateDefaultAcdProfile(string name, ProfileTypes profileType)
        {
            return new ViewProfile(name, profileType, DefaultAcdDockPanelConfig);
        }

        public static ViewProfile CreateDefaultDialerProfile(string name, ProfileTypes profileType = ProfileTypes.Agent)
        {
            return new ViewProfile(name, profileType, DefaultDialerPanelConfig);
        }

        public static ViewProfile CreateDefaultSupervisorProfile(string name, ProfileTypes profileType = ProfileTypes.Agent)
        {
            return new ViewProfile(name, profileType, DefaultSupervisorPanelConfig);
        }
     }
}
