using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  [PowerMessage(MessageId = PowerMessageId.C2CVideoMonitoringResponse)]
  public class C2CVideoMonitoringResponse : C2CMessageBase
  {
    private readonly VideoMonitoringState videoMonitoringState;

    public VideoMonitoringState VideoMonitoringState
    {
      get { return videoMonitoringState; }
    }

    public C2CVideoMonitoringResponse(int sendAgentId, int receiveAgentId, VideoMonitoringState videoMonitoringState, ChannelType transferChannel)
      : base(PowerMessageId.C2CVideoMonitoringResponse, sendAgentId, receiveAgentId, transferChannel)
    {
      this.videoMonitoringState = videoMonitoringState;
    }

    /// <summary>
    /// The only payload field is the state as an int. An unknown value is cast to
    /// VideoMonitoringState unchecked.
    /// </summary>
    public C2CVideoMonitoringResponse(PowerHeader header, string data) : base(header, data)
    {
      var dataItems = new DataItems(Client2ClientData);
      videoMonitoringState = (VideoMonitoringState) dataItems[0].GetInt();
    }

    public override string Data
    {
      // There is only one field, so no separator is appended after base.Data.
      get { return base.Data + OutgoingMessage.Convert((int)videoMonitoringState); }
    }
  }
}
