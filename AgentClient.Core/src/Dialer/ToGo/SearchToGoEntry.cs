/*
 * Holds one record returned by a to-go search: the standing-data fields passed to the base class,
 * plus dialer state, last call time, campaign id, edit state, and the campaign name and active
 * flag as received. The received values are fixed at construction. The two provider properties can
 * be assigned later, so CampaignName and IsCampaignActive are worked out again on every read from
 * whichever providers are set at that moment. SearchToGoResponse.Create builds these entries and
 * picks one of the two constructors.
 */
using System;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.ToGo
{
    #region SearchToGoEntry

    public class SearchToGoEntry : StandingDataEntry
    {
        #region fields
        private readonly ToGoState toGoState;
        private readonly DateTime lastCallTime;
        private readonly int campaignId;
        private readonly EntryEditState editState;
        private readonly string campaignName;
        private readonly bool campaignActive;

        /// <summary>
        /// Optional lookups that may be set after construction. When they are null, the getters
        /// below fall back to the received campaign name and to the Nein caption.
        /// </summary>
        private ICampaignNameProvider campaignNameProvider;
        private ICampaignStatusProvider campaignStatusProvider;
        // DateTime.MinValue value: 1.1.0001 0:00:00
        #endregion

        public SearchToGoEntry(int id, PhoneNumbers phoneNumbers, MailAddresses mailAddresses, MailingAddress address, string customerNumber, string comment,
               bool personalRecord, ToGoState toGoState, DateTime lastCallTime, int campaignId, EntryEditState editState,
               string campaignName, bool campaignActive)
            : base(id, phoneNumbers, mailAddresses, address, customerNumber, comment, personalRecord)
        {
            this.toGoState = toGoState;
            this.lastCallTime = lastCallTime;
            this.campaignId = campaignId;
            this.editState = editState;
            this.campaignName = campaignName;
            this.campaignActive = campaignActive;
        }

        /// <summary>
        /// Chains to the shorter constructor for all shared fields, then sets the differing address
        /// and account relationship, which the shorter constructor does not take.
        /// </summary>
        public SearchToGoEntry(int id, PhoneNumbers phoneNumbers, MailAddresses mailAddresses, MailingAddress address, MailingAddress differingAddress, string customerNumber, string comment,
                               AccountRelationship accountRelationship, bool personalRecord, ToGoState toGoState, DateTime lastCallTime, int campaignId, EntryEditState editState,
                               string campaignName, bool campaignActive)
            : this(id, phoneNumbers, mailAddresses, address, customerNumber, comment, personalRecord, toGoState, lastCallTime, campaignId, editState, campaignName, campaignActive)
        {
            DifferingAddress = differingAddress;
            AccountRelationship = accountRelationship;
        }


        #region public properties

        /// <summary>
        /// Viewable and Editable each test for one exact edit state, so for any other EditState
        /// value both are false.
        /// </summary>
        public bool Viewable
        {
            get { return editState == EntryEditState.Viewable; }
        }

        public bool Editable
        {
            get { return editState == EntryEditState.Editable; }
        }

        public EntryEditState EditState
        {
            get { return editState; }
        }


        public int CampaignId
        {
            get { return campaignId; }
        }


        [UsedImplicitly]
        public DateTime? LastCallTime
        {
            get
            {
                DateTime? value = null;
                // Create puts the MinValue sentinel here when the response carries no time. It is
                // turned into null so that no call time is shown, rather than year 1.
                if (lastCallTime != DateTime.MinValue)
                {
                    value = lastCallTime;
                }
                return value;
            }
        }

        public ToGoState ToGoState
        {
            get { return toGoState; }
        }

        [UsedImplicitly]
        public string DisplayableToGoState
        {
            get
            {
                // Maps each state to its caption. Void, DisplayedOnly and any value not listed,
                // such as an out-of-range number cast from the received data, give an empty
                // string.
                switch (toGoState)
                {
                    case ToGoState.Void:
                        return string.Empty;

                    case ToGoState.Closed:
                        return Resources.Captions.Abgeschlossen;

                    case ToGoState.InUse:
                        return Resources.Captions.In_Arbeit;

                    case ToGoState.FollowUp:
                        return Resources.Captions.WV_Termin_vereinbart;

                    case ToGoState.ConnectFax:
                        return Resources.Captions.Fax_erkannt;

                    case ToGoState.ConnectVoiceBox:
                        return Resources.Captions.Anrufbeantworter_erkannt;

                    case ToGoState.NoConnectBusy:
                        return Resources.Captions.LineBusy;

                    case ToGoState.NoConnectNoAnswer:
                        return Resources.Captions.Keine_Antwort;

                    case ToGoState.NoConnectOther:
                        return Resources.Captions.ISDN_Fehler;

                    case ToGoState.NoConnectDropped:
                        return Resources.Captions.Dialer_hat_Anruf_gedropped;

                    case ToGoState.New:
                        return Resources.Captions.Neu;

                    case ToGoState.NoConnectInvalidNumber:
                        return Resources.Captions.InvalidNumber;

                    case ToGoState.DisplayedOnly:
                        return string.Empty;

                    case ToGoState.Reserved:
                        return Resources.Captions.Reserviert;
                }
                return string.Empty;
            }
        }

        public String CampaignName
        {
            get
            {
                // A non-empty name from the provider wins. If there is no provider, or it returns
                // null or empty, the name received in the response is used. Example: the provider
                // returns empty for campaign 7, so the stored campaign name is returned.
                var name = string.Empty;
                if (campaignNameProvider != null)
                    name = campaignNameProvider.GetName(campaignId);
                return !string.IsNullOrEmpty(name) ? name : campaignName;
            }
        }

        [UsedImplicitly]
        public string IsCampaignActive
        {
            get
            {
                // Returns a caption rather than a bool: Nein when no status provider is set or it
                // does not know this campaign id, otherwise Ja or Nein from its IsActive answer.
                if (campaignStatusProvider == null || !campaignStatusProvider.Contains(campaignId))
                    return Resources.Captions.Nein;
                return campaignStatusProvider.IsActive(campaignId) ? Resources.Captions.Ja : Resources.Captions.Nein;
            }
        }

        public ICampaignNameProvider CampaignNameProvider
        {
            get { return campaignNameProvider; }
            set { campaignNameProvider = value; }
        }

        public ICampaignStatusProvider CampaignStatusProvider
        {
            get { return campaignStatusProvider; }
            set { campaignStatusProvider = value; }
        }
        #endregion

        /// <summary>
        /// Builds a one-line text with the id, customer number, Editable flag and state.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
               "SearchToGoEntry id={0} customerNumber={1} Editable={2} ToGoState={3}",
               Id, CustomerNumber, Editable, ToGoState);
        }
    }
    #endregion
}
