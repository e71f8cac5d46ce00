// Stand-in for the agent server: the client's views (the rest of the partial class AgentServer in AgentServer.cs).
// The customer's hot keys come from the hotkey lines of calls.txt; each agent's view profiles are the ones its
// clients saved in this run (ViewProfileUpdate), kept apart for its ACD and its dialer session and for its sessions
// as agent and as supervisor, listed in that service's agent config and served on ViewProfileRequest.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.ViewProfiles;

namespace AcdServer
{
    public partial class AgentServer
    {
        /// <summary>The bit of each modifier in the customer's hot key rows, as the client's ShortCutFactory reads them.</summary>
        private static readonly Dictionary<HotKeyModifiers, int> HotKeyBits = new Dictionary<HotKeyModifiers, int>
        {
            { HotKeyModifiers.Alt, 4 }, { HotKeyModifiers.Control, 2 }, { HotKeyModifiers.Shift, 1 },
        };

        /// <summary>
        /// Each agent's profiles and current profile name, for his ACD session (false) and his dialer session (true), each as
        /// agent and as supervisor (both name their default profile after him).
        /// </summary>
        private readonly Dictionary<(Agent, bool, bool), Dictionary<string, string>> viewProfiles = new Dictionary<(Agent, bool, bool), Dictionary<string, string>>();
        private readonly Dictionary<(Agent, bool, bool), string> currentViewProfiles = new Dictionary<(Agent, bool, bool), string>();

        /// <summary>Answers a message of this area; false where it is not one (agent is null before login).</summary>
        private bool HandleViews(Connection connection, Agent agent, PowerMessageId id, string[] fields)
        {
            if (agent == null || (id != PowerMessageId.ViewProfileUpdate && id != PowerMessageId.ViewProfileRequest))
                return false;
            // After the agent id: deleted names, updated profiles (name S3 layout), the current profile's name;
            // a request names the profiles wanted (name S3 type).
            var dialer = this.Desk(agent).Connection == connection;
            var profiles = this.ViewProfilesOf(agent, dialer);
            if (id == PowerMessageId.ViewProfileRequest)
            {
                connection.Send(PowerMessageId.ViewProfileResponse, Items(2, fields[1].Split(S2).Select(p => p.Split(S3)[0]).Where(profiles.ContainsKey)
                    .Select(name => Items(3, name, (int)ProfileTypes.Agent, profiles[name])).Concat(new[] { string.Empty }).ToArray()));
                return true;
            }
            fields[1].Split(S2).ToList().ForEach(name => profiles.Remove(name));
            foreach (var profile in fields[2].Split(S2).Where(p => p.Contains(S3)))
                profiles[profile.Substring(0, profile.IndexOf(S3))] = profile.Substring(profile.IndexOf(S3) + 1);
            this.currentViewProfiles[ViewKey(agent, dialer)] = fields.ElementAtOrDefault(3) ?? string.Empty;
            return true;
        }

        /// <summary>
        /// The view field of an agent config answer (AcdAgentConfigDataResponse field 1, DialerAgentConfigResponse field 0):
        /// the names of the profiles the agent saved at that service, the current one first.
        /// </summary>
        private string ViewsField(Agent agent, bool dialer)
        {
            this.currentViewProfiles.TryGetValue(ViewKey(agent, dialer), out var current);
            return Items(2, Items(3, string.Empty, string.Empty, current), Items(3, this.ViewProfilesOf(agent, dialer).Keys
                .Select(name => Items(4, name, (int)ProfileTypes.Agent)).Concat(new[] { string.Empty }).ToArray()), string.Empty);
        }

        private Dictionary<string, string> ViewProfilesOf(Agent agent, bool dialer)
        {
            if (!this.viewProfiles.TryGetValue(ViewKey(agent, dialer), out var profiles))
                this.viewProfiles[ViewKey(agent, dialer)] = profiles = new Dictionary<string, string>();
            return profiles;
        }

        /// <summary>The key of the agent's profiles at the service given, as he is logged in now (as supervisor or not).</summary>
        private static (Agent, bool, bool) ViewKey(Agent agent, bool dialer) => (agent, dialer, (agent.UserType & UserType.Supervisor) != 0);

        /// <summary>
        /// This area's field of the customer config answer: the hot keys of calls.txt, each
        /// "hotkey key modifiers function scope [call reason id]", e.g. "hotkey F9 Control+Shift AcdReady local".
        /// </summary>
        private void ConfigureViews(string[] customer)
        {
            // Each row: key code, function, modifier bits, whether it works beyond the client's windows, call reason id.
            customer[12] = Items(2, this.CallsData("hotkey").Select(h => Items(3, (int)(Keys)Enum.Parse(typeof(Keys), h[1], true),
                (int)(ShortCutFunction)Enum.Parse(typeof(ShortCutFunction), h[3], true),
                h[2].Split('+').Where(m => m != "-").Sum(m => HotKeyBits[(HotKeyModifiers)Enum.Parse(typeof(HotKeyModifiers), m, true)]),
                h.ElementAtOrDefault(4) == "global" ? 1 : 0, h.ElementAtOrDefault(5) ?? "0"))
                .Concat(new[] { string.Empty }).ToArray());
        }
    }
}
