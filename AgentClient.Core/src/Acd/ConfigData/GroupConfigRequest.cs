/*
 * Requests configuration data for one group and sends the group id as the command parameter.
 */
namespace AgentClient.Core.Acd.ConfigData
{
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;

    public class GroupConfigRequest : Command
    {
        private readonly int groupId;

        public GroupConfigRequest(GetId agentId, int groupId) : base(PowerMessageId.AcdGroupConfigDataRequest, agentId)
        {
            this.groupId = groupId;
        }

        protected override string CommandParameter
        {
            get {
                // The "d" format writes the plain decimal id, so 42 becomes "42" and -5 becomes
                // "-5".
                return this.groupId.ToString("d");
            }
        }
    }
}
