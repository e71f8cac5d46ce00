using System;
using AgentClient.Core.Dialer.ToGo;

namespace AgentClient.Core.CustomEventArgs
{
    public class NewCallHistoryEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly NewCallHistory history;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewCallHistoryEventArgs" /> class.
        /// </summary>
        /// <param name="history">The history.</param>
        public NewCallHistoryEventArgs(NewCallHistory history)
        {
            this.history = history;
        }

        /// <summary>
        /// Gets the history.
        /// </summary>
        /// <value>
        /// The history.
        /// </value>
        public NewCallHistory History
        {
            get
            {
                return this.history;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
