using System;
using System.Net;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Read-only snapshot; handlers cannot change the reported state or endpoint.
    /// </summary>
    public class ConnectionStateEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly ConnectionState currentState;
        private readonly string name;
        private readonly IPAddress ipAddress;
        private readonly int port;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionStateEventArgs"/> class.
        /// </summary>
        /// <param name="currentState">State of the connection.</param>
        /// <param name="name">The connection name.</param>
        /// <param name="ipAddress">The AgentClient IP.</param>
        /// <param name="port">The port.</param>
        public ConnectionStateEventArgs(ConnectionState currentState, string name, IPAddress ipAddress, int port)
        {
            this.currentState = currentState;
            this.port = port;
            this.ipAddress = ipAddress;
            this.name = name;
        }

        /// <summary>
        /// Gets the connection state.
        /// </summary>
        /// <value>
        /// The current connection state.
        /// </value>
        public ConnectionState CurrentState
        {
            get { return this.currentState; }
        }

        /// <summary>
        /// Gets the connection name.
        /// </summary>
        /// <value>
        /// The connection name.
        /// </value>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets the IP.
        /// </summary>
        /// <value>
        /// The ip.
        /// </value>
        public IPAddress IpAddress
        {
            get { return this.ipAddress; }
        }

        /// <summary>
        /// Gets the port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        public int Port
        {
            get { return this.port; }
        }
        #endregion ========== End Constructor ==========
    }
}
