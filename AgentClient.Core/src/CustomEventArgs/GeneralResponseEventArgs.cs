using System;
using AgentClient.Core.Communication;

namespace AgentClient.Core.CustomEventArgs
{
    public class GeneralResponseEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly GeneralResponse generalResponse;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralResponseEventArgs" /> class.
        /// </summary>
        /// <param name="generalResponse">The general response.</param>
        public GeneralResponseEventArgs(GeneralResponse generalResponse)
        {
            this.generalResponse = generalResponse;
        }

        /// <summary>
        /// Gets the general response.
        /// </summary>
        /// <value>
        /// The general response.
        /// </value>
        public GeneralResponse GeneralResponse
        {
            get
            {
                return this.generalResponse;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
