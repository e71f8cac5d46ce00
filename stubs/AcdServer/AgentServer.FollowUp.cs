// Stand-in for the agent server: Wiedervorlage (follow-up) of e-mails, deferred chats (Zurückstellen) and the groups'
// follow-up, chat defer and LiveSupport chat settings (the rest of the partial class AgentServer in AgentServer.cs).
// The settings come from the followup, chatdefer and chatentrance lines of ums.txt; a follow-up takes the item from its
// agent and offers it again, once its time has come, to the agent or group the request named.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AcdServer
{
    public partial class AgentServer
    {
        /// <summary>The items set aside for a follow-up, each with the timer that offers it again.</summary>
        private readonly Dictionary<UmsItem, Timer> followUps = new Dictionary<UmsItem, Timer>();

        /// <summary>A group's setting of a followup, chatdefer or chatentrance line of ums.txt, else empty.</summary>
        private string GroupSetting(string kind, Group group) => this.UmsLine(kind, group.Id)?[2] ?? string.Empty;

        /// <summary>Group config fields 17 (chat entrance of LiveSupport > Chat), 18 (longest follow-up, seconds) and 21 (chats may be deferred).</summary>
        private void ConfigureGroupFollowUp(List<string> group, Group data)
        {
            Put(group, 17, this.GroupSetting("chatentrance", data));
            Put(group, 18, this.GroupSetting("followup", data));
            Put(group, 21, this.GroupSetting("chatdefer", data));
        }

        /// <summary>
        /// AcdFollowUpRequest (message, preferred agent, destination group, seconds) and AcdClientCommUmsSetSleepingResubmissionRequest
        /// (the chat's transaction) for the agent's open item; each answered with the item and 1 where it was set aside, else 0.
        /// </summary>
        private void SetAside(Connection connection, UmsItem item, PowerMessageId id, string parameter, string[] fields)
        {
            if (id == PowerMessageId.AcdClientCommUmsSetSleepingResubmissionRequest)
            {
                var deferred = item != null && item.Chat && item.Uuid == parameter && item.State == UmsStateValues.ProcessingUms && this.GroupSetting("chatdefer", item.Group) == "1";
                connection.Send(PowerMessageId.AcdClientCommUmsSetSleepingResubmissionResponse, (item?.Id ?? 0).ToString() + S1 + (deferred ? 1 : 0));
                if (!deferred)
                    return;
                // Set aside until its customer writes again, which no one does here.
                Console.WriteLine("{0} deferred chat {1}", item.Agent.Login, item.Id);
                this.SetUmsState(item, item.Id.ToString(), UmsStateValues.Idle);
                return;
            }

            int.TryParse(fields.ElementAtOrDefault(1), out var agentId);
            int.TryParse(fields.ElementAtOrDefault(2), out var groupId);
            var seconds = int.TryParse(fields.ElementAtOrDefault(3), out var s) ? s : -1;
            int.TryParse(item == null ? null : this.GroupSetting("followup", item.Group), out var longest);
            var taken = item != null && item.Id.ToString() == parameter && seconds >= 0 && seconds <= longest;
            connection.Send(PowerMessageId.AcdFollowUpResponse, parameter + S1 + (taken ? 1 : 0));
            if (!taken)
                return;
            this.SetUmsState(item, parameter, UmsStateValues.Idle);
            var to = this.roster.Agents.FirstOrDefault(a => a.Id == agentId);
            item.Group = this.roster.Groups.FirstOrDefault(g => g.Id == groupId) ?? item.Group;
            Console.WriteLine("{0}'s {1} {2} follows up in {3} s at {4}", item.Agent.Login, item.Chat ? "chat" : "e-mail", item.Id, seconds, to?.Login ?? "group " + item.Group.Name);
            this.followUps[item] = new Timer(_ => this.FollowUpDue(item, to), null, seconds * 1000, 1000);
        }

        /// <summary>Offers a follow-up whose time has come to its agent, else to an agent of its group, once one is free with no item open.</summary>
        private void FollowUpDue(UmsItem item, Agent to)
        {
            lock (this)
            {
                var agent = this.roster.Agents.FirstOrDefault(a => (to == null ? a.GroupIds.Contains(item.Group.Id) : a == to) && this.FreeForUms(a));
                if (agent == null || !this.followUps.TryGetValue(item, out var timer))
                    return;
                timer.Dispose();
                this.followUps.Remove(item);
                item.Agent = agent;
                this.OfferUms(item);
                Console.WriteLine("{0} {1} offered again to {2} (follow-up)", item.Chat ? "chat" : "e-mail", item.Id, agent.Login);
            }
        }

        private void StopFollowUps()
        {
            lock (this)
                this.followUps.Values.ToList().ForEach(t => t.Dispose());
        }
    }
}
