/*
 * Wraps one dialer agent result statistic for event handlers, giving both the whole object and its
 * list of result items.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Dialer.Statistic;

namespace AgentClient.Core.CustomEventArgs
{
    public class AgentResultStatisticEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly DialerAgentResultStatistic resultStatistic;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentResultStatisticEventArgs" /> class.
        /// </summary>
        /// <param name="resultStatistic">The result statistic.</param>
        public AgentResultStatisticEventArgs(DialerAgentResultStatistic resultStatistic)
        {
            // The reference is kept as given, with no null check.
            this.resultStatistic = resultStatistic;
        }

        /// <summary>
        ///     Gets ResultStatistic
        /// </summary>
        public DialerAgentResultStatistic ResultStatistic
        {
            get
            {
                return this.resultStatistic;
            }
        }

        /// <summary>
        ///     Gets List<AgentResultStatisticItem>
        /// </summary>
        public List<AgentResultStatisticItem> AgentResultStatisticItems
        {
            // Reads the list through the held statistic on every access, so it shows that object's
            // current list, and a null statistic throws only when this property is read, not at
            // construction.
            get
            {
                return this.resultStatistic.AgentResultStatisticItems;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
