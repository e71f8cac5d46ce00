/*
 * Builds the wrap-up message that reports the outcome of a finished call. Data assembles the
 * values from the call context into one string. PowerMessage.S[1] separates groups, S[2] separates
 * fields within a group, and S[3] separates a key from its value. The group order forms the layout
 * the receiver parses. The protected constructor lets derived messages reuse this payload under
 * another message id.
 */
using System;
using System.Globalization;
using System.Text;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Enums;
using AgentClient.Core.Guideline;

namespace AgentClient.Core.Dialer.ToGo
{
  public class WrapUpCall : OutgoingMessage
  {
    /// <summary>
    /// Always empty, so the tree-result slot of the third group is sent empty.
    /// </summary>
    private static readonly string treeDummyResult = string.Empty;
    private readonly GetId getAgentId;
    private readonly NewCallContext context;
    private readonly NewCall newCall;
    private readonly CampaignConfig config;

    protected WrapUpCall(GetId getAgentId, NewCallContext context, PowerMessageId messageId)
      : base(messageId)
    {
      this.getAgentId = getAgentId;
      this.context = context;
      newCall = context.NewCall;
      config = context.CampaignConfig;
    }

    internal WrapUpCall(GetId getAgentId, NewCallContext context)
      : base(PowerMessageId.WrapUp)
    {
      this.getAgentId = getAgentId;
      this.context = context;
      newCall = context.NewCall;
      config = context.CampaignConfig;
    }

    public override string Data
    {
      get
      {
        StringBuilder stringBuilder = new StringBuilder();
        // Taken once per read of Data, so the rework time and the call-time group come from the
        // same snapshot.
        StatusCallTimes statusCallTimes = context.CreateStatusCallTimes();
        NewCallFollowUp followUp = newCall.FollowUp;
        stringBuilder.Append(Convert(getAgentId()) + PowerMessage.S[1]);
        stringBuilder.Append(Convert(newCall.ToGoId) + PowerMessage.S[2] + newCall.CampaignId + PowerMessage.S[1]);
        // Uses the current result string when a follow-up is set or the string is non-empty.
        // Otherwise it falls back to the last result, so an unset follow-up with no new result
        // resends LastResult.
        string str = followUp.Setted || !string.IsNullOrEmpty(newCall.ResultString) ? newCall.ResultString : newCall.LastResult;
        stringBuilder.Append(str + PowerMessage.S[2] + Convert(newCall.Comment) + PowerMessage.S[2] + treeDummyResult + PowerMessage.S[2] + statusCallTimes.ReworkTime + PowerMessage.S[2] + ((int)newCall.UsageTag).ToString("d") + PowerMessage.S[2] + Convert(context.AutomaticWrapUp) + PowerMessage.S[2] + Convert(newCall.HasFaxButtonClick) + PowerMessage.S[2] + Convert(newCall.HasMailBoxButtonClick) + PowerMessage.S[2] + Convert(newCall.HasWrongNumberButtonClick) + PowerMessage.S[1]);
        stringBuilder.Append(Convert(followUp.DateTimeValue) + PowerMessage.S[2] + Convert(followUp.Appointment) + PowerMessage.S[2] + Convert((int)followUp.NotBeforeFlags) + PowerMessage.S[2] + Convert(newCall.WriteStatusTimeWv) + PowerMessage.S[2] + Convert(followUp.Personally) + PowerMessage.S[1]);
        stringBuilder.Append(Convert((int)newCall.PhoneNumberIndexNew) + PowerMessage.S[2] + newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1] + PowerMessage.S[3] + newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].ValidityWrapUp + PowerMessage.S[2] + newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2] + PowerMessage.S[3] + newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].ValidityWrapUp + PowerMessage.S[2] + newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3] + PowerMessage.S[3] + newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].ValidityWrapUp + PowerMessage.S[1]);
        stringBuilder.Append(Convert(newCall.FixDataItems[FixFieldDataBaseId.Kundennummer].NewValue) + PowerMessage.S[1]);
        string str1 = string.Empty;
        foreach (NewCallFixDataItem newCallFixDataItem in newCall.FixDataItems.Values)
        {
          // Unchanged fields are skipped unless ToGoId is -1, in which case every field is sent.
          // The range Telefonnummer1 to Kundennummer is always skipped because those values
          // already go out in the phone-number and customer-number groups above. The range test
          // relies on the enum order of these members.
          if (!newCallFixDataItem.HasChanged && newCall.ToGoId != -1 || newCallFixDataItem.FixFieldDataBaseId >= FixFieldDataBaseId.Telefonnummer1 && newCallFixDataItem.FixFieldDataBaseId <= FixFieldDataBaseId.Kundennummer)
            continue;
          stringBuilder.Append(str1 + Convert(newCallFixDataItem.GetFixFieldId()) + PowerMessage.S[3] + Convert(newCallFixDataItem.NewValue));
          // The separator is empty for the first entry and S[2] afterwards, so entries are joined
          // with no leading or trailing separator.
          str1 = PowerMessage.S[2].ToString(CultureInfo.InvariantCulture);
        }
        stringBuilder.Append(PowerMessage.S[1]);
        str1 = string.Empty;
        foreach (NewCallOptDataItem newCallOptDataItem in newCall.OptDataItems.Values)
        {
          if (!newCallOptDataItem.HasChanged && newCall.ToGoId != -1)
            continue;
          // Below interface id 16, each entry uses the import column name looked up by position,
          // and semicolons in the value become commas. From 16 on, each entry uses the numeric opt
          // field id and the unchanged value.
          if (newCall.ServerInterfaceId < 16)
          {
            stringBuilder.Append(str1 + config.OptDataFieldConfigs[newCallOptDataItem.Position].ImportColumnName + PowerMessage.S[3] + Convert(newCallOptDataItem.NewValue).Replace(";", ","));
          }
          else
          {
            stringBuilder.Append(str1 + newCallOptDataItem.OptFieldId + PowerMessage.S[3] + Convert(newCallOptDataItem.NewValue));
          }
          str1 = PowerMessage.S[2].ToString(CultureInfo.InvariantCulture);
        }
        stringBuilder.Append(PowerMessage.S[1]);
        stringBuilder.Append(Convert((int)context.ToGoDataState) + PowerMessage.S[1]);
        stringBuilder.Append(Convert(statusCallTimes.TotalTime) + PowerMessage.S[2] + Convert(statusCallTimes.ConnectedTime) + PowerMessage.S[2] + Convert(statusCallTimes.Connected) + PowerMessage.S[2] + Convert(statusCallTimes.RingingTime) + PowerMessage.S[2] + Convert(statusCallTimes.TimeToConnect) + PowerMessage.S[1]);
        stringBuilder.Append(GuidelineResultUpdate.GetJoinedResultData(context.GuidelineResult, 2) + PowerMessage.S[1]);
        // True unless the usage tag is other than Dialer and the call is unchanged, though an empty callback
        // handle always gives true.
        bool value = !(newCall.UsageTag != UsageTag.Dialer && !newCall.Changed) || newCall.CallAgainHandle == string.Empty;
        stringBuilder.Append(Convert(value) + PowerMessage.S[2] + context.CallAgainHandle);
        return stringBuilder.ToString();
      }
    }

    public int ToGoId
    {
      get
      {
        return newCall.ToGoId;
      }
    }
  }
}
