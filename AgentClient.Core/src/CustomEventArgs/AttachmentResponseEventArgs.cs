using System;
using AgentClient.Core.Dialer;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Handels the incoming AttachmentResponse
    /// </summary>
    public class AttachmentResponseEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        private readonly AttachmentResponse attachmentResponse;

        /// <summary>
        /// Initializes a new instance of the <see cref="AttachmentResponseEventArgs" /> class.
        /// </summary>
        /// <param name="attachmentResponse">The attachment response.</param>
        public AttachmentResponseEventArgs(AttachmentResponse attachmentResponse)
        {
            this.attachmentResponse = attachmentResponse;
        }

        /// <summary>
        /// Gets the attachment response.
        /// </summary>
        /// <value>
        /// The attachment response.
        /// </value>
        public AttachmentResponse AttachmentResponse
        {
            get
            {
                return this.attachmentResponse;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
