using System;
using AgentClient.Core.Communication;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Handles the WrapUpByHttpEventArgs
    /// </summary>
    public class WrapUpByHttpEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        private readonly WrapUpByHttpRequest wrapUpByHttpRequest;

        /// <summary>
        /// Initializes a new instance of the <see cref="WrapUpByHttpEventArgs" /> class.
        /// </summary>
        /// <param name="wrapUpByHttpRequest">The wrap up by HTTP request.</param>
        public WrapUpByHttpEventArgs(WrapUpByHttpRequest wrapUpByHttpRequest)
        {
            this.wrapUpByHttpRequest = wrapUpByHttpRequest;
        }

        /// <summary>
        /// Gets the wrap up by HTTP request.
        /// </summary>
        /// <value>
        /// The wrap up by HTTP request.
        /// </value>
        public WrapUpByHttpRequest WrapUpByHttpRequest
        {
            get
            {
                return this.wrapUpByHttpRequest;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
