/*
 * Parses the customer configuration response into typed settings objects. Item 0 holds the
 * response code, and the other numbered items are read only when that code is Ok. Some reads
 * depend on earlier ones: groups need the cost centers, and quick-dial grouping needs the
 * quick-dial summary. A non-Ok code or any exception during parsing falls back to the empty
 * defaults of InitEmpty. The call-reason tree goes into a static dictionary, so the most recently
 * parsed message decides what every instance returns from TreeCallReasons.
 */
namespace AgentClient.Core.Acd.ConfigData
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using AgentClient.Core.Acd.GroupData;
    using AgentClient.Core.Acd.StandingData;
    using AgentClient.Core.Acd.Ums;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Guideline;
    using AgentClient.Core.ScreenRecording;
    using AgentClient.CrossCutting.Logger;

    /// <summary>
    /// The attribute binds this class to the customer config data response message id.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.AcdCustomerConfigDataResponse)]
    public class CustomerConfigData : PowerMessage, ITopicality
    {
        /// <summary>
        /// Set to Ok by the internal constructor and read from item 0 by the parsing constructor.
        /// The catch path overwrites it.
        /// </summary>
        private readonly ResponseCode responseCode;

        private DateTime topicality;

        private AcdClientFeatures clientFeatures;

        private AcdClientPermissions clientPermissions;

        private AcdTelephonyFeatures telephonyFeatures;

        private GuidelineConfiguration guidelineConfiguration;

        private BreakConfiguration breakConfiguration;

        private AcdQuickDialSummary quickDialSummary;

        private IList<ShortCutInfo> shortCuts;

        private CostCenterCustody costCenters;

        private GroupSummary groups;

        private readonly bool recordingEvaluationVisible;

        private Dictionary<int, Group> aggregationGroups;

        private ScreenRecordingSettings screenRecordingSettings;

        private readonly ClientClosingBehavior closingBehavior;

        private readonly CallReasonCollection callReasons;

        private readonly bool timeDependantCallReason;
        /// <summary>
        /// Static and rebuilt by every successful call to CreateCallReasonTree. It is shared by all
        /// instances rather than owned by one message.
        /// </summary>
        private static Dictionary<int, List<int>> treeCallReasons;

        private readonly int freeTxtInputForRecordingSubject;

        private readonly string linkCustomerFeedback;

        private readonly CustomerExtendedSettings customerExtendedSettings;

        private readonly bool emsSendEnabled;

        private readonly string acdLabel;

        /// <summary>
        /// Builds an Ok message that holds only the empty defaults.
        /// </summary>
        internal CustomerConfigData() : base(PowerMessageId.AcdCustomerConfigDataResponse)
        {
            this.responseCode = ResponseCode.Ok;
            this.InitEmpty();
        }

        /// <summary>
        /// Resets only the mutable fields. Readonly fields such as callReasons or closingBehavior
        /// cannot be assigned here, so they keep whatever value was set before a failure, or their
        /// default. Cost centers and groups are left null, so CostCenters and Groups return null
        /// after a fallback.
        /// </summary>
        private void InitEmpty()
        {
            this.topicality = DateTime.Now;
            this.clientFeatures = new AcdClientFeatures();
            this.clientPermissions = new AcdClientPermissions();
            this.telephonyFeatures = new AcdTelephonyFeatures();
            this.guidelineConfiguration = new GuidelineConfiguration();
            this.breakConfiguration = new BreakConfiguration();
            this.quickDialSummary = new AcdQuickDialSummary();
            this.shortCuts = new List<ShortCutInfo>();
            this.costCenters = null;
            this.groups = null;
            this.aggregationGroups = new Dictionary<int, Group>();
            this.screenRecordingSettings = ScreenRecordingSettings.Empty;

        }

        public CustomerConfigData(PowerHeader header, string data) 
            : base(header)
        {
            try {
                // If reading throws, the catch below logs it, marks the response as not Ok and
                // falls back to the empty settings.
                DataItems dataItems = new DataItems(data, 0, false);
                // The numeric value is cast straight to the enum. Only the Ok branch reads the
                // remaining items.
                this.responseCode = (ResponseCode)dataItems[0].GetInt(-1);

                if (this.responseCode == ResponseCode.Ok) {
                    Logger.Debug("CustomerConfigData.ctor telephonyFeatures...");
                    // The source items are scattered: 9, 14, 15, 16, 26, 18, 20, 32, 30. Their
                    // order must match the constructor's parameter order, and only the last one
                    // defaults to true.
                    this.telephonyFeatures = new AcdTelephonyFeatures(
                        dataItems[9].GetBool(false), 
                        dataItems[14].GetBool(false), 
                        dataItems[15].GetBool(false), 
                        dataItems[16].GetBool(false),
                        dataItems[26].GetBool(false), 
                        dataItems[18].GetBool(false), 
                        dataItems[20].GetBool(false),
                        // All other properties belong to clientFeatures or clientPermissions
                        dataItems[32].GetBool(false),
                        dataItems[30].GetBool(true));

                    Logger.Debug("CustomerConfigData.ctor costCenters...");
                    // Fills the cost center field directly through the out parameter. This must
                    // happen before the next statement, because the group summary reads
                    // CostCenters.
                    dataItems[2].GetValue(out this.costCenters);

                    int defaultGroupId = dataItems[23].GetInt(0);
                    // Groups are linked to the default group id from item 23 and to the cost
                    // centers already parsed.
                    this.groups = GroupSummaryFactory.Create(dataItems[1], defaultGroupId, this.CostCenters);

                    Logger.Debug("CustomerConfigData.ctor breakConfiguration...");
                    this.breakConfiguration = BreakConfigurationFactory.Create(dataItems[3], Enums.Service.ACD);
                    this.quickDialSummary = new AcdQuickDialSummary(AcdQuickDialFactory.CreateCustody(dataItems[4]));

                    // This inner try only builds a log line; for quick-dial ids 3 and 7 it logs
                    // "3,7,". A failure here is logged and parsing continues.
                    try {
                        string quickDialIds = string.Empty;
                        foreach (AcdQuickDial quickDial in this.quickDialSummary.All) {
                            quickDialIds = quickDialIds + quickDial.ItemId + ",";
                        }
                        Logger.DebugM("CustomerConfigData.ctor quickDialSummary: " + quickDialIds);
                    } catch (Exception ex) {
                        Logger.ErrorException(ex);
                        Logger.DebugM("CustomerConfigData.ctor quickDialSummary...");
                    }
                    // These locals are not stored directly. They are bundled further down into the
                    // standing data configuration, the client features and the client permissions.
                    bool maySelectCostCenter = dataItems[5].GetBool();
                    bool quickDialsEnabled = dataItems[6].GetBool();
                    bool recordingsEnabled = dataItems[7].GetBool();
                    bool chatAlsoToFinishInboundChat = dataItems[8].GetBool();
                    // The timestamp and shortcut list are written straight into their fields
                    // through out parameters.
                    dataItems[11].GetValue(out this.topicality);
                    dataItems[12].GetValue(out this.shortCuts);
                    bool contactStateChange = dataItems[13].GetBool();
                   
                    Logger.Debug("CustomerConfigData.ctor guidelineConfiguration...");
                    this.guidelineConfiguration = GuidelineInfoFactory.CreateGuidelineConfiguration(dataItems[17], 0, 2, 1);
                    bool maySelectGroup = dataItems[19].GetBool();
                    AcdGroupSelectMode groupSelectMode = (AcdGroupSelectMode)dataItems[21].GetInt();
                    AcdAgentMonitorMode agentMonitorMode = (AcdAgentMonitorMode)dataItems[22].GetInt();
                    int solutionNumber = dataItems[24].GetInt(0);
                    bool agentAutomaticBreakDefault = dataItems[25].GetBool();
                    int acdCampaign = dataItems[27].GetInt();
                    this.recordingEvaluationVisible = dataItems[28].GetBool(false);
                    Logger.Debug("CustomerConfigData.ctor standingDataConfiguration...");
                    var standingDataConfiguration = new StandingDataConfiguration(maySelectCostCenter, quickDialsEnabled, recordingsEnabled, solutionNumber);
                    Logger.Debug("CustomerConfigData.ctor clientFeatures...");
                    this.aggregationGroups = CreateAggregationGroupNameDictionary(dataItems[29]);
                    Logger.Debug("CustomerConfigData.ctor screenRecordingSettings...");
                    this.screenRecordingSettings = new ScreenRecordingSettings(dataItems[31]);

                    this.closingBehavior = (ClientClosingBehavior)dataItems[33].GetInt(0);
                    Logger.Debug("CustomerConfigData.ctor quickDialGrouping...");
                    // Takes the quick dials parsed from item 4, so it must run after the
                    // quick-dial summary is built.
                    this.QuickDialGrouping = new QuickDialGrouping(dataItems[34], this.quickDialSummary.All);

                    Logger.Debug("CustomerConfigData.ctor callReasons...");
                    this.callReasons = new CallReasonCollection(dataItems[35]);
                    Logger.Debug("CustomerConfigData.ctor processed");
                    // Items 39, 38, 41 and 45 are nested lists, so their value is read from
                    // sub-item 0, unlike the flat items around them.
                    this.timeDependantCallReason = dataItems[39][0].GetBool(false);
                    this.freeTxtInputForRecordingSubject = dataItems[38][0].GetInt(0);

                    // Rebuilds the static tree. Any exception it throws lands in the outer catch
                    // and turns the whole message into the empty fallback.
                    CreateCallReasonTree(dataItems[40]);

                    bool maySelectReason = dataItems[41][0].GetBool(false);
                    bool maySelectReasonForQualifying = dataItems[42].GetBool(false); 
                    bool useCrmMask = dataItems[43].GetBool(false);
                    bool agentInformationLine = dataItems[44].GetBool(false);
                    // The default is 1, and the client features receive true only when the value
                    // is exactly 1.
                    int agentDialingMode = dataItems[45][0].GetInt(1);
                    bool linkToCustomerFeedbackForSender = dataItems[46].GetBool(false);
                    this.linkCustomerFeedback = dataItems[47].GetString(string.Empty);
                    // Both conditions are needed: the flag true with an empty link still gives
                    // false.
                    var showCustomerFeedbackForSender = linkToCustomerFeedbackForSender && !string.IsNullOrEmpty(this.linkCustomerFeedback);
                    this.clientFeatures = new AcdClientFeatures(
                        standingDataConfiguration,

                        agentMonitorMode,
                        groupSelectMode,
                        acdCampaign,
                        agentDialingMode == 1
                    );
                    this.clientPermissions = new AcdClientPermissions(
                        chatAlsoToFinishInboundChat,
                        contactStateChange,
        
                        agentAutomaticBreakDefault,
                        maySelectGroup,
                        maySelectReason,
                        maySelectReasonForQualifying,
                        useCrmMask,
                        agentInformationLine,
                        showCustomerFeedbackForSender
                    );
                    // Passes the raw layer value of item 48 to the extended settings without
                    // reading individual fields.
                    this.customerExtendedSettings = new CustomerExtendedSettings(dataItems[48].LayerValue);
                    this.emsSendEnabled = dataItems[49].GetBool(false);
                    this.DefaultQuickDialTarget = dataItems[50].GetInt(0);

                    this.SpecialMonitoringValues = dataItems[51].GetBool(false);
                    // Defaults to 2 when item 52 gives no value.
                    this.SoftphoneSecurtiySetting = dataItems[52].GetInt(2);
                    this.EmsEnabled = dataItems[53].GetBool(false);
                    this.acdLabel = dataItems[54].GetString();
                    this.IxdalinFeatureEnabled = dataItems[55].GetBool(false);

                    // Sets DefaultFontSize and DefaultFontName from item 56.
                    CreateFonts(dataItems[56]);
                    this.EnableCallInfo = dataItems[57].GetBool(false);
                }
                else {
                    // A non-Ok response is logged as a warning and keeps its code, but all
                    // settings fall back to the empty defaults.
                    Logger.WarnM("Responsecode: " + this.responseCode);
                    this.InitEmpty();
                }
            }
            catch (Exception ex) {
                Logger.ErrorException(ex);
                this.responseCode = (ResponseCode)(-1);
                this.InitEmpty();
            }
        }

        /// <summary>
        /// Item 0 holds the top id. Item 1 holds entries of the form [parent, children]. Entries
        /// are skipped when they are empty, have no children, or have the top id as parent. With
        /// top 5, the entry (7, [8, 9]) stores 7 → [8, 9], while (5, [6]) is skipped. A repeated
        /// parent makes Dictionary.Add throw, which leaves the static dictionary partly filled.
        /// </summary>
        private static void CreateCallReasonTree(DataItems dataItems)
        {
            Logger.Debug("{0} Data={1}", Logger.GetMyFullName(null), dataItems);

            int top = dataItems[0].GetInt(-1);
            CustomerConfigData.treeCallReasons = new Dictionary<int, List<int>>();
            foreach (DataItems item in dataItems[1])
            {
                if (item.IsEmpty) {
                    continue;
                }
                int parent = item[0].GetInt(-1);

                if (item[1].IsEmpty) {
                    continue;
                }

                List<int> suffixList = item[1].Select(child => child.GetInt(-1)).ToList();

                if (suffixList.Count == 0 || parent == top) {
                    continue;
                }

                CustomerConfigData.treeCallReasons.Add(parent, suffixList);
            }
        }

        /// <summary>
        /// Builds result codes from [code, text] pairs and skips empty rows. An exception is
        /// logged, and the codes collected up to that row are still returned.
        /// </summary>
        private static IList<UmsResultCode> CreateUmsResultCodes(IEnumerable<DataItems> dataItems)
        {
            List<UmsResultCode> items = new List<UmsResultCode>();
            try {
                foreach (DataItems dataItem in dataItems) {
                    if (dataItem.IsEmpty) {
                        continue;
                    }
                    UmsResultCode item = new UmsResultCode(dataItem[0].GetInt(0), dataItem[1].GetString(string.Empty));

                    items.Add(item);
                }
            } catch (Exception ex) {
                Logger.ErrorException(ex);
            }

            return items;
        }

        /// <summary>
        /// Maps group id to group and drops rows whose id is 0. A repeated id makes Add throw. The
        /// exception is logged, and the groups collected so far are returned.
        /// </summary>
        private static Dictionary<int, Group> CreateAggregationGroupNameDictionary(IEnumerable<DataItems> dataItems)
        {
            Dictionary<int, Group> result = new Dictionary<int, Group>();

            try
            {
                foreach (DataItems dataItem in dataItems)
                {
                    if (dataItem.IsEmpty)
                    {
                        continue;
                    }

                    Group group = new Group(id: dataItem[0].GetInt(0), name: dataItem[1].GetString(string.Empty));

                    if (group.ItemId != 0)
                        result.Add(group.ItemId, group);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

            return result;
        }
        /// <summary>
        /// The size comes from item 2 with a default of 10, and any value of 0 or below also
        /// becomes 10. The names in item 1 are split on commas and compared untrimmed against the
        /// installed font families, so in "Segoe UI, Arial" the second entry is " Arial". The first
        /// match wins, and with no match DefaultFontName stays null.
        /// </summary>
        private void CreateFonts(DataItems dataItems)
        {
            try
            {
                DefaultFontSize = dataItems[2].GetFloat(10);
                if(DefaultFontSize <= 0)
                    DefaultFontSize = 10;
                string[] fontNames = dataItems[1].GetString(string.Empty).Split(',');
                foreach (string fontPart in fontNames)
                {
                    if (FontFamily.Families.Any(font => font.Name == fontPart))
                    {
                        DefaultFontName = fontPart;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// True only when the stored response code is Ok. The fallback paths for a non-Ok code or
        /// an exception never change this into Ok.
        /// </summary>
        internal bool IsValid => this.responseCode == ResponseCode.Ok;

        public ResponseCode ResponseCode =>
            this.responseCode;

        public BreakConfiguration BreakConfiguration =>
            this.breakConfiguration;

        public AcdQuickDialSummary QuickDials => this.quickDialSummary;

        public DateTime Topicality => this.topicality;

        public CostCenterCustody CostCenters => this.costCenters;

        public GroupSummary Groups => this.groups;

        public IList<ShortCutInfo> ShortCuts =>
            this.shortCuts;

        public GuidelineConfiguration GuidelineConfiguration =>
            this.guidelineConfiguration;

        public AcdTelephonyFeatures TelephonyFeatures =>
            this.telephonyFeatures;

        public AcdClientFeatures ClientFeatures =>
            this.clientFeatures;

        public AcdClientPermissions ClientPermissions =>
            this.clientPermissions;

        internal bool RecordingEvaluationVisible => this.recordingEvaluationVisible;

        internal ScreenRecordingSettings ScreenRecordingSettings =>
            this.screenRecordingSettings;

        internal Dictionary<int, Group> AggregationGroups => this.aggregationGroups;
        internal ClientClosingBehavior ClosingBehavior => this.closingBehavior;

        public QuickDialGrouping QuickDialGrouping { get; private set; }

        internal CallReasonCollection CallReasons => this.callReasons;

        internal int FreeTxtInputForRecordingSubject => this.freeTxtInputForRecordingSubject;

        /// <summary>
        /// Formatting with "{0}" turns a null payload into an empty string before the text is
        /// limited to 500000.
        /// </summary>
        internal override string GetLogAbleData(string data)
        {
            string text = string.Format("{0}", data);
            return text.Limit(500000);
        }

        /// <summary>
        /// Returns the static dictionary, so the result reflects the latest parsed message rather
        /// than this instance.
        /// </summary>
        internal Dictionary<int, List<int>> TreeCallReasons => CustomerConfigData.treeCallReasons;

        internal bool TimeDependantCallReason => this.timeDependantCallReason;

        public string LinkCustomerFeedback =>
            this.linkCustomerFeedback;

        internal CustomerExtendedSettings CustomerExtendedSettings =>
            customerExtendedSettings;

        internal bool EmsSendEnabled => this.emsSendEnabled;

        internal int DefaultQuickDialTarget { get; private set; }

        internal bool SpecialMonitoringValues { get; private set; }

        internal int SoftphoneSecurtiySetting { get; private set; }

        internal bool EmsEnabled { get; private set; }
        public bool IxdalinFeatureEnabled { get; private set; }

        public float DefaultFontSize { get; private set; }
        public string DefaultFontName { get; private set; }
        public bool EnableCallInfo { get; private set; }

        internal string Acdlabel => this.acdLabel;
    }
}
