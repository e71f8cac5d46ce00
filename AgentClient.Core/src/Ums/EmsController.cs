/*
 * Keeps an agent's EMS transaction state and talks to a transaction REST service through an
 * EmsConnection built in the constructor, extending UmsInboundController. Functional field
 * definitions are fetched on a background thread whenever customer config data changes while
 * connected, and the fetched set replaces FunctionalFields. Per-transaction field values are
 * cached in functionalFieldValues, keyed by transaction UUID, and read back by
 * GetFunctionalFieldValue and HasFunctionalFields. SendInterimReply posts a new transaction built
 * from work item XML and, only on success, tells the ACD about it. QueryFunctionalFieldContents
 * turns a compact "T:…;F:…" string into XML and posts it to the field history endpoint.
 */
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Session;
using AgentClient.Core.TextModules;
using AgentClient.Core.Ums.XSD;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AgentClient.Core.Communication;
using AgentClient.Core.Common;
using AgentClient.Core.Acd.ConfigData;
using Microsoft.Win32;

namespace AgentClient.Core.Ums
{
    public partial class EmsController : UmsInboundController, IDisposable
    {
        #region fields 
        #region events
        // Ems Transaction Data is received 
        public event EventHandler<EmsTransactionEventArgs> TransactionReceived;

        // read-only Ems Transaction Data is received 
        public event EventHandler<EmsTransactionEventArgs> ReadonlyTransactionReceived;

        // Standing Data is received 
        public event EventHandler<StandingDataEntryEventArgs> StandingDataReceived;

        public event EventHandler<TransactionExternalObjectEventArgs> TransactionExternalObjectReceived;

        public event EventHandler<TransactionExternalObjectEventArgs> ReadonlyTransactionExternalObjectReceived;

        public event EventHandler<TransactionEventArgs> ModifiedTransactionNeeded;

        public event EventHandler<SourceIdentifierEventArgs> SourceIdentifiersReceived;

        public event EventHandler<CallHistoryEntryEventArgs> CallHistoryChanged;

        public event EventHandler<ExecuteCallEventArgs> OpenChatInternally;

        public event EventHandler<EmsTransactionEventArgs> ChangeViewtab;

        public event EventHandler ReleaseEmsTransaction;

        public event EventHandler UploadStartet;

        public event EventHandler UploadFinished;

        public event EventHandler StartRefresh;

        public event EventHandler SendWorkItemStarted;

        public event EventHandler<NonVoiceRingingEventArgs> PlayNonVoiceRingtone;

        public event EventHandler<EventArgs> StopNonVoiceRingtone;

        #endregion applicationEvents        

        /// <summary>
        /// Fixed UUIDs of built-in fields; the ImportDate one is matched in GetFunctionalFieldValue
        /// to convert its value into user time.
        /// </summary>
        private const string FixedFieldUuid_From = "17ca194c-2484-11e5-a806-00145e316b2e";
        private const string FixedFieldUuid_To = "27ca194c-2484-11e5-a806-00145e316b2e";
        private const string FixedFieldUuid_Subject = "37ca194c-2484-11e5-a806-00145e316b2e";
        private const string FixedFieldUuid_ImportDate = "47ca194c-2484-11e5-a806-00145e316b2e";
        /// <summary>
        /// Path segments passed to emsConnection.Send; the functional fields query appends a
        /// trailing slash to its segment.
        /// </summary>
        private const string TransManEndpoint_ContactHistory = "contacthistory";
        private const string TransManEndpoint_Transactions = "transactions";
        private const string TransManEndpoint_Workitems = "workitems";
        private const string TransManEndpoint_Functionalfields = "functionalfields";
        private const string TransManEndpoint_Attachments = "attachments";
        private const string TransManEndpoint_ExternalObjects = "workitemExternalObjects";

        /// <summary>
        /// "message/rfc822" is the standard MIME type of a whole e-mail message, paired here with
        /// the .eml file extension.
        /// </summary>
        private const string AttachmentFileTypeEmail = "message/rfc822";
        private const string FileExtensionEmail = ".eml";

        // the Transaction currently handled by the agent
        private EmsTransaction emsTransaction;

        // refrence to the ums - controller
        private readonly UmsController umsController;

        // repository of textmodules
        private readonly ITextModuleController textModuleController;

        private string lastTransactionUuid = string.Empty;

        // the acd call dispatcher
        private IAcdCallDispatcher acdCallDispatcher;

        // entry in case of standing data receive instead of EMS data
        private StandingDataEntry standingDataEntry;

        // true while new outbound messages are requested
        private bool outboundMessageRequested;

        private string lastsearchMailAdress;

        private List<TransactionExternalObject> attachmentFiles = new List<TransactionExternalObject>();

        [ExtendFieldLog]
        private readonly EmsConnection emsConnection;

        // a copy of all configurateable fileds
        private FunctionalFieldsSet FunctionalFields;

        // dictionary of last loaded set of functional values
        private readonly Dictionary<string, List<FunctionalFieldContents>> functionalFieldValues;

        // read-only EMS transactions
        // Don't touch them (e.g reply, forward) or we'll get in trouble!
        // Reason: They reside already in the destination queue and will be released by whatever agent which picks them up.
        private Stack<EmsTransaction> TransactionStack = new Stack<EmsTransaction>();

        // The type of the last transaction recieved.
        private EmsChannelSimpleType currentEmsTransactionType;

        // used to handle cmsid and udt use case
        private int lastUmsMessageStart = 0;
        bool gcAvailable = false;

        //UUID of the last active transaction
        private string currentTransactionUuid;

        #endregion fields

        #region constructor

        // initializes a new instance of the EmsController class.
        public EmsController(UmsController umsController,
                             AcdAgent agent,
                             WrapUpTime wrapUpTime,
                             ConfigController configController,
                             ITextModuleController textModuleController,
                             SynchronizationContext synchronizationContext)
            : base(agent, wrapUpTime, configController, synchronizationContext)
        {
            Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());

            this.umsController = umsController;
            this.textModuleController = textModuleController;

            // Created before the handlers are registered below, so the connection exists by the
            // time those registrations run.
            this.emsConnection = new EmsConnection(agent, configController);

            this.RegisterMessageHandler();
            this.RegisterEventHandler();
            functionalFieldValues = new Dictionary<string, List<FunctionalFieldContents>>();

            // Starts with no channel type until a transaction arrives.
            CurrentEmsTransactionType = EmsChannelSimpleType.none;

        }

        #endregion constructor

        #region public methods

        /// <summary>
        /// Stores the dispatcher and subscribes HandleContactDataResponse to its contact data
        /// responses.
        /// </summary>
        public void InitCallDispatcher(IAcdCallDispatcher acdCallDispatcher)
        {
            this.acdCallDispatcher = acdCallDispatcher;
            this.acdCallDispatcher.ContactDataResponse += this.HandleContactDataResponse;
        }


        /// <summary>
        /// While disconnected the change is ignored and the cached FunctionalFields stay unchanged.
        /// </summary>
        private void HandleCustomerConfigDataChanged(object sender, EventArgs args)
        {
            if (emsConnection.IsConnected)
            {
                // runs in separate thread, since the service request may be slow
                Thread t = new Thread(QueryFunctionalFields);
                // The caller returns at once; FunctionalFields is replaced later on the worker
                // thread when the request completes.
                t.Start();
            }
        }

        // reply to emsDataChange with an amended message
        public void SendInterimReply(DynamicXml workitemXml, List<TransactionExternalObject> files)
        {
            Logger.TraceM("#{0}", 404);

            // The new transaction belongs to the current agent and group.
            EmsTransaction workitemTransaction = new EmsTransaction(acdAgent, CurrentGroup);

            // take only those fields we have explicitely selected for the email
            workitemTransaction.AddWorkItem(workitemXml);

            workitemTransaction.AttachedFiles = files;

            bool resultOfSend = false;
            // Both posts must succeed; "&=" on bool evaluates its right side in every case, so
            // PostNewTransaction still runs after a failed first post, but the result stays false.
            resultOfSend = PostTransactionDataToRestService(workitemTransaction, null, false);
            resultOfSend &= PostNewTransaction(workitemTransaction, false, null);

            if (resultOfSend == true)
            {
                // inform others about change
                AcdAgent.Send(new AcdInterimReplyRequest(AcdAgent.GetAgentId, CurrentMessage.UmsMessageId, workitemTransaction.GetUuid()));
            }
            else
            {
                // The warning runs on its own thread so the calling thread is not blocked while
                // the dialog is open.
                new Thread(() =>
                XtraMessageBox.Show(Resources.Captions.Es_ist_ein_Fehler_beim_Bearbeiten_der_Nachricht_aufgetreten,
                   Resources.Captions.Vorgang_nicht_möglich,
                                             MessageBoxButtons.OK, MessageBoxIcon.Warning)).Start();

            }

        }

        public void SendDeferChatRequest(string emsUuid = null)
        {
            if (emsUuid == null)
            {
                // Without an argument the current message's UUID is deferred.
                emsUuid = CurrentMessage.Uuid;
            }
            AcdAgent.Send(new AcdDeferChat(this.acdAgent.GetAgentId, emsUuid));
        }

        /// <summary>
        /// Returns the first stored value whose field UUID matches, or an empty string if the
        /// transaction has no cached values or the field is absent.
        /// </summary>
        public string GetFunctionalFieldValue(string transactionUuid, string fieldUuid)
        {
            string result = string.Empty;
            if (functionalFieldValues.ContainsKey(transactionUuid))
            {
                List<FunctionalFieldContents> contents = functionalFieldValues[transactionUuid];

                foreach (FunctionalFieldContents ffContent in contents)
                {
                    if (ffContent.Uuid.Equals(fieldUuid))
                    {
                        if (fieldUuid.Equals(FixedFieldUuid_ImportDate))
                        {
                            //pasring DateTime from ISO 8601 to user Date Time
                            try
                            {
                                // Only the import date field is reformatted; if parsing throws
                                // FormatException, result stays empty and an empty string is
                                // returned.
                                DateTime isoTime = DateTime.Parse(ffContent.Value);
                                result = AcdSession.GetUserTime(isoTime).ToString();
                            }
                            catch (FormatException)
                            {
                                //ignore the exception, keep the default ISO formating
                            }
                        }
                        else
                        {
                            result = ffContent.Value;
                        }

                        return result;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns an empty string while no definitions have been loaded.
        /// </summary>
        public string GetFunctionalFieldUuid(string name)
        {
            if (FunctionalFields == null)
                return string.Empty;
            return FunctionalFields.GetUuidOf(name);

        }

        // Has the emc received FF ?
        // If transaction is not null function will only return true if recived FF are this transaction's FF. 
        public bool HasFunctionalFields(string transactionUuid = null)
        {
            bool hasFF;
            // Without a UUID, this only reports whether any definitions are loaded; with one, it
            // reports whether values for that transaction are cached.
            if (transactionUuid == null)
            {
                hasFF = FunctionalFields != null;
            }
            else
            {
                hasFF = this.functionalFieldValues.ContainsKey(transactionUuid);
            }

            return hasFF;
        }
        #endregion public methods


        #region private methods


        // query the current list of Functional Fields
        private void QueryFunctionalFields()
        {
            try
            {
                FunctionalFieldsSet backUp = null;
                // The previous set is kept so column names missing from the new response can be
                // taken from it.
                if (this.FunctionalFields != null)
                    backUp = this.FunctionalFields;
                string data;
                data = emsConnection.Send(TransManEndpoint_Functionalfields + "/", RestMethod.GET, null, null);
                // An empty response leaves the current set untouched.
                if (!string.IsNullOrEmpty(data))
                {
                    this.FunctionalFields = new FunctionalFieldsSet(data);
                    if (backUp != null)
                    {
                        //some of the field don't have a column, fill them with the backUp
                        foreach (FunctionalField field in this.FunctionalFields.GetEmptyColumnName())
                        {
                            FunctionalField updateField = backUp.FindFieldByUuid(field.Uuid);
                            if (updateField != null)
                                field.ColumnName = updateField.ColumnName;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // logging info as error is prob not the best solution
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// postData has the form "T:uuids;F:uuids", for example "T:a,b;F:c" gives two transaction
        /// entries and one field entry; limit goes into the query string, 100 by default. The
        /// server response is handed to FFContents.
        /// </summary>
        public void QueryFunctionalFieldContents(string postData, int limit = 100)
        {
            // Runs outside the try block, so a malformed postData makes this method throw to its
            // caller instead of being logged.
            postData = convertPostData(postData);
            
            try
            {
                FFContents(emsConnection.Send("getfunctionalfieldshistory?limit=" + limit, RestMethod.POST, postData, null));
            }
            catch (Exception ex)
            {
                // logging info as error is prob not the best solution
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Requires at least one ';', otherwise lines[1] throws IndexOutOfRangeException; text
        /// after a second ';' is ignored.
        /// </summary>
        private string convertPostData(string data)
        {
            string[] lines = data.Split(';');
            string[] transactions, fields;
            transactions = lines[0].Split(',');
            fields = lines[1].Split(',');
            
            // TrimStart removes the whole leading run of the given characters, so "T:a" becomes
            // "a"; only the first element carries the prefix.
            transactions[0] = transactions[0].TrimStart('T', ':');
            fields[0] = fields[0].TrimStart('F', ':');


            dynamic obj = DynamicXml.CreateNewFunctionalFieldHistory();
            foreach (string line in transactions)
            {
                // Empty entries, such as from a trailing comma or "T:" with no UUIDs, add no
                // element.
                if (!String.IsNullOrEmpty(line))
                {
                    // Calling the member appends a new element, and GetLastListElement then
                    // fetches that element so its uuid can be set; the order matters.
                    obj.transactions.transaction();
                    DynamicXml.GetLastListElement(obj.transactions.transaction).uuid = line;
                }
            }
      
            foreach (string line in fields)
            {
                if (!String.IsNullOrEmpty(line))
                {
                    obj.fields.field();
                    DynamicXml.GetLastListElement(obj.fields.field).uuid = line;
                }
            }

            // The serialized XML becomes the POST body for the history request.
            return obj.ToXML();
        }
        #endregion private methods
    }
}
