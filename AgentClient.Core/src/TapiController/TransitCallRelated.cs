/*
 * Base for transit messages about a call, used in both directions. The incoming constructor reads
 * the transit header from items 1 to 4 of the message data and keeps the rest as TransitData for
 * subclasses to parse. The outgoing constructor takes the header from an ITransitInfo and the
 * agent id from a delegate. Data then writes the agent id and the header, followed by whatever the
 * subclass supplies through TransitDataString.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.TapiController
{
    public abstract class TransitCallRelated : OutgoingMessage, IAcdCallId
    {
        /// <summary>
        /// Set only by the outgoing constructor; Data calls it every time it is read.
        /// </summary>
        private readonly GetId getAgentId;

        private TransitInfo transitInfo;

        public DataItems TransitData { get; private set; }

        public TransitInfo TransitInfo
        {
            get { return transitInfo; }
			private set { transitInfo = value; }
        }

        public override string ToString()
        {
            // A missing header is shown as zeros, matching what Data sends in that case.
            if (TransitInfo == null)
                return string.Format("{0}, ComcernedId={1}, FSM={2}", base.ToString(), 0, 0);
            return string.Format("{0}, ComcernedId={1}, FSM={2}", base.ToString(), TransitInfo.CallId, TransitInfo.Fsm);
        }

        /// <summary>
        /// Subclasses that send extra fields override this; the default adds nothing.
        /// </summary>
        protected virtual string TransitDataString
        {
            get { return string.Empty; }
        }

        protected internal TransitCallRelated(PowerMessageId messageId, GetId getAgentId, ITransitInfo info)
            :base(messageId)
        {
            this.getAgentId = getAgentId;
            transitInfo = info.TransitInfo;
        }

        protected internal TransitCallRelated(PowerHeader header, string data)
            :base(header)
        {
            DataItems items = new DataItems(data);
            // Item 0 is skipped, and items 1 to 4 are the call id, node, pid and FSM.
            TransitInfo = new TransitInfo(items[1].GetInt(), items[2].GetInt(), items[3].GetInt(), items[4].GetInt());
            // Leaves only the fields after the five header items, so subclasses index their own
            // fields from 0.
            TransitData = items.Remove(0, 5);
        }

        public override string Data
        {
            get
            {
                // A null header is sent as four zeros separated by S[1], so the field count stays
                // the same.
                string info = transitInfo != null
                                  ? string.Format("{1}{0}{2}{0}{3}{0}{4}", S[1], transitInfo.CallId, transitInfo.Node, transitInfo.Pid, transitInfo.Fsm)
                                  : string.Format("0{0}0{0}0{0}0", S[1]);
                // The layout is agentId S[1] header S[1] extra. With an empty TransitDataString
                // the data still ends with a trailing separator.
                return string.Format("{1}{0}{2}{0}{3}", S[1], getAgentId().ToString("d"), info, TransitDataString);
            }
        }

        /// <summary>
        /// Gives 0 when there is no header, so callers can use the id without checking for null.
        /// </summary>
        int IAcdCallId.Id { get { return transitInfo != null ? transitInfo.CallId : 0; } }
    }
}
