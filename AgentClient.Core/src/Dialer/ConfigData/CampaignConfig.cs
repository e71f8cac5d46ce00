/*
 * Turns the nested DataItems tree delivered for one campaign into a configuration object that
 * other code reads through getters. The constructor walks the tree section by section at fixed
 * indices, falls back to defaults for missing values, and logs a debug line after most sections.
 * Result codes are parsed first and form a shared pool. The bank, fix-field, optional-field,
 * region and guideline sections all look codes up in that pool, so the parse order must be kept.
 * Quick dials are the only part filled in later, through ExtractQuickDials, once the caller has a
 * table of numbers. Several getters combine stored flags instead of returning one field as it is.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.Result;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Dialer.WrapUpTime;
using AgentClient.Core.Enums;
using AgentClient.Core.TextModules;
using AgentClient.Core.Ums.UmsChannels;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.ConfigData
{
    /// <summary>
    /// Holds the parsed settings of a single campaign. All fields except quickDials and
    /// urlCallMethodSettingList are assigned only in the constructor or in field initialisers.
    /// </summary>
    public class CampaignConfig
    {
        private readonly string name = string.Empty;
        private readonly int id;
        private readonly DateTime timeStampCampaign;
        private readonly DateTime timeStampImport;
        private readonly Bitmap campaignLogo;
        private readonly ResultCodeDisplayStyle resultDisplayStyle;
        private readonly Dictionary<string, CustomResultCode> resultCodes;
        private readonly bool guidelineAllwaysMandatory;
        /// <summary>
        /// Subset of resultCodes: only codes listed in the workflow section that also exist in the
        /// pool end up here.
        /// </summary>
        private readonly Dictionary<string, CustomResultCode> guidelineMandatoryResultCodes = new Dictionary<string, CustomResultCode>();
        private readonly UmsAddressImportSetting umsAddressImportSettingFirst;
        private readonly UmsAddressImportSetting umsAddressImportSettingSecond;
        private readonly List<PlanTimeSpan> workingTimes;

        private readonly bool redirectionFeatured;
        private readonly List<RedirectionTarget> redirectionTargets;
        /// <summary>
        /// Both offset sets start at zero here, but the constructor always replaces them with the
        /// values from section 6.
        /// </summary>
        private readonly RecallOffsets standardOffsets = new RecallOffsets(0, 0, 0, 0);
        private readonly RecallOffsets terminOffsets = new RecallOffsets(0, 0, 0, 0);

        private readonly int offsetTermin;
        private readonly bool voiceboxFinalized;
        private readonly bool wrapUpWithoutConBusy;
        private readonly bool wrapUpWithoutConNoAnswer;
        private readonly bool wrapUpWithoutConOther;
        private readonly bool normalReworkWithoutConnect;

        private readonly bool preselectNotBefore;
        private readonly bool preselectPersonally;
        private readonly bool preselectPersonallyFixed;
        private readonly bool wrapUpWithoutConnectPerosnallyOnly;

        private readonly int appointmentLimitTimeInFuture;
        private readonly bool preselectAppointment;
        private readonly bool preselectAppointmentFixed;

        private readonly int maxTimeForFaxDetect;
        private readonly int maxTimeForMailBoxDetect;
        private readonly int maxTimeForWrongNumberDetect;

        private readonly DialerWrapUpTimeConfig wrapUpTimeConfig;
        private readonly bool lifeTimeObserve;
        private readonly DateTime lifeTimeEnd;

        private readonly bool skipCallFeatured;
        private readonly bool voiceRecordingFeatured;

        private readonly List<int> abbreviatedNumberIds;
        /// <summary>
        /// Stays an empty list until ExtractQuickDials runs.
        /// </summary>
        private List<QuickDial> quickDials = new List<QuickDial>();
        private readonly bool addressVisible;
        private readonly bool alternateAddressVisible;
        private readonly bool bankDataVisible;
        private readonly DataCheckMethod checkMethod;

        private readonly Dictionary<int, FixDataFieldConfig> fixDataFieldConfigs;
        private readonly Dictionary<int, OptDataFieldConfig> optDataFieldConfigs;
        private readonly Dictionary<int, OptRegionConfig> optRegionConfigs;
        /// <summary>
        /// Keyed by position and filled with every optional field, including those that
        /// optDataFieldConfigs leaves out.
        /// </summary>
        private readonly Dictionary<int, OptDataFieldConfig> allOptDataFieldConfigs;
        private readonly Dictionary<int, OptionalAttachment> allOptionalAttachments;
        private readonly Dictionary<int, string> allCallFlowResultCodes;
        private readonly Dictionary<int, TextModuleCollection> allTextModulesCollection;
        private readonly Dictionary<int, TextModule> allTextModules;
        private readonly VoiceRecodingSetting voiceRecordingSetting;
        private readonly bool manualCallPersmission;
        private readonly int durationCallWarning;
        private readonly ClipboardConfig clipboardConfig;
        private readonly bool allowToChangeNumberBeforeDial;
        private readonly bool makeCallWhileReworkPermission;
        private readonly List<ValueDependentUmsJob> valueDependentUmsJobs;

        private readonly BankCheckDataMandatoryMode bankCheckDataMandatoryMode;
        private readonly bool bankDataAlwaysMandatory;
        private readonly Dictionary<string, CustomResultCode> bankDataMandatoryResultCodes;
        private readonly string alternateCalendarUrl;
        private readonly UrlCallMethodSetting urlCallMethodSetting;

        /// <summary>
        /// Set by CreateUrlCallMethodSettings. If section 31 yields nothing, it holds just the
        /// single fallback urlCallMethodSetting.
        /// </summary>
        private List<UrlCallMethodSetting> urlCallMethodSettingList;

        /// <summary>
        /// The order of the steps matters. resultCodes is built before anything that resolves codes
        /// against it. urlCallMethodSetting is built before CreateUrlCallMethodSettings, which may
        /// fall back to it. optRegionConfigs is created before CreateRegion fills it. Missing
        /// leaves yield the default passed to each GetInt, GetString, GetBool or GetDateTime call.
        /// Only the result, working-time, redirection and logo parsing catch exceptions, so an
        /// exception anywhere else ends construction.
        /// </summary>
        public CampaignConfig(DataItems dataItems, ushort serverInterfaceId)
        {
            // Timestamps default to DateTime.MinValue when absent, while the lifetime end below
            // defaults to DateTime.MaxValue.
            id = dataItems[0][0].GetInt(0);
            name = dataItems[1][0].GetString(string.Empty);
            timeStampCampaign = dataItems[1][2][0].GetDateTime(DateTime.MinValue);
            timeStampImport = dataItems[1][2][1].GetDateTime(DateTime.MinValue);
            // The logo is optional; a missing or undecodable logo leaves campaignLogo null instead
            // of failing construction.
            campaignLogo = CreateCampaignLogo(dataItems[1][3]);
            Logger.Debug("CampaignConfig {0} (Id={1}) info section passed", name, id);

            // Step 2 - Result Config
            resultDisplayStyle = (ResultCodeDisplayStyle) dataItems[18][0].GetInt(0);
            // Each entry is parsed on its own. A bad or duplicate entry is logged and skipped
            // without stopping the rest. With a duplicate code, Dictionary.Add throws, so the
            // first entry with that code is kept.
            resultCodes = new Dictionary<string, CustomResultCode>();
            foreach (var resultItem in dataItems[2])
            {
                try
                {
                    // Empty entries come back as null from CreateResultCode and are silently
                    // skipped.
                    CustomResultCode resultCode = CreateResultCode(resultItem);
                    if (resultCode != null)
                        resultCodes.Add(resultCode.Code, resultCode);
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception, null);
                }
            }
            Logger.Debug("CampaignConfig {0} (Id={1}) result section passed. Count: {2}", name, id, resultCodes?.Count);

            // Step 3 - Config for the Dialer Service
            umsAddressImportSettingFirst = new UmsAddressImportSetting(
                dataItems[3][0].GetInt(-1), 
                dataItems[3][1].GetInt(-1), 
                dataItems[3][2].GetInt(-1),
                (UmsAddressSource) dataItems[3][3].GetInt(-1));

            // The second address import setting uses indices 4 to 7 of the same section, with the
            // same -1 defaults as the first.
            umsAddressImportSettingSecond = new UmsAddressImportSetting(
                dataItems[3][4].GetInt(-1),
                dataItems[3][5].GetInt(-1),
                dataItems[3][6].GetInt(-1),
                (UmsAddressSource) dataItems[3][7].GetInt(-1));
            Logger.Debug("CampaignConfig {0} (Id={1}) ums section passed", name, id);

            // Step 4 - Working time settings
            workingTimes = new List<PlanTimeSpan>();
            // Entries with fewer than three children are skipped. An entry with no day value gets
            // day value 1.
            foreach (DataItems dataItemsTimeSpan in dataItems[4])
            {
                try
                {
                    if (dataItemsTimeSpan.Count < 3) { continue; }
                    workingTimes.Add(new PlanTimeSpan(
                        (CampaignWorkingDay) dataItemsTimeSpan[0].GetInt(1),
                        dataItemsTimeSpan[1].GetString(string.Empty),
                        dataItemsTimeSpan[2].GetString(string.Empty)));
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception, null);
                }
            }
            Logger.Debug("CampaignConfig {0} (Id={1}) working time section passed. Count: {2}", name, id, workingTimes?.Count);

            // Aktivierung der Kunden-Umleitung 
            redirectionFeatured = dataItems[5][0].GetBool(false);
            // Entries that are empty or have fewer than two children are skipped. Each kept target
            // collects one QCheckTuple per non-empty child of its fourth element.
            redirectionTargets = new List<RedirectionTarget>();
            foreach (var item in dataItems[5][1])
            {
                try
                {
                    if (item.IsEmpty || item.Count < 2) { continue; }
                    var target = new RedirectionTarget(
                        item[0].GetString(string.Empty),
                        item[1].GetString(string.Empty),
                        item[2].GetString(string.Empty));
                    foreach (var itemQCheckConditions in item[3])
                    {
                        if (itemQCheckConditions.IsEmpty) { continue; }
                        var qCheckTuple = new QCheckTuple(
                            itemQCheckConditions[0].GetInt(0),
                            itemQCheckConditions[1].GetInt(0),
                            itemQCheckConditions[2].GetString(string.Empty));
                        target.QCheckTuples.Add(qCheckTuple);
                    }

                    redirectionTargets.Add(target);
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception, null);
                }
            }
            Logger.Debug("CampaignConfig {0} (Id={1}) redirection section passed. Count: {2}", name, id, redirectionTargets?.Count);

            // Step 5 - Follow-up
            offsetTermin = dataItems[6][0].GetInt(0)/60;
            voiceboxFinalized = dataItems[6][1].GetBool(false);
            // One bit mask drives four flags. Each flag is true when its ResultCodeGroup bit is
            // set in the mask. A mask of 0 turns all four off.
            int wrapUpWithoutConMask = dataItems[6][2].GetInt(0);
            wrapUpWithoutConBusy = (wrapUpWithoutConMask & (int) ResultCodeGroup.NoConnectBusy) > 0;
            wrapUpWithoutConNoAnswer = (wrapUpWithoutConMask & (int) ResultCodeGroup.NoConnectNoAnswer) > 0;
            wrapUpWithoutConOther = (wrapUpWithoutConMask & (int) ResultCodeGroup.NoConnectOther) > 0;
            // When this flag is set, IsWrapUpWithoutConnect and WrapUpWithoutConOther both report
            // false regardless of the other three bits.
            normalReworkWithoutConnect = (wrapUpWithoutConMask & (int) ResultCodeGroup.NoConnectNormalReworkOther) > 0;
            standardOffsets = new RecallOffsets(
                dataItems[6][3][0].GetInt(0),
                dataItems[6][3][1].GetInt(0),
                dataItems[6][3][2].GetInt(0),
                dataItems[6][3][3].GetInt(0));
            terminOffsets = new RecallOffsets(
                dataItems[6][4][0].GetInt(0),
                dataItems[6][4][1].GetInt(0),
                dataItems[6][4][2].GetInt(0),
                dataItems[6][4][3].GetInt(0));

            preselectNotBefore = dataItems[6][5].GetBool(false);
            // Same bit-test pattern, using FollowUpGroup values for the personal preselection
            // flags.
            int preselectMask = dataItems[6][6].GetInt(0);
            preselectPersonally = (preselectMask & (int) FollowUpGroup.Personally) > 0;
            preselectPersonallyFixed = (preselectMask & (int) FollowUpGroup.PersonallyFixed) > 0;
            wrapUpWithoutConnectPerosnallyOnly = dataItems[6][7].GetBool(false);

            // Taken as delivered, without the division by 60 applied to offsetTermin.
            appointmentLimitTimeInFuture = dataItems[6][10].GetInt(0);
            // The mask variable is reused for the appointment bits. Bit 1 sets
            // preselectAppointment and bit 2 sets preselectAppointmentFixed, so 3 sets both and 2
            // sets only the fixed flag.
            preselectMask = dataItems[6][11].GetInt(0);
            preselectAppointment = (preselectMask & 1) > 0;
            preselectAppointmentFixed = (preselectMask & 2) > 0;

            maxTimeForFaxDetect = dataItems[6][13].GetInt(0);
            maxTimeForMailBoxDetect = dataItems[6][14].GetInt(0);
            maxTimeForWrongNumberDetect = dataItems[6][15].GetInt(0);
            Logger.Debug("CampaignConfig {0} (Id={1}) follow-up section passed", name, id);

            // Step 6 - Wrap up Time
            wrapUpTimeConfig = new DialerWrapUpTimeConfig(dataItems[7]);

            // Step 7 - Life Time
            lifeTimeObserve = dataItems[8][0].GetBool(false);
            // Only takes effect when lifeTimeObserve is true; see LifeTimeEnd.
            lifeTimeEnd = dataItems[8][2].GetDateTime(DateTime.MaxValue);

            // Step 8 - Call Method
            var urlCallMode = (UrlCallMode)dataItems[9][0].GetInt(0);

            // Step 9 - Skip Call
            skipCallFeatured = dataItems[10][0].GetBool(false);

            // Step 10 - VoiceRecording
            voiceRecordingFeatured = dataItems[11][0].GetBool(false);

            // Step 11 - Quick Dial
            abbreviatedNumberIds = new List<int>();
            // Ids of zero or below, including missing values that default to 0, are dropped. The
            // remaining ids keep their delivered order for ExtractQuickDials.
            foreach (var item in dataItems[12])
            {
                int id = item.GetInt(0);
                if (id > 0)
                    abbreviatedNumberIds.Add(id);
            }
            Logger.Debug("CampaignConfig {0} (Id={1}) quickdial section passed", name, id);

            //Step 13 - Plandata
            var fieldOptionSection = dataItems[14];
            // Section 14 supplies visibility flags, the check method bit mask and the bank-data
            // mandatory settings. The bank settings are read first because the Blz and Kto fix
            // fields below take them.
            addressVisible = fieldOptionSection[0][0].GetBool(false);
            alternateAddressVisible = fieldOptionSection[0][1].GetBool(false);
            bankDataVisible = fieldOptionSection[0][2].GetBool(false);
            checkMethod = (DataCheckMethod) fieldOptionSection[1].GetInt(0);
            bankCheckDataMandatoryMode = (BankCheckDataMandatoryMode) fieldOptionSection[5][0].GetInt(0);
            bankDataAlwaysMandatory = fieldOptionSection[5][1].GetBool(false);
            // Built against the result code pool parsed earlier. GetBankCheckDataMandatoryMode
            // later checks codes against this dictionary.
            bankDataMandatoryResultCodes = DataFieldConfig.CreateResultCodeDictionary(fieldOptionSection[5][2], ResultCodes);

            // Every fix field gets a fixed key. Fields backed by section 14 receive their sub-node
            // and the result code pool. Blz and Kto receive the bank mandatory flag and bank code
            // dictionary instead.
            fixDataFieldConfigs = new Dictionary<int, FixDataFieldConfig>();
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Kundennummer, new FixDataFieldConfig(FixFieldDataBaseId.Kundennummer, fieldOptionSection[2][0], resultCodes));

            fixDataFieldConfigs.Add((int)FixFieldDataBaseId.Telefonnummer1, new FixDataFieldConfig(FixFieldDataBaseId.Telefonnummer1, fieldOptionSection[3][0], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Telefonnummer2, new FixDataFieldConfig(FixFieldDataBaseId.Telefonnummer2, fieldOptionSection[3][1], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Telefonnummer3, new FixDataFieldConfig(FixFieldDataBaseId.Telefonnummer3, fieldOptionSection[3][2], resultCodes));

            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Anrede, new FixDataFieldConfig(FixFieldDataBaseId.Anrede, fieldOptionSection[4][0], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Titel, new FixDataFieldConfig(FixFieldDataBaseId.Titel, fieldOptionSection[4][1], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Nachname, new FixDataFieldConfig(FixFieldDataBaseId.Nachname, fieldOptionSection[4][2], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Vorname, new FixDataFieldConfig(FixFieldDataBaseId.Vorname, fieldOptionSection[4][3], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Firma, new FixDataFieldConfig(FixFieldDataBaseId.Firma, fieldOptionSection[4][4], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Strasse, new FixDataFieldConfig(FixFieldDataBaseId.Strasse, fieldOptionSection[4][5], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Nummer, new FixDataFieldConfig(FixFieldDataBaseId.Nummer, fieldOptionSection[4][6], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Ort, new FixDataFieldConfig(FixFieldDataBaseId.Ort, fieldOptionSection[4][7], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Plz, new FixDataFieldConfig(FixFieldDataBaseId.Plz, fieldOptionSection[4][8], resultCodes));

            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.LAnrede, new FixDataFieldConfig(FixFieldDataBaseId.LAnrede, fieldOptionSection[4][9], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.LTitel, new FixDataFieldConfig(FixFieldDataBaseId.LTitel, fieldOptionSection[4][10], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.LNachname, new FixDataFieldConfig(FixFieldDataBaseId.LNachname, fieldOptionSection[4][11], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.LVorname, new FixDataFieldConfig(FixFieldDataBaseId.LVorname, fieldOptionSection[4][12], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.LFirma, new FixDataFieldConfig(FixFieldDataBaseId.LFirma, fieldOptionSection[4][13], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.LStrasse, new FixDataFieldConfig(FixFieldDataBaseId.LStrasse, fieldOptionSection[4][14], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.LNummer, new FixDataFieldConfig(FixFieldDataBaseId.LNummer, fieldOptionSection[4][15], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.LOrt, new FixDataFieldConfig(FixFieldDataBaseId.LOrt, fieldOptionSection[4][16], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.LPlz, new FixDataFieldConfig(FixFieldDataBaseId.LPlz, fieldOptionSection[4][17], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.AltInhaber, new FixDataFieldConfig(FixFieldDataBaseId.AltInhaber, fieldOptionSection[4][18], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Bank, new FixDataFieldConfig(FixFieldDataBaseId.Bank, fieldOptionSection[4][19], resultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Blz, new FixDataFieldConfig(FixFieldDataBaseId.Blz, fieldOptionSection[4][20], bankDataAlwaysMandatory, bankDataMandatoryResultCodes));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Kto, new FixDataFieldConfig(FixFieldDataBaseId.Kto, fieldOptionSection[4][21], bankDataAlwaysMandatory, bankDataMandatoryResultCodes));

            // From MinValue onward the fix fields are built without section data. The
            // optional-field loop below may later reconfigure them through ResetFixField.
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.MinValue, new FixDataFieldConfig(FixFieldDataBaseId.MinValue));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Agentenname, new FixDataFieldConfig(FixFieldDataBaseId.Agentenname));
            fixDataFieldConfigs.Add((int)FixFieldDataBaseId.ResultText, new FixDataFieldConfig(FixFieldDataBaseId.ResultText));

            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.ResultKürzelAndDescription, new FixDataFieldConfig(FixFieldDataBaseId.ResultKürzelAndDescription));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Resultkommentar, new FixDataFieldConfig(FixFieldDataBaseId.Resultkommentar));

            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.TelAuswahl, new FixDataFieldConfig(FixFieldDataBaseId.TelAuswahl));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.ResultKürzel, new FixDataFieldConfig(FixFieldDataBaseId.ResultKürzel));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.TerminDatumZeit, new FixDataFieldConfig(FixFieldDataBaseId.TerminDatumZeit));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.TerminDatum, new FixDataFieldConfig(FixFieldDataBaseId.TerminDatum));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.TerminZeit, new FixDataFieldConfig(FixFieldDataBaseId.TerminZeit));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.TerminZeitKurz, new FixDataFieldConfig(FixFieldDataBaseId.TerminZeitKurz));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.TerminDatumDeutsch, new FixDataFieldConfig(FixFieldDataBaseId.TerminDatumDeutsch));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.AgentenId, new FixDataFieldConfig(FixFieldDataBaseId.AgentenId));
            fixDataFieldConfigs.Add((int) FixFieldDataBaseId.Ergebniscode, new FixDataFieldConfig(FixFieldDataBaseId.Ergebniscode));
            Logger.Debug("CampaignConfig {0} (Id={1}) fix fields section passed", name, id);


            // Resolves option source lists from section 30 for DependantDropDownList fields in the
            // loop below.
            var resolver = new OptItemSourceListDependencyResolver(dataItems[30]);
            optDataFieldConfigs = new Dictionary<int, OptDataFieldConfig>();
            optRegionConfigs = new Dictionary<int, OptRegionConfig>();
            allOptDataFieldConfigs = new Dictionary<int, OptDataFieldConfig>();
            allTextModulesCollection = new Dictionary<int, TextModuleCollection>();
            allTextModules = new Dictionary<int, TextModule>();

            // Collects the positions of the fields kept in optDataFieldConfigs so they can be
            // re-inserted in ascending order afterwards.
            var positions = new List<int>();

            foreach (var fieldOption in dataItems[15])
            {
                // Empty entries are skipped.
                if (fieldOption.IsEmpty) { continue; }

                // With a serverInterfaceId of 16 or more, a field id at or above
                // FixFieldDataBaseId.MinValue refers to an existing fix field rather than an
                // optional one. Below 16, every entry is parsed as an optional field.
                int fieldId = fieldOption[0].GetInt(0);
                // ReSharper disable RedundantCheckBeforeAssignment
                if ((serverInterfaceId >= 16) && (fieldId >= (int) FixFieldDataBaseId.MinValue))
                {
                    // A fix-field id with no matching entry in fixDataFieldConfigs is ignored
                    // without a log message.
                    FixDataFieldConfig fixDataFieldConfig;
                    fixDataFieldConfigs.TryGetValue(fieldId, out fixDataFieldConfig);
                    if (fixDataFieldConfig != null)
                    {
                        fixDataFieldConfig.OptFieldId = fieldOption[5].GetInt(0);
                        fixDataFieldConfig.ResetFixField(fieldOption);
                    }
                }
                else
                {
                    // A text module collection id above zero reserves a slot in
                    // allTextModulesCollection, holding an empty collection. An id already present
                    // keeps its existing entry.
                    var optDataFieldConfig = new OptDataFieldConfig(fieldOption, resultCodes);
                    if (optDataFieldConfig.TextModuleCollectionId > 0)
                        if (!allTextModulesCollection.ContainsKey(optDataFieldConfig.TextModuleCollectionId))
                            allTextModulesCollection.Add(optDataFieldConfig.TextModuleCollectionId, new TextModuleCollection(new DataItems(string.Empty, 0, false)));
                    // Dependent drop-downs take their items from the resolver, but only when it
                    // knows the field's source list id. Otherwise the items set by the
                    // OptDataFieldConfig constructor stay.
                    if (optDataFieldConfig.ControlType == ControlType.DependantDropDownList && resolver.ContainsSourceList(optDataFieldConfig.OptionSourceListId))
                    {
                        List<OptionItemValue> optionItemList = resolver.GetOptionSourceList(optDataFieldConfig.OptionSourceListId);
                        if (optionItemList != null)
                        {
                            // If the first item carries a value, an item with id 0 and an empty
                            // value is put in front, so the list always starts with a blank
                            // choice.
                            if (!string.IsNullOrEmpty(optionItemList[0].Value))
                                optionItemList.Insert(0, new OptionItemValue(0, string.Empty, new Dictionary<int, List<int>>(), -1, string.Empty));
                            optDataFieldConfig.OptionItemValues = optionItemList;
                        }
                    }

                    // A field that is not always visible, has no dependant position (-1), no
                    // dependant value and no visible result codes could never be shown, so it is
                    // not added to optDataFieldConfigs.
                    if ((optDataFieldConfig.AlwaysVisble == false)
                        && (optDataFieldConfig.DependantPosition == -1)
                        && (string.IsNullOrEmpty(optDataFieldConfig.DependantValue))
                        && (optDataFieldConfig.VisibleResultCodes.Count == 0))
                    {
                        // Ignore current field
                    }
                    else
                    {
                        // Dictionary.Add throws on a repeated position, and no catch surrounds
                        // this loop, so two kept fields with one position end construction.
                        optDataFieldConfigs.Add(optDataFieldConfig.Position, optDataFieldConfig);
                        positions.Add(optDataFieldConfig.Position);
                    }

                    // The indexer assignment lets a later field with the same position replace an
                    // earlier one here.
                    allOptDataFieldConfigs[optDataFieldConfig.Position] = optDataFieldConfig;
                }
            }
            // For example, kept positions 7, 2 and 5 are re-inserted as 2, 5, 7.
            positions.Sort();
            // ReSharper restore RedundantCheckBeforeAssignment
            var newOptDataFieldConfigs = optDataFieldConfigs;
            // The dictionary is rebuilt with only additions, in ascending position order, so
            // enumeration lists optional fields by position.
            optDataFieldConfigs = new Dictionary<int, OptDataFieldConfig>();
            foreach (var position in positions)
            {
                optDataFieldConfigs.Add(position, newOptDataFieldConfigs[position]);
            }
            Logger.Debug("CampaignConfig {0} (Id={1}) contains {2} optional field configurations", name, id, OptDataFieldConfigs.Count);

            // Only the ninth element of section 16 is read.
            alternateCalendarUrl = dataItems[16][9].GetString(string.Empty);
            Logger.Debug("CampaignConfig {0} (Id={1}) web calendar config section passed", name, id);

            // Step 15 - Workflow
            guidelineAllwaysMandatory = dataItems[17][0].GetBool(false);
            // Empty strings and codes missing from the pool are not added; each such entry
            // produces a warning instead.
            foreach (var item in dataItems[17][1])
            {
                string resultCodeStr = item.GetString(string.Empty);
                // Must run after the result section, because it looks codes up in ResultCodes.
                if ((resultCodeStr.Length > 0) && ResultCodes.ContainsKey(resultCodeStr))
                    guidelineMandatoryResultCodes.Add(resultCodeStr, ResultCodes[resultCodeStr]);
                else Logger.Warn("CampaignConfig GuideMandatoryResultCodes '{0}' not found!", resultCodeStr);
            }
            Logger.Debug("CampaignConfig {0} (Id={1}) workflow section passed", name, id);

            // Sections 21 to 27 each contribute one setting read from their first element, apart
            // from the clipboard, which combines sections 24 and 25.
            voiceRecordingSetting = new VoiceRecodingSetting(dataItems[21]);

            manualCallPersmission = dataItems[22][0].GetBool(false);

            durationCallWarning = dataItems[23][0].GetInt(0);

            clipboardConfig = new ClipboardConfig(
                dataItems[24][0].GetString(string.Empty),
                dataItems[25][0].GetString(string.Empty),
                dataItems[25][1].GetString(string.Empty),
                dataItems[25][2].GetString(string.Empty),
                dataItems[25][3].GetBool(false));
            Logger.Debug("CampaignConfig {0} (Id={1}) clipboard config section passed", name, id);

            allowToChangeNumberBeforeDial = dataItems[26][0].GetBool(false);

            makeCallWhileReworkPermission = dataItems[27][0].GetBool(false);

            // Flattens a two-level list. For each non-empty outer entry, every non-empty child of
            // its second element becomes one job carrying the outer entry's first value. An outer
            // entry with id 5 and three children yields three jobs with 5.
            valueDependentUmsJobs = new List<ValueDependentUmsJob>();
            foreach (var item in dataItems[28])
            {
                if (item.IsEmpty) { continue; }
                foreach (var item1 in item[1])
                {
                    if (!item1.IsEmpty)
                        valueDependentUmsJobs.Add(new ValueDependentUmsJob(item[0].GetInt(0), item1));
                }
            }

            // Combines the URL call mode read from section 9 with the details from section 29. It
            // must exist before CreateUrlCallMethodSettings, which uses it as a fallback.
            urlCallMethodSetting = new UrlCallMethodSetting(
                urlCallMode,
                dataItems[29][0].GetInt(0),
                dataItems[29][1].GetString(string.Empty),
                (UrlInvoker) dataItems[29][2].GetInt(0));

            CreateUrlCallMethodSettings(dataItems[31]);
            // optRegionConfigs was created before the optional-field loop, and this call fills it
            // using the same result code pool.
            CreateRegion(dataItems[32], resultCodes);

            // Attachments with an id of zero or below are skipped. A repeated positive id makes
            // Dictionary.Add throw.
            allOptionalAttachments = new Dictionary<int, OptionalAttachment>();
            foreach (var item in dataItems[33])
            {
                var attachment = new OptionalAttachment(item);
                if (attachment.Id <= 0)
                    continue;
                allOptionalAttachments.Add(attachment.Id, attachment);
            }

            // Call types of zero or below are skipped. A missing result code is stored as an empty
            // string.
            allCallFlowResultCodes = new Dictionary<int, string>();
            foreach (var item in dataItems[34])
            {
                int callType = item[0].GetInt(0);
                string resultCode = item[1].GetString("");
                if (callType > 0)
                    allCallFlowResultCodes.Add(callType, resultCode);
            }
            // Unlike most flags, these two are read from the section node itself, not from its
            // first child.
            AllowSearchOverCampaign = dataItems[35].GetBool(false);
            AllowUserBlockPhoneNumber = dataItems[36].GetBool(false);
        }

        /// <summary>
        /// Adds one region per entry, keyed by RegionId. A repeated RegionId makes Add throw.
        /// </summary>
        private void CreateRegion(IEnumerable<DataItems> dataItems, IDictionary<string, CustomResultCode> resultCodesPool)
        {
            foreach (var optRegionItem in dataItems)
            {
                var region = new OptRegionConfig(optRegionItem, resultCodesPool);
                optRegionConfigs.Add(region.RegionId, region);
            }
        }

        /// <summary>
        /// Returns null for an empty entry, which the caller skips. Otherwise it builds two UMS
        /// jobs, from the third and fourth children, plus the follow-up flag.
        /// </summary>
        private static CustomResultCode CreateResultCode(DataItems resultItem)
        {
            if (resultItem.IsEmpty) return null;

            string code = resultItem[0].GetString(string.Empty);
            string description = resultItem[1].GetString(string.Empty);

            var dialerUmsJob = CreateDialerUmsJob(resultItem[2]);
            var dialerServiceUmsJob = CreateDialerUmsJob(resultItem[3]);
            bool followUpNecessary = resultItem[4].GetBool(false);
            return new CustomResultCode( code, description, dialerUmsJob, dialerServiceUmsJob, followUpNecessary);
        }

        /// <summary>
        /// Collects a channel for each of email, fax, SMS and letter whose mode is not Inactive, in
        /// that order. The job's overall mode is the mode of the last active channel, unless an
        /// earlier active channel was Manuelly, which then stays. Example: email Manuelly, fax
        /// other gives Manuelly; email other, fax other2 gives other2; all inactive gives Inactive
        /// with no channels.
        /// </summary>
        private static DialerUmsJob CreateDialerUmsJob(DataItems dataItems)
        {
            // Capacity 4 matches the four possible channels.
            var umsChannels = new List<UmsChannelKind>(4);

            // The text module id is passed through unchanged; 0 when absent.
            int textModuleId = dataItems[0].GetInt(0);

            DialerUmsMode emailMode = (DialerUmsMode) dataItems[1].GetInt(0);
            DialerUmsMode faxMode = (DialerUmsMode) dataItems[2].GetInt(0);
            DialerUmsMode smsMode = (DialerUmsMode) dataItems[3].GetInt(0);
            DialerUmsMode letterMode = (DialerUmsMode) dataItems[4].GetInt(0);

            DialerUmsMode dialerUmsMode = DialerUmsMode.Inactive;
            
            // Email is checked first, so it assigns its mode without the Manuelly guard used for
            // the later channels.
            if (emailMode != DialerUmsMode.Inactive)
            {
                umsChannels.Add(UmsChannelKind.Email);
                dialerUmsMode = emailMode;
            }

            if (faxMode != DialerUmsMode.Inactive)
            {
                umsChannels.Add(UmsChannelKind.Fax);
                // Once the mode is Manuelly, later active channels are still added to the list but
                // can no longer change the mode.
                if (dialerUmsMode != DialerUmsMode.Manuelly)
                    dialerUmsMode = faxMode;
            }

            if (smsMode != DialerUmsMode.Inactive)
            {
                umsChannels.Add(UmsChannelKind.Sms);
                if (dialerUmsMode != DialerUmsMode.Manuelly)
                    dialerUmsMode=smsMode;
            }

            if (letterMode != DialerUmsMode.Inactive)
            {
                umsChannels.Add(UmsChannelKind.Letter);
                if (dialerUmsMode != DialerUmsMode.Manuelly)
                    dialerUmsMode = letterMode;
            }

            return new DialerUmsJob(textModuleId, umsChannels, dialerUmsMode);
        }

        /// <summary>
        /// Replaces the list on every call, so repeated calls do not add up. Ids absent from
        /// numbers are skipped, and the result keeps the order of abbreviatedNumberIds.
        /// </summary>
        public void ExtractQuickDials(IDictionary<int, QuickDial> numbers)
        {
            quickDials = new List<QuickDial>();
            foreach (int id in abbreviatedNumberIds)
            {
                if (numbers.ContainsKey(id)) quickDials.Add(numbers[id]);
            }
        }

        /// <summary>
        /// Empty until ExtractQuickDials has been called.
        /// </summary>
        public List<QuickDial> QuickDials
        {
            get { return quickDials; }
        }

        public int Id { get { return id; } }

        public string Name { get { return name; } }

        public DateTime CampaignTimeStamp { get { return timeStampCampaign; } }

        public DateTime ImportTimeStamp { get { return timeStampImport; } }

        public Bitmap CampaignLogo { get { return campaignLogo; } }

        /// <summary>
        /// Exposes the same dictionary the constructor filled, so changes made through it are
        /// visible to every reader of this object.
        /// </summary>
        public IDictionary<string, CustomResultCode> ResultCodes { get { return resultCodes; } }

        public UmsAddressImportSetting UmsAddressImportSettingFirst { get { return umsAddressImportSettingFirst; } }

        public UmsAddressImportSetting UmsAddressImportSettingSecond { get { return umsAddressImportSettingSecond; } }

        public IEnumerable<PlanTimeSpan> WorkingTimes { get { return workingTimes; } }

        public bool GuidelineAllwaysMandatory { get { return guidelineAllwaysMandatory; } }

        public IDictionary<string, CustomResultCode> GuidelineMandatoryResultCodes { get { return guidelineMandatoryResultCodes; } }

        public bool PreselectPersonallyFixed { get { return preselectPersonallyFixed; } }

        public bool PreselectPersonally { get { return preselectPersonally; } }

        public bool PreselectNotBefore { get { return preselectNotBefore; } }

        public bool PreselectAppointmentFixed { get { return preselectAppointmentFixed; } }

        public bool PreselectAppointment { get { return preselectAppointment; } }

        public int AppointmentLimitTimeInFuture { get { return appointmentLimitTimeInFuture; } }

        public DialerWrapUpTimeConfig WrapUpTimeConfig { get { return wrapUpTimeConfig; } }

        /// <summary>
        /// When lifetime observation is off, DateTime.MaxValue is returned, so no end date ever
        /// applies.
        /// </summary>
        public DateTime LifeTimeEnd { get { return lifeTimeObserve ? lifeTimeEnd : DateTime.MaxValue; } }

        /// <summary>
        /// Never empty after construction, because the fallback setting is added when section 31
        /// yields nothing.
        /// </summary>
        public IEnumerable<UrlCallMethodSetting> UrlCallMethodSettingList { get { return urlCallMethodSettingList; } }

        public bool SkipCallFeatured { get { return skipCallFeatured; } }

        public bool VoiceRecordingFeatured { get { return voiceRecordingFeatured; } }

        public bool BankDataVisible { get { return bankDataVisible; } }

        public bool AlternateAddressVisible { get { return alternateAddressVisible; } }

        public bool AddressVisible { get { return addressVisible; } }

        public IDictionary<int, FixDataFieldConfig> FixDataFieldConfigs { get { return fixDataFieldConfigs; } }

        /// <summary>
        /// Holds only the fields that can become visible, in ascending position order.
        /// </summary>
        public IDictionary<int, OptDataFieldConfig> OptDataFieldConfigs { get { return optDataFieldConfigs; } }

        public IDictionary<int, OptRegionConfig> OptRegionConfigs { get { return optRegionConfigs; } }

        // Zwingende Datenfelder die sonst leer sind aber irgendwo liegen 
        public IDictionary<int, OptDataFieldConfig> AllOptDataFieldConfigs { get { return allOptDataFieldConfigs; } }

        public IDictionary<int, OptionalAttachment> AllOptionalAttachments { get { return allOptionalAttachments; } }

        public IDictionary<int, string> AllCallFlowResultCodes { get { return allCallFlowResultCodes; } }

        public IDictionary<int, TextModuleCollection> AllTextModulesCollection { get { return allTextModulesCollection; } }

        public IDictionary<int, TextModule> AllTextModules { get { return allTextModules; } }

        public bool RedirectionFeatured { get { return redirectionFeatured; } }

        public IEnumerable<RedirectionTarget> RedirectionTargets { get { return redirectionTargets; } }

        /// <summary>
        /// Suppressed whenever normal rework without connect is on, matching the early return in
        /// IsWrapUpWithoutConnect.
        /// </summary>
        public bool WrapUpWithoutConOther { get { return wrapUpWithoutConOther && !NormalReworkWithoutConnect; } }

        /// <summary>
        /// Decides whether a call that did not connect should go to wrap-up, based on its
        /// no-connect state.
        /// </summary>
        public bool IsWrapUpWithoutConnect(ToGoState toGoState, bool personally)
        {
            // The personal-only restriction is checked first: a non-personal call returns false
            // whatever the state.
            if ((personally == false) && wrapUpWithoutConnectPerosnallyOnly) return false;
            // Normal rework overrides all three no-connect flags.
            if (NormalReworkWithoutConnect) return false;
            switch (toGoState)
            {
                case ToGoState.NoConnectBusy: return wrapUpWithoutConBusy;
                case ToGoState.NoConnectNoAnswer: return wrapUpWithoutConNoAnswer;
                case ToGoState.NoConnectOther: return wrapUpWithoutConOther;
            }
            // Any other state, including a connected one, gives false.
            return false;
        }

        public bool NormalReworkWithoutConnect { get { return normalReworkWithoutConnect; } }

        public bool VoiceboxFinalized { get { return voiceboxFinalized; } }

        /// <summary>
        /// Already divided by 60 in the constructor.
        /// </summary>
        public int OffsetTermin { get { return offsetTermin; } }

        public VoiceRecodingSetting VoiceRecordingSetting { get { return voiceRecordingSetting; } }

        public bool ManualCallPersmission { get { return manualCallPersmission; } }

        public int DurationCallWarning { get { return durationCallWarning; } }

        /// <summary>
        /// Only a positive duration activates the warning; zero or negative disables it.
        /// </summary>
        public bool DurationCallWarningActive { get { return durationCallWarning > 0; } }

        public bool MakeCallWhileReworkPermission { get { return makeCallWhileReworkPermission; } }

        public bool AllowToChangeNumberBeforeDial { get { return allowToChangeNumberBeforeDial; } }

        public ClipboardConfig ClipboardConfig { get { return clipboardConfig; } }

        public IEnumerable<ValueDependentUmsJob> ValueDependentUmsJobs { get { return valueDependentUmsJobs; } }

        public ResultCodeDisplayStyle ResultDisplayStyle { get { return resultDisplayStyle; } }

        #region AddressVisibleDependingOnCallType

        public string AlternateCalendarUrl { get { return alternateCalendarUrl; } }

        /// <summary>
        /// A null code gives Disabled. A code listed in bankDataMandatoryResultCodes gives the
        /// campaign-wide mode, as does any code when that dictionary is null. Otherwise the result
        /// is Disabled.
        /// </summary>
        public BankCheckDataMandatoryMode GetBankCheckDataMandatoryMode(CustomResultCode resultCode)
        {
            if (resultCode == null)
                return BankCheckDataMandatoryMode.Disabled;
            if (bankDataMandatoryResultCodes == null || bankDataMandatoryResultCodes.ContainsKey(resultCode.Code))
                return bankCheckDataMandatoryMode;
            return BankCheckDataMandatoryMode.Disabled;
        }
        /// <summary>
        /// The three check properties each test bits of the DataCheckMethod mask. Address checking
        /// is allowed when either the Address or the AddressSmart bit is set.
        /// </summary>
        public bool AllowToCheckBankData { get { return (checkMethod & DataCheckMethod.Bank) > 0; } }

        public bool AllowToCheckAddressData { get { return (checkMethod & DataCheckMethod.Address) > 0 || (checkMethod & DataCheckMethod.AddressSmart) > 0; } }

        public bool AllowToCheckPhoneData { get { return (checkMethod & DataCheckMethod.Phone) > 0; } }

        public int MaxTimeForFaxDetect { get { return maxTimeForFaxDetect; } }

        public int MaxTimeForMailBoxDetect { get { return maxTimeForMailBoxDetect; } }

        public int MaxTimeForWrongNumberDetect { get { return maxTimeForWrongNumberDetect; } }

        /// <summary>
        /// True as soon as one result code requires a follow-up; false for an empty pool.
        /// </summary>
        public bool ContainsAppointmentMandatoryResultCodes
        {
            get
            {
                foreach (var code in resultCodes)
                {
                    if (code.Value.FollowUpNecessary) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Appointments read from the termin offsets and everything else from the standard offsets,
        /// both taken from section 6.
        /// </summary>
        public int GetFollowUpOffsetValue(SystemResultCodeValue systemResultCodeValue, bool appointment)
        {
            return appointment ? terminOffsets.GetValue(systemResultCodeValue) : standardOffsets.GetValue(systemResultCodeValue);
        }

        /// <summary>
        /// Set once at the end of the constructor; the private setter keeps callers from changing
        /// it.
        /// </summary>
        public bool AllowSearchOverCampaign { get; private set; }

        public bool AllowUserBlockPhoneNumber { get; private set; }
        #endregion

        #region Hilfsfunktionen

        /// <summary>
        /// ImageConverter turns the decoded byte array into an Image.
        /// </summary>
        private Bitmap ByteArrayToBitmap(IEnumerable bytes)
        {
            ImageConverter converter = new ImageConverter();
            Image image = (Image) converter.ConvertFrom(bytes);
            // Copying into a new Bitmap gives the caller a Bitmap type; a null conversion result
            // yields null.
            return image != null ? new Bitmap(image) : null;
        }

        private Bitmap CreateCampaignLogo(DataItems dataItems)
        {
            try
            {
                // An empty node returns null without decoding. Invalid Base64 or image data
                // throws, is logged below, and also yields null.
                return dataItems.IsEmpty ? null : ByteArrayToBitmap(Convert.FromBase64String(dataItems.GetString()));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
            return null;
        }

        /// <summary>
        /// Builds one setting per non-empty entry. If no entry yields a setting, the single
        /// urlCallMethodSetting from sections 9 and 29 is used, so the constructor must assign that
        /// field before calling this.
        /// </summary>
        private void CreateUrlCallMethodSettings(IEnumerable<DataItems> dataItems)
        {
            urlCallMethodSettingList = new List<UrlCallMethodSetting>();
            foreach (var item in dataItems)
            {
                if (item.IsEmpty) { continue; }
                var setting = new UrlCallMethodSetting(
                    (UrlCallMode)item[0].GetInt(0),
                    item[1].GetString(string.Empty),
                    item[2].GetInt(0),
                    item[3].GetString(string.Empty),
                    (UrlInvoker)item[4].GetInt(0));
                urlCallMethodSettingList.Add(setting);
            }
            // This fallback is the only reason the list can never be empty.
            if (urlCallMethodSettingList.Count == 0)
            {
                urlCallMethodSettingList.Add(urlCallMethodSetting);
            }
        }

        /// <summary>
        /// Linear search by Description, using case-sensitive string equality. The first matching
        /// target wins.
        /// </summary>
        public RedirectionTarget GetRedirectionTarget(string item)
        {
            foreach (var target in redirectionTargets)
            {
                if (target.Description == item)
                {
                    return target;
                }
            }
            // Returned when no target has that description, including when the list is empty.
            return null;
        }
        #endregion
    }
}
