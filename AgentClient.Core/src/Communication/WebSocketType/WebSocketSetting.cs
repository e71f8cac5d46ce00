/*
 * Immutable connection settings: the WebSocket URL plus an optional proxy host and port. HasProxy
 * is set only by the three-argument constructor, even if that host is empty, and WsAll treats an
 * empty host as a request to look up the system proxy for the URL.
 */
namespace AgentClient.Core.Communication.WebSocketType
{
    public class WebSocketSetting
    {
        public WebSocketSetting(string wsUrl)
        {
            WsUrl = wsUrl;
        }

        public WebSocketSetting(string wsUrl, string proxyUrl, short proxyPort) : this(wsUrl)
        {
            HasProxy = true;
            ProxyUrl = proxyUrl;
            ProxyPort = proxyPort;
        }

        public string WsUrl { get; private set; }

        public string ProxyUrl { get; private set; }

        public short ProxyPort { get; private set; }

        public bool HasProxy { get; private set; }

        public override string ToString()
        {
            return string.Format("URL={0} ProxyURL={1} ProxyPort={2} HasProxy={3}", WsUrl, ProxyUrl, ProxyPort, HasProxy);
        }
    }
}
