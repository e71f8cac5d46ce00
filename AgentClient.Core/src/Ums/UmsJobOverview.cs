/*
 * Parses an overview response into its tag, result code, the list of jobs and a template response
 * timeout. Each job record supplies id, name, description, editable flag and a nested list of
 * channel codes, which become the job's available channels.
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Ums.UmsChannels;

namespace AgentClient.Core.Ums
{
    [PowerMessage(MessageId = PowerMessageId.UmsJobsOverviewResponse)]
    public class UmsJobOverview : PowerMessage
    {
        private readonly List<UmsJob> umsJobs;
        private readonly UmsJobOverviewResults result;
        private readonly int tag;
        private const int DefaultTimeOut = 10;
        private readonly int templateResponseTimeOut;

        public UmsJobOverview(PowerHeader header, string data)
            : base(header)
        {
            var items = new DataItems(data);
            tag = items[0].GetInt();
            result = (UmsJobOverviewResults)items[1].GetInt();
            umsJobs = new List<UmsJob>();
            foreach (var umsJobData in items[2])
            {
                if (umsJobData.Count < 3) continue;
                var availableChannels = new List<UmsChannelKind>();
                foreach (var channel in umsJobData[4])
                    availableChannels.Add((UmsChannelKind)channel.GetInt());

                umsJobs.Add(new UmsJob(umsJobData[0].GetInt(),
                    umsJobData[1].GetString(),
                    umsJobData[2].GetString(),
                    umsJobData[3].GetBool(),
                    availableChannels));
            }
            // The timeout field is optional: when item 3 is absent or holds zero or less,
            // DefaultTimeOut applies, so a response ending after the job list yields 10 and one
            // carrying 30 yields 30.
            var timeout = 0;
            if (items.Ubound >= 3) timeout = items[3].GetInt();
            templateResponseTimeOut = timeout>0 ? timeout : DefaultTimeOut;
        }

        public int TemplateResponseTimeOut { get { return templateResponseTimeOut; }}
        public List<UmsJob> UmsJobs { get { return umsJobs; } }
        public UmsJobOverviewResults Result { get { return result; } }

        public int Tag
        {
            get { return tag; }
        }
    }
}
