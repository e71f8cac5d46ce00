// Stand-in for the agent server: the customer, groups and agents it knows, read from a small file
// shipped beside it (agents.txt), and the state each agent is in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgentClient.Core.Enums;

namespace AcdServer
{
    public class Group
    {
        public int Id;
        public int Channel;
        public string Name;
    }

    public class Agent
    {
        public int Id;
        public string Login;
        public string Password;
        public string Number;
        public List<int> GroupIds = new List<int>();
        public string Name;

        /// <summary>What the client last told about this agent; nothing here is made up.</summary>
        public ExtendedStateValues State = ExtendedStateValues.IdleOffline;
        public string ClientCache = string.Empty;
        public string SessionKey = string.Empty;
        public UserType UserType = UserType.Agent;
        public Connection Connection;
    }

    public class Roster
    {
        public int CustomerId;
        public string CustomerName = string.Empty;
        public readonly List<Group> Groups = new List<Group>();
        public readonly List<Agent> Agents = new List<Agent>();

        /// <summary>
        /// One entry a line: "customer id name", "group id channel name" or
        /// "agent id login password number groupIds name"; '#' starts a comment.
        /// </summary>
        public static Roster Load(string path)
        {
            var roster = new Roster();
            foreach (var line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                var f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                switch (f[0])
                {
                    case "customer":
                        roster.CustomerId = int.Parse(f[1]);
                        roster.CustomerName = string.Join(" ", f.Skip(2));
                        break;
                    case "group":
                        roster.Groups.Add(new Group { Id = int.Parse(f[1]), Channel = int.Parse(f[2]), Name = string.Join(" ", f.Skip(3)) });
                        break;
                    case "agent":
                        var agent = new Agent { Id = int.Parse(f[1]), Login = f[2], Password = f[3], Number = f[4], Name = string.Join(" ", f.Skip(6)) };
                        if (f[5] != "-")
                            agent.GroupIds.AddRange(f[5].Split(',').Select(int.Parse));
                        roster.Agents.Add(agent);
                        break;
                }
            }
            return roster;
        }

        public Agent Find(string login)
        {
            return this.Agents.FirstOrDefault(a => string.Equals(a.Login, login, StringComparison.OrdinalIgnoreCase));
        }

        public Group GroupOf(Agent agent, int channel)
        {
            var groups = this.Groups.Where(g => agent.GroupIds.Contains(g.Id)).ToList();
            return groups.FirstOrDefault(g => g.Channel == channel) ?? groups.FirstOrDefault();
        }
    }
}
