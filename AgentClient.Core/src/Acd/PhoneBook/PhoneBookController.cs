/*
 * Manages the agent's phone book (standing data) against the ACD: it sends search, add, update and
 * delete commands through the AcdAgent and turns the server's replies into events. Each search is
 * tagged with a fresh GUID, and HandlePhonebookResponse later routes the PhoneBookResponse by the
 * tag's suffix. Adds wait in the requests dictionary, keyed by transaction id, until the add
 * response supplies the new entry id; updates and deletes report back through handshake callbacks
 * instead. Permission flags and the favoured directory come from ConfigController at construction
 * and on each customer config change, and they gate the write operations.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Common;
using static AgentClient.Core.Common.Agent;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.ContactPicking;

namespace AgentClient.Core.Acd.PhoneBook
{
	/// <summary>
	/// Thrown by the add, update and delete methods when the entry is not a personal record and the
	/// configured permission for that operation is missing.
	/// </summary>
	public class StandingDataNotPermittedException : Exception
	{
		public StandingDataNotPermittedException() { }
	}

    /// <summary>
    /// Pairs a response handler with the search criteria it was issued for; only the handler can be
    /// read from outside.
    /// </summary>
    internal class PendingPhoneBookRequest {
        private readonly PhoneBookResponseHandler handler;
        private readonly SearchCriteria searchCreteria;

        public PendingPhoneBookRequest(PhoneBookResponseHandler handler, SearchCriteria searchCreteria) {
            this.handler = handler;
            this.searchCreteria = searchCreteria;
        }

        public PhoneBookResponseHandler Handler {
            get { return this.handler; }
        }
    }

	public class PhoneBookController : ControllerBase
	{
		public event EventHandler<StandingDataEntryEventArgs> StandingDataEntryAdded;
		public event EventHandler<StandingDataEntryEventArgs> StandingDataEntryUpdated;
		public event EventHandler<StandingDataEntryEventArgs> StandingDataEntryDeleted;
		public event EventHandler<StandingDataEntryEventArgs> StandingDataEntryAddedUnsynchronized;
		public event EventHandler<StandingDataEntryEventArgs> StandingDataEntryUpdatedUnsynchronized;
		public event EventHandler<StandingDataEntryEventArgs> StandingDataEntryDeletedUnsynchronized;
		public event EventHandler<PhoneBookResponseEventArgs> PhoneBookResponseReceived;
		public event EventHandler<PhoneBookResponseEventArgs> PhoneBookEmsMailResponseReceived;
		public event EventHandler ContactHistoryFilled;

		private readonly AcdAgent agent;
		private readonly ConfigController configController;
		private readonly ContactHistoryController contactHistoryController;
		/// <summary>
		/// Add requests waiting for their StandingDataAddResponse, keyed by the transaction id that
		/// agent.Send returned; an entry leaves this dictionary only when a response matches it.
		/// </summary>
		private readonly Dictionary<TransActionId, StandingDataEntry> requests;
		private bool allowAdd;
		private bool allowUpdate;
		/// <summary>
		/// Raw favoured-directory setting from the standing data configuration;
		/// IsPrivateDirectoryEnabled interprets it.
		/// </summary>
		private int favouredDirectory;

		public PhoneBookController(AcdAgent agent, ConfigController configController, ContactHistoryController contactHistoryController)
		{
			this.agent = agent;
			this.configController = configController;
            this.contactHistoryController = contactHistoryController;

            // The base class gets the agent's SynchronizationContext before any message handler is
            // registered below.
            SynchronizationContext = agent.SynchronizationContext;
			requests = new Dictionary<TransActionId, StandingDataEntry>();
			configController.CustomerConfigDataChanged += HandleCustomerConfigDataChanged;
			// Called once by hand so AllowAdd, AllowUpdate and FavouredDirectory reflect the
			// current configuration at once, instead of keeping their defaults until the first
			// change event.
			HandleCustomerConfigDataChanged(this, EventArgs.Empty);
			// Search and add replies arrive as messages, while update and delete confirmations
			// come through per-request callbacks (OnUpdateAsyncCallBack, OnDeleteAsyncCallBack).
			agent.RegisterMessageHandler(PowerMessageId.PhonebookResponse, HandlePhonebookResponse);
			agent.RegisterMessageHandler(PowerMessageId.AcdStandingDataAddResponse, HandleStandingDataAddResponse);
		}

		~PhoneBookController()
		{
			configController.CustomerConfigDataChanged -= HandleCustomerConfigDataChanged;
			SynchronizationContext = null;
		}

		private void HandleCustomerConfigDataChanged(object sender, EventArgs args)
		{
			if (configController != null)
			{
				HandleStandingDataConfigurationChanged(configController.GetStandingDataConfiguration());
			}
		}

		private void HandleStandingDataConfigurationChanged(StandingDataConfiguration standingDataConfiguration)
		{
			// The setters raise PropertyChanged only when a value differs, so repeated config
			// events with unchanged values stay silent.
			AllowAdd = standingDataConfiguration.Addable;
			AllowUpdate = standingDataConfiguration.Editable;
			FavouredDirectory = standingDataConfiguration.FavouredDirectory;
		}

		private void HandlePhonebookResponse(object sender, PowerMessage message)
		{
			var response = (PhoneBookResponse) message;
            // Tags ending in "internal" are dropped with no log and no event. Tags ending in
            // "internalforward", as built by InquirePhoneBookEntriesForEmsMail, go to the EMS mail
            // event, and all others, such as the plain GUID tags, go to PhoneBookResponseReceived.
            // The two suffixes don't collide, because "...internalforward" does not end with
            // "internal".
            if(response.Tag.EndsWith("internal"))
                return;
            Logger.Debug("PhoneBookController.HandlePhonebookResponse Tag={0}", response.Tag);
			if(response.Tag.EndsWith("internalforward"))
				InvokeAsyncEventHandler(PhoneBookEmsMailResponseReceived, new PhoneBookResponseEventArgs(response));
			else
				InvokeAsyncEventHandler(PhoneBookResponseReceived, new PhoneBookResponseEventArgs(response));
		}

		private void HandleStandingDataAddResponse(object sender, PowerMessage message)
		{
			var response = (StandingDataAddResponse) message;
            Logger.Debug("PhoneBookController.HandleStandingDataAddResponse RequestTransactionId={0}, StandingDataId={1}", response.RequestTransactionId, response.StandingDataId);
			// Looks up the pending add by transaction id and stamps it with the server id; null
			// means no pending request matched.
			StandingDataEntry entry = GetReponsedEntry(response);
			if (entry != null)
			{
				InvokeStandingDataEntryAdded(entry);
			}
            else
                Logger.Warn("PhoneBookController.HandleStandingDataAddResponse GetReponsedEntry returns null.");
		}

		private void InvokeStandingDataEntryAdded(StandingDataEntry entry)
		{
			// Both events get the same args instance: the unsynchronized handlers run first, and
			// then the synchronized event is dispatched through InvokeAsyncEventHandler. The
			// Deleted and Updated variants below follow the same order.
			EventArgs Args = new StandingDataEntryEventArgs(entry);
			InvokeEventHandlerUnsynchronized(StandingDataEntryAddedUnsynchronized, Args);
			InvokeAsyncEventHandler(StandingDataEntryAdded, Args);
		}


		/// <summary>
		/// Searches the pending adds one by one, comparing each key's Invoke() result with the
		/// response's RequestTransactionId. The matched entry is changed in place (Id set to the
		/// server's StandingDataId), so the object passed to AddStandingData receives the id. The
		/// key is removed after the loop, because removing from a Dictionary while enumerating its
		/// Keys throws InvalidOperationException.
		/// </summary>
		private StandingDataEntry GetReponsedEntry(StandingDataAddResponse addResponse)
		{
			StandingDataEntry entry = null;
			TransActionId tid = null;
			foreach (TransActionId key in requests.Keys)
			{
				if (key.Invoke() != addResponse.RequestTransactionId)
				{
					continue;
				}
				tid = key;
				entry = requests[key];
				entry.Id = addResponse.StandingDataId;
				break;
			}
			if (tid != null)
			{
				requests.Remove(tid);
			}
			return entry;
		}


		public string InquirePhoneBookEntries(SearchCriteria searchCreteria)
		{
			// The "d" format gives the hyphenated GUID without braces; the caller keeps the
			// returned tag to pick its own response out of PhoneBookResponseReceived.
			var tag = Guid.NewGuid().ToString("d");
			agent.Send(new PhoneBookRequest(agent.GetAgentId, tag, searchCreteria));
			return tag;
		}

		public void InquirePhoneBookEntriesForEmsMail(SearchCriteria searchCreteria)
		{
			// The "internalforward" suffix makes HandlePhonebookResponse raise
			// PhoneBookEmsMailResponseReceived instead of PhoneBookResponseReceived.
			var tag = $"{Guid.NewGuid():d}internalforward";
			agent.Send(new PhoneBookRequest(agent.GetAgentId, tag, searchCreteria));
		}

		public void DeleteStandingData(StandingDataEntry entry)
		{
		    Logger.Trace("PhoneBookController.DeleteStandingData");
			// Personal records can be deleted without any permission check. Shared entries need
			// AllowUpdate and a positive Id, so an entry whose Id is 0 throws even when
			// AllowUpdate is true.
			if (entry.PersonalRecord || (AllowUpdate && (entry.Id > 0)))
			{
				// The Deleted events are raised only from OnDeleteAsyncCallBack, not here.
				agent.Send(new DeleteStandingData(agent.GetAgentId, entry, OnDeleteAsyncCallBack));
			}
			else
			{
				throw new StandingDataNotPermittedException();
			}
		}

		private void OnDeleteAsyncCallBack(IAsyncResult result)
		{
		    Logger.Debug("PhoneBookController.HandleDeleteAsyncCallBack");
			// A result that is not a handshake result, or that carries a request of another type,
			// ends here without raising any event.
			var handShakeAsyncResult = result as HandshakeResponseAsyncResult;
			if (handShakeAsyncResult == null)
			{
				return;
			}
			var request = handShakeAsyncResult.RequestMessage as DeleteStandingData;
			if (request == null)
			{
				return;
			}
			InvokeStandingDataEntryDeleted(request.Entry);
		}

		private void InvokeStandingDataEntryDeleted(StandingDataEntry entry)
		{
			EventArgs Args = new StandingDataEntryEventArgs(entry);
			InvokeEventHandlerUnsynchronized(StandingDataEntryDeletedUnsynchronized, Args);
			InvokeAsyncEventHandler(StandingDataEntryDeleted, Args);
		}

		public void AddStandingData(StandingDataEntry entry)
		{
		    Logger.Trace("PhoneBookController.AddStandingData");
			// Personal records bypass AllowAdd: with AllowAdd false, a personal entry is still
			// sent, while a shared one throws before anything is sent.
			if (!(entry.PersonalRecord || AllowAdd))
			{
				throw new StandingDataNotPermittedException();
			}
			TransActionId transActionId = agent.Send(new AddStandingData(agent.GetAgentId, entry));
			// Registered only after Send returns; Dictionary.Add throws if the same transaction id
			// is already pending.
			requests.Add(transActionId, entry);
		}

		public void UpdateStandingData(StandingDataEntry entry)
		{
		    Logger.Trace("PhoneBookController.UpdateStandingData");
			// Unlike delete, update does not check the entry's Id.
			if (entry.PersonalRecord || AllowUpdate)
			{
				agent.Send(new UpdateStandingData(agent.GetAgentId, entry, OnUpdateAsyncCallBack));
			}
			else
			{
				throw new StandingDataNotPermittedException();
			}
		}

		private void OnUpdateAsyncCallBack(IAsyncResult result)
		{
			Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
			var handShakeAsyncResult = result as HandshakeResponseAsyncResult;
			if (handShakeAsyncResult == null)
			{
				return;
			}
			var request = handShakeAsyncResult.RequestMessage as EditStandingData;
			if (request == null)
			{
				return;
			}
			InvokeStandingDataEntryUpdated(request.Entry);
		}

		private void InvokeStandingDataEntryUpdated(StandingDataEntry entry)
		{
			EventArgs Args = new StandingDataEntryEventArgs(entry);
			InvokeEventHandlerUnsynchronized(StandingDataEntryUpdatedUnsynchronized, Args);
			InvokeAsyncEventHandler(StandingDataEntryUpdated, Args);
		}

		public bool IsPrivateDirectoryEnabled()
		{
			// Maps the favoured-directory setting: 1 and 2 enable the private directory, while 0
			// and any other value (for example 3 or -1) do not.
			switch (favouredDirectory)
			{
				case 0:
					return false;
				case 1:
					return true;
				case 2:
					return true;
				default:
					return false;
			}
		}

        public void FillContactHistory(string[] numbers, string[] addresses) {
            // The three contact history steps run in order on a new thread, and
            // ContactHistoryFilled is raised on that thread afterwards with null args. The catch
            // sees only exceptions from creating or starting the thread, not from the work inside
            // it.
            try {
                new Thread(() => {
                    contactHistoryController.ClearContactHistory();
                    contactHistoryController.CreateHistoryFromAddresses(addresses);
                    contactHistoryController.GetCallHistory(numbers);
                    InvokeEventHandler(ContactHistoryFilled, null);
                }).Start();
            }
            catch(Exception ex) {
                Logger.ErrorException(ex);
            }
        }
        /// <summary>
        /// Passes the configuration's ShowContactHistory flag through unchanged.
        /// </summary>
        public bool isAllowedContacthistoryWithoutContact {
            get { return configController.ShowContactHistory; }
        }

		public int FavouredDirectory
		{
			get
			{
				return favouredDirectory;
			}
			private set
			{
				// The same change guard appears in all three setters: PropertyChanged is raised
				// only when the stored value really changes.
				if (favouredDirectory == value)
				{
					return;
				}
				favouredDirectory = value;
				InvokePropertyChanged(nameof(FavouredDirectory));
			}
		}

		public bool AllowUpdate
		{
			get
			{
				return allowUpdate;
			}
			private set
			{
				if (allowUpdate == value)
				{
					return;
				}
				allowUpdate = value;
				InvokePropertyChanged(nameof(AllowUpdate));
			}
		}

		public bool AllowAdd
		{
			get
			{
				return allowAdd;
			}
			private set
			{
				if (allowAdd == value)
				{
					return;
				}
				allowAdd = value;
				InvokePropertyChanged(nameof(AllowAdd));
			}
		}
	}
}
