/*
 * Exposes agent-client operations to a COM script caller: message boxes, hang-up, ACD group
 * filters, and reading, saving and deleting standing-data entries exchanged as JSON dictionaries.
 * The phone book controller confirms saves and deletes through events, and these are turned into
 * blocking calls. Each operation locks its own ManualResetEvent, records the pending entry, sends
 * the request and waits up to PhoneBookTimeout for the matching Updated, Added or Deleted handler
 * to signal. SetzeGeoClientResult chains the pieces: it saves the entry via SetzeStammdaten,
 * selects the group via SetzeBezirk and prepares the emergency number via SetzeNotruf, then
 * returns the saved entry's JSON plus two result flags. The constructor subscribes the three
 * handlers and the finalizer detaches them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using AgentClient.App.Forms;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Json;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.App.Controls
{
    #region class AgentClientScriptingInterface

    /// <summary>
    /// ComVisible makes the public members reachable from COM clients; ClassInterfaceType.None
    /// means no class interface is generated for this class itself, unlike its AutoDispatch base.
    /// </summary>
    [ComVisible(true)]    
    [ClassInterface(ClassInterfaceType.None)]
    public class AgentClientScriptingInterface : ScriptingInterfaceBase
    {
        #region class DravoDexGeoToolParameter

        // ReSharper disable once ClassNeverInstantiated.Global
        public static class DravoDexGeoToolParameter
	    {
	        #region Fields
        
            /// <summary>
            /// Keys of the JSON dictionaries exchanged with the script caller. SetzeGeoClientResult
            /// reads the init, notruf and bezirk keys, CopyToStandingDataEntry maps the address and
            /// phone keys onto an entry, and ConvertToJson writes the whole set back.
            /// </summary>
            public const string Cmd = "cmd";
            public const string Status = "status";
            public const string InitAnrufBezirk = "initAnrufBezirk";
            public const string InitAnrufNotruf = "initAnrufNotruf";
            public const string AutoKorrektur = "autoKorrektur";
            public const string Notruf = "notruf";
            public const string Bezirk = "bezirk";
            public const string Plz = "plz";
            public const string Ort = "ort";
            public const string Ort2 = "ort2";
            public const string Strasse = "strasse";
            public const string Hausnr = "hausnr";
            public const string Vorname = "vorname";
            public const string Name = "name";
            public const string Rufnummer1 = "rufnummer1";
            public const string Rufnummer2 = "rufnummer2";
            public const string Rufnummer3 = "rufnummer3";
            public const string Rufnummer4 = "rufnummer4";

            /// <summary>
            /// Names of the two boolean result flags that SetzeGeoClientResult adds to its returned
            /// JSON.
            /// </summary>
            public const string ErgebnisSetzeBezirk = "ergebnisSetzeBezirk";
            public const string ErgebnisSetzeNotruf = "ergebnisSetzeNotruf";

	        #endregion Fields
        }

        #endregion class DravoDexGeoToolParameter

        #region Properties

        /// <summary>
        /// Optional reporting channel; while it is null, SendRamsesReport does nothing and timeouts
        /// are only logged.
        /// </summary>
        public IRamsesWhisper RamsesWhisper
        {
            get { return this.ramsesWhisper; }
            set { this.ramsesWhisper = value; }
        }

        #endregion Properties

        #region Methods

        private void SendRamsesReport(string report)
        {
            if (this.ramsesWhisper != null)
            {
                this.ramsesWhisper.SendRamsesReport(report);
            }
        }

        #region DravoDexGeoTool-Callings

        [UsedImplicitly]
        public void ShowMessageBox(string text, string caption)
        {
            Logger.Trace("AgentClientScriptingInterface.ShowMessageBox");
            XtraMessageBox.Show(text, caption);
        }

        /// <summary>
        /// Returns true whenever the state controller call returns; an exception from HangUp
        /// reaches the script caller instead of producing false.
        /// </summary>
        [UsedImplicitly]
        public bool HangUp()
        {
            Logger.Trace("AgentClientScriptingInterface.HangUp");
            this.stateController.HangUp(true);
            return true;
        }

        /// <summary>
        /// Returns a constant string of German umlauts and ß; nothing in this class reads it.
        /// </summary>
        [UsedImplicitly]
        public string GetUmlautTestString()
        {
            return "ÄäÜüÖöß";
        }

        #region StandingData

        /// <summary>
        /// Turns the event-confirmed update into a blocking call. Locking on the event serializes
        /// concurrent updates, so only one entry is pending. Reset clears a signal left by an
        /// earlier round. The pending entry is stored before the request is sent, so
        /// HandleStandingDataEntryUpdated can match its Id even if the confirmation arrives at
        /// once. Returns true on confirmation within 5000 ms; otherwise it logs, reports and throws
        /// TimeoutException, so it never returns false.
        /// </summary>
        public bool UpdateStandingDataEntry(StandingDataEntry dataEntry)
        {
            Logger.Debug("AgentClientScriptingInterface.UpdateStandingDataEntry Id={0}", dataEntry.Id);
            lock (this.updateResetEvent)
            {
                this.updateResetEvent.Reset();
                this.updateStandingDataEntry = dataEntry;
                this.phoneBookController.UpdateStandingData(dataEntry);
                Logger.Debug("AgentClientScriptingInterface.UpdateStandingDataEntry Id={0} wait for response...", dataEntry.Id);
                // The false argument means WaitOne does not leave the synchronization context
                // first; this thread blocks for up to PhoneBookTimeout milliseconds.
                if (this.updateResetEvent.WaitOne(PhoneBookTimeout, false))
                {
                    // Cleared only on success, so later update notifications are ignored; after a
                    // timeout the field keeps this entry until the next update overwrites it.
                    this.updateStandingDataEntry = null;
                    return true;
                }

                Logger.Warn("{0}.{1} Id={2} timeout!", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, dataEntry.Id);
                this.SendRamsesReport(string.Format("AgentClientScriptingInterface.UpdateStandingDataEntry Id={0} timeout!", dataEntry.Id));
                throw new TimeoutException("Keine Bestätigung für die Änderung Stammdateneintrages innerhalb der vorgesehenen Zeit erhalten.");
            }
        }

        /// <summary>
        /// Same blocking pattern as UpdateStandingDataEntry, with its own lock and event, so an
        /// insert can wait while an update or delete is also waiting. HandleStandingDataEntryAdded
        /// releases it without comparing Ids.
        /// </summary>
        public bool InsertStandingDataEntry(StandingDataEntry dataEntry)
        {
            Logger.Debug("AgentClientScriptingInterface.InsertStandingDataEntry");
            lock (this.insertResetEvent)
            {
                this.insertResetEvent.Reset();
                this.insertStandingDataEntry = dataEntry;
                this.phoneBookController.AddStandingData(dataEntry);
                Logger.Debug("AgentClientScriptingInterface.InsertStandingDataEntry wait for response...");
                if (this.insertResetEvent.WaitOne(PhoneBookTimeout, false))
                {
                    this.insertStandingDataEntry = null;
                    return true;
                }

                Logger.Warn("{0}.{1} Id={2} timeout!", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, dataEntry.Id);
                this.SendRamsesReport(string.Format("AgentClientScriptingInterface.InsertStandingDataEntry Id={0} timeout!", dataEntry.Id));
                throw new TimeoutException("Keine Bestätigung für die Änderung Stammdateneintrages innerhalb der vorgesehenen Zeit erhalten.");
            }
        }

        /// <summary>
        /// Same blocking pattern, released by HandleStandingDataEntryDeleted when the deleted
        /// entry's Id equals the pending one; without confirmation within 5000 ms it throws
        /// TimeoutException.
        /// </summary>
        public bool DeleteStandingDataEntry(StandingDataEntry dataEntry)
        {
            Logger.Debug("AgentClientScriptingInterface.DeleteStandingDataEntry Id={0}", dataEntry.Id);
            lock (this.deleteResetEvent)
            {
                this.deleteResetEvent.Reset();
                this.deleteStandingDataEntry = dataEntry;
                this.phoneBookController.DeleteStandingData(dataEntry);
                Logger.Debug("AgentClientScriptingInterface.DeleteStandingDataEntry Id={0} wait for response...", dataEntry.Id);
                if (this.deleteResetEvent.WaitOne(PhoneBookTimeout, false))
                {
                    this.deleteStandingDataEntry = null;
                    return true;
                }

                Logger.Warn("{0}.{1} Id={2} timeout!", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, dataEntry.Id);
                this.SendRamsesReport(string.Format("AgentClientScriptingInterface.DeleteStandingDataEntry Id={0} timeout!", dataEntry.Id));
                throw new TimeoutException("Keine Bestätigung für die Änderung Stammdateneintrages innerhalb der vorgesehenen Zeit erhalten.");
            }
        }

        /// <summary>
        /// Runs on whichever thread raises the controller's unsynchronized event, so it can release
        /// a caller blocked in WaitOne. Notifications for other Ids, or any arriving while no
        /// update is pending, are ignored.
        /// </summary>
        private void HandleStandingDataEntryUpdated(object sender, StandingDataEntryEventArgs args)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            if (this.updateStandingDataEntry != null && args.Entry.Id == this.updateStandingDataEntry.Id)
            {
                this.updateResetEvent.Set();
            }
        }

        private void HandleStandingDataEntryAdded(object sender, StandingDataEntryEventArgs args)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            // Unlike the update and delete handlers, any Added notification that arrives while an
            // insert is pending releases the waiter, whichever entry it reports.
            if (this.insertStandingDataEntry == null) return;
            Logger.Debug("{0}.{1} set insertResetEvent", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            this.insertResetEvent.Set();
        }

        private void HandleStandingDataEntryDeleted(object sender, StandingDataEntryEventArgs args)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            if (this.deleteStandingDataEntry != null && args.Entry.Id == this.deleteStandingDataEntry.Id)
            {
                this.deleteResetEvent.Set();
            }
        }

        #endregion StandingData

        #region Special AgentClient-Methods

        /// <summary>
        /// Applies a single-group filter to the agent monitor and call control forms and skips any
        /// form that is not open. Returns true even when neither form exists; any exception is
        /// logged and becomes false.
        /// </summary>
        [UsedImplicitly]
        public bool SetAgentMonitorGroupFilter(AcdGroup group)
        {
            try
            {
                Logger.Trace("AgentClientScriptingInterface.SetAgentMonitorGroupFilter Group={0}", group);
                AgentClient.App.Forms.FormAgentMonitor agentMonitorForm = acdFormManager.GetAgentMonitorForm();
                if (agentMonitorForm != null) agentMonitorForm.SetSingleGroupFilter(group);
                var callControlForm = acdFormManager.GetCallControlForm();
                if (callControlForm != null) callControlForm.SetSingleGroupFilter(group);
                return true;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            return false;
        }

        /// <summary>
        /// Builds a JSON array with one Id/Name object per filter group of the agent monitor form,
        /// using Convert for each group; with no filter groups the result is an empty array.
        /// </summary>
        [UsedImplicitly]
        public string GetAcdFilterGroups()
        {
            FormAgentMonitor agentMonitorForm = acdFormManager.GetAgentMonitorForm();
            IEnumerable<AcdGroup> acdFilterGroups = agentMonitorForm.GetAcdFilterGroups();
            List<Dictionary<string, object>> resultList = new List<Dictionary<string, object>>();
            foreach (AcdGroup acdGroup in acdFilterGroups)
            {
                resultList.Add(this.Convert(acdGroup));
            }

            return JsonSerializer.Serialize(resultList);
        }

        /// <summary>
        /// Maps a group to two keys, Id taken from ItemId and Name. For example, ItemId 7 and Name
        /// "Nord" serialize as {"Id":7,"Name":"Nord"}.
        /// </summary>
        public Dictionary<string, object> Convert(AcdGroup acdGroup)
        {
            Dictionary<string, object> group = new Dictionary<string, object>();
            group.Add("Id", acdGroup.ItemId);
            group.Add("Name", acdGroup.Name);
            return group;
        }

        #region debugging

        /// <summary>
        /// Writes caller-supplied text to the Info log with a fixed prefix.
        /// </summary>
        [UsedImplicitly]
        public void AddLogMessage(string message)
        {
            Logger.Info("AgentClientScriptingInterface: " + message);
        }

        #endregion debugging

        #region GeoClient calling

        /// <summary>
        /// Requires the boolean keys initAnrufNotruf and initAnrufBezirk and the key notruf; bezirk
        /// is optional and becomes empty when missing or null. A missing required key reaches the
        /// caller as ArgumentException. Any other failure is logged and yields an empty string,
        /// including a non-boolean flag, a save timeout or a JSON error.
        /// </summary>
        [UsedImplicitly]
        public string SetzeGeoClientResult(string data)
        {
            try
            {
                Logger.Trace("AgentClientScriptingInterface.SetzeGeoClientResult (data={0})", data);

                Dictionary<string, object> jsonObject = this.ReadJsonString(data);

                bool initAnrufNotruf = (bool)jsonObject[DravoDexGeoToolParameter.InitAnrufNotruf];
                bool initAnrufBezirk = (bool)jsonObject[DravoDexGeoToolParameter.InitAnrufBezirk];
                string notruf = jsonObject[DravoDexGeoToolParameter.Notruf].ToString();
                object bezirkValue;
                string bezirk = jsonObject.TryGetValue(DravoDexGeoToolParameter.Bezirk, out bezirkValue) && bezirkValue != null
                    ? bezirkValue.ToString()
                    : string.Empty;

                // Saves the same input as a standing-data entry first, then continues from the
                // saved entry's JSON, so the result reflects the stored entry rather than the raw
                // input. A failed save ends the method before the group or emergency step.
                jsonObject = this.ReadJsonString(this.SetzeStammdaten(data));

                // Each step has its own try block, so a failure in one still lets the other run; a
                // failure shows up as a false flag instead of ending the method.
                bool ergebnisSetzeBezirk;
                try
                {
                    // When both flags are true, only the emergency call is placed. For example,
                    // initAnrufBezirk=true and initAnrufNotruf=true give SetzeBezirk(bezirk,
                    // false), which still selects the group filter, and SetzeNotruf(notruf, true).
                    ergebnisSetzeBezirk = this.SetzeBezirk(bezirk, initAnrufBezirk && !initAnrufNotruf);
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                    ergebnisSetzeBezirk = false;
                }

                bool ergebnisSetzeNotruf;
                try
                {
                    ergebnisSetzeNotruf = this.SetzeNotruf(notruf, initAnrufNotruf);
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                    ergebnisSetzeNotruf = false;
                }   

                jsonObject.Add(DravoDexGeoToolParameter.ErgebnisSetzeBezirk, ergebnisSetzeBezirk);
                jsonObject.Add(DravoDexGeoToolParameter.ErgebnisSetzeNotruf, ergebnisSetzeNotruf);

                // The result is the saved entry plus both flags. If the group was found but
                // emergency preparation failed, it ends with
                // "ergebnisSetzeBezirk":true,"ergebnisSetzeNotruf":false.
                return JsonSerializer.Serialize(jsonObject);
            }
            catch (KeyNotFoundException)
            {
                throw new ArgumentException("Es sind nicht alle notwendigen Parameter in dem übergebenen Json-String enthalten!");
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Resolves the district name to an ACD group and selects it as the filter; with
        /// initAnrufBezirk it also dials the group, which then must be quick-dialable. An unknown
        /// district, a group without quick dial or any controller error is logged and returns false
        /// instead of throwing.
        /// </summary>
        public bool SetzeBezirk(string bezirk, bool initAnrufBezirk)
        {
            try
            {
                Logger.Trace("AgentClientScriptingInterface.SetzeBezirk (bezirk={0}, initAnrufBezirk={1})", bezirk, initAnrufBezirk);
                var gruppe = this.configController.GetGroup(bezirk);
                if (gruppe == null)
                {
                    throw new ArgumentException(string.Format("Der übergebene Bezirk '{0}' kann keiner ACD-Gruppe zugeordnet werden.", bezirk));
                }

                // This filter result is what both successful paths return; the outcome of MakeCall
                // below does not change it.
                var ergebnis = this.SetAgentMonitorGroupFilter(gruppe);
                if (!initAnrufBezirk)
                {
                    return ergebnis;
                }

                if (!gruppe.QuickDialAble)
                {
                    throw new ArgumentException(string.Format("Der Gruppe '{0}' ist keine Gruppen-Kurzwahl zugeordnet.", gruppe.Name));
                }

                var callSetupInformation = new CallSetupInformation(gruppe, string.Empty);
                this.stateController.MakeCall(callSetupInformation, true);
                // möglich wäre auch, das Ergebnis dieses Aufrufs zurückzugeben
                return ergebnis;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                return false;
            }
        }

        /// <summary>
        /// Prepares the emergency number on the state controller and dials it only when
        /// initAnrufNotruf is true. Returns true once both calls return. Any error is logged and
        /// returns false, whether it is the state exception, another controller error or one raised
        /// while building the PhoneNumber.
        /// </summary>
        public bool SetzeNotruf(string notruf, bool initAnrufNotruf)
        {
            try
            {
                Logger.Trace("AgentClientScriptingInterface.SetzeNotruf (notruf={0}, initAnrufNotruf={1})", notruf, initAnrufNotruf);

                var phoneNumber = new PhoneNumber(notruf);
                this.stateController.PrepareEmergency(phoneNumber, false);

                if (initAnrufNotruf)
                {
                    this.stateController.CallEmergency(false);
                }

                return true;
            }
            catch (InvalidStateOrNotPermittedException ex)
            {
                Logger.ErrorException(ex);
                return false;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                return false;
            }
        }

        /// <summary>
        /// Requires a current call and throws InvalidOperationException to the script caller
        /// without one. Returns {"StandingDataItems":[...]} with one converted object per entry of
        /// the call party; a call with no entries gives an empty array.
        /// </summary>
        [UsedImplicitly]
        public string LeseStammdaten()
        {
            Logger.Trace("AgentClientScriptingInterface.LeseStammdaten");
            Call activeCall = this.stateController.CurrentCall;
            if (activeCall == null)
            {
                throw new InvalidOperationException("Momentan ist weder ein Gespräch aktiv, noch befindet sich der User in der Nacharbeit eines Datensatzes!");
            }

            var resultList = new List<Dictionary<string, object>>();
            // ReSharper disable once LoopCanBeConvertedToQuery
            // ReSharper disable once LoopCanBePartlyConvertedToQuery
            foreach (StandingDataEntry standingDataEntriy in activeCall.CallPartyInformation.StandingDataEntrys)
            {
                resultList.Add(StandingDataJsonConverter.ConvertToJson(standingDataEntriy));
            }
            var resultContainer = new Dictionary<string, object>();
            resultContainer.Add("StandingDataItems", resultList);
            return JsonSerializer.Serialize(resultContainer);
        }

        /// <summary>
        /// Converts the JSON to an entry, then overlays the address and phone keys with
        /// CopyToStandingDataEntry before saving. IsNew decides between insert and update. Both
        /// block for up to 5 seconds and throw TimeoutException without confirmation, so reaching
        /// the Debug line means the phone book confirmed the change. Returns the entry serialized
        /// again.
        /// </summary>
        public string SetzeStammdaten(string stammdaten)
        {
            Logger.Trace("AgentClientScriptingInterface.SetzeStammdaten (stammdaten={0})", stammdaten);

            Dictionary<string, object> jsonObject = this.ReadJsonString(stammdaten);

            var stammDatenEintragU = StandingDataJsonConverter.ConvertToStandingData(jsonObject);
            CopyToStandingDataEntry(jsonObject, stammDatenEintragU);
            if (stammDatenEintragU.IsNew)
            {
                this.InsertStandingDataEntry(stammDatenEintragU);
            }
            else
            {
                this.UpdateStandingDataEntry(stammDatenEintragU);
            }
            Logger.Debug("AgentClientScriptingInterface.SetzeStammdaten Id={0} successfully processed.", stammDatenEintragU.Id);

            var json = StandingDataJsonConverter.ConvertToJson(stammDatenEintragU);
            return JsonSerializer.Serialize(json);
        }

        /// <summary>
        /// Deletes the entry described by the JSON and blocks until the deletion is confirmed or
        /// TimeoutException is thrown, then returns the entry as JSON. Unlike SetzeStammdaten, no
        /// key overlay is applied first.
        /// </summary>
        [UsedImplicitly]
        public string EntferneStammdaten(string stammdaten)
        {
            Logger.Trace("AgentClientScriptingInterface.EntferneStammdaten (stammdaten={0})", stammdaten);

            Dictionary<string, object> jsonObject = this.ReadJsonString(stammdaten);

            var stammDatenEintragU = StandingDataJsonConverter.ConvertToStandingData(jsonObject);
            this.DeleteStandingDataEntry(stammDatenEintragU);
            Logger.Debug("AgentClientScriptingInterface.EntferneStammdaten Id={0} successfully processed.", stammDatenEintragU.Id);

            var json = StandingDataJsonConverter.ConvertToJson(stammDatenEintragU);
            return JsonSerializer.Serialize(json);
        }

        /// <summary>
        /// Produces the full key set of the script caller's dictionary from an entry. cmd, status,
        /// both init flags, bezirk and ort2 are always empty strings and autoKorrektur is false;
        /// only the address and phone fields carry data. PhoneNumbers is read at indices 1 to 4 for
        /// rufnummer1 to rufnummer4.
        /// </summary>
        public static Dictionary<string, object> ConvertToJson(StandingDataEntry data)
        {
            var result = new Dictionary<string, object>();

            result.Add(DravoDexGeoToolParameter.Cmd, string.Empty);
            result.Add(DravoDexGeoToolParameter.Status, string.Empty);

            result.Add(DravoDexGeoToolParameter.InitAnrufBezirk, string.Empty);
            result.Add(DravoDexGeoToolParameter.InitAnrufNotruf, string.Empty);
            result.Add(DravoDexGeoToolParameter.AutoKorrektur, false);

            result.Add(DravoDexGeoToolParameter.Bezirk, string.Empty);
            result.Add(DravoDexGeoToolParameter.Plz, data.Address.ZipCode);
            result.Add(DravoDexGeoToolParameter.Ort, data.Address.CityName);


            // Zweiter Ortsteil (€-Doku - nichtausgefüllter 2. Ort.)
            result.Add(DravoDexGeoToolParameter.Ort2, string.Empty);
            result.Add(DravoDexGeoToolParameter.Strasse, data.Address.Street);
            result.Add(DravoDexGeoToolParameter.Hausnr, data.Address.HouseNumber);
            result.Add(DravoDexGeoToolParameter.Vorname, data.Address.FirstName);
            result.Add(DravoDexGeoToolParameter.Name, data.Address.LastName);

            result.Add(DravoDexGeoToolParameter.Rufnummer1, data.PhoneNumbers[1]);
            result.Add(DravoDexGeoToolParameter.Rufnummer2, data.PhoneNumbers[2]);
            result.Add(DravoDexGeoToolParameter.Rufnummer3, data.PhoneNumbers[3]);
            result.Add(DravoDexGeoToolParameter.Rufnummer4, data.PhoneNumbers[4]);

            return result;
        }

        /// <summary>
        /// Copies only recognized keys; any other key, including cmd, status, bezirk and ort2, is
        /// skipped, and keys absent from the input leave the entry unchanged. Values are stored via
        /// ToString, so a number 12 becomes "12", while a null value for a recognized key throws
        /// NullReferenceException.
        /// </summary>
        public static void CopyToStandingDataEntry(Dictionary<string, object> sourceJsonObject, StandingDataEntry destinationData)
        {
            foreach (var item in sourceJsonObject)
            {
                switch (item.Key)
                {
                    case DravoDexGeoToolParameter.Plz:
                        destinationData.Address.ZipCode = item.Value.ToString();
                        break;
                    case DravoDexGeoToolParameter.Ort:
                        destinationData.Address.CityName = item.Value.ToString();
                        break;
                    case DravoDexGeoToolParameter.Strasse:
                        destinationData.Address.Street = item.Value.ToString();
                        break;
                    case DravoDexGeoToolParameter.Hausnr:
                        destinationData.Address.Number = item.Value.ToString();
                        break;
                    case DravoDexGeoToolParameter.Vorname:
                        destinationData.Address.FirstName = item.Value.ToString();
                        break;
                    case DravoDexGeoToolParameter.Name:
                        destinationData.Address.LastName = item.Value.ToString();
                        break;
                    case DravoDexGeoToolParameter.Rufnummer1:
                        destinationData.PhoneNumbers[1] = item.Value.ToString();
                        break;
                    case DravoDexGeoToolParameter.Rufnummer2:
                        destinationData.PhoneNumbers[2] = item.Value.ToString();
                        break;
                    case DravoDexGeoToolParameter.Rufnummer3:
                        destinationData.PhoneNumbers[3] = item.Value.ToString();
                        break;
                    case DravoDexGeoToolParameter.Rufnummer4:
                        destinationData.PhoneNumbers[4] = item.Value.ToString();
                        break;
                }
            }
        }

        #endregion GeoClient calling

        #endregion Special AgentClient-Methods

        #endregion DravoDexGeoTool-Callings

        #endregion Methods

        #region CTor, DTor

        /// <summary>
        /// Subscribes to the three unsynchronized phone book events that release the blocking
        /// insert, update and delete calls; without these handlers every such call would end in
        /// TimeoutException.
        /// </summary>
        public AgentClientScriptingInterface(StateController stateController, AcdFormManager acdFormManager,
            ConfigController configController, PhoneBookController phoneBookController)
        {
            this.stateController = stateController;
            this.acdFormManager = acdFormManager;
            this.configController = configController;
            this.phoneBookController = phoneBookController;

            this.phoneBookController.StandingDataEntryUpdatedUnsynchronized += this.HandleStandingDataEntryUpdated;
            this.phoneBookController.StandingDataEntryAddedUnsynchronized += this.HandleStandingDataEntryAdded;
            this.phoneBookController.StandingDataEntryDeletedUnsynchronized += this.HandleStandingDataEntryDeleted;
        }

        /// <summary>
        /// Detaches the three handlers attached in the constructor; the null check covers a
        /// finalizer run on an instance whose controller field was never set.
        /// </summary>
        ~AgentClientScriptingInterface()
        {
            if (this.phoneBookController != null)
            {
                this.phoneBookController.StandingDataEntryUpdatedUnsynchronized -= this.HandleStandingDataEntryUpdated;
                this.phoneBookController.StandingDataEntryAddedUnsynchronized -= this.HandleStandingDataEntryAdded;
                this.phoneBookController.StandingDataEntryDeletedUnsynchronized -= this.HandleStandingDataEntryDeleted;
            }
        }

        #endregion

        #region Fields

        private readonly StateController stateController;
        private readonly ConfigController configController;
        private readonly AcdFormManager acdFormManager;
        private readonly PhoneBookController phoneBookController;

        /// <summary>
        /// Milliseconds each standing-data operation waits for its confirmation event.
        /// </summary>
        private const int PhoneBookTimeout = 5000;

        /// <summary>
        /// Entry awaiting confirmation: set before the request is sent, read by the handler to
        /// match the Id, cleared after confirmation.
        /// </summary>
        private StandingDataEntry updateStandingDataEntry;
        /// <summary>
        /// Manual-reset and initially unsignalled; the Reset at the start of each operation
        /// discards any signal left from an earlier one.
        /// </summary>
        private readonly ManualResetEvent updateResetEvent = new ManualResetEvent(false);

        private StandingDataEntry insertStandingDataEntry;
        private readonly ManualResetEvent insertResetEvent = new ManualResetEvent(false);

        private StandingDataEntry deleteStandingDataEntry;
        private readonly ManualResetEvent deleteResetEvent = new ManualResetEvent(false);
        private IRamsesWhisper ramsesWhisper;

        #endregion Fields
    }

    #endregion class AgentClientScriptingInterface

    #region class ScriptingInterfaceBase

    /// <summary>
    /// AutoDispatch generates a dispatch-only class interface, so late-bound script callers can
    /// invoke public members by name.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public abstract class ScriptingInterfaceBase
    {
        #region Methods

        /// <summary>
        /// Shared by all JSON entry points; returns the top-level object as a string-keyed
        /// dictionary, whose values the callers then cast or call ToString on.
        /// </summary>
        protected Dictionary<string, object> ReadJsonString(string jsonString)
        {
            return JsonSerializer.Deserialize(jsonString);
        }

        #endregion Methods
    }

    #endregion class ScriptingInterfaceBase
}
