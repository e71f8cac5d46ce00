/*
 * Asks the server to create a UMS data set in a group from import data, using the group id and the
 * data as the two parameter fields.
 */
using System;

using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    public class CreateUmsDataSetRequest : AcdCommand
    {
        private readonly int groupId;
        private readonly string msgImportData;

        public CreateUmsDataSetRequest(GetId agentId, int groupId, string msgImportData)
            : base(PowerMessageId.CreateUmsDataSetRequest, agentId)
        {
            this.groupId = groupId;
            this.msgImportData = msgImportData;
        }

        protected override string CommandParameter
        {
            get
            {
                // The group id is converted and followed by S[1]; the import data is appended
                // without Convert, exactly as it was passed.
                string param = OutgoingMessage.Convert(this.groupId) + PowerMessage.S[1].ToString() +
                               this.msgImportData;
                return param;
            }
        }
    }
}
