/*
 * Measures how long the agent spends in each state by listening for state-change messages. On each
 * change it books the time since the last change to the state being left. It keeps two tables: one
 * accumulated since login, and one that can also be seeded with earlier times from a client cache.
 * Both tables always grow together. A flag only chooses which table is reported. On every read,
 * the time spent in the still-open current state is added live, so durations and percentages are
 * current without waiting for the next change.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.Statistic
{
    public class OnlineTimeStatisticController : ControllerBase
    {
        private readonly DialerAgent agent;
        private readonly Dictionary<AgentStateValue, TimeSpan> statusTimesCumulated;

        private readonly Dictionary<AgentStateValue, TimeSpan> statusTimesSinceLogin;

        /// <summary>
        /// Until the first state change arrives, elapsed time is booked to Pause.
        /// </summary>
        private AgentStateValue currentStateValue = AgentStateValue.Pause;

        private TimeSpan timeTotalCumulated;

        private TimeSpan timeTotalSinceLogin;

        private DateTime lastTimeStamp;

        private bool cumulativeStatusTimes;

        /// <summary>
        /// These states are seeded with zero in both tables, so they always appear in
        /// AgentOnlineTimeStatistic even if never entered.
        /// </summary>
        private readonly AgentStateValue[] states = new[]
                                                        {
                                                            AgentStateValue.Connected,
                                                            AgentStateValue.Rework,
                                                            AgentStateValue.Online,
                                                            AgentStateValue.Pause,
                                                            AgentStateValue.Preparation,
                                                            AgentStateValue.Reserved
                                                        };

        internal OnlineTimeStatisticController(DialerAgent agent)
        {
            timeTotalCumulated = new TimeSpan(0);
            timeTotalSinceLogin = new TimeSpan(0);
            lastTimeStamp = DateTime.Now;
            cumulativeStatusTimes = true;
            statusTimesCumulated = new Dictionary<AgentStateValue, TimeSpan>();
            statusTimesSinceLogin = new Dictionary<AgentStateValue, TimeSpan>();
            foreach (AgentStateValue state in states)
            {
                statusTimesCumulated[state] = new TimeSpan(0, 0, 0);
                statusTimesSinceLogin[state] = new TimeSpan(0, 0, 0);
            }
            // The handler is registered on the agent, and the finalizer below removes it again.
            agent.RegisterMessageHandler(PowerMessageId.ChangeState, HandleChangeState);
            this.agent = agent;
        }

        ~OnlineTimeStatisticController()
        {
            if (agent != null)
            {
                agent.DeregisterMessageHandler(PowerMessageId.ChangeState, HandleChangeState);
            }
        }

        private void HandleChangeState(object sender, PowerMessage message)
        {
            try
            {
                var changeState = (ChangeState)message;
                HandleChangeState(changeState.Value);
            }
            catch (Exception e)
            {
                // A failed cast or handling error is logged and swallowed, so a bad message leaves
                // the statistics unchanged instead of breaking message dispatch.
                CrossCutting.Logger.Logger.ErrorException(e);
            }
        }

        private void HandleChangeState(AgentStateValue stateValue)
        {
            // A repeated state neither saves nor resets the timestamp, so the open interval simply
            // keeps running.
            if (currentStateValue == stateValue)
                return;

            // Time is saved before currentStateValue changes, so the elapsed interval is credited
            // to the state being left.
            SaveStatusTimes();

            switch (stateValue)
            {
                // Dial start and dial error are counted as Pause, and Ringing as Reserved. Because
                // the equality check runs before this mapping, OutDialStart arriving while in
                // Pause still closes the interval and books it to Pause.
                case AgentStateValue.OutDialStart:
                case AgentStateValue.OutDialError:
                    currentStateValue = AgentStateValue.Pause;
                    break;
                case AgentStateValue.Ringing:
                    currentStateValue = AgentStateValue.Reserved;
                    break;
                default:
                    currentStateValue = stateValue;
                    break;
            }
            // Notifications use the incoming value's name, not the mapped one, so Ringing raises
            // "RingingTimeSpan" and "RingingPercent".
            InvokePropertyChanged(string.Format("{0}TimeSpan", stateValue));
            InvokePropertyChanged(string.Format("{0}Percent", stateValue));
        }

        private void SaveStatusTimes()
        {
            // The same elapsed span is added to both totals and to the current state in both
            // tables, which keeps the two modes in step. Resetting lastTimeStamp starts the next
            // interval.
            TimeSpan time = DateTime.Now.Subtract(lastTimeStamp);
            timeTotalCumulated += time;
            timeTotalSinceLogin += time;
            lastTimeStamp = DateTime.Now;
            if (statusTimesCumulated.ContainsKey(currentStateValue))
                statusTimesCumulated[currentStateValue] += time;
            else
                statusTimesCumulated.Add(currentStateValue, time);
            if (statusTimesSinceLogin.ContainsKey(currentStateValue))
                statusTimesSinceLogin[currentStateValue] += time;
            else
                statusTimesSinceLogin.Add(currentStateValue, time);
        }

        public List<AgentOnlineTimeStatisticItem> AgentOnlineTimeStatistic
        {
            get
            {
                var items = new List<AgentOnlineTimeStatisticItem>();
                // Rows come from the cumulated table's keys even in since-login mode, so states
                // known only from the cache also get a row there, with a since-login time of zero
                // or just the live interval.
                foreach (AgentStateValue stateValue in statusTimesCumulated.Keys)
                {
                    items.Add(
                        new AgentOnlineTimeStatisticItem(
                            GetStateTimeSpan(stateValue), 
                            GetStatePercent(stateValue),
                            stateValue));
                }
                return items;
            }
        }

        private TimeSpan GetStateTimeSpan(AgentStateValue stateValue)
        {
            TimeSpan statetimeSpan;
            if (cumulativeStatusTimes)
            {
                if (!statusTimesCumulated.TryGetValue(stateValue, out statetimeSpan))
                    statetimeSpan = new TimeSpan(0);
                // The running interval is not yet saved, so it is added here for the current state
                // only.
                if (currentStateValue == stateValue)
                    statetimeSpan += DateTime.Now.Subtract(lastTimeStamp);
                return statetimeSpan;
            }
            if (!statusTimesSinceLogin.TryGetValue(stateValue, out statetimeSpan))
                statetimeSpan = new TimeSpan(0);
            if (currentStateValue == stateValue)
                statetimeSpan += DateTime.Now.Subtract(lastTimeStamp);
            return statetimeSpan;
        }

        private double GetStatePercent(AgentStateValue stateValue)
        {
            TimeSpan statetimeSpan = GetStateTimeSpan(stateValue);
            // The total also adds the live interval, so all percentages share one denominator. For
            // example, 30 s in a state out of 120 s gives 100 / 120 * 30 = 25.
            double totalTime = cumulativeStatusTimes
                                   ? (timeTotalCumulated + DateTime.Now.Subtract(lastTimeStamp)).TotalSeconds
                                   : (timeTotalSinceLogin + DateTime.Now.Subtract(lastTimeStamp)).TotalSeconds;
            // Before any time has elapsed the total is 0, and 0 is returned instead of dividing by
            // zero.
            if (totalTime > 0)
                return 100 / totalTime * statetimeSpan.TotalSeconds;
            return 0;
        }

        public bool CumulativeStatusTimes
        {
            get { return cumulativeStatusTimes; }
        }

        public Dictionary<AgentStateValue, TimeSpan> StatusTimesCumulated
        {
            get { return statusTimesCumulated; }
        }

        public TimeSpan TimeTotalCumulated
        {
            get { return timeTotalCumulated; }
            set { timeTotalCumulated = value; }
        }

        public TimeSpan TimeTotalSinceLogin
        {
            get { return timeTotalSinceLogin; }
            set { timeTotalSinceLogin = value; }
        }

        public DateTime LastTimeStamp
        {
            get { return lastTimeStamp; }
        }

        public Dictionary<AgentStateValue, TimeSpan> ClientCacheOnlineTimes
        {
            set
            {
                // Cached times are merged only into the cumulated table and its total, never into
                // the since-login values. Each pair also adds to TimeTotalCumulated, so
                // percentages stay consistent.
                if (value.Count == 0)
                    return;
                foreach (KeyValuePair<AgentStateValue, TimeSpan> pair in value)
                {
                    if (StatusTimesCumulated.ContainsKey(pair.Key))
                        StatusTimesCumulated[pair.Key] += pair.Value;
                    else
                        StatusTimesCumulated.Add(pair.Key, pair.Value);
                    TimeTotalCumulated += pair.Value;
                }
            }
        }

        public void ActivateStatusTimesSinceLogin()
        {
            // Switching modes changes only which table and total are read. Both keep accumulating
            // either way, so switching back loses nothing.
            cumulativeStatusTimes = false;
        }

        public void ActivateCumulativeStatusTimes()
        {
            cumulativeStatusTimes = true;
        }
    }
}
