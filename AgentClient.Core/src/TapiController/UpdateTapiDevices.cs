/*
 * Builds the outgoing message that gives the server, after the agent id, one segment per line
 * found in a Tapi object. The agent id getter and the Tapi instance are stored at construction and
 * read only when Data is requested, so the text reflects the lines present at that moment. The
 * optional callback is wrapped in an AsyncResultHandshake for the base message.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.TapiCore;
using AgentClient.Core.Properties;

namespace AgentClient.Core.TapiController
{
    /// <summary>
    /// Sends the server the capabilities of every local TAPI line.
    /// </summary>
    public class UpdateTapiDevices : OutgoingMessage
    {
        /// <summary>
        /// This getter is invoked on every Data read, so the id is fetched fresh each time rather
        /// than fixed when the message was created.
        /// </summary>
        private readonly GetId getAgentId;
        private readonly Tapi tapi;

        /// <summary>
        /// getAgentId must not be null, because Data calls it without a check.
        /// </summary>
        internal UpdateTapiDevices(GetId getAgentId, Tapi tapi, System.AsyncCallback callback = null)
            : base(PowerMessageId.ControllerUpdateTapiDevices, new AsyncResultHandshake(callback))
        {
            this.getAgentId = getAgentId;
            this.tapi = tapi;
        }

        /// <summary>
        /// Seventeen line fields in fixed order; the server reads them by position, so order must
        /// not change.
        /// </summary>
        private static string JoinLineInfo(TapiLine line, char separator)
        {
            // Format indices start at 1 because index 0 is the separator written between fields,
            // so seventeen values make sixteen separators. The flag fields are written as decimal
            // numbers through "D".
            string info = string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}{0}{10}{0}{11}{0}{12}{0}{13}{0}{14}{0}{15}{0}{16}{0}{17}",
                                        separator, line.Name,
                                        line.PermanentLineId,
                                        line.ProviderInfo,
                                        line.BearerModes.ToString("D"),
                                        line.LineFeatures.ToString("D"),
                                        line.AddressFeatures.ToString("D"),
                                        line.CallFeatures.ToString("D"),
                                        line.CallFeatures2.ToString("D"),
                                        line.AddrCapFlags.ToString("D"),
                                        line.TransferModes.ToString("D"),
                                        line.ParkModes.ToString("D"),
                                        line.MaxActiveCalls,
                                        line.MaxOnHoldCalls,
                                        line.MaxOnHoldPendingCalls,
                                        line.MaxConference,
                                        line.MaxTransConf,
                                        line.DialableAddress);
            return info;
        }

        public override string Data
        {
            get
            {
                MessageStringBuilder builder = new MessageStringBuilder();
                // Agent id goes after S[1]; each line then gets a leading S[2] (Pre type), with
                // its fields split by S[3].
                builder.ChangeSeparator(S[1]).Append(getAgentId()).ChangeSeparator(S[2]).ChangeSeparatorType(SeparatorType.Pre);
                // Lines are emitted in the Tapi object's enumeration order, one segment each.
                foreach (TapiLine line in tapi)
                {
                    builder.Append(JoinLineInfo(line, S[3]));
                }
                return builder.ToString();
            }
        }
    }
}
