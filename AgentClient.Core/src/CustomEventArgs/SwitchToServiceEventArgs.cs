using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    public class SwitchToServiceEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        private readonly Service service;

        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchToServiceEventArgs" /> class.
        /// </summary>
        /// <param name="service">The service.</param>
        public SwitchToServiceEventArgs(Service service)
        {
            this.service = service;
        }

        /// <summary>
        /// Gets the service.
        /// </summary>
        /// <value>
        /// The service.
        /// </value>
        public Service Service
        {
            get
            {
                return this.service;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
