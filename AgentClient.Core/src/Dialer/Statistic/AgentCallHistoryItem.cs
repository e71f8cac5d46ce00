/*
 * Turns one positional row of an agent's dialer call history into a read-only item for display.
 * The constructor reads fifteen sub-items by fixed index, each with a fallback when the field
 * yields no value. It resolves the campaign and group ids to names through dictionaries the caller
 * fills first. The Display properties turn raw values into text such as "42 s" or "--", and
 * DisplayResultCode falls back from the result code to a text derived from the ToGo state.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Annotations;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Dialer.Statistic
{
    public class AgentCallHistoryItem
    {
        private readonly int toGoId;
        private readonly DateTime statusTime;
        private readonly int campaignId;
        private readonly string campaign;
        private readonly int groupId;
        private readonly string customerNumber;
        private readonly string phoneNumber;
        private readonly string resultcode;
        private readonly string resultComment;
        private readonly bool connected;
        private readonly int connectedTime;
        private readonly int wrapUpTime;
        private readonly ToGoState state;
        private readonly EntryEditState editState;

        public AgentCallHistoryItem(DataItems dataItem, IDictionary<int, Campaign> campaigns, IDictionary<int, Group> groups)
        {
            toGoId = dataItem[0].GetInt(0);
            statusTime = dataItem[1].GetDateTime(DateTime.MinValue);
            campaignId = dataItem[2].GetInt(0);
            // The dictionary indexer throws KeyNotFoundException when the row's campaign id is
            // absent, so the caller must pass a dictionary holding every referenced campaign; the
            // same holds for the group lookup below.
            campaign = campaigns[campaignId].Name;
            groupId = dataItem[3].GetInt(0);
            GroupName = groups[groupId].Name;
            customerNumber = dataItem[4].GetString(string.Empty);
            phoneNumber = dataItem[5].GetString(string.Empty);
            resultcode = dataItem[6].GetString(string.Empty);
            resultComment = dataItem[7].GetString(string.Empty);
            connected = dataItem[8].GetBool(false);
            connectedTime = dataItem[9].GetInt(0);
            wrapUpTime = dataItem[10].GetInt(0);
            // A missing state field falls back to -1, which the cast keeps as that raw number.
            state = (ToGoState)dataItem[11].GetInt(-1);
            editState = (EntryEditState)(dataItem[12].GetInt(0));
            DisplayName = dataItem[13].GetString(string.Empty);
            DisplayFirstName = dataItem[14].GetString(string.Empty);
        }

        public int ToGoId
        {
            get { return toGoId; }
        }

        [UsedImplicitly]
        public DateTime StatusTime
        {
            get { return statusTime; }
        }

        public int CampaignId
        {
            get { return campaignId; }
        }

        [UsedImplicitly]
        public string Campaign
        {
            get { return campaign; }
        }

        [UsedImplicitly]
        public string CustomerNumber
        {
            get { return customerNumber; }
        }

        [UsedImplicitly]
        public string PhoneNumber
        {
            get { return phoneNumber; }
        }

        [UsedImplicitly]
        public string DisplayResultCode
        {
            get
            {
                string result;
                // The raw result code is translated first; only when that translation comes back
                // empty is the ToGo state turned into a description and translated instead, so a
                // row without a usable result code shows the text for its state.
                DialerResultView.TranslateInternResult(resultcode, out result);
                if(result != string.Empty) return result;
                var toGoStateDescription = DialerResultView.GetToGoStateDescription(state);
                DialerResultView.TranslateInternResult(toGoStateDescription, out result);
                return result;
            }
        }

        [UsedImplicitly]
        public string Closed
        {
            // Only ToGoState.Closed yields the Captions.Ja caption; every other state, including a
            // missing one, yields Captions.Nein.
            get { return state == ToGoState.Closed ? Captions.Ja : Captions.Nein; }
        }

        [UsedImplicitly]
        public string ResultComment
        {
            get { return resultComment; }
        }

        [UsedImplicitly]
        public string DisplayConnectedTime
        {
            // Seconds are shown only when the call connected, so connected false with 30 gives
            // "--" and connected true with 30 gives "30 s".
            get { return connected ? string.Format("{0} s", connectedTime) : "--"; }
        }

        [UsedImplicitly]
        public string DisplayWrapUpTime
        {
            // Zero or negative wrap-up times show "--"; 15 shows "15 s".
            get { return wrapUpTime > 0 ? string.Format("{0} s", wrapUpTime) : "--"; }
        }

        public EntryEditState EditState
        {
            get { return editState; }
        }

        [UsedImplicitly]
        public string GroupName { get; private set;  }

        [UsedImplicitly]
        public string DisplayName { get; private set; }

        [UsedImplicitly]
        public string DisplayFirstName { get; private set; }
    }
}
