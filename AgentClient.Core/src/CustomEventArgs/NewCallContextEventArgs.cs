using System;
using AgentClient.Core.Dialer.ToGo;

namespace AgentClient.Core.CustomEventArgs
{
    public class NewCallContextEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly NewCallContext newCallContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewCallContextEventArgs" /> class.
        /// </summary>
        /// <param name="newCallContext">The new call context.</param>
        public NewCallContextEventArgs(NewCallContext newCallContext)
        {
            this.newCallContext = newCallContext;
        }

        /// <summary>
        /// Gets the new call context.
        /// </summary>
        /// <value>
        /// The new call context.
        /// </value>
        public NewCallContext NewCallContext
        {
            get
            {
                return this.newCallContext;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
