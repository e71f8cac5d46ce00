/*
 * Parses the blocked time spans reply. Items 3 and 4 carry the queried start and stop, and item 5
 * carries a list of spans. Each span is read from its first two fields as the begin and end of a
 * PlanSingleTimeBlock.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.ToGo
{
    [PowerMessageAttribute(MessageId = PowerMessageId.PersonalAppointmentBlockedSpansResponse)]
    public class PersonalAppointmentBlockedSpansResponse : PowerMessage
    {
        private readonly DateTime start;
        private readonly DateTime stop;
        private readonly List<PlanSingleTimeBlock> timeBlocks;

        public PersonalAppointmentBlockedSpansResponse(PowerHeader header, string data) : base(header)
        {
            var dataItems = new DataItems(data, 0);
            
            start = dataItems[3].GetDateTime();
            stop = dataItems[4].GetDateTime();

            timeBlocks = new List<PlanSingleTimeBlock>();
            foreach (var timeBlockData in dataItems[5])
            {
                // Empty entries in the span list are skipped.
                if (timeBlockData.IsEmpty)
                    continue;

                // A span that fails to parse is logged and dropped, so the rest of the list is
                // still read and TimeBlocks may hold fewer entries than the payload.
                try
                {
                    TimeBlocks.Add(new PlanSingleTimeBlock(timeBlockData[0].GetDateTime(), timeBlockData[1].GetDateTime()));
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
        }

        #region Properties

        public DateTime Stop { get { return stop; } }

        public DateTime Start { get { return start; } }

        public List<PlanSingleTimeBlock> TimeBlocks { get { return timeBlocks; } }

        #endregion
    }
}
