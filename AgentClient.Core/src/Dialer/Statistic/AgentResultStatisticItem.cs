/*
 * Holds one row of an agent's result statistic: a result comment with its call count, percentage
 * and average connected and wrap-up times, read by fixed position from a data row, plus the
 * campaign it belongs to. The campaign object is kept as passed, so CampaignId and CampaignName
 * read through it on each access.
 */
using AgentClient.Core.Annotations;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Dialer.Statistic
{
    public class AgentResultStatisticItem
    {
        private readonly Campaign campaign;
        private readonly string resultComment;
        private readonly int callsCount;
        private readonly float percentValueResult;
        private readonly float connectedTimeAvr;
        private readonly float wrapUpTimeAvr;

        public AgentResultStatisticItem(DataItems dataItem, Campaign campaign)
        {
            // Campaign must not be null, since CampaignId and CampaignName dereference it on every
            // read.
            this.campaign = campaign;
            resultComment = dataItem[0].GetString(string.Empty);
            // Missing numeric fields fall back to 0, so an incomplete row shows zero calls and
            // zero averages.
            callsCount = dataItem[1].GetInt(0);
            percentValueResult = dataItem[2].GetFloat(0);
            connectedTimeAvr = dataItem[3].GetFloat(0);
            wrapUpTimeAvr = dataItem[4].GetFloat(0);
        }

        public int CampaignId
        {
            get { return campaign.Id; }
        }

        [UsedImplicitly]
        public string CampaignName
        {
            get { return campaign.Name; }
        }

        public string ResultComment
        {
            get { return resultComment; }
        }

        [UsedImplicitly]
        public string DisplayResultComment
        {
            get
            {
                string temp;
                // When the comment has no translation, the row is labelled with the
                // Captions.Wiedervorlage_Termin caption instead.
                DialerResultView.TranslateInternResult(resultComment, out temp);
                if(temp == string.Empty) temp = Captions.Wiedervorlage_Termin;
                return temp;
            }
        }

        [UsedImplicitly]
        public int CallsCount
        {
            get { return callsCount; }
        }

        public float PercentValueResult
        {
            get { return percentValueResult; }
        }

        [UsedImplicitly]
        public float ConnectedTimeAvr
        {
            get { return connectedTimeAvr; }
        }

        [UsedImplicitly]
        public float WrapUpTimeAvr
        {
            get { return wrapUpTimeAvr; }
        }
    }
}
