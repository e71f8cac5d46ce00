/*
 * Requests per-agent ACD statistics from the server and turns them into derived figures for
 * display. RequestAcdAgentStatistic sends a request through the AcdAgent. The response is parsed
 * into AcdAgentStatisticData, and the registered handler stores that snapshot and raises
 * AgentStatisticDataUpdated. Until the first response arrives, counts and times read as zero and
 * interval bounds read as the current time. The handler is registered in the constructor and
 * removed by Dispose, which the finalizer also calls.
 */
using System;
using System.Reflection;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Session;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.Statistic
{
    #region PowerMessage
    [PowerMessage(MessageId = PowerMessageId.AcdAgentStatisticResponse)]
    public class AcdAgentStatisticResponse : PowerMessage
    {
        private readonly AcdAgentStatisticData agentStatisticData;

        public AcdAgentStatisticResponse(PowerHeader header, string data)
            : base(header)
        {
            DataItems dataItems = new DataItems(data);
            // The statistics record is the first entry of data item 1; item 0 is not read here.
            agentStatisticData = new AcdAgentStatisticData(dataItems[1][0]);
        }

        internal AcdAgentStatisticData AgentStatisticData
        {
            get { return agentStatisticData; }
        }
    }
    #endregion

    public class AcdAgentStatisticController : ControllerBase, IDisposable
    {
        /// <summary>
        /// Replaced as a whole on each response, and null until the first one arrives.
        /// </summary>
        private AcdAgentStatisticData agentStatisticData;
        private readonly AcdAgent acdAgent;

        internal AcdAgentStatisticController(AcdAgent acdAgent)
        {
            this.acdAgent = acdAgent;
            // Registration happens at construction, so a response that arrives before any explicit
            // request is still stored.
            RegisterMessageHandler();
        }

        ~AcdAgentStatisticController()
        {
            // Dispose is called here so the handler is deregistered even if the owner never
            // disposes. IsDisposed keeps the work to a single run.
            Dispose();
        }

        public event EventHandler AgentStatisticDataUpdated;

        /// <summary>
        /// Returns as soon as the request is sent; the data arrives later through
        /// HandleAgentStatisticResponse. Exceptions from sending are logged, not rethrown.
        /// </summary>
        public void RequestAcdAgentStatistic()
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name,
                             MethodInfo.GetCurrentMethod().Name);
                acdAgent.Send(new AcdAgentStatisticRequest(acdAgent.GetAgentId));
            }

            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void RegisterMessageHandler()
        {
            // With a null agent nothing is registered, so the controller never receives data and
            // all figures stay at their defaults.
            if (acdAgent != null)
                acdAgent.RegisterMessageHandler(PowerMessageId.AcdAgentStatisticResponse, HandleAgentStatisticResponse);
        }

        private void DeregisterMessageHandler()
        {
            if (acdAgent != null)
                acdAgent.DeregisterMessageHandler(PowerMessageId.AcdAgentStatisticResponse,
                                                  HandleAgentStatisticResponse);
        }

        private void HandleAgentStatisticResponse(object sender, PowerMessage message)
        {
            // The cast relies on the handler being registered only for the
            // AcdAgentStatisticResponse message id.
            AcdAgentStatisticResponse agentStatistic = (AcdAgentStatisticResponse) message;
            // A response without data keeps the previous snapshot and raises no event.
            if (agentStatistic.AgentStatisticData == null)
                return;
            agentStatisticData = agentStatistic.AgentStatisticData;
            InvokeEventHandler(AgentStatisticDataUpdated, EventArgs.Empty);
        }

        /// <summary>
        /// Waiting time is the login time left after break, call, UMS, wrap-up and alerting time.
        /// For example, 3600 − (600+1200+300+0+400+100+200) = 800. It reads agentStatisticData
        /// without a null check, so callers must check first, as AvrWaitingTime does.
        /// </summary>
        private int WaitingTime
        {
            get
            {
                return agentStatisticData.LoginTimeComplete -
                       (agentStatisticData.BreakTimeComplete +
                        agentStatisticData.CallTimeIn + agentStatisticData.CallTimeOut +
                        agentStatisticData.UmsTimeCompleteIn + agentStatisticData.WrapUpTimeIn +
                        agentStatisticData.WrapUpTimeOut + agentStatisticData.AlertingTime);
            }
        }

        #region Properties

        public int CallsCountOutbound
        {
            // Outbound calls are counted as connected plus lost.
            get { return agentStatisticData == null ? 0 : agentStatisticData.CallsCountOutbound; }
        }

        public int CallsCountInbound
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.CallsCountInbound; }
        }

        public int CallsCountConnectedOutbound
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.CallsCountConnectedOutbound; }
        }

        public int CallsCountConnectedInbound
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.CallsCountConnectedInbound; }
        }

        public TimeSpan AgentDiffTimeSpan
        {
            get { return acdAgent.DiffTimeSpan; }
        }

        /// <summary>
        /// Averages alerting over all connected calls, inbound and outbound together, with integer
        /// division; 250 s over 4 calls gives 62.
        /// </summary>
        public int AvrAlertingTime
        {
            get
            {
                if (agentStatisticData == null)
                    return 0;
                return agentStatisticData.TotalConnectedCalls > 0
                           ? AlertingTime/agentStatisticData.TotalConnectedCalls
                           : 0;
            }
        }

        public int AlertingTime
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.AlertingTime; }
        }

        /// <summary>
        /// Divides by all inbound calls, connected and lost, not only connected ones.
        /// </summary>
        public int AvrWaitingTime
        {
            get
            {
                if (agentStatisticData == null)
                    return 0;
                return agentStatisticData.CallsCountInbound > 0 ? WaitingTime/agentStatisticData.CallsCountInbound : 0;
            }
        }

        public int AvrWrapUpTimeOut
        {
            get
            {
                // Goes through the public properties, which already return 0 without data, so no
                // separate null check is needed here.
                int callCount = CallsCountConnectedOutbound;
                return callCount > 0 ? WrapUpTimeOut/callCount : 0;
            }
        }

        public int WrapUpTimeOut
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.WrapUpTimeOut; }
        }

        public int AvrWrapUpTimeIn
        {
            get
            {
                int callCount = CallsCountConnectedInbound;
                return callCount > 0 ? WrapUpTimeIn/callCount : 0;
            }
        }

        public int WrapUpTimeIn
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.WrapUpTimeIn; }
        }

        /// <summary>
        /// Uses all connected calls as the divisor, while WrapUpTime sums both directions.
        /// </summary>
        public int AvrWrapUpTime
        {
            get
            {
                if (agentStatisticData == null)
                    return 0;
                return agentStatisticData.TotalConnectedCalls > 0 ? WrapUpTime/agentStatisticData.TotalConnectedCalls : 0;
            }
        }

        public int WrapUpTime
        {
            get { return WrapUpTimeIn + WrapUpTimeOut; }
        }


        public int AvrUmsProcessingTime
        {
            get
            {
                // Averages UMS time per processed UMS item; it gives 0 when nothing was processed.
                int processingCount = UmsCountProcessingIn;
                return processingCount > 0 ? UmsTimeCompleteIn/processingCount : 0;
            }
        }

        public int UmsCountProcessingIn
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.UmsCountProcessingIn; }
        }

        public int UmsTimeCompleteIn
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.UmsTimeCompleteIn; }
        }

        public int AvrOutboundCallTime
        {
            get
            {
                int callCount = CallsCountConnectedOutbound;
                return callCount > 0 ? CallTimeOut/callCount : 0;
            }
        }

        public int CallTimeOut
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.CallTimeOut; }
        }

        public int AvrInboundCallTime
        {
            get
            {
                int callCount = CallsCountConnectedInbound;
                return callCount > 0 ? CallTimeIn/callCount : 0;
            }
        }

        public int CallTimeIn
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.CallTimeIn; }
        }

        /// <summary>
        /// For example, (900 + 300) / 5 connected calls = 240.
        /// </summary>
        public int AvrCallTime
        {
            get
            {
                if (agentStatisticData == null)
                    return 0;
                return agentStatisticData.TotalConnectedCalls > 0
                           ? (CallTimeIn + CallTimeOut)/agentStatisticData.TotalConnectedCalls
                           : 0;
            }
        }

        public int BreakTimeComplete
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.BreakTimeComplete; }
        }

        public int BreakTimeProductive
        {
            get
            {
                return agentStatisticData == null ? 0 : agentStatisticData.BreakTimeProductive;
            }
        }

        /// <summary>
        /// The part of the break not counted as productive; it comes out negative if the productive
        /// time exceeds the complete time.
        /// </summary>
        public int BreakTimeRest
        {
            get
            {
                if (agentStatisticData == null)
                    return 0;
                return agentStatisticData.BreakTimeComplete - agentStatisticData.BreakTimeProductive;
            }
        }

        public int LoginTimeComplete
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.LoginTimeComplete; }
        }

        public int CallsCountLostOutbound
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.CallsCountLostOutbound; }
        }

        public int CallsCountLostInbound
        {
            get { return agentStatisticData == null ? 0 : agentStatisticData.CallsCountLostInbound; }
        }

        public DateTime IntervalStart
        {
            // Without data, both interval bounds fall back to the current moment passed through
            // GetUserTimeFromLocalTime, so start and stop then coincide.
            get { return agentStatisticData == null ? AcdSession.GetUserTimeFromLocalTime(DateTime.Now) : AcdSession.GetUserTime(agentStatisticData.IntervalStart); }
        }

        public DateTime IntervalStartLocalTime
        {
            // Subtracts AgentDiffTimeSpan from the user-time start; IntervalStopLocalTime does the
            // same for the stop.
            get { return IntervalStart - AgentDiffTimeSpan; }
        }

        public DateTime IntervalStop
        {
            get { return agentStatisticData == null ? AcdSession.GetUserTimeFromLocalTime(DateTime.Now) : AcdSession.GetUserTime(agentStatisticData.IntervalStop); }
        }

        public DateTime IntervalStopLocalTime
        {
            get { return IntervalStop - AgentDiffTimeSpan; }
        }

        public int TimeAverageTotalAht
        {
            get
            {
                // Adds call and wrap-up time for both directions and divides by all connected
                // calls. For example, (900+300+200+100)/5 = 300.
                if (CallsCountConnectedInbound + CallsCountConnectedOutbound > 0)
                    return (CallTimeIn + CallTimeOut + WrapUpTimeIn + WrapUpTimeOut) / (CallsCountConnectedInbound + CallsCountConnectedOutbound);
                return 0;
            }
        }

        public int TimeTotalAht
        {
            get { return CallTimeIn + CallTimeOut + WrapUpTimeIn + WrapUpTimeOut; }
        }

        public int TimeAverageIncomingAht
        {
            // Sum of two separately rounded averages, so it can differ from TimeIncomingAht
            // divided by the connected inbound calls. For example, 100/3 + 50/3 = 33 + 16 = 49,
            // while 150/3 = 50.
            get { return AvrInboundCallTime + AvrWrapUpTimeIn; }
        }

        public int TimeIncomingAht
        {
            get { return CallTimeIn + WrapUpTimeIn; }
        }

        public int TimeAverageOutgoingAht
        {
            // Built the same way as the incoming figure, so the same rounding difference applies.
            get { return AvrOutboundCallTime + AvrWrapUpTimeOut; }
        }

        public int TimeOutgoingAht
        {
            get { return CallTimeOut + WrapUpTimeOut; }
        }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            // Calling Dispose twice is harmless. It only deregisters the handler, and the last
            // snapshot stays readable.
            if (IsDisposed)
                return;
            Logger.Debug("{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
            IsDisposed = true;
            DeregisterMessageHandler();
        }
        #endregion
    }

    /// <summary>
    /// Immutable snapshot of one statistics record, read by position from items 0 to 16. Each
    /// getter receives 0 as its fallback, or the current time for the two dates.
    /// </summary>
    internal class AcdAgentStatisticData
    {
        private readonly DateTime intervalStart;
        private readonly DateTime intervalStop;
        private readonly int callsCountConnectedInbound;
        private readonly int callsCountConnectedOutbound;
        private readonly int callsCountLostInbound;
        private readonly int callsCountLostOutbound;
        private readonly int umsCountProcessingIn;

        private readonly int loginTimeComplete;
        private readonly int breakTimeComplete;
        private readonly int callTimeIn;
        private readonly int callTimeOut;
        private readonly int wrapUpTimeIn;
        private readonly int wrapUpTimeOut;
        private readonly int alertingTimeIn;
        private readonly int alertingTimeOut;
        private readonly int umsTimeCompleteIn;
        private readonly int breakTimeProductive;

        internal AcdAgentStatisticData(DataItems dataItem)
        {
            intervalStart = dataItem[0].GetDateTime(DateTime.Now);
            intervalStop = dataItem[1].GetDateTime(DateTime.Now);
            callsCountConnectedInbound = dataItem[2].GetInt(0);
            callsCountConnectedOutbound = dataItem[3].GetInt(0);
            // calls count complete is Wrong in the Messages, so I calculated it here per Program
            callsCountLostInbound = dataItem[4].GetInt(0);
            callsCountLostOutbound = dataItem[5].GetInt(0);
            // end calls count complete
            loginTimeComplete = dataItem[6].GetInt(0);
            breakTimeComplete = dataItem[7].GetInt(0);
            callTimeIn = dataItem[8].GetInt(0);
            callTimeOut = dataItem[9].GetInt(0);
            wrapUpTimeIn = dataItem[10].GetInt(0);
            wrapUpTimeOut = dataItem[11].GetInt(0);
            alertingTimeIn = dataItem[12].GetInt(0);
            alertingTimeOut = dataItem[13].GetInt(0);
            umsTimeCompleteIn = dataItem[14].GetInt(0);
            umsCountProcessingIn = dataItem[15].GetInt(0);
            breakTimeProductive = dataItem[16].GetInt(0);
        }

        #region Internal Properties
        internal DateTime IntervalStart { get { return intervalStart; } }
        internal DateTime IntervalStop { get { return intervalStop; } }

        internal int CallsCountConnectedInbound { get { return callsCountConnectedInbound; } }
        internal int CallsCountConnectedOutbound { get { return callsCountConnectedOutbound; } }
        internal int TotalConnectedCalls { get { return CallsCountConnectedInbound + CallsCountConnectedOutbound; } }
        /// <summary>
        /// Total inbound calls are derived from the parts, for example 8 connected + 2 lost = 10.
        /// </summary>
        internal int CallsCountInbound { get { return CallsCountConnectedInbound + CallsCountLostInbound; } }
        internal int CallsCountLostInbound { get { return callsCountLostInbound; } }
        internal int CallsCountLostOutbound { get { return callsCountLostOutbound; } }
        internal int CallsCountOutbound { get { return CallsCountConnectedOutbound + CallsCountLostOutbound; } }
        internal int UmsCountProcessingIn { get { return umsCountProcessingIn; } }

        internal int LoginTimeComplete { get { return loginTimeComplete; } }
        internal int BreakTimeComplete { get { return breakTimeComplete; } }
        internal int BreakTimeProductive { get { return breakTimeProductive; } }
        internal int CallTimeIn { get { return callTimeIn; } }
        internal int CallTimeOut { get { return callTimeOut; } }
        internal int WrapUpTimeIn { get { return wrapUpTimeIn; } }
        internal int WrapUpTimeOut { get { return wrapUpTimeOut; } }
        /// <summary>
        /// Alerting time is stored split by direction but only exposed as the sum of both.
        /// </summary>
        internal int AlertingTime { get { return alertingTimeIn + alertingTimeOut; } }
        internal int UmsTimeCompleteIn { get { return umsTimeCompleteIn; } }
        #endregion
    }

    #region PowerMessages
    /// <summary>
    /// Carries only the agent id and message id through its base class, with no extra data.
    /// </summary>
    internal class AcdAgentStatisticRequest : MessageRequest
    {
        internal AcdAgentStatisticRequest(GetId agentId)
            : base(PowerMessageId.AcdAgentStatisticRequest, agentId)
        {
            
        }
    }
    #endregion
}
