/*
 * Holds one slice of an agent's online-time breakdown: how long and what share of the time the
 * agent spent in a state, with the state mapped to a caption for display. Several agent states
 * collapse onto one caption, so different raw states can show the same label.
 */
using System;
using AgentClient.Core.Annotations;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Dialer.Statistic
{
    public class AgentOnlineTimeStatisticItem
    {
        private readonly TimeSpan time;
        private readonly double percentValue;
        private readonly AgentStateValue stateValue;

        public AgentOnlineTimeStatisticItem(TimeSpan time, double percentValue, AgentStateValue stateValue)
        {
            this.stateValue = stateValue;
            this.time = time;
            this.percentValue = percentValue;
        }

        [UsedImplicitly]
        public DateTime Time
        {
            get
            {
                // The duration is added to DateTime.MinValue so it can be shown with date-time
                // formatting; 1 h 30 min becomes 01:30 on the first day, and a negative span
                // throws ArgumentOutOfRangeException.
                return DateTime.MinValue.Add(time);
            }
        }

        [UsedImplicitly]
        public double PercentValue
        {
            get { return percentValue; }
        }

        [UsedImplicitly]
        public string DisplayStateValue
        {
            get
            {
                switch(stateValue)
                {
                    case AgentStateValue.Connected:
                        return Captions.Gespräch;
                    case AgentStateValue.OutDialError:
                    case AgentStateValue.Offline:
                    case AgentStateValue.TelOnline:
                    case AgentStateValue.Pause:
                        return Captions.Pause;
                    case AgentStateValue.Online:
                        return Captions.Angemeldet_Bereit;
                    case AgentStateValue.Reserved:
                    case AgentStateValue.Ringing:
                        return Captions.Reserviert;
                    case AgentStateValue.Preparation:
                        return Captions.Bereit_zur_Anwahl;
                    case AgentStateValue.Rework:
                        return Captions.Nachbearbeitung;
                    default:
                        // Any state without a case shows as an empty string.
                        return string.Empty;
                }
            }
        }
    }
}
