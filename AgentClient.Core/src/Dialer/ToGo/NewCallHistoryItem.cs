/*
 * Wraps one row of a to-go call history as a read-only view for display. The constructor reads
 * thirteen positional values from a DataItems row, passing each read a default of empty, 0, false
 * or DateTime.MinValue, and then derives a refined state from the raw state and result text. Most
 * properties just return stored values; FormattedResult, AgentName, CampaignId and ConnectedLed
 * compute display text or images from them. All fields are readonly, so an item does not change
 * after construction.
 */
using AgentClient.Core.Annotations;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Properties;
using System;
using System.Drawing;

namespace AgentClient.Core.Dialer.ToGo {
    using Resources = AgentClient.Core.Properties.Resources;

    public class NewCallHistoryItem {
        /// <summary>
        /// Therefore we have: (Client - NewCallHistoryItem.Result)
        /// telviTix_Connect_VoiceBox - ToGoState.ConnectVoiceBox = 2
        /// telviTix_NoConnect_Busy, telviTix_NoConnect_MaxBusy - ToGoState.NoConnectBusy = 3
        /// telviTix_NoConnect_NoAnswer, telviTix_NoConnect_MaxNoAnswer - ToGoState.NoConnectNoAnswer = 4
        /// telviTix_Connect_dropped - ToGoState.NoConnectDropped = 7
        /// telviTix_DisplayedOnly - ToGoState.DisplayedOnly = 10
        /// </summary>
        public Campaign Campaign
        {
            get { return campaign; }
        }

        public int CampaignId
        {
            // Returns 0 when no campaign was given, so callers can read an id without checking
            // Campaign for null.
            get { return campaign != null ? campaign.Id : 0; }
        }

        public int AgentIdPwv
        {
            get { return agentIdPwv; }
        }

        public DateTime StatusTimeWv
        {
            get { return statusTimeWv; }
        }

        public bool TerminFlag
        {
            get
            {
                return terminFlag;
            }
        }

        /// <summary>
        /// Only FollowUp is refined: the result text picks a more specific state, e.g. FollowUp
        /// with "telviTix_NoConnect_MaxBusy" gives NoConnectBusy. Any other state, or a result
        /// string not listed, comes back unchanged.
        /// </summary>
        private static ToGoState GetValuedToGoState(string result, ToGoState toGoState)
        {
            if (toGoState == ToGoState.FollowUp)
            {
                switch (result)
                {
                    case "telviTix_Connect_VoiceBox": return ToGoState.ConnectVoiceBox;
                    case "telviTix_NoConnect_Busy"   :
                    case "telviTix_NoConnect_MaxBusy": return ToGoState.NoConnectBusy;
                    case "telviTix_NoConnect_NoAnswer"   :
                    case "telviTix_NoConnect_MaxNoAnswer": return ToGoState.NoConnectNoAnswer;
                    case "telviTix_Connect_dropped": return ToGoState.NoConnectDropped;
                    case "telviTix_DisplayedOnly": return ToGoState.DisplayedOnly;
                }
            }
            return toGoState;
        }

        public ToGoState ToGoStateValued
        {
            get
            {
                return toGoStateValued;
            }
        }

        /// <summary>
        /// Marked UsedImplicitly, so it may be read by name, for example through data binding,
        /// without a direct reference in code.
        /// </summary>
        [UsedImplicitly]
        public string PhoneNumber
        {
            get
            {
                return number;
            }
        }

        [UsedImplicitly]
        public string ResultComment
        {
            get { return resultComment; }
        }

        public string Result
        {
            get { return result; }
        }

        [UsedImplicitly]
        public string FormattedResult
        {
            get
            {
                // An empty result falls back to the description of the refined state; otherwise
                // the text that TranslateInternResult writes to resultText is shown.
                if (Result == string.Empty)
                {
                    return DialerResultView.GetToGoStateDescription(ToGoStateValued);
                }
                string resultText;
                DialerResultView.TranslateInternResult(Result, out resultText);
                return resultText;
            }
        }

        public ToGoState ToGoState
        {
            get { return toGoState; }
        }

        public int OnlineTime
        {
            get { return onlineTime; }
        }

        [UsedImplicitly]
        public int ConnectedTime
        {
            get { return connectedTime; }
        }

        public bool Connected
        {
            get { return connected; }
        }

        [UsedImplicitly]
        public DateTime StatusTime
        {
            get { return statusTime; }
        }

        public int AgentId
        {
            get { return agentId; }
        }

        [UsedImplicitly]
        public string AgentName
        {
            // A zero agent id shows "Dialer" in place of the stored agent name.
            get { return AgentId != 0 ? agentName : "Dialer"; }
        }

        public int HistoryItemId
        {
            get { return historyItemId; }
        }

        /// <summary>
        /// Both images are static, so they are loaded once for the type and shared by every item
        /// rather than per row.
        /// </summary>
        private static readonly Image greenLed = Resources.Led_Green_Embedded_17;

        private static readonly Image redLed = Resources.Led_Red_Embedded_17;

        [UsedImplicitly]
        public Image ConnectedLed
        {
            get { return Connected ? greenLed : redLed; }
        }

        private readonly int historyItemId;

        private readonly string agentName;

        private readonly int agentId;

        private readonly DateTime statusTime;

        private readonly bool connected;

        private readonly int connectedTime;

        private readonly int onlineTime;

        private readonly ToGoState toGoState;

        private readonly ToGoState toGoStateValued;

        private readonly string result;

        private readonly string resultComment;

        private readonly string number;

        private readonly bool terminFlag;

        private readonly DateTime statusTimeWv;

        private readonly int agentIdPwv;

        private readonly Campaign campaign;

        /// <summary>
        /// Entries 0 through 12 are read by position, so the row layout must match this order
        /// exactly.
        /// </summary>
        public NewCallHistoryItem(int historyItemId, DataItems historyItem, Campaign campaign) {
            this.historyItemId = historyItemId;
            agentName = historyItem[0].GetString(string.Empty);
            agentId = historyItem[1].GetInt(0);
            statusTime = historyItem[2].GetDateTime(DateTime.MinValue);
            connected = historyItem[3].GetBool(false);
            connectedTime = historyItem[4].GetInt(0);
            onlineTime = historyItem[5].GetInt(0);
            // The default of -1 is cast directly to ToGoState, and an enum cast does no range
            // check on the integer.
            toGoState = (ToGoState)historyItem[6].GetInt(-1);
            result = historyItem[7].GetString(string.Empty);
            resultComment = historyItem[8].GetString(string.Empty);
            number = historyItem[9].GetString(string.Empty);
            terminFlag = historyItem[10].GetBool(false);
            statusTimeWv = historyItem[11].GetDateTime(DateTime.MinValue);
            agentIdPwv = historyItem[12].GetInt(0);
            this.campaign = campaign;

            // Must run after result and toGoState are assigned, since it reads both; the refined
            // state is computed once and kept in a readonly field.
            toGoStateValued = GetValuedToGoState(result, toGoState);
        }
    }
}
