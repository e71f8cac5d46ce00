/*
 * The outgoing request asks for REST service settings by agent id and config id. The incoming
 * response carries two fields, the REST service URL and a chat URL. The REST URL is normalized to
 * end in the API version segment.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd
{
    public class RestServiceRequest : OutgoingMessage
    {
        #region Constructor, Destructor, Deconstructor

        private readonly int getAgentId;
        private readonly int configId;

        public RestServiceRequest(int getAgentId, int configId) : base(PowerMessageId.RestServiceRequest)
        {
            this.getAgentId = getAgentId;
            this.configId = configId;
        }

        /// <summary>
        /// The payload is the converted agent id, S[1], and then the raw config id.
        /// </summary>
        public override string Data => Convert(getAgentId) + S[1] + configId;

        #endregion
    }

    [PowerMessage(MessageId = PowerMessageId.RestServiceResponse)]
    public class RestServiceResponse : PowerMessage
    {
        /// <summary>
        /// Public, static and writable, so a change affects every response parsed afterwards.
        /// </summary>
        public static string RestApiVersion = "v161206";
        public RestServiceResponse(PowerHeader header, string data) : base(header)
        {
            DataItems parameters = new DataItems(data, 0);
            string restServiceUrl = parameters[0].GetString();
            string expected = RestApiVersion+"/";
            // Example: "x/api" becomes "x/api/" and then "x/api/v161206/". Both "x/v161206" and
            // "x/v161206/" end as "x/v161206/" with no second version segment.
            if (!restServiceUrl.EndsWith("/"))
            {
                restServiceUrl += "/";
            }
            if (!restServiceUrl.EndsWith(expected))
            {
                restServiceUrl += expected;
            }
            RestServiceUrl = restServiceUrl;

            // The chat URL is stored exactly as received.
            string chatUrl = parameters[1].GetString();
            ChatUrl = chatUrl;
        }

        public string RestServiceUrl { get; }
        public string ChatUrl { get; }
    }
}
