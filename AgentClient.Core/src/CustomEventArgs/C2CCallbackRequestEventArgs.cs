/*
 * Event data for a callback request. The constructor parses the campaign id and timeout from
 * strings into ints and stores the other values as given. Every value stays settable after
 * construction.
 */
using System;
using AgentClient.Core.Communication;

namespace AgentClient.Core.CustomEventArgs
{
    public class C2CCallbackRequestEventArgs : EventArgs
    {
        #region fields

        private int campaignId      = 0;
        private int timeout         = 0;

        #endregion // fields

        #region public properties

        public C2CMessageSend C2CMessage
        {
            get; private set;
        }

        #endregion // public properties

        public C2CCallbackRequestEventArgs(int requestId, int userId, string campaignId, string timeout, string name,
                                           string number, string remark, string sendingUserName, int state = -1)
        {
            this.RequestId = requestId;
            this.UserId = userId;
            // TryParse writes 0 into the field when parsing fails, so a null, empty or non-numeric
            // campaign id such as "abc" leaves CampaingId at 0. The timeout on the next line
            // behaves the same way.
            int.TryParse(campaignId, out this.campaignId);
            int.TryParse(timeout, out this.timeout);
            this.CallerName = name;
            this.CallerNumber = number;
            this.Remark = remark;
            this.SendingUserName = sendingUserName;
            // State is -1 when the caller omits it.
            this.State = state;
        }

        public int RequestId { get; set; }
        public int UserId { get; set; }
        public string SendingUserName { get; set; }
        public int CampaingId { get { return this.campaignId; } set { this.campaignId = value; } }
        public int Timeout { get { return this.timeout; } set { this.timeout = value; } }
        public string CallerName { get; set; }
        public string CallerNumber { get; set; }
        public string Remark { get; set; }
        public int State { get; set; }
    }
}
