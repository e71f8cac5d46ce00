using System;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Handles ClientInitDataEventArgs
    /// </summary>
    public class ClientInitDataEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        private readonly int customerId;
        private readonly string customerName;
        private readonly int clientDownloadConfigId;
        private readonly Service service;
        private ClientInitData clientInitData;
        private bool handled = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientInitDataEventArgs" /> class.
        /// </summary>
        /// <param name="customerId">The customer identifier.</param>
        /// <param name="customerName">Name of the customer.</param>
        /// <param name="clientDownloadConfigId">The client download configuration identifier.</param>
        /// <param name="service">The service.</param>
        public ClientInitDataEventArgs(int customerId, string customerName, int clientDownloadConfigId, Service service)
        {
            this.customerId = customerId;
            this.service = service;
            this.customerName = customerName;
            this.clientDownloadConfigId = clientDownloadConfigId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientInitDataEventArgs"/> class.
        /// </summary>
        /// <param name="initData">The initData.</param>
        public ClientInitDataEventArgs(ClientInitData initData)
        {
            clientInitData = initData;
        }

        public Service Service
        {
            get { return this.service; }
        }

        public string CustomerName
        {
            get { return this.customerName; }
        }

        public int CustomerId
        {
            get { return this.customerId; }
        }

        /// <summary>
        /// Gets the client download configuration identifier.
        /// </summary>
        /// <value>
        /// The client download configuration identifier.
        /// </value>
        public int ClientDownloadConfigId
        {
            get { return this.clientDownloadConfigId; }
        }

        /// <summary>
        /// Gets the client initialize data.
        /// </summary>
        /// <value>
        /// The client initialize data.
        /// </value>
        public ClientInitData ClientInitData
        {
            get { return this.clientInitData; }
            // Setting this marks the event handled, even when the value set is null; the sender
            // reads Handled afterwards to know whether a handler answered.
            set
            {
                this.clientInitData = value;
                this.handled = true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ClientInitDataEventArgs"/> is handled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if handled; otherwise, <c>false</c>.
        /// </value>
        public bool Handled
        {
            get { return this.handled; }
        }
        #endregion ========== End Constructor ==========
    }
}
