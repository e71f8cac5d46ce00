/*
 * Holds per-call durations in seconds for the call status display. They can be filled in three
 * ways: directly, from a sequence of dialer agent state changes, or from an ACD call's timestamps.
 * Derived classes set the protected fields in their constructors, and the base properties report
 * any negative value as 0.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo
{
    /// <summary>
    /// Provides call related times.
    /// </summary>
    public class StatusCallTimes
    {
        protected int totalTime;
        protected int preparationTime;
        protected int reworkTime;
        protected int connectedTime;
        protected int ringingTime;
        protected int timeToConnect;
        protected bool connected;

        #region Constructors

        /// <summary>
        /// Lets derived classes fill the fields themselves; every field starts at 0 or false.
        /// </summary>
        protected StatusCallTimes()
        {           
        }
      
        /// <summary>
        /// Preparation time is not a parameter here and stays 0.
        /// </summary>
        public StatusCallTimes(int totalTime, int reworkTime, int connectedTime, int ringingTime, int timeToConnect, bool connected)
        {
            this.totalTime = totalTime;
            this.connected = connected;
            this.timeToConnect = timeToConnect;
            this.ringingTime = ringingTime;
            this.connectedTime = connectedTime;
            this.reworkTime = reworkTime;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the total time. 
        /// </summary>
        public int TotalTime
        {
            // Negative values, such as those from timestamps out of order, are reported as 0; the
            // other time properties clamp the same way.
            get { return totalTime > 0 ? totalTime : 0; }
        }

        /// <summary>
        /// Gets the connected time. 
        /// </summary>
        public int ConnectedTime
        {
            get { return connectedTime > 0 ? connectedTime : 0; }
        }

        /// <summary>
        /// Gets the ringing time. 
        /// </summary>
        public int RingingTime
        {
            get { return ringingTime > 0 ? ringingTime : 0; }
        }

        /// <summary>
        ///  Gets the time to connect.
        /// </summary>
        public int TimeToConnect
        {
            get { return timeToConnect > 0 ? timeToConnect : 0; }
        }

        /// <summary>
        ///  Indicates if connected or not. 
        /// </summary>
        public bool Connected
        {
            get { return connected; }
        }

        /// <summary>
        /// Gets the rework time.
        /// </summary>
        public int ReworkTime
        {
            get { return reworkTime > 0 ? reworkTime : 0; }
        }

        /// <summary>
        /// Gets the time from Reservation!=null to Ringing.
        /// </summary>
        public int PreparationTime
        {
            get { return preparationTime > 0 ? preparationTime : 0; }
        }

        #endregion
    }

    /// <summary>
    /// Provides special call times for handling based on dialer history data. 
    /// </summary>
    public class RegularStatusCallTimes: StatusCallTimes
    {
        /// <summary>
        /// Each time is the gap between two state timestamps, and for a state seen more than once
        /// the last occurrence wins. Example: Reserved 10:00:00, Ringing 10:00:05, Connected
        /// 10:00:20, Rework 10:01:20 and termination at 10:01:50 give total 110, rework 30,
        /// connected 60, ringing 15 and time to connect 20.
        /// </summary>
        public RegularStatusCallTimes(IList<ChangeState> callStates, DateTime terminatedAt)
        {
            var reserved = DateTime.MinValue;
            var ringing = DateTime.MinValue;
            var connected = DateTime.MinValue;
            var rework = DateTime.MinValue;
            var  preparationTime = DateTime.MinValue;

 
            // With no states every time stays 0 and Connected stays false.
            if (callStates.Count == 0)
                return;

            // check if call was not connected
            foreach (ChangeState changeState in callStates)
                switch (changeState.Value)
                {
                    case AgentStateValue.Reserved:
                        reserved = changeState.ReceivedTime;
                        break;
                    case AgentStateValue.Connected:
                        connected = changeState.ReceivedTime;
                        this.connected = true;
                        break;
                    case AgentStateValue.Rework:
                        rework = changeState.ReceivedTime;
                        break;
                    case AgentStateValue.Ringing:
                        ringing = changeState.ReceivedTime;
                        break;
                    case AgentStateValue.Preparation:
                    preparationTime = changeState.ReceivedTime;
                    break;
                }

            // Total time is measured from the first state in the list, whichever state that is.
            var ringStart = callStates[0].ReceivedTime;

            // fix missing/wrong points
            if (rework == DateTime.MinValue) rework = terminatedAt;
            // Missing points are filled backwards: no Rework uses terminatedAt, no Connected uses
            // rework (so connected time is 0), no Ringing uses connected and no Reserved uses
            // ringing.
            if (!Connected) connected = rework;
            if (ringing == DateTime.MinValue) ringing = connected;
            if (reserved == DateTime.MinValue) reserved = ringing;

            totalTime = (int) terminatedAt.Subtract(ringStart).TotalSeconds;
            reworkTime = (int) terminatedAt.Subtract(rework).TotalSeconds;
            connectedTime = (int) rework.Subtract(connected).TotalSeconds;
            ringingTime = (int) connected.Subtract(ringing).TotalSeconds;
            timeToConnect = (int) connected.Subtract(reserved).TotalSeconds;
            // Preparation time runs from the last Preparation state to the reserved point.
            this.preparationTime = (int)reserved.Subtract(preparationTime).TotalSeconds;
        }
    }

    /// <summary>
    /// Provides special call times for handling based on acd down call history data. 
    /// </summary>
    public class AcdCallbackStatusCallTimes : StatusCallTimes
    {
        /// <summary>
        /// Uses the call's Created, ConnectedAt and DisconnectedAt. A call not yet disconnected
        /// counts as ending at terminatedAt, and a never-connected call counts as connected at
        /// disconnect, so its connected time is 0. Example: created 10:00:00, connected 10:00:12,
        /// disconnected 10:02:12 and terminated 10:02:42 give total 162, ringing 12, connected 120
        /// and rework 30.
        /// </summary>
        public AcdCallbackStatusCallTimes(Call call, DateTime terminatedAt)
        {
            DateTime disconnected = call.IsDisconnected ? call.DisconnectedAt : terminatedAt;
            DateTime connected = call.IsConnected ? call.ConnectedAt : disconnected;
              
            totalTime = (int)terminatedAt.Subtract(call.Created).TotalSeconds;
            connectedTime = (int)disconnected.Subtract(connected).TotalSeconds;
            reworkTime = (int)terminatedAt.Subtract(disconnected).TotalSeconds;
            ringingTime = (int)connected.Subtract(call.Created).TotalSeconds;          
            // Time to connect equals ringing time here because the ACD call has no separate
            // reservation point.
            timeToConnect = ringingTime;
            this.connected = call.IsConnected;
        }        
    }
}
