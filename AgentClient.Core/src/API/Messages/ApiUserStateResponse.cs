/*
 * An outgoing message that reports which state changes the agent may make now. The constructor
 * turns plain booleans into protocol flag values, and `Data` joins the agent id and the flags into
 * one pipe-separated payload.
 */
namespace AgentClient.Core.API.Messages
{
    // _Antwort beim  Agentenstaus wechselt_
    // AvailableAgentStatesResponse ist eine antwort auf ein Changed -> kein Respone
    internal class ApiUserStateResponse : ApiMessage
    {
        private readonly ApiBoolValues ableToLoginAcd;
        private readonly ApiBoolValues ableToLogoutAcd;
        private readonly ApiBoolValues ableToSetReady;
        private readonly ApiBoolValues ableToSetPause;
        private readonly ApiBoolValues ableToSetProductivePause;
        private readonly int agentId;

        /// <summary>
        /// Sent under the AvailableAgentStatesResponse id. There is no separate parameter for
        /// productive pause.
        /// </summary>
        internal ApiUserStateResponse(int agentId, bool ableToLoginAcd, bool ableToLogoutAcd, bool ableToSetReady, bool ableToSetPause)
            : base(ApiMessageId.AvailableAgentStatesResponse)
        {
            this.agentId = agentId;
            this.ableToLoginAcd = ableToLoginAcd ? ApiBoolValues.True : ApiBoolValues.False;
            this.ableToLogoutAcd = ableToLogoutAcd ? ApiBoolValues.True : ApiBoolValues.False;
            this.ableToSetReady = ableToSetReady ? ApiBoolValues.True : ApiBoolValues.False;
            this.ableToSetPause = ableToSetPause ? ApiBoolValues.True : ApiBoolValues.False;
            // Productive pause always takes the same flag as pause, so the last two payload fields
            // always match.
            ableToSetProductivePause = this.ableToSetPause;

        }

        internal override string Data
        {
            get
            {
                // Six fields in fixed order: agent id, login ACD, logout ACD, ready, pause and
                // productive pause. For example, agentId 7 with only ready allowed gives
                // Convert(7), then the False, False, True, False, False flags, each converted and
                // separated by "|".
                return Convert(agentId) + "|" +
                    Convert(ableToLoginAcd) + "|" +
                    Convert(ableToLogoutAcd) + "|" +
                    Convert(ableToSetReady) + "|" +
                    Convert(ableToSetPause) + "|" +
                    Convert(ableToSetProductivePause);
            }
        }
    }
}
