/*
 * Turns a raw agent record into a typed client item. CreateConnectedClientItem collects the
 * connection entries, picks the ACD or dialer subclass from the service mode, and records how far
 * the local clock is from the given data timestamp. The constructor reads the shared fields and
 * shifts both status times by that difference, while subclasses read field 5 themselves and answer
 * the abstract state questions. Because the difference is held in a static field, constructing an
 * item without going through the factory uses whatever difference the last factory call stored.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.RemoteAgent
{
	public abstract class ConnectedClientItem
    {
        private readonly int agentId;
        private readonly string agentName;
        private readonly Service agentMode;
        private readonly UserType agentUserType;
		private readonly string connection;
        private readonly bool tapiAgent;
        private readonly DateTime statusTime;
        private readonly UmsStateValues umsUmsState;  
        private readonly DateTime umsStatusTime;
        private readonly int tapiCallsCount;
	    /// <summary>
	    /// Shared by all items and overwritten on every factory call; it is zero until the first
	    /// call.
	    /// </summary>
	    private static TimeSpan serverTimeDifference;

        public abstract IList<int> GroupIds { get; }
        public abstract int CurrentGroupId { get; }
        public abstract SimplifiedAgentState SimplifiedState { get; }
        public abstract bool IsOffline { get; }
        public abstract bool IsTalking { get; }
        public abstract bool HasCall { get; }

        public static ConnectedClientItem CreateConnectedClientItem(DataItems dataItems, DateTime dataTopicality)
        {
            // Example: DateTime.Now at 10:00:05 and dataTopicality at 10:00:00 give +5 seconds,
            // which is later added to StatusTime and UmsStatusTime.
            serverTimeDifference = DateTime.Now - dataTopicality;

            List<ConnectionInformation> connectionInformations = new List<ConnectionInformation>();
            foreach (DataItems item in dataItems[1])
            {
                // Empty entries are skipped; if none remain, one Empty entry is added so the list
                // always has at least one element.
                if (item.IsEmpty)
                {
                    continue;
                }

                connectionInformations.Add(new ConnectionInformation(item));
            }
            if (connectionInformations.Count == 0)
            {
                connectionInformations.Add(ConnectionInformation.Empty);
            }

            // Element 0 is the agent record itself. Its field 3 selects the subclass, and every
            // mode other than ACD becomes a dialer item.
            Service mode = (Service)dataItems[0][3].GetInt(0);
            if (mode == Service.ACD)
                return new AcdClientItem(dataItems[0], connectionInformations);
            return new DialerClientItem(dataItems[0], connectionInformations);
        }

        protected ConnectedClientItem(DataItems dataItems, List<ConnectionInformation> connectionInformations)
        {
            // Uses the first entry's connection text, falling back to an empty string for a
            // missing list, a null entry or empty text.
            string firstConnection = connectionInformations != null && connectionInformations.Count > 0 && connectionInformations[0] != null
                ? connectionInformations[0].Connection
                : null;
            if (firstConnection != null && firstConnection.Length > 0)
            {
                connection = firstConnection;
            }
            else
            {
                connection = string.Empty;
            }

            // Absent fields fall back to 0, an empty string, false or DateTime.MinValue.
            this.agentId = dataItems[1].GetInt(0);
            this.agentName = dataItems[2].GetString(string.Empty);
            this.agentMode = (Service)dataItems[3].GetInt(0);
            this.agentUserType = (UserType)dataItems[6].GetInt(0);
            this.tapiAgent = dataItems[7].GetBool(false);
            this.statusTime = dataItems[8].GetDateTime(DateTime.MinValue);
            this.statusTime = TryAddTimeSpan(this.statusTime, serverTimeDifference);
            this.umsUmsState = (UmsStateValues)dataItems[9].GetInt(0);
            this.umsStatusTime = dataItems[10].GetDateTime(DateTime.MinValue);
            this.umsStatusTime = TryAddTimeSpan(this.umsStatusTime, serverTimeDifference);
            this.tapiCallsCount = dataItems[11].GetInt(0);
        }

        private static DateTime TryAddTimeSpan(DateTime date, TimeSpan span)
        {
            try
            {
                // Adding a negative difference to DateTime.MinValue, the fallback for a missing
                // time, would fall below the representable range.
                return date.Add(span);
            }
            catch (Exception ex)
            {
                // On overflow the error is logged and the unshifted date is returned.
                Logger.ErrorException(ex);
            }

            return date;
        }

        public string Name 
        { 
            get { return this.AgentName; } 
        }
        public string PhoneNumber
        {
            // Always empty; this class reads no phone number from the record.
            get { return string.Empty; }
        }
       
        public int AgentId
        {
            get { return this.agentId; }
        }

        public string AgentName
        {
            get { return this.agentName; }
        }

        public Service AgentMode
        {
            get { return this.agentMode; }
        }

        public string Connection
        {
            get
            {
                // Every read logs this warning, including the read inside ToString.
                Logger.WarnM("The value Connection is removed from message 10045 and is probably a empty string!");
                return this.connection;
            }
        }

        public UserType AgentUserType
        {
            get { return this.agentUserType; }
        }

        public int TapiCallsCount
        {
            get { return this.tapiCallsCount; }
        }

        public DateTime UmsStatusTime
        {
            get { return this.umsStatusTime; }
        }

        public UmsStateValues UmsUmsState
        {
            get { return this.umsUmsState; }
        }

        public DateTime StatusTime
        {
            get { return this.statusTime; }
        }

        public bool TapiAgent
        {
            get { return this.tapiAgent; }
        }

        public override string ToString()
        {
            return string.Format("agentId={0}, agentName={1}, agentMode={2}, agentUserType={3}, connection={4}, statusTime={5}, umsStatusTime={6}",
                                 this.agentId,
                                 this.agentName,
                                 this.agentMode,
                                 this.agentUserType,
                                 this.Connection,
                                 this.statusTime,
                                 this.umsStatusTime);
        }
    }
}
