/*
 * Wire messages for putting the agent on hold: an incoming request type registered under its
 * message id, and an internal response that carries the agent id and an error code.
 */
namespace AgentClient.Core.API.Messages
{
    [ApiMessage(MessageId = ApiMessageId.ApiPutOnHoldRequest)]    
    public class ApiPutOnHoldRequest : ApiMessage
    {
        /// <summary>
        /// The data string is accepted but never read; only the header is passed to the base class.
        /// </summary>
        public ApiPutOnHoldRequest(ApiHeader header, string data)
            : base(header)
        {
        }
    }

    internal class ApiPutOnHoldResponse : ApiMessageResponse
    {
        internal ApiPutOnHoldResponse(int agentId, ApiErrorCode errorCode)
            : base(ApiMessageId.ApiPutOnHoldResponse, agentId, errorCode)
        {
        }
    }
}
