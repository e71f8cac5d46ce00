/*
 * Turns a server message describing an ACD call into an object the client can query and update.
 * The Call constructor splits the payload into four sections. The first fills AcdCallInformation,
 * the second fills AcdCallPartyInformation and the call id, the third gives feature flags,
 * clipboard text, guideline and wrap-up settings, and the fourth gives transit flags and the
 * calling agent's name. After construction, other code records the call's progress through the
 * AlertedAt, ConnectedAt and DisconnectedAt setters, inquiry state and added contacts.
 * Disconnection, termination and changes to the XPath data are announced through events.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Communication;
using AgentClient.Core.Common;
using AgentClient.Core.Guideline;
using AgentClient.Core.TapiCore;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;


namespace AgentClient.Core.Acd.CallControl
{
    /// <summary>
    /// Holds the call data read from the first section of the call payload. Setters are protected,
    /// so outside code can only read the values after the constructor fills them.
    /// </summary>
    public class AcdCallInformation
    {
        /// <summary>
        /// GroupId is the only field marked readonly and has no setter, even for derived classes.
        /// </summary>
        private readonly int groupId;
        private int agentCallId;
        private string servicePhonenumber;
        private int headNumberId;
        private int reroutingCounter;
        private int waitingTime;
        private bool isVipCall;
        private int calledTargetId;
        private Enums.AcdTargetType calledTargetType;
        private bool isDialerCallBack;
        private int node;
        private bool isPickedCall;


        /// <summary>
        /// Copies each argument into its field unchanged, with no validation;
        /// Call.CreateCallInformation supplies them in payload order.
        /// </summary>
        public AcdCallInformation(int groupId, int agentCallId, string servicePhonenumber, int headNumberId, int reroutingCounter, int waitingTime, bool vipCall, int calledTargetId, Enums.AcdTargetType calledTargetType, bool dialerCallBack,int node, bool pickedCall)
        {
            this.groupId = groupId;
            this.agentCallId = agentCallId;
            this.servicePhonenumber = servicePhonenumber;
            this.headNumberId = headNumberId;
            this.reroutingCounter = reroutingCounter;
            this.waitingTime = waitingTime;
            this.isVipCall = vipCall;
            this.calledTargetId = calledTargetId;
            this.calledTargetType = calledTargetType;
            this.isDialerCallBack = dialerCallBack;
            this.node = node;
            this.isPickedCall = pickedCall;
        }

        public int GroupId
        {
            get { return groupId; }
        }

        public int AgentCallId
        {
            get { return agentCallId; }
            protected set { agentCallId = value; }
        }

        public string ServicePhonenumber
        {
            get { return servicePhonenumber; }
            protected set { servicePhonenumber = value; }
        }

        public int HeadNumberId
        {
            get { return headNumberId; }
            protected set { headNumberId = value; }
        }

        public int ReroutingCounter
        {
            get { return reroutingCounter; }
            protected set { reroutingCounter = value; }
        }

        public int WaitingTime
        {
            get { return waitingTime; }
            protected set { waitingTime = value; }
        }

        public bool IsVipCall
        {
            get { return isVipCall; }
            protected set { isVipCall = value; }
        }

        public int CalledTargetId
        {
            get { return calledTargetId; }
            protected set { calledTargetId = value; }
        }

        public Enums.AcdTargetType CalledTargetType
        {
            get { return calledTargetType; }
            protected set { calledTargetType = value; }
        }

        /// <summary>
        /// Wenn true, handelt es sich um einen Rückrufanruf eines Dialers
        /// </summary>
        public bool IsDialerCallBack
        {
            get { return isDialerCallBack; }
            protected set { isDialerCallBack = value; }
        }

        public int Node
        {
            get { return node; }
            protected set { node = value; }
        }

        public bool IsPickedCall
        {
            get { return isPickedCall; }
            protected set { isPickedCall = value; }
        }
    }

    /// <summary>
    /// Holds the caller's number, its hash and any contact records found for that number. The list
    /// of records can grow after construction through AddNewContacts.
    /// </summary>
    public class AcdCallPartyInformation
    {
        private string phonenumber = string.Empty;
        private string phonenumberHash = string.Empty;
        /// <summary>
        /// Never null after either constructor runs, so Count and the indexer can use it without a
        /// check.
        /// </summary>
        private List<StandingDataEntry> standingDataEntrys;

        public AcdCallPartyInformation(string callerPhonenumber, string callerPhonenumberHash)
        {
            phonenumber = callerPhonenumber;
            phonenumberHash = callerPhonenumberHash;

            standingDataEntrys = new List<StandingDataEntry>();
        }

        /// <summary>
        /// Copies only the dictionary's values; the keys are dropped, and the list order follows
        /// the dictionary's enumeration order.
        /// </summary>
        public AcdCallPartyInformation(string callerPhonenumber, string callerPhonenumberHash, Dictionary<int, StandingDataEntry> standingDataEntrys)
        {
            phonenumber = callerPhonenumber;
            phonenumberHash = callerPhonenumberHash;

            this.standingDataEntrys = new List<StandingDataEntry>();
            this.standingDataEntrys.AddRange(standingDataEntrys.Values);
        }

        public int Count
        {
            get { return standingDataEntrys.Count; }
        }

        /// <summary>
        /// Looks an entry up by its Id, not by its position in the list, and returns null when no
        /// entry has that Id.
        /// </summary>
        public StandingDataEntry this[int standingDataEntryId]
        {
            get
            {
                // A linear search that returns the first match, so when AddNewContacts has added
                // an entry with the same Id, the earlier one wins.
                foreach(var standingData in standingDataEntrys)
                {
                    if (standingData.Id == standingDataEntryId)
                        return standingData;
                }

                return null;
            }
        }

        public string Phonenumber
        {
            get { return phonenumber; }
            protected set { phonenumber = value; }
        }

        public string PhonenumberHash
        {
            get { return phonenumberHash; }
            protected set { phonenumberHash = value; }
        }

        public List<StandingDataEntry> StandingDataEntrys
        {
            get { return standingDataEntrys; }
            protected set { standingDataEntrys = value; }
        }

        public bool IsStandingDataEntryAvailable
        {
            get { return Count > 0; }
        }

        /// <summary>
        /// Stands for the primary contact: the first entry in the list, or a fresh empty
        /// StandingDataEntry when there are none, so callers get an object rather than null.
        /// </summary>
        public StandingDataEntry StandingDataEntry
        {
            get { return Count > 0 ? standingDataEntrys[0] : new StandingDataEntry(); }
        }

        /// <summary>
        /// Checks availability first, so with no contacts the result is an empty string and not the
        /// LastName of the placeholder entry.
        /// </summary>
        public string LastName
        {
            get { return IsStandingDataEntryAvailable ? StandingDataEntry.LastName : string.Empty; }
        }

        /// <summary>
        /// Reads the address through the StandingDataEntry property, so with no contacts it returns
        /// the Address of the empty placeholder entry.
        /// </summary>
        public MailingAddress Address
        {
            get {
                StandingDataEntry sde = StandingDataEntry;

                return sde != null ? sde.Address : null; 
            }
        }

        /// <summary>
        /// Appends without checking for Ids that are already present, so the list can hold
        /// duplicate Ids.
        /// </summary>
        internal void AddNewContacts(Dictionary<int, StandingDataEntry> standingDataEntrys)
        {
            this.standingDataEntrys.AddRange(standingDataEntrys.Values);
        }

        /// <summary>
        /// Shows the plain number when it has any characters and falls back to the hash otherwise;
        /// for example, an empty number with hash "abc" prints "abc".
        /// </summary>
        public override string ToString()
        {
            return phonenumber.Length > 0 ? phonenumber : phonenumberHash;
        }
    }

    /// <summary>
    /// Stellt einen ACD-Anruf dar. Ein solcher erscheint als ein Eingehender Anruf.
    /// </summary>
    public abstract class Call : PowerMessage, IGuidedCall,IAcdCallFeatures
    {
        #region ctor und Factorys

        /// <summary>
        /// Set as a side effect of CreateCallPartyInformation, from the first item of the caller
        /// section.
        /// </summary>
        private int callId; 
        [ExtendFieldLog]
        private readonly AcdCallInformation callInformation;
        private AcdCallPartyInformation callPartyInformation;
        private DateTime customerConfigTopicality;
        private DateTime groupConfigTopicality;
        private DateTime agentConfigTopicality;
        /// <summary>
        /// A bit set of TAPI line call features; the Answering, Transfering, Conferencing and
        /// PutOnHold properties each test one bit of it.
        /// </summary>
        private LINECALLFEATURE lineCallFeatures = LINECALLFEATURE.NONE;
        private bool voiceRecording;
        private bool callJunking;
        private bool umsFeatured;
        private bool muteFeatured;
        /// <summary>
        /// Read from the third payload section together with the guideline list that follows.
        /// </summary>
        private readonly int autoGuidelineId;
        private readonly IList<GuidelineInfo> availableGuidlineInfos;
        [ExtendFieldLog]
        private readonly WrapUpTimeConfiguration wrapUpTimeConfig;

        /// <summary>
        /// Each of these flag and time pairs is set only through its matching DateTime setter
        /// below. Nothing in this class clears a flag once it is set.
        /// </summary>
        private bool isAlerted;
        private DateTime alertedAt;
        private bool isConnected;
        private DateTime connectedAt;
        private bool isDisconnected;
        private DateTime disconnectedAt;
        [ExtendFieldLog]
        private CallSetupInformation currentInquiry;
        private DateTime inquiryConnectedAt;
        private bool terminated;
        private bool phoneNumberCheckFeatured;
        private string xPathData;

        /// <summary>
        /// These transit flags are read in order from the fourth payload section by
        /// ReadTransitSection.
        /// </summary>
        private bool isPhase2;
        private bool isPhantomCall;
        private bool phantomCallOnlyToGroup;
        private bool inquiryForbidden;
        private bool isInquiry;
        /// <summary>
        /// Shared by all calls and returned by the static DefaultCallFeatures property.
        /// </summary>
        private static readonly AcdCallFeatures defaultCallFeatures = new AcdCallFeatures();
        private bool doNotUpdateCallPartyInformation;
        private bool guidelineSaved;

        /// <summary>
        /// The order matters: CreateCallPartyInformation also assigns callId, and
        /// CreateWrapUpConfig reads the whole item tree again rather than only the feature section.
        /// Items 2, 3 and 4 of the third section are read here and in CreateWrapUpConfig, while
        /// ReadCallFeatures reads the other items of that section.
        /// </summary>
        protected Call(PowerHeader header, string data, LINECALLFEATURE defaultLineCallFeatures)
            : base(header)
        {       
            var di = new DataItems(data, 0, false);
            callInformation = CreateCallInformation(di[0]);
            callPartyInformation = CreateCallPartyInformation(di[1]);
            ReadCallFeatures(di[2], defaultLineCallFeatures);
            // Item 2 of the feature section is the first clipboard text; SetContact can replace it
            // later.
            ClipboardContent = di[2][2].GetString(string.Empty);
            autoGuidelineId = di[2][3][0].GetInt(0);
            availableGuidlineInfos = GuidelineInfoFactory.CreateList(di[2][3][1], 0, 1, 2);
            wrapUpTimeConfig = CreateWrapUpConfig(di);
            // Sets CallingAgentName through its private setter, which is why this runs inside the
            // constructor.
            ReadTransitSection(di[3]);
            // connectedAt starts at DateTime.MinValue while IsConnected stays false until the
            // ConnectedAt setter runs.
            connectedAt = DateTime.MinValue;
        }

        private void ReadTransitSection(DataItems dataItems)
        {
            phoneNumberCheckFeatured = dataItems[0].GetBool(false);
            isPhase2 = dataItems[1].GetBool(false);
            isPhantomCall = dataItems[2].GetBool(false);
            phantomCallOnlyToGroup = dataItems[3].GetBool(false);
            inquiryForbidden = dataItems[4].GetBool(false);
            isInquiry = dataItems[5].GetBool(false);
            doNotUpdateCallPartyInformation = dataItems[6].GetBool(false);
            CallingAgentName = dataItems[7].GetString();
        }

        /// <summary>
        /// Reads items 0, 1 and 5 to 8 of the feature section. Item 1 is itself nested and holds
        /// the voice recording, call junking and UMS flags in that order.
        /// </summary>
        private void ReadCallFeatures(DataItems dataItems, LINECALLFEATURE defaultLineCallFeatures)
        {
            customerConfigTopicality = dataItems[0].GetDateTime(DateTime.MinValue);
            voiceRecording = dataItems[1][0].GetBool(false);
            callJunking = dataItems[1][1].GetBool(false);
            umsFeatured = dataItems[1][2].GetBool(false);
            // The payload carries the feature bits as an integer, which is cast straight to the
            // flag enum.
            lineCallFeatures = (LINECALLFEATURE)dataItems[5].GetInt(0);

            // When the payload gives no features, the default supplied by the derived class's
            // constructor is used instead. For example, a payload value of NONE with a default of
            // ANSWER makes Answering true.
            if (lineCallFeatures == LINECALLFEATURE.NONE) {
                lineCallFeatures = defaultLineCallFeatures;
            }

            muteFeatured = dataItems[6].GetBool(false);
            groupConfigTopicality = dataItems[7].GetDateTime(DateTime.MinValue);
            agentConfigTopicality = dataItems[8].GetDateTime(DateTime.MinValue);
        }

        /// <summary>
        /// Reads the four wrap-up values from item 4 of the feature section in the order minimum,
        /// maximum, default, and whether the agent may adapt the time.
        /// </summary>
        private static WrapUpTimeConfiguration CreateWrapUpConfig(DataItems dataItems)
        {
            int minTime = dataItems[2][4][0].GetInt(0);
            int maxTime = dataItems[2][4][1].GetInt(0);
            int defaultTime = dataItems[2][4][2].GetInt(0);
            bool isAllowedToAdapt = dataItems[2][4][3].GetBool(false);

            return new WrapUpTimeConfiguration(minTime, maxTime, defaultTime, isAllowedToAdapt);
        }

        /// <summary>
        /// Maps items 0 to 11 of the call section one-to-one onto the AcdCallInformation
        /// constructor arguments.
        /// </summary>
        private static AcdCallInformation CreateCallInformation(DataItems dataItems)
        {
            int groupId = dataItems[0].GetInt(0);
            int agentCallId = dataItems[1].GetInt(0);
            string servicephonenumber = dataItems[2].GetString(string.Empty);
            int headNumberId = dataItems[3].GetInt(0);
            int reroutingCounter = dataItems[4].GetInt(0);
            int waitingTime = dataItems[5].GetInt(0);
            bool vipCall = dataItems[6].GetBool(false);
            int calledTargetId = dataItems[7].GetInt(0);
            // The integer is cast to AcdTargetType without a range check.
            Enums.AcdTargetType calledTargetType = (Enums.AcdTargetType)dataItems[8].GetInt(0);
            bool dialerCallBack = dataItems[9].GetBool(false);
            int node = dataItems[10].GetInt(0);
            bool pickedCall = dataItems[11].GetBool(false);
            return new AcdCallInformation(groupId, agentCallId, servicephonenumber, headNumberId, reroutingCounter, waitingTime, vipCall, calledTargetId, calledTargetType, dialerCallBack,node,pickedCall);
        }

        /// <summary>
        /// An instance method, unlike the other factories, because it also stores the call id in
        /// this call.
        /// </summary>
        private AcdCallPartyInformation CreateCallPartyInformation(DataItems dataItems)
        {
            callId = dataItems[0].GetInt(0);
            string callerPhonenumber = dataItems[1].GetString(string.Empty);
            string callerPhonenumberHash = dataItems[2].GetString(string.Empty);

            // With this global switch on, the caller starts with no contact records; they can be
            // added later through SetContact.
            if (GlobalConstantValues.IsAsSupportingNewStammdata)
            {
                return new AcdCallPartyInformation(callerPhonenumber, callerPhonenumberHash);
            }

            // Otherwise the contact records are parsed from the raw value of item 3 of the caller
            // section.
            Dictionary<int, StandingDataEntry> standingDataEntrys = StandingDataEntryFactory.CreateFromUnconventionalString(dataItems[3].LayerValue,
                                                                                                                            3,
                                                                                                                            8,
                                                                                                                            9);

            return new AcdCallPartyInformation(callerPhonenumber, callerPhonenumberHash, standingDataEntrys);
        }

        #endregion ctor und Factorys

        public int Node
        {
            get { return callInformation.Node; }
        }
    
        public int CallId
        {
            get { return callId; }
        }

        public AcdCallInformation CallInformation
        {
            get { return callInformation; }
        }

        /// <summary>
        /// Public setter: replacing the object drops any contacts added so far, and
        /// CallPartyLastName reads from the new one.
        /// </summary>
        public AcdCallPartyInformation CallPartyInformation
        {
            get { return callPartyInformation; }
            set { callPartyInformation = value; }
        }    
      
        public string ClipboardContent { get; private set; }

        public int AutoGuidelineId
        {
            get { return autoGuidelineId; }
        }

        public IList<GuidelineInfo> AvailableGuidlineInfos 
        {
            get { return availableGuidlineInfos; }
        }
       
        /// <summary>
        /// Only stored here; nothing in this class reads or changes it.
        /// </summary>
        public bool GuidelineSaved
        {
            get { return guidelineSaved; }
            set { guidelineSaved = value; }
        }

        public WrapUpTimeConfiguration WrapUpTimeConfig
        {
            get { return wrapUpTimeConfig; }
        }


        public override string ToString()
        {
            return string.Format("CallId={0} Party={1}", CallId, callPartyInformation);
        }

        public static AcdCallFeatures DefaultCallFeatures
        {
            get { return defaultCallFeatures; }
        }

        public event EventHandler Terminated;

        /// <summary>
        /// Raises Terminated at most once through this method. The flag is set before the handlers
        /// run, so a handler that calls this again returns at once. With no handler attached,
        /// nothing happens and IsTerminated stays false.
        /// </summary>
        public void MarkTerminated()
        {
            if (Terminated == null || IsTerminated)
                return;

            terminated = true;
            Terminated(this, EventArgs.Empty);
        }

        public bool IsTerminated
        {
            get { return terminated; }
        } 

        public DateTime Created
        {
            get { return ReceivedTime; }
        }

        public bool IsAlerted
        {
            get { return isAlerted; }
        }

        /// <summary>
        /// Setting the time also sets IsAlerted; the same pattern holds for ConnectedAt.
        /// </summary>
        public DateTime AlertedAt
        {
            get { return alertedAt; }
            set { alertedAt = value; isAlerted = true; }
        }

        public bool IsConnected
        {
            get { return isConnected; }
        }

        public DateTime ConnectedAt
        {
            get { return connectedAt; }
            set { connectedAt = value; isConnected = true; }
        }

        /// <summary>
        /// Gets or sets the wrap up time begin.
        /// </summary>
        /// <value>The wrap up time begine.</value>
        public DateTime WrapUpAt { set; get; }

        public bool IsDisconnected
        {
            get { return isDisconnected; }
        }

        /// <summary>
        /// Every assignment raises Disconnected, even when the call is already disconnected, so
        /// handlers can run more than once.
        /// </summary>
        public DateTime DisconnectedAt
        {
            get { return disconnectedAt; }
            set
            {
                disconnectedAt = value;
                isDisconnected = true;

                if (Disconnected != null)
                {
                    Disconnected(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler Disconnected;

        #region Inquiry

        /// <summary>
        /// Stores the inquiry target together with its connect time; ResetInquiry clears both, with
        /// DateTime.MinValue meaning none.
        /// </summary>
        internal void SetInquiry(CallSetupInformation currentInquiry, DateTime connectedAt)
        {
            this.currentInquiry = currentInquiry;
            inquiryConnectedAt = connectedAt;
        }

        /// <summary>
        /// Keeps the existing clipboard text when the new text is null or empty, while contacts are
        /// always appended to the current party information.
        /// </summary>
        public void SetContact(Dictionary<int, StandingDataEntry> standingDataEntrys, string clipBoardText)
        {
            if (!string.IsNullOrEmpty(clipBoardText))
            {
                ClipboardContent = clipBoardText;
            }
            callPartyInformation.AddNewContacts(standingDataEntrys);
        }

        internal void ResetInquiry()
        {
            currentInquiry = null;
            inquiryConnectedAt = DateTime.MinValue;
        }

        public CallSetupInformation CurrentInquiry
        {
            get { return currentInquiry; }
        }

        public DateTime InquiryConnectedAt
        {
            get { return inquiryConnectedAt; }
        }

        #endregion

        internal bool Junked { get; set; }

        public DateTime AgentConfigTopicality
        {
            get { return agentConfigTopicality; }
        }

        public DateTime GroupConfigTopicality
        {
            get { return groupConfigTopicality; }
        }

        public DateTime CustomerConfigTopicality
        {
            get { return customerConfigTopicality; }
        }

        #region IFeatures Members

        /// <summary>
        /// Each of these four properties tests one bit of lineCallFeatures through IsFeatured.
        /// </summary>
        public bool Answering
        {
            get { return IsFeatured(LINECALLFEATURE.ANSWER); }
        }

        public bool Transfering
        {
            get { return IsFeatured(LINECALLFEATURE.REDIRECT); }
        }

        public bool Conferencing
        {
            get { return IsFeatured(LINECALLFEATURE.ADDTOCONF); }
        }

        public bool PutOnHold
        {
            get { return IsFeatured(LINECALLFEATURE.HOLD); }
        }

        /// <summary>
        /// Unlike the other features, this one comes from the inverted transit flag and not from
        /// the TAPI feature bits.
        /// </summary>
        public bool Inquiry
        {
            get { return !inquiryForbidden; }
        }

        public bool VoiceRecording
        {
            get { return voiceRecording; }
        }

        public bool CallJunking
        {
            get { return callJunking; }
        }

        public bool UmsFeatured
        {
            get { return umsFeatured; }
        }

        public bool MuteFeatured
        {
            get { return muteFeatured; }
        }

        /// <summary>
        /// True when any bit of the given flag is set; for a combined flag such as ANSWER plus
        /// HOLD, one matching bit is enough.
        /// </summary>
        private bool IsFeatured(LINECALLFEATURE feature)
        {
            return (lineCallFeatures & feature) != 0;
        }

        #endregion

        public LINECALLFEATURE LineCallFeatures
        {
            get { return lineCallFeatures; }
        }

        public bool PhoneNumberCheckFeatured
        {
            get { return phoneNumberCheckFeatured; }
        }

        public string CallPartyLastName
        {
            get { return callPartyInformation.LastName; }
        }

        /// <summary>
        /// Wenn true,dann ist es ein Dialer-Rückrufanruf
        /// </summary>
        public bool IsDialerCallBack
        {
            get { return callInformation.IsDialerCallBack; }
        }

        public string EvaluatedXPathData
        {
            get { return xPathData; }

            // Raises EvaluatedXPathDataChanged on every assignment, even if the value has not
            // changed.
            internal set {
                xPathData = value;
                if (EvaluatedXPathDataChanged != null)
                    EvaluatedXPathDataChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler EvaluatedXPathDataChanged;
        public bool IsPhase2
        {
            get { return isPhase2; }
        }

        public bool IsPhantomCall
        {
            get { return isPhantomCall; }
        }

        public bool PhantomCallOnlyToGroup
        {
            get { return phantomCallOnlyToGroup; }
        }

        /// <summary>
        /// The only transit flag with a public setter, so it can differ from the value the payload
        /// gave.
        /// </summary>
        public bool IsInquiry
        {
            get { return isInquiry; }
            set { isInquiry = value; }
        }

        public bool DoNotUpdateCallPartyInformation
        {
            get { return doNotUpdateCallPartyInformation; }
        }

        public string CallingAgentName
        {
            get; private set;
        }

        public bool IsAbleUserDataTransfer { get; set; }
        public bool HasRecord { get; set; }
        public string OperationValue { get; set; }
    }
}
