/*
 * Wire messages for transferring a call: an incoming request registered by message id, and an
 * internal response built from an agent id and an error code for that id.
 */
namespace AgentClient.Core.API.Messages
{
    [ApiMessage(MessageId = ApiMessageId.ApiTransferCallRequest)]
    public class ApiTransferCallRequest : ApiMessage
    {
        /// <summary>
        /// The data string is not parsed, so the request holds only its header.
        /// </summary>
        public ApiTransferCallRequest(ApiHeader header, string data)
            : base(header)
        {
        }
    }

    // _TransferCall Request/Response_
    internal class ApiTransferCallResponse : ApiMessageResponse
    {
        internal ApiTransferCallResponse(int agentId, ApiErrorCode errorCode)
            : base(ApiMessageId.ApiTransferCallResponse, agentId, errorCode)
        {
        }
    }
}
