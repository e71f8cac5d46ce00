using System;

namespace AgentClient.Core.CustomEventArgs
{
    using AgentClient.Core.Acd.CallControl;

    /// <summary>
    /// Handles the JunkCallEventArgs
    /// </summary>
    public class JunkCallEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        /// <summary>
        /// Gets the call.
        /// </summary>
        /// <value>
        /// The call.
        /// </value>
        public InboundCall Call
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the comment.
        /// </summary>
        /// <value>
        /// The comment.
        /// </value>
        public string Comment
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="JunkCallEventArgs" /> is permanent.
        /// </summary>
        /// <value>
        ///   <c>true</c> if permanent; otherwise, <c>false</c>.
        /// </value>
        public bool Permanent
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JunkCallEventArgs" /> class.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="comment">The comment.</param>
        /// <param name="permanent">if set to <c>true</c> [permanent].</param>
        public JunkCallEventArgs(InboundCall call, string comment, bool permanent)
        {
            // All three values are fixed here; the private setters stop handlers from changing
            // them.
            this.Call = call;
            this.Comment = comment;
            this.Permanent = permanent;
        }
        #endregion ========== End Constructor ==========
    }
}
