/*
 * Wire messages for setting the agent ready: an incoming request bound to its message id, and a
 * response reporting the agent id and an error code.
 */
namespace AgentClient.Core.API.Messages
{
    [ApiMessage(MessageId = ApiMessageId.ApiReadyRequest)]
    public class ApiReadyRequest : ApiMessage
    {
        /// <summary>
        /// The data argument is ignored; the request carries nothing beyond its header.
        /// </summary>
        public ApiReadyRequest(ApiHeader header, string data)
            : base(header)
        {
        }
    }
    
    internal class ApiReadyResponse : ApiMessageResponse
    {
        internal ApiReadyResponse(int agentId, ApiErrorCode errorCode)
            : base(ApiMessageId.ApiReadyResponse, agentId, errorCode)
        {
        }
    }
}
