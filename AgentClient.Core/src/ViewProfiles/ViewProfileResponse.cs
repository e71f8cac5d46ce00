/*
 * Decodes a ViewProfileResponse message body into ViewProfile objects. Each entry of the first
 * DataItems group supplies name, type and layout data; because every profile goes through the
 * ViewProfile constructor, tabbed layouts are split into tabs while parsing.
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AgentClient.Core.ViewProfiles
{
    [PowerMessage(MessageId = PowerMessageId.ViewProfileResponse)]
    public class ViewProfileResponse : PowerMessage
    {
        private readonly List<ViewProfile> viewProfiles;

        public ViewProfileResponse(PowerHeader header, string data) : base(header)
        {
            var dataItems = new DataItems(data);
            viewProfiles = new List<ViewProfile>();

            foreach (DataItems item in dataItems[0])
            {
                // Entries whose Ubound is below 1 lack the type field and are skipped.
                if(item.Ubound < 1)
                    continue;

                ViewProfiles.Add(new ViewProfile(
                    item[0].GetString(), 
                    (ProfileTypes) item[1].GetInt(3), 
                    item[2].GetString()));
            }
        }

        public IList<ViewProfile> ViewProfiles
        {
            get
            {
                return viewProfiles;
            }
        }

        internal override string GetLogAbleData(string data)
        {
            // Only the profile count is logged, never the layout data.
            return string.Format("ViewProfileResponse contains {0} viewProfiles", viewProfiles.Count);
        }
    }
}
