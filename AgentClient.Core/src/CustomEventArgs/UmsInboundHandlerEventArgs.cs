using System;
using AgentClient.Core.Acd.GroupData;

namespace AgentClient.Core.CustomEventArgs
{
    using AgentClient.Core.Acd.Ums;

    /// <summary>
    /// Handles the UmsInboundHandlerEventArgs
    /// </summary>
    public class UmsInboundHandlerEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly UmsInboundMessage message;
        private readonly AcdGroup group;

        /// <summary>
        /// Initializes a new instance of the <see cref="UmsInboundHandlerEventArgs" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="group">The group.</param>
        public UmsInboundHandlerEventArgs(UmsInboundMessage message, AcdGroup group)
        {
            this.message = message;
            this.group = group;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public UmsInboundMessage Message
        {
            get
            {
                return this.message;
            }
        }

        /// <summary>
        /// Gets the group.
        /// </summary>
        /// <value>
        /// The group.
        /// </value>
        public AcdGroup Group
        {
            get
            {
                return this.group;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
