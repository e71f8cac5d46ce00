/*
 * Builds an agent's EditToGoRequest command from a NewCallEditRequestData; the base Command gets
 * the id, agent and callback, and this class supplies only the parameter text.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using System;

namespace AgentClient.Core.Dialer.ToGo {
    public class NewCallEditRequest : Command {
        private readonly NewCallEditRequestData requestData;

        public NewCallEditRequest(GetId agentId, NewCallEditRequestData requestData, AsyncCallback callback)
            : base(PowerMessageId.EditToGoRequest, agentId, callback) {
            this.requestData = requestData;
        }

        /// <summary>
        /// Five fields go out in this fixed order with PowerMessage.S[1] between each; PhoneNumber
        /// is written raw and Service as its decimal enum value, so reordering changes the sent
        /// text.
        /// </summary>
        protected override string CommandParameter {
            get {
                return string.Concat(OutgoingMessage.Convert(requestData.ToGoId), PowerMessage.S[1],
                                     OutgoingMessage.Convert(requestData.Editable), PowerMessage.S[1],
                                     OutgoingMessage.Convert(requestData.CampaignId), PowerMessage.S[1],
                                     requestData.PhoneNumber, PowerMessage.S[1],
                                     requestData.Service.ToString("d"));
            }
        }
    }
}
