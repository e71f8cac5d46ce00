/*
 * Represents a connected client in dialer mode. It reads field 5 of the record as an
 * AgentStateValue, where the ACD item reads the same field as an extended state. From that value,
 * the user type and the status time it builds a dialer simplified state, which the talking and
 * call flags query.
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer;
using AgentClient.Core.Enums;
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.RemoteAgent
{
	public class DialerClientItem : ConnectedClientItem
    {
	    private readonly AgentStateValue agentStatus;
		
		private readonly IList<int> groupIds;
		
		private readonly SimplifiedAgentState simplifiedAgentState;

        public DialerClientItem(DataItems dataItems, List<ConnectionInformation> connectionInformations) :
            base(dataItems, connectionInformations)
        {
            // Starts empty and is not filled by this class.
            this.groupIds = new List<int>();
            this.agentStatus = (AgentStateValue)dataItems[5].GetInt(0);
            // Unlike the ACD item, the user type comes from the record instead of being fixed to
            // Agent.
            this.simplifiedAgentState = new DialerSimplifiedAgentState(this.agentStatus, base.AgentUserType, base.StatusTime);
        }

        public AgentStateValue AgentStatus
        {
            get { return this.agentStatus; }
        }
        
        #region ConnectedClientItem

        public override IList<int> GroupIds
        {
            get { return this.groupIds; }
        }

        public override int CurrentGroupId
        {
            get
            {
                // Always 0, as in the ACD item.
                return 0;
            }
        }

        public override SimplifiedAgentState SimplifiedState
        {
            get 
            { 
                return this.simplifiedAgentState; 
            }
        }

        public override bool IsOffline
        {
            get
            {
                // A dialer item never reports offline, whatever the agent status.
                return false;
            }
        }

        public override bool IsTalking
        {
            get 
            { 
                return this.simplifiedAgentState.IsTalking; 
            }
        }

        public override bool HasCall
        {
            get { return this.simplifiedAgentState.HasCall; }
        }

        #endregion
    }
}
