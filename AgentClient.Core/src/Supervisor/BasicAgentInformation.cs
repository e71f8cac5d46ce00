using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor
{
    /// <summary>
    /// Who an agent or supervisor is for chat and monitoring: id, name, the service they work in
    /// and how they are logged in.
    /// </summary>
    public class BasicAgentInformation
    {
        public BasicAgentInformation(int agentId, string name, Service service, UserType userType)
        {
            AgentId = agentId;
            Name = name;
            Service = service;
            UserType = userType;
        }

        public int AgentId { get; private set; }

        public string Name { get; private set; }

        public Service Service { get; private set; }

        public UserType UserType { get; private set; }
    }
}
