using System;
using AgentClient.Core.Dialer.Statistic;

namespace AgentClient.Core.CustomEventArgs
{
    public class DialerAgentCallHistoryEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly DialerAgentCallHistory callHistory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DialerAgentCallHistoryEventArgs" /> class.
        /// </summary>
        /// <param name="callHistory">The call history.</param>
        public DialerAgentCallHistoryEventArgs(DialerAgentCallHistory callHistory)
        {
            this.callHistory = callHistory;
        }

        /// <summary>
        ///     Gets CallHistory
        /// </summary>
        public DialerAgentCallHistory CallHistory
        {
            get
            {
                return this.callHistory;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
