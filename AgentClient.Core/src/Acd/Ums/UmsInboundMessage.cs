/*
 * Represents one inbound UMS message, either parsed from a server AcdNewUmsInboundMessage payload
 * or created locally for a transaction. The parsing constructor reads a grid of data items by row
 * and column, passing defaults for the later fields. Other code then updates mutable state such as
 * processing start time, qualification and transaction completion. CopyValues refreshes an
 * existing instance from another one. GetFormatWaitingTime turns WaitingTime seconds into a
 * two-unit display string.
 */
using System;
using System.Linq;
using System.Text;

using AgentClient.Core.Enums;
using AgentClient.Core.Communication;
using AgentClient.Core.Common;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Acd.Ums
{
  [PowerMessage(MessageId = PowerMessageId.AcdNewUmsInboundMessage)]
  public class UmsInboundMessage : PowerMessage
  {
    #region private data
    private int umsMessageId;
    private UmsInboundChannels umsChannel;
    private int groupId;
    private DateTime customerConfigTopicality;
    private WrapUpTimeConfiguration umsDurationTimeConfig;
    private bool isQualified;
    private DateTime startDataSetProcessingTime;
    private string sourceAddress = String.Empty;
    private string destinationAddress = String.Empty;
    private string subject = String.Empty;
    private string agentEmailAddress = String.Empty;
    private string voiceRecodingTitle = String.Empty;
    private readonly int umsMailInputId;
    private bool transactionCompleted;
    private string uuid = String.Empty;
    #endregion

    #region constructors / destructors
    public UmsInboundMessage(PowerHeader header, string data)
      :base(header)
    {
      // Row 0 holds id, channel, mail input id and agent email. Row 1 holds source, destination,
      // subject and a base64 flag. Row 2 holds group id and config timestamp. Row 3 holds the
      // three durations, uuid, cached flag, entrance name and waiting time.
      DataItems items = new DataItems(data, 0, false);
      umsMessageId = items[0][0].GetInt();
      umsChannel = (UmsInboundChannels)(items[0][1].GetInt());
      umsMailInputId = items[0][2].GetInt();
      agentEmailAddress = items[0][3].GetString();
      // The flag follows the three text fields it governs and defaults to false; when false, the
      // texts are taken as sent.
      bool base64 = items[1][3].GetBool(false);
      if (base64)
      {
        sourceAddress = DecodeBase64Decode(items[1][0].GetString());
        destinationAddress = DecodeBase64Decode(items[1][1].GetString());
        subject = DecodeBase64Decode(items[1][2].GetString());
      }
      else
      {
        sourceAddress = items[1][0].GetString();
        destinationAddress = items[1][1].GetString();
        subject = items[1][2].GetString();
      }
      groupId = items[2][0].GetInt();
      customerConfigTopicality = items[2][1].GetDateTime();
      int umsTimeOut = items[3][0].GetInt(0);
      int callDuration = items[3][1].GetInt(0);
      int wrapUpDuration = items[3][2].GetInt(0);
      umsDurationTimeConfig =
        new WrapUpTimeConfiguration(umsTimeOut, callDuration, wrapUpDuration, false);
      uuid = items[3][3].GetString(String.Empty);
      this.Cached = items[3][4].GetBool(false);
      this.EntranceName = items[3][5].GetString(String.Empty);
      this.WaitingTime = items[3][6].GetInt(0);
    }

    /// <summary>
    /// Builds a local transaction message with no addresses or subject; the id defaults to 0 and
    /// the message is marked as new.
    /// </summary>
    public UmsInboundMessage(int groupId, string uuid, int id = 0)
      :base(new PowerHeader(PowerMessageId.AcdNewUmsInboundMessage))
    {
      this.groupId = groupId;
      this.IsNewMessage = true;
      this.CreatedDuringCall = false;
      this.umsMessageId = id;
      this.UmsChannel = UmsInboundChannels.Transaction;
      this.Uuid = uuid;
    }
    #endregion

    #region public properties
    #region public methods
    public string GetFormatWaitingTime()
    {
      var timeString = string.Empty;
      // WaitingTime is in seconds, and only the two largest units are shown, number before
      // caption. For example, 3725 s is 1 h 2 min 5 s, so the hours branch prints hours and
      // minutes and drops the seconds. 90000 s prints 1 day and 1 hour.
      var time = new TimeSpan(0, 0, this.WaitingTime);

      if (time.Days > 0)
        timeString = string.Format("{1} {0}, {3} {2}", Captions.Tag_e, time.Days, Captions.Stunde_n, time.Hours);
      else if (time.Hours > 0)
        timeString = string.Format("{1} {0}, {3} {2}", Captions.Stunde_n, time.Hours, Captions.Minute_n, time.Minutes);
      else if (time.Minutes > 0)
        timeString = string.Format("{1} {0}, {3} {2}", Captions.Minute_n, time.Minutes, Captions.Sekunde_n, time.Seconds);
      else
        timeString = string.Format("{1} {0}", Captions.Sekunde_n, time.Seconds);

      return timeString;
    }

    public override string ToString()
    {
      return String.Format("UmsInboundMessage {0} from {1} to {2} (Id={3})",
                           subject, sourceAddress, destinationAddress, umsMessageId);
    }
    #endregion
    #region public Properties
    #region internals
    private string AgentEmailAddress { 
      get { return agentEmailAddress;} 
    }

    internal WrapUpTimeConfiguration UmsDurationTimeConfig { 
      get { return umsDurationTimeConfig; } 
    }

    /// <summary>
    /// Copies routing and display data only; id, uuid, mail input id, flags and waiting time keep
    /// this instance's values.
    /// </summary>
    internal void CopyValues(UmsInboundMessage umsMessage)
    {
      umsChannel = umsMessage.UmsChannel;
      groupId = umsMessage.GroupId;
      customerConfigTopicality = umsMessage.CustomerConfigTopicality;
      sourceAddress = umsMessage.SourceAddress;
      destinationAddress = umsMessage.DestinationAddress;
      subject = umsMessage.Subject;
      umsDurationTimeConfig = umsMessage.UmsDurationTimeConfig;
      agentEmailAddress = umsMessage.AgentEmailAddress;
    }
    #endregion

    public string Subject {
      get { return subject; }
    }

    public string DestinationAddress {
      get { return destinationAddress; }
    }

    public string SourceAddress {
      get { return sourceAddress; }
    }

    internal DateTime CustomerConfigTopicality {
      get { return customerConfigTopicality; }
    }

    public int GroupId {
      get { return groupId; }
      set { groupId = value; }
    }

    public UmsInboundChannels UmsChannel {
      get { return umsChannel; }
      set { umsChannel = value; }
    }

    public int UmsMessageId {
      get { return umsMessageId; }
      set { umsMessageId = value; }
    }

    internal bool IsQualified {
      get { return isQualified; }
      set { isQualified = value; }
    }

    public DateTime StartDataSetProcessingTime {
      get { return startDataSetProcessingTime; }
      set { startDataSetProcessingTime = value; }
    }

    internal string VoiceRecodingTitle {
      get { return voiceRecodingTitle; }
      set { voiceRecodingTitle = value; }
    }

    public string Uuid {
      get { return uuid; }
      set { uuid = value; }
    }
    #endregion
    #region internals
    internal int UmsMailInputId {
      get { return umsMailInputId; }
    }
    #endregion
    public bool IsNewMessage { get; set; }

    public bool CreatedDuringCall { get; set; }

    internal bool TransactionCompleted {
      get { return transactionCompleted; }
      set { transactionCompleted = value; }
    }
    #endregion
    /// <summary>
    /// Cached and EntranceName are set only by the parsing constructor.
    /// </summary>
    public bool Cached { get; private set; }

    public string EntranceName { get; private set; }

    public int WaitingTime { get; set; }
  }
}
