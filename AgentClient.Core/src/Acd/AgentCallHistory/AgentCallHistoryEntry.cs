/*
 * Represents one call row whose call facts are fixed at construction, while group and cost-center
 * names are set afterwards by the history controller from its config lookups. Status and arrow
 * image are derived on each read from the inbound and connected flags. Every contact field reads
 * through to index 0 of the linked entry list, giving string.Empty when the list is empty.
 * AddStandingDataEntry appends a contact and raises StandingDataEntryUpdated, which the controller
 * subscribes to while this row belongs to its current history.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;
using AgentClient.Core.Properties;
using AgentClient.Core.Session;

namespace AgentClient.Core.Acd.AgentCallHistory
{
    using Resources = AgentClient.Core.Properties.Resources;

    /// <summary>
    /// One history row: the number, time, direction and connect state of a call, plus any contact
    /// entries matched to that number.
    /// </summary>
    public class AgentCallHistoryEntry : ICallingTarget, ICustodyItem
    {
        /// <summary>
        /// Internal delegate field rather than an event, so only this assembly can subscribe.
        /// </summary>
        internal EventHandler StandingDataEntryUpdated;

        private readonly   string                      phoneNumber;
        private readonly   DateTime                   stateTime;
        private readonly   bool                        connected;
        private readonly   bool                        inbound;
        private readonly   int                         groupId;
        private readonly   int                         costCenterId;
        private readonly   string                      serviceNumberName;
        /// <summary>
        /// The field is readonly, but the list it holds is mutable; the controller replaces and
        /// removes items in it by id, so index 0 can change after construction.
        /// </summary>
        private readonly   List<StandingDataEntry>  standingDataEntrys;
        /// <summary>
        /// The constructor sets groupName to string.Empty but never assigns costCenterName, so
        /// CostCenterName is null until something sets it.
        /// </summary>
        private            string                      groupName;
        private            string                      costCenterName;
        

        public AgentCallHistoryEntry(string phoneNumber, DateTime stateTime, bool connected, bool inbound, int groupId, int costCenterId,string serviceNumberName)
        {
            this.phoneNumber = phoneNumber;
            this.stateTime   = stateTime;
            this.connected   = connected;
            this.inbound     = inbound;
            this.groupId     = groupId;
            this.costCenterId = costCenterId;
            this.serviceNumberName = serviceNumberName;
            // Starting with an empty list instead of null lets every contact getter test Count
            // without a null check.
            standingDataEntrys = new List<StandingDataEntry>();
            groupName          = string.Empty;
        }

        public bool Inbound => inbound;

        /// <summary>
        /// The first linked contact is the one shown; further matches are kept but not displayed.
        /// </summary>
        public StandingDataEntry StandingDataEntry => standingDataEntrys.Count > 0 ? standingDataEntrys[0] : null;

        /// <summary>
        /// Returns the live list itself, so edits made through it show at once in all getters. Only
        /// AddStandingDataEntry raises StandingDataEntryUpdated; direct list edits do not.
        /// </summary>
        public List<StandingDataEntry> StandingDataEntrys => standingDataEntrys;

        [UsedImplicitly]
        public  AcdCallStatus CallStatus
        {
            get
            {
                // Direction and connect state together give one of four statuses, each with its
                // own arrow image.
                if (inbound) return connected ? AcdCallStatus.ConnectedInbound : AcdCallStatus.NoConnectInbound;
                // Example: inbound false and connected false gives NoConnectOutbound, shown below
                // as the red right arrow.
                return connected ? AcdCallStatus.ConnectedOutbound : AcdCallStatus.NoConnectOutbound;
            }
        }

        [UsedImplicitly]
        public  Image DisplayedCallStatus
        {
            get
            {
                // Green marks a connected call and red an unconnected one; a left arrow marks
                // inbound and a right arrow marks outbound.
                switch (CallStatus)
                {
                    case AcdCallStatus.ConnectedInbound:  return Resources.ArrowLeftGreen_Size16;
                    case AcdCallStatus.ConnectedOutbound: return Resources.ArrowRightGreen_Size16;
                    case AcdCallStatus.NoConnectInbound:  return Resources.ArrowLeftRed_Size16;
                    case AcdCallStatus.NoConnectOutbound: return Resources.ArrowRightRed_Size16;
                    default:                              return null;
                }
            }
        }

        public string PhoneNumber => phoneNumber;

        [UsedImplicitly]
        public DateTime StateTime => AcdSession.GetUserTime(stateTime);

        public bool Connected => connected;
        
        [UsedImplicitly]
        public string LastName => standingDataEntrys.Count > 0 ? StandingDataEntry.LastName : string.Empty;
        
        [UsedImplicitly]
        public string FirstName
        {
            get => standingDataEntrys.Count > 0 ? StandingDataEntry.FirstName : string.Empty;
            set
            {
                // Setters write into the shared contact entry, so the change shows on every call
                // linked to it; with no contact they do nothing.
                if (StandingDataEntry != null) StandingDataEntry.FirstName = value;
            }
        }

        [UsedImplicitly]
        public string CustomerNumber
        {
            get => standingDataEntrys.Count > 0 ? StandingDataEntry.CustomerNumber : string.Empty;
            set
            {
                if (StandingDataEntry != null) StandingDataEntry.CustomerNumber = value;
            }
        }

        [UsedImplicitly]
        public string CompanyLocation => standingDataEntrys.Count > 0 ? standingDataEntrys[0].CompanyLocation : string.Empty;

        [UsedImplicitly]
        public string Department => standingDataEntrys.Count > 0 ? standingDataEntrys[0].Department : string.Empty;

        [UsedImplicitly]
        public string Number1 => standingDataEntrys.Count > 0 ? standingDataEntrys[0].Number1 : string.Empty;

        [UsedImplicitly]
        public string Number2 => standingDataEntrys.Count > 0 ? standingDataEntrys[0].Number2 : string.Empty;

        [UsedImplicitly]
        public string Number3 => standingDataEntrys.Count > 0 ? standingDataEntrys[0].Number3 : string.Empty;

        [UsedImplicitly]
        public string Number4 => standingDataEntrys.Count > 0 ? standingDataEntrys[0].Number4 : string.Empty;

        [UsedImplicitly]
        public string Street => standingDataEntrys.Count > 0 ? standingDataEntrys[0].Street : string.Empty;

        [UsedImplicitly]
        public string Number => standingDataEntrys.Count > 0 ? standingDataEntrys[0].Number : string.Empty;

        [UsedImplicitly]
        public string CityName => standingDataEntrys.Count > 0 ? standingDataEntrys[0].CityName : string.Empty;

        [UsedImplicitly]
        public string ZipCode => standingDataEntrys.Count > 0 ? standingDataEntrys[0].ZipCode : string.Empty;

        [UsedImplicitly]
        public string CompanyName
        {
            get => standingDataEntrys.Count > 0 ? StandingDataEntry.CompanyName : string.Empty;
            set
            {
                if (StandingDataEntry != null) StandingDataEntry.CompanyName = value;
            }
        }

        [UsedImplicitly]
        public string Comment => standingDataEntrys.Count > 0 ? standingDataEntrys[0].Comment : string.Empty;

        [UsedImplicitly]
        public string GroupName
        {
            get => groupName;
            set => groupName = value;
        }

        [UsedImplicitly]
        public string CostCenterName
        {
            get => costCenterName;
            set => costCenterName = value;
        }
        
        #region ICallingTarget Members

        public AcdTargetType TargetType => AcdTargetType.Phone;

        /// <summary>
        /// Address and DialableAddress both return the cleaned number, while Name keeps the raw
        /// text as received.
        /// </summary>
        public string Address => AgentClient.Core.Common.PhoneNumber.CleanPhoneNumber(phoneNumber);

        public string DialableAddress => AgentClient.Core.Common.PhoneNumber.CleanPhoneNumber(phoneNumber);

        public string Name => phoneNumber;

        /// <summary>
        /// History rows have no item id of their own, so this is always 0.
        /// </summary>
        public int ItemId => 0;

        #endregion

        #region ICustodyItem Members

        /// <summary>
        /// The raw ids are internal; the history controller passes them to its config lookups to
        /// fill the display names.
        /// </summary>
        internal int GroupId => groupId;

        internal int CostCenterId => costCenterId;

        [UsedImplicitly]
        public string ServiceNumberName => serviceNumberName;

         #endregion

        public void AddStandingDataEntry(StandingDataEntry standingDataEntry)
        {
            // Appends with no duplicate check, so adding the same entry twice links it twice. The
            // event fires after the add, so a handler reading the row already sees the new
            // contact, and when the list was empty it becomes the displayed one.
            StandingDataEntrys.Add(standingDataEntry);
            // Signals the controller so bound views refresh.
            StandingDataEntryUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
