/*
 * Abstracts a websocket connection behind events for open, close, error, incoming JSON messages
 * and proxy authentication, with Start, Close and Send for text data and a settable
 * NetworkCredential.
 */
using System;
using System.Net;

using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Communication.WebSocketType
{
    public interface IWebSocket
    {
        event EventHandler OnOpen;
        event EventHandler OnClose;
        event EventHandler OnError;
        event EventHandler<JsonMessageArgs> OnMessage;
        event EventHandler<ProxyAuthenticationEventArgs> ProxyAuthenticationRequired;
        
        bool IsOpen { get;  }
        NetworkCredential Credential { get; set; }
        void Start();
        void Close();
        void Send(string data);
        string GetAsConnectionId();
    }
}
