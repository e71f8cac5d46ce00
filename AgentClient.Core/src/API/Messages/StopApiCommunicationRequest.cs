/*
 * Wire messages that end API communication: an incoming request bound to its message id, and an
 * internal response reporting an agent id and an error code.
 */
namespace AgentClient.Core.API.Messages
{
    [ApiMessage(MessageId = ApiMessageId.StopApiCommunicationRequest)]
    public class StopApiCommunicationRequest : ApiMessage
    {
        /// <summary>
        /// The data argument is not read; the request holds only its header.
        /// </summary>
        public StopApiCommunicationRequest(ApiHeader header, string data)
            : base(header)
        {
        }
    }

    // _StopApiCommunication Request/Response_
    internal class StopApiCommunicationResponse : ApiMessageResponse
    {
        internal StopApiCommunicationResponse(int agentId, ApiErrorCode errorCode)
            : base(ApiMessageId.StopApiCommunicationResponse, agentId, errorCode)
        {
        }
    }
}
