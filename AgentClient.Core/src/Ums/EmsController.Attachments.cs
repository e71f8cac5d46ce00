using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using HtmlAgilityPack;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Ums.UmsChannels;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using ScreenRecording;
using AgentClient.Core.Acd.StandingData;
using static AgentClient.CrossCutting.Logger.Logger;
using System.Globalization;
#if WPF
using System.Windows.Controls;
using AgentClient.TapiController.Customer;
#endif

namespace AgentClient.Core.Ums
{
	public partial class EmsController : UmsInboundController, IDisposable
    {
        #region Methods

        public void RequestExternalTransactionObjects(EmsTransaction transaction, bool readOnly)
        {
            try
            {
                foreach (var transactionExternalObjectReference in transaction.GetExternalObjects())
                {
                    Logger.Debug("#{0} {1}, UUID {2}", 404, Logger.GetMyFullName(),
                        transactionExternalObjectReference.Key);
                    if (transactionExternalObjectReference.Value.ExternalType == WorkitemExternalType.Inline)
                    {
                        var result = emsConnection.GetImage($"{TransManEndpoint_ExternalObjects}/{transactionExternalObjectReference.Key}");
                        transactionExternalObjectReference.Value.Content = result;
                    }
                    else
                    {
                        var filename = Path.GetFileName(transactionExternalObjectReference.Value.ContentName);

                        if (string.IsNullOrEmpty(filename))
                        {
                            filename = transactionExternalObjectReference.Value.Uuid;
                            Logger.WarnM("ContentName is empty!");
                        }

                        if (transactionExternalObjectReference.Value.ContentType.Equals(AttachmentFileTypeEmail))
                        {
                            filename = Path.GetFileNameWithoutExtension(transactionExternalObjectReference.Value.ContentName) + FileExtensionEmail;
                        }
                        var transactionExternalName = $"{TransManEndpoint_ExternalObjects}/{transactionExternalObjectReference.Key}";
                        var location = emsConnection.GetFile(transactionExternalName, filename);
                        transactionExternalObjectReference.Value.Location = location;
                    }

                    var attachments = transaction.AttachedFiles as IList<TransactionExternalObject> ?? new List<TransactionExternalObject>();
                    attachments.Add(transactionExternalObjectReference.Value);
                    transaction.AttachedFiles = attachments;

                    InvokeExternalObjectReceived(transactionExternalObjectReference.Value, readOnly);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }
                
        private void InvokeExternalObjectReceived(TransactionExternalObject transactionExternalObject, bool readOnly)
        {
            Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
            InvokeEventHandler(readOnly ? ReadonlyTransactionExternalObjectReceived : TransactionExternalObjectReceived, new TransactionExternalObjectEventArgs(transactionExternalObject));
        }

        private string GetTransactionContent(string uuid)
        {
            try
            {
                RestLastMailSearech();
                var request = $"{TransManEndpoint_Transactions}/{uuid}";
                return emsConnection.Send(request, RestMethod.GET, null, null);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return string.Empty;
            }
        }

        public void RestLastMailSearech()
        {
            lastsearchMailAdress = string.Empty;
        }
                
        private void GetAttachment(int attachmentId, string filename)
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                new Thread(() => emsConnection.GetFile($"attachments/{attachmentId}", filename)).Start();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private string GetAttachmentInfo(int attachmentId)
        {
            try
            {
                var request = $"{TransManEndpoint_Attachments}/{attachmentId}";
                var dict = new Dictionary<string, string>
                {
                    {"customerId", AcdAgent.CustomerId.ToString(CultureInfo.InvariantCulture)},
                    {"onlyInfo", "true"}
                };

                return emsConnection.Send(request, RestMethod.GET, null, dict);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return string.Empty;
            }
        }
        #endregion

        public List<TransactionExternalObject> AttachmentFiles
        {
            get
            {
                return attachmentFiles;
            }
        }

        private bool UploadAttachment(IEnumerable<TransactionExternalObject> attachmentFiles)
        {
            var result = false;
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                result = true;
                foreach (var transactionExternalObject in attachmentFiles.Where(x => x.IsNew))
                {
                    var newContent = transactionExternalObject.Content;

                    if (transactionExternalObject.ExternalType == WorkitemExternalType.Attachment)
                    {
                        using (var fs = new FileStream(transactionExternalObject.Location, FileMode.Open, FileAccess.Read))
                        using (var br = new BinaryReader(fs))
                        {
                            var numBytes = new FileInfo(transactionExternalObject.Location).Length;
                            newContent = br.ReadBytes((int)numBytes);
                        }
                    }

                    // now request for sending the content to EMS
                    var headers = new Dictionary<string, string>
                    {
                        { "Content-Type", transactionExternalObject.ContentType},
                        { "Content-Description", transactionExternalObject.ContentDescription}
                    };

                    result &=
                        emsConnection.UploadFiles($"{TransManEndpoint_ExternalObjects}/{transactionExternalObject.Uuid}", newContent, headers);

                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                result = false;
            }
            return result;
        }


        #region Messaging
        internal void SendWorkitem(bool withOldMail = true, bool isFailedMail = false)
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                var transactionArgs = new TransactionEventArgs(emsTransaction, withOldMail, false);
                if (CurrentMessage.UmsChannel == UmsInboundChannels.Transaction || CurrentMessage.IsNewMessage)
                {
                    InvokeEventHandler(ModifiedTransactionNeeded, transactionArgs);
                    if (transactionArgs.EMailAdressInvalid)
                    {
                        var errorMsgText = Captions.Geben_Sie_eine_gültige_E_Mailadresse_ein;
                        LogMessageBox(errorMsgText);
                        new Thread(() =>
                                   DevExpress.XtraEditors.XtraMessageBox.Show(errorMsgText,
                                                                              Captions.Vorgang_nicht_möglich,
                                                                              MessageBoxButtons.OK,
                                                                              MessageBoxIcon.Warning)).Start();
                    }
                    else
                    {
                        InvokeEventHandler(UploadStartet, EventArgs.Empty);
                        bool result = PostTransactionDataToRestService(transactionArgs.Transaction, transactionArgs.Workitem, isFailedMail);
                        InvokeEventHandler(UploadFinished, EventArgs.Empty);
                        if (result)
                        {
                            SendWorkitemRequest();
                            InvokeEventHandler(ReleaseEmsTransaction, EventArgs.Empty);
                        }
                        else
                        {
                            new Thread(() =>
                                       DevExpress.XtraEditors.XtraMessageBox.Show(Captions.Es_ist_ein_Fehler_beim_Bearbeiten_der_Nachricht_aufgetreten, Captions.Fehler,
                                                                                  MessageBoxButtons.OK, MessageBoxIcon.Warning)).Start();
                        }
                    }
                }
                else
                {
                    new Thread(() =>
                               DevExpress.XtraEditors.XtraMessageBox.Show(Captions.Es_ist_ein_Fehler_beim_Bearbeiten_der_Nachricht_aufgetreten, Captions.Fehler,
                                                                          MessageBoxButtons.OK, MessageBoxIcon.Warning)).Start();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }
        #endregion

        #region Properties

        public EmsChannelSimpleType CurrentEmsTransactionType
        {
            get
            {
                return currentEmsTransactionType;
            }
            private set
            {
                currentEmsTransactionType = value;
                InvokePropertyChanged("CurrentEmsTransactionType");
            }

        }

        public bool IsCurrentEmsTransactionTypeKindofChat
        {
            get
            {
                return this.currentEmsTransactionType == EmsChannelSimpleType.chat ||
                       this.currentEmsTransactionType == EmsChannelSimpleType.whatsapp;
            }
        }


        public string GetChatUrl()
        {
            string returnValue= string.Empty;

            if (this.emsConnection != null)
            {
                returnValue = this.emsConnection.ChatUrl.TrimEnd(new[]{'/', ' '});
                if (string.IsNullOrEmpty(returnValue))
                {
                    return null;
                }
            }
            else
            {
                Logger.TraceM("EmsConnection ist nicht gesetzt");
            }
            return returnValue;
        }
        public string GetMeetMeUrl(string chatEntrance = "")
        {
            string returnValue = string.Empty;
            string associationId = "";
            if (this.CurrentMessage != null)
            {
                associationId = CurrentMessage.Uuid;
            }
            if (this.emsConnection != null)
            {
                returnValue = this.emsConnection.ChatUrl.TrimEnd(new[] { '/', ' ' });
                if (string.IsNullOrEmpty(returnValue))
                {
                    return null;
                }
                returnValue += "/generateMeetMe";
                returnValue = returnValue + "?session=" + emsConnection.GetSessionKey();
            }
            else
            {
                Logger.TraceM("EmsConnection ist nicht gesetzt");
            }

            if (!string.IsNullOrEmpty(chatEntrance))
            {
                returnValue += "&subject=chat";
                returnValue = returnValue + "&entrance=" + chatEntrance;
            }
            else
            {
                returnValue += "&subject=cobrowsing";
            }
            return returnValue;
        }

        #endregion
        #region IDisposable 

        public void Dispose()
        {
            DeregisterEventHandler();
            this.emsConnection?.Dispose();
        }

        #endregion
        #region Messaging

        private void RequestSourceIdentifier()
        {
            	try
            	{
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
            	    if (emsTransaction == null)
                {
                    ErrorException("Cannot get source identifier, because transaction is NULL.", new NullReferenceException());
                    return;
                }
            	    var args = new Dictionary<string, string>
                {
                    {"umsMailInputId", UmsMailInputId.ToString(CultureInfo.InvariantCulture)},
                    {"groupId", GroupId.ToString(CultureInfo.InvariantCulture)},
                    {"agentId", AgentId.ToString(CultureInfo.InvariantCulture)},
                };
            	    var result = emsConnection.Send("sourceIdentifier", RestMethod.GET, null, args);
            	    var transactionChanged = emsTransaction.AddSourceIdentifier(result);
            	    if (transactionChanged)
            	    {
            	        InvokeAsyncEventHandler(SourceIdentifiersReceived, new SourceIdentifierEventArgs(emsTransaction.SourceIdentifier));
            	    }
            	}
            	catch (Exception e)
            	{
            	    Logger.ErrorException(e);
            	}
       
        }
      
        internal override void CancelMessage()
        {
            try
            {
                if (CurrentMessage == null || CurrentMessage.UmsChannel != UmsInboundChannels.Transaction)
                {
                    base.CancelMessage();
                    return;
                }
                Logger.Debug("#{0} {1} UUID={2}", 404, Logger.GetMyFullName(), CurrentMessage.Uuid);
                var transactionArgs = new TransactionEventArgs(emsTransaction, false, true);
                var dialogresult = true;
                if (CurrentMessage.IsNewMessage)
                {
                    InvokeEventHandler(ModifiedTransactionNeeded, transactionArgs);
                    InvokeEventHandler(UploadStartet, EventArgs.Empty);
                    dialogresult = PostTransactionDataToRestService(transactionArgs.Transaction, transactionArgs.Workitem);
                    InvokeEventHandler(UploadFinished, EventArgs.Empty);
                }
                if (dialogresult)
                {
                    AcdAgent.Send(new AcdClientCommUmsCancelWorkitem(AcdAgent.GetAgentId, CurrentMessage.UmsMessageId));
                    InvokeEventHandler(ReleaseEmsTransaction, EventArgs.Empty);
                    if (CurrentMessage != null && CurrentMessage.IsNewMessage
                                                     && (AcdAgent.CurrentUmsState.UmsStateValue == UmsStateValues.Idle)
                                                     && CurrentMessage.CreatedDuringCall)
                    {
                        CurrentMessage = null;
                    }
                }
                else
                {
                    new Thread(() =>
                               DevExpress.XtraEditors.XtraMessageBox.Show(Captions.Es_ist_ein_Fehler_beim_Bearbeiten_der_Nachricht_aufgetreten, Captions.Fehler, 
                                                                          MessageBoxButtons.OK, MessageBoxIcon.Warning)).Start();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }
        #endregion

        #region MailAddress
        public static bool IsMailAddress(string mailaddress, bool allowEmpty = false)
        {
            var result = false;
            if (string.IsNullOrEmpty(mailaddress)) return allowEmpty;
            try
            {
                mailaddress = mailaddress.Trim(new[] { ' ', ';' });
                var list = mailaddress.Split(new[] { ';' });
                foreach (var address in list)
                {
                    var addressValid = false;
                    var parsedAddress = new MailAddress(address);
                    // At least 2 parts!
                    var parts = parsedAddress.Host.Split('.').ToList();
                    // local part of the top-level-domain is mandatory
                    var lastDomainPart = parts.LastOrDefault();
                    parts.Remove(lastDomainPart);
                    if (parts.Count >= 1)
                    {
                        addressValid = true;
                        foreach (string p in parts)
                        {
                            // no additional parts should be blank!
                            if (p.Trim().Length < 1)
                            {
                                addressValid = false;
                            }
                        }
                    }

                    addressValid &= (lastDomainPart?.Length >= 2);
                    result = addressValid;
                    if (!result) break;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e, "Trimmed address: " + mailaddress);
                result = false;
            }
            return result;
        }
        #endregion

        public bool AbleToSendMail => (currentEmsTransactionType == EmsChannelSimpleType.mail);

        public bool AbleToSendFacebook => false;

        public bool AbleToSend => currentEmsTransactionType == EmsChannelSimpleType.mail;

        public string TempPath => emsConnection.TempPath;

        private string CurrentTransactionUuid
        {
            get { return this.currentTransactionUuid ?? string.Empty; }
            set
            {
                if (this.currentTransactionUuid == value) return;
                this.currentTransactionUuid = value;
                this.emsConnection.SetCurrentTransactionUuid(this.currentTransactionUuid);
            }
        }

        private StandingDataEntry StandingDataEntry => standingDataEntry;

        public bool AbleToSendSms => ConfigController.GetCurrentGroupConfig().AcdUmsPermissions.IsChannelWithoutCallAllowed(UmsChannelKind.Sms) &&
                                  (umsController == null || umsController != null && umsController.UmsJobsBindingList.Any(x => x.IsChannelAvailable(UmsChannelKind.Sms)));

        public bool AbleToSendLetter => ConfigController.GetCurrentGroupConfig().AcdUmsPermissions.IsChannelWithoutCallAllowed(UmsChannelKind.Letter) &&
                                       (umsController == null || umsController != null && umsController.UmsJobsBindingList.Any(x => x.IsChannelAvailable(UmsChannelKind.Letter)));

        public bool AbleToSendFax => ConfigController.GetCurrentGroupConfig().AcdUmsPermissions.IsChannelWithoutCallAllowed(UmsChannelKind.Fax) &&
                                    (umsController == null || umsController != null && umsController.UmsJobsBindingList.Any(x => x.IsChannelAvailable(UmsChannelKind.Fax)));

        public bool AbleToSendTwitter => false;

        public bool AbleToWorkDataSet => currentEmsTransactionType == EmsChannelSimpleType.dataset;

        public bool AbleToWorkChat => currentEmsTransactionType == EmsChannelSimpleType.chat;

        public bool AbleToWorkWhatsApp => currentEmsTransactionType == EmsChannelSimpleType.whatsapp;

        public bool EnableEMSTo => configController != null && configController.EnableEMSTo;

        public bool EmsShowFormMailaddrInFwd => configController != null && configController.EmsShowFromMailaddrInFwd;

        public bool EnableEMSCC => configController != null && configController.EnableEMSCC;

        public bool EMSContactBookAllow => configController != null && configController.EMSContactBookAllow;


        void PushTransaction()
        {
            this.TransactionStack.Push(this.emsTransaction);
        }
        void PopTransaction()
        {
            this.emsTransaction = this.TransactionStack.Pop();
        }
        
        private string mock_response(string filename = null)
        {
            if (filename == null)
            {
                filename = "C:\\Users\\devuser\\Source\\xml_spec\\functionalfield_response_example.xml";
            }
            return File.ReadAllText(filename);
        }

    }
}
