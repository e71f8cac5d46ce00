/*
 * Holds the display values for one call history entry: agent, cost center, connected time, phone
 * number, service number name and call reasons. DisplayCallCodes turns the reasons into one
 * readable line.
 */
using System.Collections.Generic;
using System.Text;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Annotations;

namespace AgentClient.Core.Acd.CallHistory
{
    public class CallHistoryEntryDetails
    {
        private string agentName;
        private string costCenterName;
        private int connectedTime;
        private string phoneNumber;
        /// <summary>
        /// Has no setter; the reasons can change only through the list returned by CallCodes.
        /// </summary>
        private readonly List<CallReason> callCodes;
        private string srn;

        public CallHistoryEntryDetails()
        {
            // The parameterless constructor guarantees a non-null, empty reason list.
            callCodes = new List<CallReason>();
        }

        /// <summary>
        /// Stores the caller's list reference itself, so later changes to that list show up here,
        /// and a null argument leaves CallCodes null.
        /// </summary>
        public CallHistoryEntryDetails(List<CallReason> callCodes, 
            int connectedTime, string phoneNumber, string costCenterName, string srn, string agentName)
        {
            this.agentName = agentName;
            this.callCodes = callCodes;
            this.connectedTime = connectedTime;
            this.phoneNumber = phoneNumber;
            this.costCenterName = costCenterName;
            this.srn = srn;
        }

        [UsedImplicitly]
        public string AgentName
        {
            get { return agentName; }
            set { agentName = value; }
        }

        [UsedImplicitly]
        public string CostCenterName
        {
            get { return costCenterName; }
            set { costCenterName = value; }
        }

        [UsedImplicitly]
        public int ConnectedTime
        {
            get { return connectedTime; }
            set { connectedTime = value; }
        }

        /// <summary>
        /// Exposed under this name but backed by the srn field.
        /// </summary>
        [UsedImplicitly]
        public string ServiceNumberName
        {
            get { return srn; }
            set { srn = value; }
        }

        [UsedImplicitly]
        public string PhoneNumber
        {
            get { return phoneNumber; }
            set { phoneNumber = value; }
        }


        public List<CallReason> CallCodes
        {
            get { return callCodes; }
        }

        [UsedImplicitly]
        public string DisplayCallCodes
        {
            // Descriptions are joined with ", ", so reasons "Sale" and "Callback" give "Sale,
            // Callback". A null or empty list gives an empty string.
            get
            {
                try
                {
                    if (callCodes == null || callCodes.Count <= 0) return string.Empty;
                    var   sb = new StringBuilder();
                    foreach (var code in callCodes)
                    {
                        if (sb.Length > 0) sb.Append(", ");
                        sb.Append(code.Description);
                    }                    
                    return sb.ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
        }
    }



}
