/*
 * Wire messages that open API communication: an incoming request bound to its message id, and an
 * internal response reporting an agent id and an error code.
 */
namespace AgentClient.Core.API.Messages
{
    [ApiMessage(MessageId = ApiMessageId.StartApiCommunicationRequest)]
    public class StartApiCommunicationRequest : ApiMessage
    {
        /// <summary>
        /// The data string is discarded; only the header reaches the base class.
        /// </summary>
        public StartApiCommunicationRequest(ApiHeader header, string data)
            : base(header)
        {
        }
    }

    // _StartApiCommunication Request/Response_
    internal class StartApiCommunicationResponse : ApiMessageResponse
    {
        internal StartApiCommunicationResponse(int agentId, ApiErrorCode errorCode)
            : base(ApiMessageId.StartApiCommunicationResponse, agentId, errorCode)
        {
        }
    }
}
