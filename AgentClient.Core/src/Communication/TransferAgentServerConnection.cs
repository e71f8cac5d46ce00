/*
 * Builds a WsAgentServerConnection for the transfer channel, with or without a proxy address and
 * port. After the base constructor has run, both constructors call SetTransferConnection on the
 * passed TcpAgentServerConnection.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Communication
{
    public class TransferAgentServerConnection : WsAgentServerConnection
    {
        public TransferAgentServerConnection(string name, string url, int port, AgentServerConnectionPriory priory, TcpAgentServerConnection tcpAgentServerConnection)
            : base(name, url, priory, tcpAgentServerConnection)
        {
            tcpAgentServerConnection.SetTransferConnection();
        }
        public TransferAgentServerConnection(string name, string url, int port, AgentServerConnectionPriory priory, TcpAgentServerConnection tcpAgentServerConnection, string proxyAdress, short proxyPort)
            : base(name, url, priory, tcpAgentServerConnection, proxyAdress, proxyPort)
        {
            tcpAgentServerConnection.SetTransferConnection();
        }

        /// <summary>
        /// Lets garbage collection still reach Dispose when the owner never called it.
        /// </summary>
        ~TransferAgentServerConnection()
        {
            Dispose();
        }
    }
}
