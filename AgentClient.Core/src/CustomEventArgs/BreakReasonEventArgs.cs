using System;
using AgentClient.Core.Common;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Handles eventargs for break reasons.
    /// </summary>
    public class BreakReasonEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly BreakReason breakReason;

        /// <summary>
        /// Initializes a new instance of the <see cref="BreakReasonEventArgs" /> class.
        /// </summary>
        /// <param name="breakReason">The break reason.</param>
        public BreakReasonEventArgs(BreakReason breakReason)
        {
            this.breakReason = breakReason;
        }

        /// <summary>
        /// Gets the break reason.
        /// </summary>
        /// <value>
        /// The break reason.
        /// </value>
        public BreakReason BreakReason
        {
            get
            {
                return this.breakReason;
            }
        }


        /// <summary>
        /// Gets the break reason code.
        /// </summary>
        /// <value>
        /// The break reason code.
        /// </value>
        public string BreakReasonCode
        {
            get
            {
                // A null break reason gives an empty code rather than a NullReferenceException.
                return this.breakReason != null ? this.breakReason.Code : string.Empty;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
