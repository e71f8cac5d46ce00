/*
 * Extends a plain group with its ACD channel, its cost centers and a quick-dial number. It also
 * exposes the group as a calling target whose address is that number.
 */
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.GroupData
{
    public class AcdGroup : Group, ICallingTarget
    {
        public AcdGroup(int id, string name, AcdChannel groupAcdChannel,
                        string quickPhoneNumber, CostCenterCustody costCenterConfiguration):base(id,name)
        {
            GroupAcdChannel = groupAcdChannel;
            QuickPhoneNumber = quickPhoneNumber;
            CostCenters = costCenterConfiguration;
        }

        public CostCenterCustody CostCenters { get; protected set; }

        public AcdChannel GroupAcdChannel { get; protected set; }
        public string QuickPhoneNumber { get; private set; }
        /// <summary>
        /// QuickPhoneNumber must not be null here. The factory in GroupSummary turns "0" into an
        /// empty string, which makes the group not quick-dialable.
        /// </summary>
        public bool QuickDialAble { get { return QuickPhoneNumber.Length > 0; } }

        #region ICallingTarget
        public AcdTargetType TargetType
        {
            // Only the telephony channel maps to GroupTelephony; every other channel maps to
            // GroupOtherChannel.
            get{ return (GroupAcdChannel == AcdChannel.Telephony)? AcdTargetType.GroupTelephony : AcdTargetType.GroupOtherChannel; }
        }

        public string Address { get { return QuickPhoneNumber; } }
        public string DialableAddress { get { return QuickPhoneNumber; } }
        public string DisplayName { get { return Name; } }
        #endregion
    }
}
