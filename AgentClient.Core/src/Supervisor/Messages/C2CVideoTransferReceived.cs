using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Supervisor.Messages
{
  [PowerMessage(MessageId = PowerMessageId.C2CVideoTransferReceived)]
  public class C2CVideoTransferReceived : C2CMessageBase
  {
    private readonly int imageTransferRate;
    private readonly bool pauseImageTransfer;

    /// <summary>
    /// The rate and pause flag let the receiving supervisor control how often screenshots are sent.
    /// </summary>
    public C2CVideoTransferReceived(int sendAgentId, int receiveAgentId, int imageTransferRate, bool pauseImageTransfer, 
      ChannelType transferChannel)
      : base(PowerMessageId.C2CVideoTransferReceived, sendAgentId, receiveAgentId, transferChannel)
    {
      this.imageTransferRate = imageTransferRate;
      this.pauseImageTransfer = pauseImageTransfer;
    }

    public C2CVideoTransferReceived(PowerHeader header, string data) : base(header, data)
    {
      var dataItems = new DataItems(Client2ClientData);
      // When the rate is missing or unreadable, it defaults to 2.
      imageTransferRate = dataItems[0].GetInt(2);
      pauseImageTransfer = dataItems[1].GetBool();
    }

    public bool PauseImageTransfer
    {
      get { return pauseImageTransfer; }
    }

    public int ImageTransferRate
    {
      get { return imageTransferRate; }
    }

    public override string Data
    {
      get
      {
        return $"{base.Data}{OutgoingMessage.Convert(imageTransferRate)}{PowerMessage.S[1]}{OutgoingMessage.Convert(pauseImageTransfer)}";
      }
    }
  }
}
