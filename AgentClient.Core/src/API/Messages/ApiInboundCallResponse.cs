/*
 * Outgoing notification of an inbound ACD call. The constructor copies the caller numbers, service
 * number, call id, waiting time and group name from a Call. It also sets listeningAllowed by
 * scanning the call's evaluated XPath text for the CallRecording marker. Data writes these as
 * '|'-separated fields followed by three key§value& entries.
 */
namespace AgentClient.Core.API.Messages
{
  using System;

  using AgentClient.Core.Acd.CallControl;

  /// <summary>
  /// The Api inbound call response.
  /// </summary>
  internal class ApiInboundCallResponse : ApiMessage
  {
    #region Fields

    /// <summary>
    /// The acd call.
    /// </summary>
    private readonly bool acdCall;

    /// <summary>
    /// The ani.
    /// </summary>
    private readonly string ani;

    /// <summary>
    /// The current ani.
    /// </summary>
    private readonly string currentAni;

    /// <summary>
    /// The srn.
    /// </summary>
    private readonly string srn;

    /// <summary>
    /// The call id.
    /// </summary>
    private readonly int callId;

    /// <summary>
    /// The waiting time.
    /// </summary>
    private DateTime waitingTime;

    /// <summary>
    /// The group name.
    /// </summary>
    private readonly string groupName;

    /// <summary>
    /// Whether the wrap up is allowed to set to ready
    /// </summary>
    private bool listeningAllowed;

    /// <summary>
    /// The CallRecording String for evaluation
    /// </summary>
    private const string CallRecording = "Gesprächsaufzeichnung";
    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiInboundCallResponse"/> class.
    /// </summary>
    /// <param name="inboundCall">
    /// The inbound call.
    /// </param>
    /// <param name="groupName">
    /// The group name.
    /// </param>
    internal ApiInboundCallResponse(Call inboundCall, string groupName)
      : base(ApiMessageId.IncomingCallInformationResponse)
    {
      this.acdCall = true;

      if (inboundCall != null)
      {
        // Both numbers get a leading "0"; with no call they stay null and print as empty.
        this.ani = "0" + inboundCall.CallPartyInformation.Phonenumber;
        this.currentAni = "0" + inboundCall.CallPartyInformation.Phonenumber;
        this.srn = inboundCall.CallInformation.ServicePhonenumber;
        this.callId = inboundCall.CallId;
        this.waitingTime = DateTime.MinValue;
        // The waiting seconds are added to DateTime.MinValue so that Data can print them with
        // HHmmss: 3725 s gives "010205", and a day or more wraps to the hour of the day.
        this.waitingTime = this.waitingTime.AddSeconds(inboundCall.CallInformation.WaitingTime);
      }

      this.groupName = groupName;

      this.DetermineListeningAllowed(inboundCall);
    }

    private void DetermineListeningAllowed(Call inboundCall)
    {
      // Evaluate Call Recording Value
      string xPathData = inboundCall?.EvaluatedXPathData;

      if (string.IsNullOrEmpty(xPathData))
        this.listeningAllowed = false;
      else
      {
        if (!xPathData.Contains(CallRecording))
          this.listeningAllowed = false;
        else
        {
          // Keeps the text right after the first occurrence of the marker; only up to its next six
          // characters are examined.
          xPathData = xPathData.Substring(xPathData.IndexOf(CallRecording, StringComparison.Ordinal) + CallRecording.Length);

          // With four to six characters, FindValue checks both words; with two or three, only "ja"
          // is checked; with fewer than two, the default false stays.
          if (xPathData.Length >= 6)
          {
            xPathData = xPathData.Substring(0, 6);
            this.FindValue(xPathData);
          }
          else if (xPathData.Length >= 5)
          {
            xPathData = xPathData.Substring(0, 5);
            this.FindValue(xPathData);
          }
          else if (xPathData.Length >= 4)
          {
            xPathData = xPathData.Substring(0, 4);
            this.FindValue(xPathData);
          }
          else if (xPathData.Length >= 3)
          {
            xPathData = xPathData.Substring(0, 3);

            this.listeningAllowed = xPathData.ToLower().Contains("ja");
          }
          else if (xPathData.Length >= 2)
          {
            xPathData = xPathData.Substring(0, 2);

            this.listeningAllowed = xPathData.ToLower().Contains("ja");
          }
        }
      }
    }

    private void FindValue(string xPathData)
    {
      // The test ignores case, and "nein" is checked first, so it wins if both words occur; if
      // neither occurs, listeningAllowed keeps its value, which is false by default.
      if (xPathData.ToLower().Contains("nein"))
      {
        this.listeningAllowed = false;
      }
      else if (xPathData.ToLower().Contains("ja"))
      {
        this.listeningAllowed = true;
      }
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets Data.
    /// </summary>
    internal override string Data
    {
      get
      {
        // acdCall is always true, so the first field is "1"; the seventh field is the constant 3.
        // Every field, the last included, is followed by '|'.
        string value = Convert(this.acdCall) + Separator + this.ani + Separator + this.currentAni + Separator
                       + this.srn + Separator + this.groupName + Separator + Convert(this.callId) + Separator
                       + Convert(3) + Separator + string.Format("WARTEZEIT§{0}&",
                         this.waitingTime.ToString("HHmmss")) + Separator
                       + string.Format("Warteschlange§{0}&", this.groupName) + Separator
                       + string.Format("Einverständnis “Zuhören“§{0}&", this.listeningAllowed ? "Ja" : "Nein") + Separator;
        return value;
      }
    }

    #endregion
  }
}
