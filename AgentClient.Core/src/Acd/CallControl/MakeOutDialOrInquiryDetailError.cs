/*
 * Carries the details of a failed outbound dial or inquiry: the call type and how many agents were
 * logged in, paused, busy or in wrap-up. All five values are read by position in the constructor
 * and exposed read-only.
 */
using System;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.CallControl
{
    [PowerMessageAttribute(MessageId = PowerMessageId.MakeOutDialOrInquiryDetailError)]
    public class MakeOutDialOrInquiryDetailError : PowerMessage
    {
        private readonly Enums.AcdOutboundType callType;
        private readonly int agentsLoggedIn;
        private readonly int agentsInPause;
        private readonly int agentsBusy;
        private readonly int agentsInWrapUp;

        public MakeOutDialOrInquiryDetailError(PowerHeader powerHeader, string data) : base(powerHeader)
        {
            var dataItems = new DataItems(data);

            try
            {
                // Fields are read in order from 0 to 4; if one fails, the error is logged, values
                // read before it are kept, and it and every later value stay 0, so a zero count
                // can also mean a parse failure.
                callType = (Enums.AcdOutboundType)dataItems[0].GetInt();
                agentsLoggedIn = dataItems[1].GetInt();
                agentsInPause = dataItems[2].GetInt();
                agentsBusy = dataItems[3].GetInt();
                agentsInWrapUp = dataItems[4].GetInt();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        public Enums.AcdOutboundType CallType
        {
            get
            {
                return callType;
            }
        }

        public int AgentsInWrapUp
        {
            get
            {
                return agentsInWrapUp;
            }
        }

        public int AgentsBusy
        {
            get
            {
                return agentsBusy;
            }
        }

        public int AgentsInPause
        {
            get
            {
                return agentsInPause;
            }
        }

        public int AgentsLoggedIn
        {
            get
            {
                return agentsLoggedIn;
            }
        }
    }
}
