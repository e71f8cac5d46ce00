/*
 * Parses the multi recording state message into the list of ids currently recording, leaving out
 * zero ids.
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.VoiceRecording
{
    [PowerMessageAttribute(MessageId = PowerMessageId.AcdTransitMultiRecordingStates)]
    public class VoiceRecordingStates : PowerMessage
    {
        readonly List<int> activeRecordings;

        public VoiceRecordingStates(PowerHeader header, string data)
            : base(header)
        {
            // Drops the text before the first S[2] plus one more character; when S[2] is absent,
            // IndexOf gives -1 and the whole data is parsed.
            string dataSubstring = data.Substring(data.IndexOf(S[2]) + 1);

            DataItems columns = new DataItems(dataSubstring);

            activeRecordings = new List<int>();

            foreach (DataItems dataItem in columns)
            {
                int id = dataItem.GetInt();
                // Zero ids are skipped, so a column reading 0 never marks a theme active.
                if (id != 0)
                    ActiveRecordings.Add(id);
            }
        }

        internal IList<int> ActiveRecordings
        {
            get { return activeRecordings; }
        }
    }
}
