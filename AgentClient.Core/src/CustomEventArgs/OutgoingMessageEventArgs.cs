using System;
using AgentClient.Core.Communication;

namespace AgentClient.Core.CustomEventArgs
{
    public class OutgoingMessageEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly OutgoingMessage message;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutgoingMessageEventArgs" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public OutgoingMessageEventArgs(OutgoingMessage message)
        {
            this.message = message;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public OutgoingMessage Message
        {
            get
            {
                return this.message;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
