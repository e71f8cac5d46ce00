/*
 * Startup settings for a client: customer name and id, two WebSocket URLs, and two server
 * addresses with ports. They also include an optional proxy, the service, layout, download config
 * ids and download hash. Ports are short, so they cannot hold values above 32767.
 */
using AgentClient.Core.Annotations;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Communication
{
    public interface IClientInitData
    {
        string CustomerName { get; }

        int CustomerId { get; }

        string WsUrl1 { get; }
        string WsUrl2 { get; }
        string ServerAddress1 { get; }
        string ServerAddress2 { get; }
        string ProxyAddress { get; }
        short ServerPort1 { get; }
        short ServerPort2 { get; }
        short ProxyPort { get; }
        bool UseHttp { get; }
        bool UseProxy { get; }
        Service Service { get; }
        [UsedImplicitly]
        ServiceProviderLayouts Layout { get;}
        int ClientDownloadConfigId { get; }
        int BlendingDownloadConfigId { get; }
        string DownloadHash { get; }
        
        string SerializeDataForWebservice();

        bool UseWsConfig { get; set; }
    }
}
