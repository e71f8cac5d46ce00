using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  /// <summary>
  /// This message carries no payload beyond the base C2C fields. The request is answered with
  /// C2CVideoMonitoringResponse.
  /// </summary>
  [PowerMessage(MessageId = PowerMessageId.C2CVideoMonitoringRequest)]
  public class C2CVideoMonitoringRequest : C2CMessageBase
  {
    public C2CVideoMonitoringRequest(int sendAgentId, int receiveAgentId, ChannelType transferChannel)
      : base(PowerMessageId.C2CVideoMonitoringRequest, sendAgentId, receiveAgentId, transferChannel)
    {
    }

    public C2CVideoMonitoringRequest(PowerHeader header, string data) : base(header, data)
    {
    }
  }
}
