/*
 * Holds the customer-wide dialer configuration sent by the server, parsed once from positional
 * sections of a DataItems payload into read-only fields. A parameterless constructor supplies
 * neutral defaults for use before any server data exists. SetAgentId is the one mutator and
 * extends the swap file directory with the agent id. Several properties combine or post-process
 * stored values at read time, such as expanding environment variables or hiding the history column
 * together with campaign names. Extended settings are optional, and the properties that read them
 * fall back to false or 0 when none were parsed.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.ScreenRecording;

namespace AgentClient.Core.Dialer.ConfigData
{
    [PowerMessage(MessageId = PowerMessageId.DialerConfigResponse)]
    public class CustomerConfigData : PowerMessage
    {
        private readonly DateTime topicality;
        private readonly UmsFeatures umsFeatures;
        private readonly bool campaignNamesHidden;
        private readonly bool distanceCalculation;
        private readonly bool toGoDataEditable;
        private readonly BreakConfiguration breakConfiguration;
        private readonly Dictionary<int, QuickDial> quickDialNumbers;
        private readonly string specialAppointment;
        private readonly bool statisticAllowed;
        private readonly string alternateCalendarButtonCaption;
        private readonly bool alternateCalendarFeatured;
        private readonly int errorDuration;
        private readonly ScreenRecordingSettings screenRecordingSettings;
        private readonly bool historyCampaignColumnVisible;
        private readonly bool weekendIsWorkingTimeInWebcalendar;
        private readonly string sipProxyAddress;
        private readonly bool appointmentReminderAllowed;
        private readonly int appointmentReminderBlinkTime;
        /// <summary>
        /// Not readonly because SetAgentId appends to it after construction.
        /// </summary>
        private string defaultSwapFileDirectory;
        private readonly int attachmentCacheDays;
        private readonly bool closeFormMainAndFormCallSeparately;

        private readonly bool toGoSearchInLabelledCampaigns;


        private readonly CustomerExtendedSettings customerExtendedSettings;

        /// <summary>
        /// Creates a new default instance on every access, so callers never share or mutate a
        /// common default object.
        /// </summary>
        public static CustomerConfigData Default => new CustomerConfigData();

        /// <summary>
        /// Only reference-typed fields get explicit defaults here; the flags stay false and the
        /// numbers 0, and customerExtendedSettings stays null.
        /// </summary>
        public CustomerConfigData() : base(PowerMessageId.DialerConfigResponse)
        {
            topicality = DateTime.MinValue;
            umsFeatures = new UmsFeatures();
            breakConfiguration = new BreakConfiguration();
            quickDialNumbers = new Dictionary<int, QuickDial>();
            specialAppointment = string.Empty;
            alternateCalendarButtonCaption = string.Empty;
            defaultSwapFileDirectory = string.Empty;
            screenRecordingSettings = ScreenRecordingSettings.Empty;
        }
        /// <summary>
        /// Each field comes from a fixed section index of the payload; sections 3, 7 and 9 are
        /// nested and read from their sub-items.
        /// </summary>
        public CustomerConfigData(PowerHeader header, string data)
            : base(header)
        {
            DataItems dataItems = new DataItems(data);
            // The break configuration is built by the factory for Service.OM from section 0.
            breakConfiguration = BreakConfigurationFactory.Create(dataItems[0], Service.OM);
            topicality = dataItems[1].GetDateTime(DateTime.MinValue);
            // Quick-dial entries are filled through an out parameter, so the dictionary comes
            // wholly from section 2's parser.
            dataItems[2].GetValue(out quickDialNumbers);
            // Section 3 carries three flags in order, passed positionally to UmsFeatures.
            umsFeatures = new UmsFeatures(dataItems[3][0].GetBool(), dataItems[3][1].GetBool(), dataItems[3][2].GetBool());
            campaignNamesHidden = dataItems[4].GetBool();
            distanceCalculation = dataItems[5].GetBool();
            toGoDataEditable = dataItems[6].GetBool();
            specialAppointment = dataItems[7][0].GetString(string.Empty);
            statisticAllowed = dataItems[8].GetBool();
            alternateCalendarButtonCaption = dataItems[9][0].GetString(string.Empty);
            // Derived rather than sent: the alternate calendar counts as featured exactly when its
            // button caption is non-empty.
            alternateCalendarFeatured = AlternateCalendarButtonCaption != string.Empty;
            errorDuration = dataItems[11].GetInt(0);
            historyCampaignColumnVisible = dataItems[12].GetBool();
            screenRecordingSettings = new ScreenRecordingSettings(dataItems[13]);
            weekendIsWorkingTimeInWebcalendar = dataItems[14].GetBool();
            // The second argument is passed along with the fallback address, which is used when
            // the section yields no value.
            sipProxyAddress = dataItems[15].GetString("sip.callcenter.example", true);
            appointmentReminderAllowed = dataItems[16].GetBool();
            // Fallbacks when the server omits a value: 10 for the blink time, 7 cache days and
            // security setting 2.
            appointmentReminderBlinkTime = dataItems[17].GetInt(10);
            defaultSwapFileDirectory = dataItems[18].GetString(string.Empty);
            attachmentCacheDays = dataItems[19].GetInt(7);
            closeFormMainAndFormCallSeparately = dataItems[20].GetBool();
            toGoSearchInLabelledCampaigns = dataItems[21].GetBool();
            // The extended settings parse the raw layer value of section 22 themselves.
            customerExtendedSettings = new CustomerExtendedSettings(dataItems[22].LayerValue);
            SoftphoneSecurtiySetting = dataItems[23].GetInt(2);
            CustomerFeedbackButtonName = DecodeBase64Decode(dataItems[24].GetString());
        }

        /// <summary>
        /// Appends a backslash and the agent id, e.g. "%TEMP%\Swap" with agent 42 becomes
        /// "%TEMP%\Swap\42"; each call appends again, so it should run once per instance.
        /// </summary>
        internal void SetAgentId(int agentId)
        {
            defaultSwapFileDirectory += "\\" + agentId;
        }

        public bool AlternateCalendarFeatured => alternateCalendarFeatured;
        public string AlternateCalendarButtonCaption => alternateCalendarButtonCaption;

        public bool StatisticAllowed => statisticAllowed;

        public UmsFeatures UmsFeatures => umsFeatures;
        public bool CampaignNamesVisible => !campaignNamesHidden;
        public bool DistanceCalculation => distanceCalculation;
        public bool ToGoDataEditable => toGoDataEditable;

        public Dictionary<int, QuickDial> QuickDialNumbers => quickDialNumbers;

        public BreakConfiguration BreakConfiguration => breakConfiguration;
        public DateTime Topicality => topicality;

        public string SpecialAppointment => specialAppointment;
        public int ErrorDuration => errorDuration;

        public ScreenRecordingSettings ScreenRecordingSettings => screenRecordingSettings;
        /// <summary>
        /// The history campaign column shows only when the server enables it and campaign names are
        /// not hidden.
        /// </summary>
        public bool HistoryCampaignColumnVisible => historyCampaignColumnVisible && CampaignNamesVisible;
        public bool WeekendIsWorkingTimeInWebcalendar => weekendIsWorkingTimeInWebcalendar;

        public string SipProxyAddress => sipProxyAddress;

        public bool AppointmentReminderAllowed => appointmentReminderAllowed;
        public int AppointmentReminderBlinkTime => appointmentReminderBlinkTime;

        /// <summary>
        /// Environment variables are expanded on every read, so "%TEMP%\Swap\42" resolves against
        /// the current process environment.
        /// </summary>
        public string DefaultSwapFileDirectory => Environment.ExpandEnvironmentVariables(defaultSwapFileDirectory);

        public int AttachmentCacheDays => attachmentCacheDays;

        public bool CloseFormMainAndFormCallSeparately => closeFormMainAndFormCallSeparately;

        internal bool ToGoSearchInLabelledCampaigns => toGoSearchInLabelledCampaigns;
        /// <summary>
        /// The null-conditional reads keep these properties usable on default instances, where no
        /// extended settings exist.
        /// </summary>
        internal int PipeState => customerExtendedSettings?.PipeState ?? 0;
        internal int PipeCode => customerExtendedSettings?.PipeCode ?? 0;
        public bool TanEnable => customerExtendedSettings != null && customerExtendedSettings.TanEnable;
        public bool UpdatePossible => customerExtendedSettings != null && customerExtendedSettings.UpdatePossible;
        public bool VoIPRecordingPossible => customerExtendedSettings != null && customerExtendedSettings.VoIPRecordingPossible;

        public bool SaveUserName_InRegistry => customerExtendedSettings != null && customerExtendedSettings.SaveUserName_InRegistry;
        public int SoftphoneSecurtiySetting { get; private set; }
        public string CustomerFeedbackButtonName { get; private set; }
    }
}
