/*
 * Represents a connected client in ACD mode. Besides the shared fields read by
 * ConnectedClientItem, it reads the extended agent state from field 5 of the record and derives a
 * simplified state from it, which the offline, talking and call flags then query.
 */
using System.Collections.Generic;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.RemoteAgent
{
	public class AcdClientItem : ConnectedClientItem
    {
	    private readonly IList<int> groupIds;
	    
        private ExtendedStateValues extendedAgentState;
        private readonly AcdSimplifiedAgentState acdSimplifiedAgentState;

        public AcdClientItem(DataItems dataItems, List<ConnectionInformation> connectionInformations) : 
            base(dataItems, connectionInformations)
        {
            this.groupIds = new List<int>();
            this.extendedAgentState = (ExtendedStateValues)dataItems[5].GetInt(0);

            // The extended state is stamped with StatusTime, which the base constructor has
            // already shifted by the clock difference.
            ExtendedState extendedState = ExtendedStateFactory.Create((int)this.extendedAgentState);
            extendedState.ChangeTimeStamp(base.StatusTime);

            // The user type is fixed to Agent here, unlike the dialer item, which passes the type
            // read from the record.
            this.acdSimplifiedAgentState = new AcdSimplifiedAgentState(extendedState, base.UmsUmsState, base.TapiCallsCount, UserType.Agent);
        }

        public ExtendedStateValues ExtendedAgentState
        {
            get { return this.extendedAgentState; }
            // Only this field changes; acdSimplifiedAgentState, which IsOffline, IsTalking and
            // HasCall read, is not rebuilt.
            internal set { this.extendedAgentState = value; }
        }

        #region ConnectedClientItem

        public override IList<int> GroupIds
        {
            get 
            { 
                // Starts empty and nothing in this class adds to it; callers get the live list,
                // not a copy.
                return this.groupIds; 
            }
        }

        public override int CurrentGroupId
        {
            get
            {
                return 0;
            }
        }

        public override SimplifiedAgentState SimplifiedState
        {
            get 
            { 
                return this.acdSimplifiedAgentState; 
            }
        }

        public override bool IsOffline
        {
            get 
            { 
                return this.acdSimplifiedAgentState.ExtendedStateValue == ExtendedStateValues.IdleOffline; 
            }
        }

        public override bool IsTalking
        {
            get { return this.acdSimplifiedAgentState.IsTalking; }
        }

        public override bool HasCall
        {
            get { return this.acdSimplifiedAgentState.HasCall; }
        }

        #endregion
    }
}
