/*
 * Sends the agent's EMS transactions, work items, history tags and text-module statistics to the
 * REST service through emsConnection, and loads a transaction by UUID for display. Most operations
 * depend on shared state in CurrentTransactionUuid, the emsTransaction field and CurrentMessage.
 * When a work item or a releasing transaction is sent successfully, CurrentTransactionUuid is
 * cleared and the current message is marked completed. Failures are logged and reported as false
 * rather than thrown.
 */
#region references

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Communication;
using AgentClient.Core.Ums.XSD;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;
using AgentClient.Core.Resources;

#endregion

namespace AgentClient.Core.Ums
{
    public partial class EmsController : UmsInboundController, IDisposable
    {
        /// <summary>
        /// Returns false without sending when the transaction has no UUID. The bookkeeping after a
        /// successful send applies only when the argument is the same transaction as the
        /// emsTransaction field. In that case, release decides whether the message counts as
        /// completed and whether CurrentTransactionUuid is cleared.
        /// </summary>
        private bool PostNewTransaction(EmsTransaction transaction, bool release = false, List<TransactionExternalObject> attachmentFiles  = null)
        {
            try
            {
                if (String.IsNullOrEmpty(transaction.GetUuid()))
                {
                    Logger.Warn("#{0} {1} CurrentTransactionUuid is Empty", 404, Logger.GetMyFullName());
                    return false;
                }
                // This cleans the emsTransaction field, not the argument, before anything is sent.
                emsTransaction.ClearEmptyWorkItem();

                var sendSuccess = HandleTransactionsHttpWebRequest(transaction);
                if (sendSuccess)
                {
                    if (transaction.Equals(emsTransaction))
                    {
                        emsTransaction.SendComplete = false;
                        if (CurrentMessage != null)
                            CurrentMessage.TransactionCompleted = release;

                        if (release)
                        {
                            CurrentTransactionUuid = string.Empty;
                        }
                    }
                }
                return sendSuccess;
            }
            catch (Exception e)
            {
                Logger.ErrorException( e, null );
                return false;
            }
        }


        /// <summary>
        /// Sends an existing work item with PUT. The endpoint is built from CurrentTransactionUuid,
        /// so the UUID is cleared only after the request has used it.
        /// </summary>
        private bool PutModifiedWorkItem(DynamicXml workItem)
        {
            var bSuccess = false;
            try
            {
                bSuccess = HandleWorkitemPutRequest(workItem);
                if (bSuccess)
                {
                    CurrentTransactionUuid = string.Empty;
                    if (CurrentMessage != null)
                        CurrentMessage.TransactionCompleted = true;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, null);
                bSuccess = false;
            }
            return bSuccess;
        }

        /// <summary>
        /// Same bookkeeping as PutModifiedWorkItem, but the work item goes as a POST to the
        /// work-items endpoint keyed by the transaction UUID alone.
        /// </summary>
        private bool PostModifiedWorkItem(DynamicXml workItem)
        {
            try
            {
                if (!HandleWorkitemHttpWebRequest(workItem))
                {
                    return false;
                }

                CurrentTransactionUuid = string.Empty;
                if (CurrentMessage != null)
                    CurrentMessage.TransactionCompleted = true;

                return true;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return false;
            }
        }



        /// <summary>
        /// Does nothing when no transaction is current. The UUID is cleared only after
        /// ReleaseEmsTransaction has run, so its handlers still see the old value.
        /// </summary>
        protected override void HandleTransactionTransferred()
        {
            Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());

            if (string.IsNullOrEmpty(CurrentTransactionUuid))
                return;

            InvokeEventHandler(ReleaseEmsTransaction, EventArgs.Empty);

            CurrentTransactionUuid = string.Empty;
        }

        /// <summary>
        /// This is fire-and-forget: the send result is not passed back, and exceptions are only
        /// logged.
        /// </summary>
        public void PostHistoryTag(DynamicXml historyItem)
        {
            try
            {
                HandleHistoryHttpWebRequest(historyItem);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Mirrors HandleTransactionTransferred, but also logs any exception thrown by the release
        /// handlers instead of propagating it.
        /// </summary>
        protected override void HandleTransactionTimeIsUp()
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());

                if (string.IsNullOrEmpty(CurrentTransactionUuid))
                    return;

                InvokeEventHandler(ReleaseEmsTransaction, EventArgs.Empty);

                CurrentTransactionUuid = string.Empty;
            }
            catch (Exception e)
            {
                Logger.ErrorException( e );
            }
        }


        private void HandleHistoryHttpWebRequest(DynamicXml historyItem)
        {
            try
            {
                // Uses lastTransactionUuid rather than CurrentTransactionUuid, so a history tag
                // can still be posted after the current UUID has been cleared. If emsConnection is
                // null, nothing is sent.
                var endpoint = $"history/{lastTransactionUuid}";
                emsConnection?.SendPost(endpoint, RestMethod.POST, historyItem.ToString(), null);
            }
            catch (Exception e)
            {
                Logger.ErrorException( e );
                return;
            }
        }


        private bool HandleWorkitemHttpWebRequest(DynamicXml workItem)
        {
            var endpoint = string.Empty;
            try
            {
                endpoint = $"{TransManEndpoint_Workitems}/{CurrentTransactionUuid}";
                // Work items are serialized with ToXML, while the history tag above uses ToString.
                return emsConnection.SendPost(endpoint, RestMethod.POST, workItem.ToXML(), null);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return false;
            }
        }

        private bool HandleWorkitemPutRequest(DynamicXml workItem)
        {
            // Declared outside the try block so the catch can log whichever UUID was read before
            // the failure.
            var workItemUuid = string.Empty;
            try
            {
                workItemUuid = ((dynamic)workItem).uuid;
                var endpoint = $"{TransManEndpoint_Transactions}/{CurrentTransactionUuid}/{TransManEndpoint_Workitems}/{workItemUuid}";
                return emsConnection.SendPut(endpoint, workItem.ToXML(), null);
            }
            catch (Exception e)
            {
                var message = $"workitem uuid: {workItemUuid}, transaction uuid {CurrentTransactionUuid}";
                Logger.ErrorException(e, message);
                return false;
            }
        }

        /// <summary>
        /// A null argument falls back to the emsTransaction field. The request carries the current
        /// group's ID and the agent's ID as extra fields alongside the serialized transaction.
        /// </summary>
        private bool HandleTransactionsHttpWebRequest(EmsTransaction transaction = null)
        {
            var sendSuccess = false;
            if (transaction == null)
            {
                transaction = emsTransaction;
            }
            try
            {
                var endpoint = $"{TransManEndpoint_Transactions}/{transaction.GetUuid()}";
                var requiredFields = new Dictionary<string, string>();
                requiredFields.Add("currentType", "1"); //Group
                requiredFields.Add("currentID", CurrentGroup.ItemId.ToString("D"));
                requiredFields.Add("initialUserId", AgentId.ToString("D"));
                
                sendSuccess = emsConnection.SendPost(endpoint, RestMethod.POST, transaction.ToString(), requiredFields);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                sendSuccess = false;
            }

            return sendSuccess;
        }


        private bool HandleStatisticHttpWebRequest(dynamic textmoduleUsage)
        {
            try
            {
                // The only request in this class that goes through SendWithSuccess instead of
                // SendPost or SendPut.
                return emsConnection.SendWithSuccess("statistic/textmodule_usage", RestMethod.POST, textmoduleUsage.ToString(), null);
            }
            catch (Exception e)
            {
                Logger.ErrorException( e );
                return false;
            }
        }

        /// <summary>
        /// Fetches the transaction content and builds emsTransaction from it. Loading of external
        /// objects then continues on a background thread. The method returns true once content was
        /// retrieved, even if a later step throws.
        /// </summary>
        public bool RequestTransaction(string uuid, bool readOnly)
        {
            var bSuccess = false;
            try
            {
                Logger.Debug("#{0} {1}, UUID {2}", 404, Logger.GetMyFullName(), uuid);

                string transactionContent = null;
                // A fetch exception is swallowed here, so a throwing fetch and empty content both
                // end in the same error dialog.
                try
                {
                    transactionContent = GetTransactionContent(uuid);
                }
                catch (Exception e)
                {
                    Logger.ErrorException( e );
                }

                if (String.IsNullOrEmpty(transactionContent))
                {
                    Logger.InfoM("Display error dialog: {0}", Captions.Es_gab_einen_Fehler_beim_Abrufen_der_Transaktion__0_Entweder_ist_der_Webservice_nicht_erreichbar_oder_die_UUID_existiert_nicht_);
                    // The dialog runs on its own thread, so this method returns false without
                    // waiting for the user to close it.
                    new Thread(() => XtraMessageBox.Show(string.Format(Captions.Es_gab_einen_Fehler_beim_Abrufen_der_Transaktion__0_Entweder_ist_der_Webservice_nicht_erreichbar_oder_die_UUID_existiert_nicht_, Environment.NewLine), Captions.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error)).Start();

                    return false;
                }

                bSuccess = true;
                dynamic emsTransactionXml = DynamicXml.Parse(transactionContent);
                var emsInfo = new EmsInfo(ConfigController, AgentNumber);

                // In read-only mode, the loaded transaction is built between PushTransaction and
                // PopTransaction.
                if (readOnly)
                {
                    PushTransaction();
                    emsTransaction = new EmsTransaction(emsTransactionXml, ConfigController.Groups, emsInfo, false);
                    CurrentEmsTransactionType = emsTransaction.ChannelSimpleType;
                    emsTransaction.CurrentStandingData = StandingDataEntry;
                    InvokeTransactionReceived(readOnly);
                    // The background thread gets a clone, because the emsTransaction field may no
                    // longer hold this transaction once PopTransaction has run.
                    var clonedTransaction = emsTransaction.Clone();

                    new Thread(() => RequestExternalTransactionObjects(clonedTransaction, readOnly)).Start();
                    PopTransaction();
                }
                else
                {
                    emsTransaction = new EmsTransaction(emsTransactionXml, ConfigController.Groups, emsInfo, false);
                    CurrentEmsTransactionType = emsTransaction.ChannelSimpleType;
                    emsTransaction.CurrentStandingData = StandingDataEntry;
                    InvokeTransactionReceived(readOnly);
                    // This lambda reads the emsTransaction field when the thread runs, not when it
                    // is created. If the field is replaced before then, the thread loads objects
                    // for the newer transaction.
                    new Thread(() => RequestExternalTransactionObjects(emsTransaction, readOnly)).Start();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
            return bSuccess;
        }
    }
}
