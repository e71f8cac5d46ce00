/*
 * Keeps a count of TAPI calls and reports it to the ACD server. Changes from the observed TAPI
 * line update the count, send it to the server and, while the count is above zero, start a timer
 * that sends it again every 30 seconds. Count messages from the server update the local value and
 * raise TapiCallsCountChanged without sending anything back.
 */
using System;
using AgentClient.Core.Acd.StateChangingMessages;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.TapiCore;
using AgentClient.CrossCutting.Logger;
using System.Timers;

namespace AgentClient.Core.Acd.CallControl
{
    internal class TapiCallsCountObserver : ProxyBase
    {
        #region ctor
        private ITapiLine tapiLine;
        private int callsCount;
        private bool isDisposed;
        private System.Timers.Timer refreshTimer;
        /// <summary>
        /// In milliseconds, so the timer fires every 30 seconds while it is enabled.
        /// </summary>
        private const int RefreshIntervall = 30000;
        
        public TapiCallsCountObserver(Agent agent)
            : base(agent)
        {
            refreshTimer = new System.Timers.Timer(RefreshIntervall);
            refreshTimer.Elapsed += new ElapsedEventHandler(HandleRefreshTimerElapsed);
            RegisterMessageHandler();
        }
        /// <summary>
        /// Calls the same Dispose as explicit disposal; the isDisposed flag keeps the cleanup
        /// inside it from running twice.
        /// </summary>
        ~TapiCallsCountObserver()
        {
            Dispose();
        }

        #endregion ctor

        private void RegisterMessageHandler()
        {
            RegisterMessageHandler(PowerMessageId.AcdTapiCallsCount, HandleTapiCallsCount);
        }

        /// <summary>
        /// Runs for server count messages; any failure, including a failed cast, is logged and not
        /// rethrown.
        /// </summary>
        private void HandleTapiCallsCount(object sender, PowerMessage message)
        {
            try
            {
                var msg = (TapiCallsCountUpdate)message;

                Logger.Trace("TapiCallsCountProxy HandleTapiCallsCount: integerValue={0}", msg.Count);
                CallsCount = msg.Count;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Moves the CallsCountChanged subscription from the old line to the new one, so only one
        /// line is observed at a time; null stops observing.
        /// </summary>
        public ITapiLine ObservedTapiLine
        {
            get { return tapiLine; }
            set
            {
                if (tapiLine != null)
                {
                    tapiLine.CallsCountChanged -= HandleTapiLineCallsCountChanged;
                }
                tapiLine = value;
                if (tapiLine != null)
                {
                    tapiLine.CallsCountChanged += HandleTapiLineCallsCountChanged;
                }
            }
        }

        #region Count

        /// <summary>
        /// Sends only on a real change. For example, going from 0 to 2 raises the event, sends 2
        /// and starts the timer, and going back to 0 sends 0 and stops it. If a server message has
        /// already set the same value, nothing is sent.
        /// </summary>
        private void HandleTapiLineCallsCountChanged(object sender, IntegerEventArgs args)
        {
            var countNew = args.IntegerValue;
            Logger.Trace("TapiCallsCountProxy HandleTapiLineCallsCountChanged: integerValue={0}, Line={1}", countNew, tapiLine);

            if (callsCount == countNew) return;

            CallsCount = countNew;
            ChangeTapiCallsCount(callsCount);
            refreshTimer.Enabled = callsCount > 0;
        }

        #endregion Count

        public event EventHandler<IntegerEventArgs> TapiCallsCountChanged;

        /// <summary>
        /// The setter ignores equal values, so TapiCallsCountChanged fires only on a change.
        /// </summary>
        public int CallsCount
        {
            get { return callsCount; }
            set
            {
                if(callsCount == value) return;

                callsCount = value;
                if (TapiCallsCountChanged != null) TapiCallsCountChanged(this, new IntegerEventArgs(callsCount));
            }
        }

        /// <summary>
        /// Hides the base Dispose with new, so calling through a base-type reference skips this
        /// cleanup. The base Dispose runs on every call, even when this cleanup has already been
        /// done.
        /// </summary>
        public new void Dispose()
        {
            if (!isDisposed)
            {
                Logger.Trace("TapiCallsCountProxy.Dispose User={0}", AgentInfo);

                isDisposed = true;
                TapiCallsCountChanged = null;

                if (tapiLine != null)
                {
                    tapiLine.CallsCountChanged -= HandleTapiLineCallsCountChanged;
                }

                if (refreshTimer != null)
                {
                    refreshTimer.Elapsed -= HandleRefreshTimerElapsed;
                    refreshTimer.Dispose();
                    refreshTimer = null;
                }
            }
            base.Dispose();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread; the exception is logged here
        /// so it does not escape the timer callback.
        /// </summary>
        private void HandleRefreshTimerElapsed(object sender, ElapsedEventArgs args)
        {
            try
            {
                ChangeTapiCallsCount(CallsCount);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void ChangeTapiCallsCount(int callsCount)
        {
            Logger.Trace("TapiCallsCountProxy ChangeTapiCallsCount CallsCount={0} User={1}", callsCount, AgentInfo);

            Send(new ChangeTapiCallsCount(GetAgentId, callsCount));
        }
    }
}
