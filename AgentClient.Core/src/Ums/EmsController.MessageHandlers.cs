/*
 * Connects the agent's email and workitem handling to the ACD message stream and to local
 * configuration events. Server responses come in through handlers registered on AcdAgent:
 * phonebook lookups, outbound-message creation, interim replies, chat deferral and, under one
 * configuration flag, incoming calls. Incoming UMS messages go through
 * HandleInboundMessageReceived, which either builds a new transaction locally or requests an
 * existing one from the server. Shared fields such as CurrentMessage, emsTransaction,
 * CurrentTransactionUuid, outboundMessageRequested and gcAvailable carry state between these
 * handlers. Contact history and dialogs run on new threads so the handler that triggers them
 * returns at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer;
using AgentClient.Core.Resources;
using AgentClient.Core.TextModules;
using AgentClient.Core.Ums.XSD;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using System.Web;
using System.Diagnostics;
using System.Linq.Expressions;
using AgentClient.Core.Enums;
using DevExpress.XtraEditors;
using System.Threading;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.CallControl;
using System.Dynamic;
using System.IO;
using UmsStates = AgentClient.Core.Acd.Ums.UmsStates;

namespace AgentClient.Core.Ums
{
  public partial class EmsController : UmsInboundController
  {
    public FunctionalFieldsSet GetFunctionalFields()
    {
      return FunctionalFields;
    }

    /// <summary>
    /// Returns true only when PostHistoryTag completes without throwing; any exception is logged
    /// and gives false.
    /// </summary>
    public bool AddNoteToTransaction(string text)
    {
      bool result = false;

      try
      {
        PostHistoryTag(DynamicXml.CreateNewHistory(text, AgentId, CurrentGroup));
        result = true;
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }

      return result;
    }

    public EmsTransaction CurrentTransaction
    {
      get
      {
        return emsTransaction;
      }
    }

    /// <summary>
    /// The inbound and outbound call handlers are registered only when
    /// GlobalConstantValues.IsAsSupportingNewStammdata is false.
    /// </summary>
    private void RegisterMessageHandler()
    {
      Logger.Debug($"#{404} {Logger.GetMyFullName()}");
      AcdAgent.RegisterMessageHandler(PowerMessageId.PhonebookResponse, new MessageHandler(HandlePhonebookResponse));
      AcdAgent.RegisterMessageHandler(PowerMessageId.AcdCreateNewOutboundMessageResponse, new MessageHandler(HandleCreateNewOutboundMessageResponse));
      AcdAgent.RegisterMessageHandler(PowerMessageId.AcdInterimReplyResponse, new MessageHandler(HandleInterimReplyResponse));
      AcdAgent.RegisterMessageHandler(PowerMessageId.AcdClientCommUmsSetSleepingResubmissionResponse, new MessageHandler(HandleDeferChatResponse));
      if (!GlobalConstantValues.IsAsSupportingNewStammdata)
      {
        AcdAgent.RegisterMessageHandler(PowerMessageId.AcdInboundCall, new MessageHandler(HandleNewCall));
        AcdAgent.RegisterMessageHandler(PowerMessageId.AcdOutboundCall, new MessageHandler(HandleNewCall));
      }

    }

    private void RegisterEventHandler()
    {
      // Deregistering first keeps repeated calls from subscribing each handler twice, because
      // removing a handler that is not attached does nothing. Both CustomerConfigDataChanged and
      // RestServiceChanged go to the same handler.
      DeregisterEventHandler();
      Logger.Debug($"#{404} {Logger.GetMyFullName()}");
      ConfigController.GroupConfigChanged += HandleGroupConfigChanged;
      ConfigController.CustomerConfigDataChanged += this.HandleCustomerConfigDataChanged;
      emsConnection.RestServiceChanged += this.HandleCustomerConfigDataChanged;
      InboundMessage += HandleInboundMessageReceived;
      textModuleController.TextModulesChanged += HandleTextModulesChanged;
    }

    private void DeregisterEventHandler()
    {
      Logger.Debug($"#{404} {Logger.GetMyFullName()}");
      InboundMessage -= HandleInboundMessageReceived;
      textModuleController.TextModulesChanged -= HandleTextModulesChanged;
      ConfigController.GroupConfigChanged -= HandleGroupConfigChanged;
      ConfigController.CustomerConfigDataChanged -= this.HandleCustomerConfigDataChanged;
      emsConnection.RestServiceChanged -= this.HandleCustomerConfigDataChanged;
      if (acdCallDispatcher != null)
      {
        acdCallDispatcher.ContactDataResponse -= HandleContactDataResponse;
      }
    }

    /// <summary>
    /// Finishes work that HandleInboundMessageReceived put off when the group config had not
    /// arrived yet, which it marks by setting gcAvailable. A GroupId of 0 means the config is still
    /// missing, so the flag stays set and the next config event tries again.
    /// </summary>
    private void HandleGroupConfigChanged(object sender, AcdGroupConfigEventArgs acdGroupConfigEventArgs)
    {
      if (gcAvailable == true && CurrentMessage != null)
      {
        Logger.InfoM("Gruppenkonfig erhalten");
        var groupConfig = ConfigController.GetGroupConfig(CurrentMessage.GroupId);

        if (groupConfig.GroupId != 0)
        {
          // With AutoEmsStart the flag stays for the start that follows (StartEmsProcessingManuel
          // clears it).
          gcAvailable = groupConfig.AutoEmsStart;
          if (!string.IsNullOrEmpty(groupConfig.NonVoiceRingtone))
          {
            PlayRingToneIfNeeded();
          }
        }
      }
    }

    /// <summary>
    /// Takes the first non-blank mail address from slots 1 to 4, so with slot 1 empty and slot 2
    /// filled, slot 2 is used. Contact history is then fetched off the calling thread.
    /// </summary>
    private void HandleContactDataResponse(object sender, CallHandlerEventArgs args)
    {
      Logger.Debug($"#{404} {Logger.GetMyFullName()}");
      Call call = args.Call;
      if (call != null)
      {
        standingDataEntry = call.CallPartyInformation.StandingDataEntry;

        string mailAddress = string.Empty;

        for (int i = 1; i <= 4; i++)
        {
          if (!string.IsNullOrWhiteSpace(call.CallPartyInformation.StandingDataEntry.MailAddresses[i]))
          {
            mailAddress = call.CallPartyInformation.StandingDataEntry.MailAddresses[i];
            break;
          }
        }

        new Thread(() => InvokeGetContactHistory(call, mailAddress, call.CallPartyInformation.Phonenumber)).Start();
      }
    }

    /// <summary>
    /// Does the same work as HandleContactDataResponse, but for call messages from the ACD. A
    /// message that is not a Call is ignored.
    /// </summary>
    private void HandleNewCall(object sender, PowerMessage message)
    {
      Logger.Debug($"#{404} {Logger.GetMyFullName()}");

      Call call = message as Call;
      if (call != null)
      {
        standingDataEntry = call.CallPartyInformation.StandingDataEntry;

        string mailAddress = string.Empty;

        for (int i = 1; i <= 4; i++)
        {
          if (!string.IsNullOrWhiteSpace(call.CallPartyInformation.StandingDataEntry.MailAddresses[i]))
          {
            mailAddress = call.CallPartyInformation.StandingDataEntry.MailAddresses[i];
            break;
          }
        }

        new Thread(() => InvokeGetContactHistory(call, mailAddress, call.CallPartyInformation.Phonenumber)).Start();
      }
    }
    /// <summary>
    /// During a call the transaction is created locally with a new GUID and message id 0. Without a
    /// call the server is asked to create one. outboundMessageRequested then holds back base UMS
    /// state handling until HandleCreateNewOutboundMessageResponse clears it.
    /// </summary>
    public void CreateNewTransaction()
    {
      try
      {
        Logger.Debug($"#{404} {Logger.GetMyFullName()}");
        if (HasCall)
        {
          ModifyUmsInboundMessage(Guid.NewGuid().ToString(), 0);
        }
        else
        {
          outboundMessageRequested = true;
          AcdAgent.Send(new AcdCreateNewOutboundMessageRequest(AcdAgent.GetAgentId, ConfigController.CurrentGroup.ItemId));
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    public string GetCurrentFromAddress()
    {
      return emsTransaction.SourceIdentifier.EMailAddress;
    }

    /// <summary>
    /// Reuses the current message when there is one and marks it new. Otherwise it builds a message
    /// for the current group. In both cases CreatedDuringCall records whether a call is active.
    /// CheckForCloseTransaction later relies on that flag to keep call-time messages open.
    /// </summary>
    private void ModifyUmsInboundMessage(string transactionUuid, int umsInboundMessageId)
    {
      try
      {
        Logger.Debug($"#{404} {Logger.GetMyFullName()}");
        if (CurrentMessage != null)
        {
          CurrentMessage.Uuid = transactionUuid;
          CurrentMessage.IsNewMessage = true;
          CurrentMessage.CreatedDuringCall = HasCall;
        }
        else
        {
          UmsInboundMessage umsInboundMessage = new UmsInboundMessage(ConfigController.CurrentGroup.ItemId, transactionUuid, umsInboundMessageId);
          umsInboundMessage.CreatedDuringCall = HasCall;
          CurrentMessage = umsInboundMessage;
        }
        // A collection id of 0 means the agent has no text-module collection, so nothing is
        // requested.
        if (ConfigController.AgentTextModuleCollectionId != 0)
        {
          AcdAgent.Send(new TextModuleCollectionRequest(AcdAgent.AgentId, ConfigController.AgentTextModuleCollectionId));
        }
        ConfigController.RegardMessage(CurrentMessage);

        InvokeInboundMessage();
        RefreshAbleToPropertyValues();
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Only responses whose tag ends in "internal" are handled here; other phonebook responses are
    /// left alone. A miss, or an entry without phone numbers, retries the lookup with the next
    /// index taken from the tag.
    /// </summary>
    private void HandlePhonebookResponse(object sender, PowerMessage message)
    {
      PhoneBookResponse phoneBookRespons = (PhoneBookResponse)message;
      if (!phoneBookRespons.Tag.EndsWith("internal"))
        return;

      Logger.Debug($"#{404} {Logger.GetMyFullName()} Tag={phoneBookRespons.Tag}");

      standingDataEntry = null;

      var hasEntries = phoneBookRespons.Entrys != null && phoneBookRespons.Entrys.Count > 0;

      if(hasEntries)
      {
        standingDataEntry = phoneBookRespons.Entrys[0];
      }

      // When hasEntries is false the || short-circuits, so StandingDataEntry.PhoneNumbers is not
      // read.
      if(!hasEntries || StandingDataEntry.PhoneNumbers.IsEmpty)
      {
        // The index is the text between the last '[' and the next ']'. For a tag ending
        // "[3]internal" this gives "3", and the lookup repeats with index 4. Index 9 or a
        // non-numeric index ends the retries, and that early return also skips the
        // StandingDataReceived event below.
        var tagsplit = phoneBookRespons.Tag.Split('[').LastOrDefault();
        if (!string.IsNullOrEmpty(tagsplit))
        {
          tagsplit = tagsplit.Split(']').FirstOrDefault();

          Int32 messageIndex;
          try
          {
            messageIndex = Convert.ToInt32(tagsplit);
            messageIndex++;
            if (messageIndex > 8)
              return;
          }
          catch
          {
            return;
          }

          RequestStandingData(CurrentMessage.SourceAddress, messageIndex);
        }

      }
      else
      {
        // Once a phonebook entry with numbers is found, the call history for its four numbers is
        // requested.
        AcdAgent.Send(new AcdCallHistoryRequest(AcdAgent.AgentId, StandingDataEntry.PhoneNumbers.Number1, StandingDataEntry.PhoneNumbers.Number2, StandingDataEntry.PhoneNumbers.Number3, StandingDataEntry.PhoneNumbers.Number4));
      }

      if (emsTransaction != null)
      {
        emsTransaction.CurrentStandingData = StandingDataEntry;
      }
      this.InvokeEventHandler(StandingDataReceived, new StandingDataEntryEventArgs(StandingDataEntry));
    }

    /// <summary>
    /// A Status of 0 means the interim reply failed. The dialog runs on its own thread so the
    /// message handler is not blocked. A message of another type gives a null cast, and the
    /// exception this causes is caught and logged.
    /// </summary>
    private void HandleInterimReplyResponse(object sender, PowerMessage message)
    {
      Logger.Debug($"#{404} {Logger.GetMyFullName()}");
      try
      {
        AcdInterimReplyResponse interimReplyResponse = message as AcdInterimReplyResponse;

        if (interimReplyResponse.Status == 0)
        {
          new Thread(() => XtraMessageBox.Show(Captions.Der_Zwischenbescheid_konnte_nicht_gesendet_werden, Captions.Vorgang_nicht_möglich, MessageBoxButtons.OK, MessageBoxIcon.Exclamation)).Start();
          return;
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }


    /// <summary>
    /// Same pattern as the interim-reply handler: Status 0 is reported as a failed deferral and
    /// shown in a dialog on a separate thread.
    /// </summary>
    private void HandleDeferChatResponse(object sender, PowerMessage message)
    {
      Logger.Debug($"#{404} {Logger.GetMyFullName()}");
      try
      {
        AcdDeferChatResponse response = message as AcdDeferChatResponse;

        if (response.Status == 0)
        {
          Logger.WarnM("Chat konnte nicht zurückgestellt werden.");
          new Thread(() => XtraMessageBox.Show(Captions.Der_Chat_konnte_nicht_zurückgestellt_werden, Captions.Vorgang_nicht_möglich, MessageBoxButtons.OK, MessageBoxIcon.Exclamation)).Start();
          return;
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// A false StatusCode means the server created no outbound message. In that case
    /// outboundMessageRequested stays set and the agent is told to pick a non-voice group.
    /// </summary>
    private void HandleCreateNewOutboundMessageResponse(object sender, PowerMessage message)
    {
      try
      {
        Logger.Debug($"#{404} {Logger.GetMyFullName()}");
        AcdCreateNewOutboundMessageResponse newOutboundMessageResponse = message as AcdCreateNewOutboundMessageResponse;
        if (!newOutboundMessageResponse.StatusCode)
        {
          new Thread(() => XtraMessageBox.Show(Captions.Wählen_Sie_eine_Non_Voice_Gruppe_zum_Erstellen_einer_neuen_E_Mail_aus, Captions.Vorgang_nicht_möglich, MessageBoxButtons.OK, MessageBoxIcon.Exclamation)).Start();
          return;
        }
        ModifyUmsInboundMessage(newOutboundMessageResponse.TransactionUUID, newOutboundMessageResponse.UmsInboundMessageId);
        outboundMessageRequested = false;
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// For each attachment of each text module, reads its XML info, checks the file name, and
    /// downloads the file when it is missing locally or its creation time is older than lastupdate.
    /// The first attachment that returns no info ends the whole pass, including any later
    /// collections.
    /// </summary>
    private void HandleTextModulesChanged(object sender, TextModuleEventArgs args)
    {
      foreach (var tcm in args.TextModuleCollections)
      {
        foreach (var tm in tcm.TextModules)
        {
          foreach (var attachmentId in tm.AttachmentIds)
          {
            var attachmentInfo = GetAttachmentInfo(attachmentId);
            if (!string.IsNullOrEmpty(attachmentInfo))
            {
              dynamic x = DynamicXml.Parse(attachmentInfo);

              string fileName = x.filename.Value;

              // Names that would resolve outside the temp folder are skipped and logged, so
              // nothing is read or written there for them.
              if (!IsWithinTempPath(emsConnection.TempPath, fileName))
              {
                Logger.WarnM("Attachment file name rejected: " + fileName);
                continue;
              }

              DateTime mod = DateTime.Parse(x.lastupdate.Value);

              FileInfo fi = new FileInfo(emsConnection.TempPath + fileName);
              if (!fi.Exists || fi.CreationTime < mod)
              {
                GetAttachment(attachmentId, fileName);
              }
              tm.SetFileName(attachmentId, fileName);
            }
            else
            {
              Logger.WarnM("Stop fetching attachment information, after first failed!");
              return;
            }
          }
        }
      }
    }


    /// <summary>
    /// Finds the temp folder by resolving tempPath plus "_" and taking its directory. For
    /// "C:\Temp\" that gives the root "C:\Temp\". The joined path must start with this root and be
    /// longer than it. So "a.pdf" passes, while "..\a.pdf" resolves to "C:\a.pdf" and fails. An
    /// empty name or any path exception also returns false.
    /// </summary>
    private static bool IsWithinTempPath(string tempPath, string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        return false;
      }
      try
      {
        string root = Path.GetDirectoryName(Path.GetFullPath((tempPath ?? string.Empty) + "_"));
        root = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string target = Path.GetFullPath((tempPath ?? string.Empty) + fileName);
        return target.StartsWith(root, StringComparison.OrdinalIgnoreCase) && target.Length > root.Length;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// SendWorkItemStarted is raised before the request is sent. A message created by the agent is
    /// dropped right after sending, and listeners are told through InvokeChanged.
    /// </summary>
    private void SendWorkitemRequest()
    {
      try
      {
        Logger.Debug($"#{404} {Logger.GetMyFullName()}");
        SendWorkItemStarted?.Invoke(this, EventArgs.Empty);
        AcdAgent.Send(new SendWorkitemRequest(AcdAgent.GetAgentId, CurrentMessage.Uuid, Kid));
        if (CurrentMessage.IsNewMessage)
        {
          CurrentMessage = null;
          InvokeChanged();
        }
        outboundMessageRequested = false;
        RefreshAbleToPropertyValues();
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// While an outbound message request is pending, the base state handling is skipped. Idle
    /// resets lastUmsMessageStart. Any state other than WaitingForUms stops the non-voice ringtone.
    /// </summary>
    protected override void HandleUmsStateChanged(object sender, StateChangeEventArgs<UmsStates.UnifiedMessagingServiceState> args)
    {
      if (!outboundMessageRequested)
      {
        base.HandleUmsStateChanged(sender, args);
      }
      if(args.NewState.UmsStateValue == UmsStateValues.Idle)
      {
        lastUmsMessageStart = 0;
      }
      if (args.NewState.UmsStateValue != UmsStateValues.WaitingForUms)
        StopNonVoiceRingtone?.Invoke(this, null);

      CheckForCloseTransaction();
    }

    /// <summary>
    /// Runs only when the agent is Idle. A new message created during an active call is kept open.
    /// Every other message is cleared, along with the regarded message and the pending outbound
    /// flag. Before that, an unfinished transaction-channel item without a call goes through
    /// HandleTransactionTimeIsUp.
    /// </summary>
    private void CheckForCloseTransaction()
    {
      if (CurrentMessage == null)
      {
        return;
      }
      if (AcdAgent.UmsStateValue == UmsStateValues.Idle)
      {
        Logger.Debug($"#{404} {Logger.GetMyFullName()}");
        if (!CurrentMessage.IsNewMessage || !HasCall)
        {
          if (CurrentMessage.UmsChannel == UmsInboundChannels.Transaction && !CurrentMessage.TransactionCompleted)
          {
            if (!HasCall)
            {
              HandleTransactionTimeIsUp();
            }
          }
          CurrentMessage = null;
          ConfigController.DisregardMessage();
          outboundMessageRequested = false;
        }
      }
    }

    /// <summary>
    /// A repeat of the current transaction only switches the view tab. A new message builds a mail
    /// transaction locally and posts it to the server only when there is no call; a failed post
    /// raises ReleaseEmsTransaction. An existing workitem is requested from the server and then
    /// either started or announced with a ringtone, depending on the group config.
    /// </summary>
    private void HandleInboundMessageReceived(object sender, UmsInboundHandlerEventArgs args)
    {
      try
      {
        Logger.Debug($"#{404} {Logger.GetMyFullName()}");
        if (CurrentTransactionUuid == args.Message.Uuid && emsTransaction != null)
        {
          this.InvokeEventHandler(ChangeViewtab, new EmsTransactionEventArgs(CurrentTransaction));
          return;
        }
        if (textModuleController.TextmoduleUsageStatistic != null)
        {
          textModuleController.TextmoduleUsageStatistic.Clear();
        }
        if (args.Message.IsNewMessage)
        {
          CurrentTransactionUuid = args.Message.Uuid;
          lastTransactionUuid = args.Message.Uuid;
          if (string.IsNullOrEmpty(CurrentTransactionUuid))
            return;
          EmsInfo emsInfo = new EmsInfo(ConfigController, AgentNumber);
          CurrentEmsTransactionType = EmsChannelSimpleType.mail;
          emsTransaction = new EmsTransaction(DynamicXml.CreateNewTransaction(CurrentTransactionUuid, AcdAgent, CurrentGroup), ConfigController.Groups, emsInfo, args.Message.IsNewMessage);
          emsTransaction.SendComplete = HasCall;
          emsTransaction.CurrentStandingData = StandingDataEntry;
          
          // The channel is read from CurrentMessage, not from args.Message.
          if (CurrentMessage.UmsChannel == UmsInboundChannels.Transaction)
          {
            StartEmsAgentProcessing();
          }
          if (!HasCall)
          {
            if (!PostNewTransaction(emsTransaction, false))
            {
              InvokeEventHandler(ReleaseEmsTransaction, EventArgs.Empty);
            }
          }
          InvokeTransactionReceived();
        }
        else
        {
          if (!(args.Message.UmsChannel == UmsInboundChannels.Transaction))
          {
            Logger.Info("{0}, UmsInboundMessage is not a workitem", 404, Logger.GetMyFullName());
            // It has no transaction: what is kept of the previous one goes with its uuid.
            CurrentTransactionUuid = lastTransactionUuid = string.Empty;
            emsTransaction = null;
            CurrentEmsTransactionType = EmsChannelSimpleType.none;
            return;
          }
          // A workitem whose uuid is already current is not requested again.
          if (CurrentTransactionUuid.Equals(args.Message.Uuid))
          {
            Logger.Info("{0}, Workitem already requested", 404, Logger.GetMyFullName());
            return;
          }
          CurrentTransactionUuid = args.Message.Uuid;
          lastTransactionUuid = args.Message.Uuid;
          if (RequestTransaction(CurrentTransactionUuid, false))
          {
            var groupConfig = ConfigController.GetGroupConfig(CurrentMessage.GroupId);

            if (groupConfig.GroupId != 0)
            {
              if(groupConfig.AutoEmsStart)
              {
                gcAvailable = false;
                StartEmsAgentProcessing();
              }
              else
              {
                if(!string.IsNullOrEmpty(groupConfig.NonVoiceRingtone))
                {
                  PlayRingToneIfNeeded();
                }
              }
            }
            else
            {
              Logger.InfoM("Gruppen-Config ist noch nicht verfügbar.");
              gcAvailable = true;
            }
          }
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// The ringtone plays only when something is subscribed and the agent is not already processing
    /// a UMS item.
    /// </summary>
    private void PlayRingToneIfNeeded()
    {
      if (PlayNonVoiceRingtone != null)
      {
        if (!(AcdAgent.CurrentUmsState.UmsStateValue == UmsStateValues.ProcessingUms))
        {
          NonVoiceRingingEventArgs args = new NonVoiceRingingEventArgs(true);
          PlayNonVoiceRingtone(this, args);
        }
      }
    }

    /// <summary>
    /// With a transaction loaded, the transaction is announced again and fetched again from the
    /// server. Without one, the current message is replayed through the inbound handler as if it
    /// had just arrived.
    /// </summary>
    public void ReopenCurrentInboundMessage()
    {
      Logger.Debug($"#{404} {Logger.GetMyFullName()}");
      if (emsTransaction != null)
      {
        InvokeTransactionReceived();
        RequestTransaction(CurrentTransactionUuid, false);
      }
      else
      {
        HandleInboundMessageReceived(this, new UmsInboundHandlerEventArgs(CurrentMessage, CurrentGroup));
      }
    }

    /// <summary>
    /// Fetches the contact history on a new thread and raises CallHistoryChanged with the result,
    /// which may be an empty or null list depending on GetContactHistory.
    /// </summary>
    internal void InvokeGetContactHistory(Call call, string mailaddress, string phonenumber,  string subject ="", string direction = "")
    {
      new Thread(delegate (object x)
      {
        List<Acd.CallHistory.CallHistoryEntry> callHistoryEntrys = GetContactHistory(mailaddress, phonenumber, subject, direction);
        InvokeEventHandler(CallHistoryChanged, new CallHistoryEntryEventArgs(callHistoryEntrys));

        // Standing data is raised again only when a call with party information is given and the
        // stored entry is not empty.
        if (standingDataEntry != null && !standingDataEntry.IsEmpty && call?.CallPartyInformation != null)    
        {
          this.InvokeEventHandler(StandingDataReceived, new StandingDataEntryEventArgs(call.CallPartyInformation.StandingDataEntry));
        }
      }).Start();
    }
  }
}
