using AgentClient.Core.Enums;

namespace AgentClient.Core.Communication
{
    /// <summary>
    /// Base of the requests that log a client in. LiveConnection sends it once the link is
    /// initialised and switches its mode to Reconnect for an automatic re-login.
    /// </summary>
    public abstract class LoginRequestMessage : RequestMessage
    {
        protected LoginRequestMessage(PowerMessageId messageId)
            : base(messageId)
        {
        }

        /// <summary>
        /// Whether the login comes from the user or from an automatic reconnect.
        /// </summary>
        public abstract LoginMode Mode { get; set; }

        /// <summary>
        /// Tells the request whether it goes out over the WebSocket transport.
        /// </summary>
        public abstract bool UseWs { set; }
    }
}
