/*
 * Contract for a connection to the agent server, either TCP-based or WebSocket-based, with
 * UseWsConnection telling which. StartConnect reports success as a bool. Send transmits an
 * OutgoingMessage together with a session key. Incoming data surfaces through Received or
 * JsonMessageReceived, while ReceivedFailed, WsConnectionClose and ProxyAuthenticationRequired
 * signal problems. The Attempts and Connects counters are settable, and PingTimer exposes a
 * System.Timers timer.
 */
using System;
using System.Net;
using System.Timers;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Communication
{
    public interface IAgentServerConnection
    {
        event EventHandler<JsonMessageArgs> JsonMessageReceived;
        event EventHandler ReceivedFailed;
        event EventHandler WsConnectionClose;
        event EventHandler<IntegerStringEventArgs> Received;
        event EventHandler<ProxyAuthenticationEventArgs> ProxyAuthenticationRequired;
        Timer PingTimer { get; }


        bool Connected { get; }

        int Attempts { get; set; }

        int Connects { get; set; }

        bool StartConnect();


        string Name { get; set; }

        IPAddress IpAddress { get; set; }

        string Url { get; }

        AgentServerConnectionPriory Priory { get; }

        TcpAgentServerConnection TcpConnectionClone { get; }

        int Port { get; set; }

        byte[] Buffer { get; set; }

        IAgentServerConnection CurrentServerConection { get; }

        bool UseWsConnection { get; } 

        void Send(OutgoingMessage message, string sessionKey);
        
        void Close();
        
        void Dispose();

        bool LoginSuccess { get; set; }

        string Info { get; }
    }
}
