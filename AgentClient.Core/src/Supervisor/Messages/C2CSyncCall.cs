using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  [PowerMessage(MessageId = PowerMessageId.C2CSyncCall)]
  public class C2CSyncCall : C2CMessageBase
  {
    private readonly Service service;
    private readonly string campaignOrGroup;

    public C2CSyncCall(int sendAgentId, int receiveAgentId, Service service,
      string campaignOrGroup, ChannelType transferChannel)
      : base(PowerMessageId.C2CSyncCall, sendAgentId, receiveAgentId, transferChannel)
    {
      this.service = service;
      this.campaignOrGroup = campaignOrGroup;
    }

    public C2CSyncCall(PowerHeader header, string data) : base(header, data)
    {
      // Service is read as an int and cast back without a range check, so an unknown value still
      // yields a Service.
      var dataItems = new DataItems(Client2ClientData);
      service = (Service) dataItems[0].GetInt();
      campaignOrGroup = dataItems[1].GetString();
    }

    public string CampaignOrGroup
    {
      get { return campaignOrGroup; }
    }

    public Service Service
    {
      get { return service; }
    }

    public override string Data
    {
      // The campaign or group name is appended without escaping, so a name containing
      // PowerMessage.S[1] would shift the fields on the receiving side.
      get { return $"{base.Data}{OutgoingMessage.Convert((int) service)}{PowerMessage.S[1]}{campaignOrGroup}"; }
    }
  }
}
