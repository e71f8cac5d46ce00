/*
 * Defines the call preview protocol messages: start and stop requests that carry the agent id
 * delegate, the incoming CallPreviewData message, and the CallPreviewDetail row it contains.
 * CallPreviewData parses a nested data string into one CallPreviewInfo. Item 0 carries the agent
 * id, item 1 the queue position and six counters, and item 2 one sub-collection per call row.
 * CallPreviewDetail adds display helpers that combine its fields with Captions resource strings.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Annotations;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.CallPreview
{
    public class CallPreviewStartRequest : MessageRequest
    {
        public CallPreviewStartRequest(GetId getAgentId)
            : base(PowerMessageId.CallPreviewStart, getAgentId)
        {
        }
    }

    public class CallPreviewStopRequest : MessageRequest
    {
        public CallPreviewStopRequest(GetId getAgentId)
            : base(PowerMessageId.CallPreviewStop, getAgentId)
        {
        }
    }

    [PowerMessage(MessageId = PowerMessageId.CallPreviewData)]
    public class CallPreviewData : PowerMessage
    {
        private readonly CallPreviewInfo callPreviewInfo;

        /// <summary>
        /// On any parse exception the error is logged and callPreviewInfo stays null, so
        /// CallPreviewInfo returns null for that message.
        /// </summary>
        public CallPreviewData(PowerHeader header, string data)
            : base(header)
        {
            try
            {
                var itsItems = new DataItems(data, 0, false);

                var itsAgentId = itsItems[0][0].GetInt(0);
                // Item 1 is read in a fixed order: queue position, then counters for 1, 5, 15, 30
                // and 60 minutes, then the total, at sub-positions 0 to 6.
                var itsQueuePosition = itsItems[1][0].GetInt(0);
                var itsToGo1Min = itsItems[1][1].GetInt(0);
                var itsToGo5Min = itsItems[1][2].GetInt(0);
                var itsToGo15Min = itsItems[1][3].GetInt(0);
                var itsToGo30Min = itsItems[1][4].GetInt(0);
                var itsToGo60Min = itsItems[1][5].GetInt(0);
                var itsToGoTotal = itsItems[1][6].GetInt(0);

                var itsPreviewDetails = new List<CallPreviewDetail>();
                foreach (var itsDetailItems in itsItems[2])
                {
                    // Rows with fewer than 8 entries are skipped silently, because
                    // CallPreviewDetail reads positions 0 through 7.
                    if (itsDetailItems.Count >= 8)
                    {
                        itsPreviewDetails.Add(new CallPreviewDetail(itsDetailItems));
                    }
                }

                callPreviewInfo = new CallPreviewInfo(
                    itsAgentId,
                    itsQueuePosition,
                    itsToGo1Min,
                    itsToGo5Min,
                    itsToGo15Min,
                    itsToGo30Min,
                    itsToGo60Min,
                    itsToGoTotal,
                    itsPreviewDetails
                    );
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        public CallPreviewInfo CallPreviewInfo
        {
            get
            {
                return callPreviewInfo;
            }
        }
    }

    public class CallPreviewDetail
    {
        private readonly int toGoId;
        private readonly int campaignId;
        private readonly CallState state;
        private readonly int stateTimeDialing;
        private readonly string salutationTitle;
        private readonly string academicTitle;
        private readonly string firstname;
        private readonly string surname;

        /// <summary>
        /// The wire order differs from the field order: to-go id, first name, surname, campaign id,
        /// state, dialing time, salutation, academic title. Strings fall back to string.Empty,
        /// never null.
        /// </summary>
        public CallPreviewDetail(DataItems dataItems)
        {
            toGoId = dataItems[0].GetInt(0);
            firstname = dataItems[1].GetString(string.Empty);
            surname = dataItems[2].GetString(string.Empty);
            campaignId = dataItems[3].GetInt(0);
            state = (CallState)dataItems[4].GetInt(0);
            stateTimeDialing = dataItems[5].GetInt(0);
            salutationTitle = dataItems[6].GetString(string.Empty);
            academicTitle = dataItems[7].GetString(string.Empty);

        }

        public int ToGoId
        {
            get
            {
                return toGoId;
            }
        }

        public int CampaignId
        {
            get
            {
                return campaignId;
            }
        }

        public CallState State
        {
            get
            {
                return state;
            }
        }

        [UsedImplicitly]
        public string DisplayState
        {
            get
            {
                // Offline and any state not listed both give an empty string, so an unknown state
                // shows no text.
                switch (state)
                {
                    case CallState.Offline:
                        return string.Empty;
                    case CallState.Calling:
                        return Captions.Calling;
                    case CallState.Ringing:
                        return Captions.Klingelt;
                    case CallState.Connected:
                        return Captions.Verbunden;
                    default:
                        return string.Empty;
                }
            }
        }

        public int StateTimeDialing
        {
            get
            {
                return stateTimeDialing;
            }
        }

        public string SalutationTitle
        {
            get
            {
                return salutationTitle;
            }
        }

        public string AcademicTitle
        {
            get
            {
                return academicTitle;
            }
        }

        public string Firstname
        {
            get
            {
                return firstname;
            }
        }

        public string Surname
        {
            get
            {
                return surname;
            }
        }

        [UsedImplicitly]
        public string CompleteName
        {
            get
            {
                // Each pair is trimmed before joining, so empty parts leave no stray spaces. For
                // salutation "", academic title "Dr.", first name "A" and surname "B", the parts
                // are "Dr." and "A B", giving "Dr. A B". All-empty fields give "".
                return string.Format(
                   "{0} {1}",
                   string.Format("{0} {1}", salutationTitle, academicTitle).Trim(),
                   string.Format("{0} {1}", firstname, surname).Trim()
                   ).Trim();
            }
        }

        [UsedImplicitly]
        public string DisplayTime
        {
            get
            {
                // Three cases: Offline with 0 shows Captions.vorbereitet; Offline with any other
                // value formats Captions.In_0_s with it; every other state formats
                // Captions.seit__0__s with it.
                return State == CallState.Offline
                   ? (StateTimeDialing == 0 ? Captions.vorbereitet : string.Format(Captions.In_0_s, StateTimeDialing))
                   : string.Format(Captions.seit__0__s, StateTimeDialing);
            }
        }

        /// <summary>
        /// Produces the same text as CompleteName.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
               "{0} {1}",
               string.Format("{0} {1}", salutationTitle, academicTitle).Trim(),
               string.Format("{0} {1}", firstname, surname).Trim()).Trim();
        }
    }
}
