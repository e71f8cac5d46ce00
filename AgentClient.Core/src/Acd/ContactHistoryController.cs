/*
 * Keeps the contact history shown for the current call or EMS message, and raises
 * CallHistoryChanged whenever it changes. History arrives from two sources: AcdCallHistory
 * messages from the agent connection and history lists from the EMS controller. Both are merged
 * into one list that skips entries already present. Call releases, message releases and new
 * inbound calls clear the list. Releases and new inbound messages then request fresh history,
 * either from the ACD through the agent or from the EMS controller. Dispose detaches the
 * dispatcher and EMS subscriptions made in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.CallHistory;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Ums;
using AgentClient.CrossCutting.Logger;
using System;
using Agent = AgentClient.Core.Common.Agent;

namespace AgentClient.Core.Acd
{
    public class ContactHistoryController:ControllerBase, IDisposable
    {
        #region Constructor, Destructor, Deconstructor

        /// <summary>
        /// Used to send AcdCallHistoryRequest messages and supplies the agent id for them.
        /// </summary>
        private Agent agent;
        private readonly ConfigController configController;

        private readonly IAcdCallDispatcher callDispatcher;

        /// <summary>
        /// UMS Manager Instanz
        /// </summary>
        private readonly EmsController emsController;

        /// <summary>
        /// Stays null until the first non-null list arrives. It may then become the very list
        /// instance passed in, so later clears also empty that caller's list.
        /// </summary>
        private List<CallHistoryEntry> historyEntries;

        /// <summary>
        /// Erstellt eine neue Instanz der COntactHistoryController-Klasse.
        /// </summary>
        /// <param name="agent">Eine Referenz auf die Instanz der Klasse _Agent_ </param>
        /// <param name="callDispatcher">Eine Referenz auf die Instanz der Klasse _ICallDispatcher_ </param>
        public ContactHistoryController(Agent agent, ConfigController configController, IAcdCallDispatcher callDispatcher, EmsController emsController)
        {
            this.agent = agent;
            this.configController = configController;
            // Binds the PowerMessage overload of HandleAcdCallHistory. The EMS CallHistoryChanged
            // subscription below binds the other overload, chosen by its delegate type.
            agent.RegisterMessageHandler(PowerMessageId.AcdCallHistory, HandleAcdCallHistory);

            this.callDispatcher= callDispatcher;
            this.callDispatcher.CallReleased+= HandleCallReleased;
            this.callDispatcher.InboundCall+= HandleInboundCall;
            this.emsController = emsController;
            emsController.ReleaseEmsTransaction+= HandleMessageReleased;
            emsController.ReleaseMessage+= HandleMessageReleased;
            emsController.InboundMessage += HandleAcdNewUmsInboundMessage;
            emsController.CallHistoryChanged+= HandleAcdCallHistory;
        }
        #endregion

        /// <summary>
        /// Liefert die Instanz der CallHistoryEntry-Liste.
        /// </summary>
        public List<CallHistoryEntry> HistoryEntries => historyEntries;

        #region HandleEvents

        /// <summary>
        /// Behandelt das <see cref="EmsController.ReleaseEmsTransaction"/>- <see cref="EmsController.ReleaseMessage"/>  Event.
        /// </summary>
        /// <param name="sender">Das ereigniszauslösende Objekt.</param>
        /// <param name="e">Ereignisdaten</param>
        private void HandleMessageReleased(object sender, EventArgs e)
        {
            try
            {
                // Handles both the transaction-release and the message-release event.
                Logger.Debug("{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                historyEntries?.Clear();
                // Listeners are notified even when the list is still null; the event args then
                // carry null.
                InvokeEventHandler(CallHistoryChanged, new UmsInboundController.CallHistoryEntryEventArgs(historyEntries));
                // A call that is still active with party information gets its history requested
                // again, using the four standing-data numbers. Empty numbers are dropped from the
                // request payload. Any exception here is logged and swallowed.
                if (callDispatcher.CurrentCall != null && this.callDispatcher.CurrentCall.CallPartyInformation != null)
                {
                    var call = callDispatcher.CurrentCall;
                    var partyInfo = call.CallPartyInformation;
                    var standingData = partyInfo.StandingDataEntry;
                    agent.Send(new AcdCallHistoryRequest(agent.AgentId, standingData.Number1,  standingData.Number2, standingData.Number3, standingData.Number4));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Behandelt das <see cref="IAcdCallDispatcher.CallReleased"/> Event.
        /// </summary>
        /// <param name="sender">Das ereigniszauslösende Objekt.</param>
        /// <param name="e">Ereignisdaten</param>
        private void HandleCallReleased(object sender, CallHandlerEventArgs e)
        {
            // This handler has no try/catch, so exceptions reach the dispatcher's event raiser.
            Logger.Debug("{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
            historyEntries?.Clear();
            InvokeEventHandler(CallHistoryChanged, new UmsInboundController.CallHistoryEntryEventArgs(historyEntries));
            // If an EMS message is current, its history is requested by source address, together
            // with the released call's phone number or "" when the call or its party information
            // is null.
            if (this.emsController.CurrentMessage != null)
            {
                this.emsController.InvokeGetContactHistory(e.Call, this.emsController.CurrentMessage.SourceAddress, e.Call?.CallPartyInformation?.Phonenumber ?? "",
                    "", "");
            }
        }

        /// <summary>
        /// Behandelt das <see cref="IAcdCallDispatcher.InboundCall"/> Event.
        /// </summary>
        /// <param name="sender">Das ereigniszauslösende Objekt.</param>
        /// <param name="args">Ereignisdaten</param>
        private void HandleInboundCall (object sender, CallHandlerEventArgs args)
        {
            // A new inbound call starts with an empty history; the history for that call arrives
            // later through the handlers.
            ClearContactHistory();
        }

        /// <summary>
        /// Behandelt das <see cref="EmsController.InboundMessage"/> Event.
        /// </summary>
        /// <param name="sender">Das ereigniszauslösende Objekt.</param>
        /// <param name="args">Ereignisdaten</param>
        private void HandleAcdNewUmsInboundMessage(object sender, UmsInboundHandlerEventArgs args)
        {
            UmsInboundMessage inboundMessage = args.Message;
            // A null message is ignored. Messages without a source address trigger neither
            // request.
            if (inboundMessage == null) return;
            Logger.DebugM("Message UUID: " + inboundMessage.Uuid);
            if (!string.IsNullOrEmpty(inboundMessage.SourceAddress))
            {
                // The source address is passed as both the address and the number argument, and
                // standing data for the same address is requested next.
                this.emsController.InvokeGetContactHistory(null, inboundMessage.SourceAddress, inboundMessage.SourceAddress, "", "");
                this.emsController.RequestStandingData(inboundMessage.SourceAddress);
            }
        }

        /// <summary>
        /// Behandelt das <see cref="AcdCallHistory"/> Event.
        /// </summary>
        /// <param name="sender">Das ereigniszauslösende Objekt.</param>
        /// <param name="message">Ereignisdaten</param>
        private void HandleAcdCallHistory(object sender, PowerMessage message)
        {
            Logger.DebugM("");
           
            try
            {
                // An invalid cast or a failure while building the entries is logged. The current
                // list then stays unchanged.
                var callHistoryMessage = (AcdCallHistory)message;
                // Entries are built from the message with the configuration first, and only then
                // read through Entrys.
                callHistoryMessage.CreateHistoryEntries(this.configController);
                CreateHistoryEntries(callHistoryMessage.Entrys);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                
            }
        }

        /// <summary>
        /// Behandelt das <see cref="UmsInboundController.CallHistoryEntryEventArgs.CallHistoryEntrys"/> Event.
        /// </summary>
        /// <param name="sender">Das ereigniszauslösende Objekt.</param>
        /// <param name="args">Ereignisdaten</param>
        private void HandleAcdCallHistory(object sender, UmsInboundController.CallHistoryEntryEventArgs args)
        {
            Logger.Debug("{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
            // Both overloads end in the same merge.
            CreateHistoryEntries(args.CallHistoryEntrys);
        }

        #endregion

        /// <summary>
        /// Erstellt die ContactHistory-Items.
        /// </summary>
        /// <param name="entrys">Liste der Eingänge/Ausgänge</param>
        /// <remarks>
        /// Empfangen wird die Liste der Eingänge und Ausgänge, die sortiert in die Liste der <see cref="historyEntries"/>
        /// aufgenommen wird.
        /// </remarks>
        private void CreateHistoryEntries(List<CallHistoryEntry> entrys)
        {
            // Builds or merges the history list, then raises CallHistoryChanged asynchronously,
            // unlike the synchronous clear notifications.
            Logger.DebugM($"Einträge: {entrys?.Count()}" );
            if (entrys != null)
            {
                if (this.historyEntries == null)
                {
                    this.historyEntries = new List<CallHistoryEntry>();
                }
                // An empty list adopts the incoming list as it is. Otherwise an entry is added
                // only if its HistoryId is new, and its WorkitemUuid where it has one (a call has none).
                if (this.historyEntries.Count > 0)
                {
                    foreach (var entry in entrys)
                    {
                        if (this.historyEntries.All(item => item.HistoryId != entry.HistoryId))
                        {
                            if (entry.WorkitemUuid == null || !this.historyEntries.Exists(x => x.WorkitemUuid == entry.WorkitemUuid))
                            {
                                this.historyEntries.Add(entry);
                            }
                        }
                    }
                }
                else
                {
                    // No duplicate check is made here, so a first batch is kept exactly as
                    // received, repeats included.
                    this.historyEntries = entrys;
                }
                InvokeAsyncEventHandler(CallHistoryChanged,
                    new UmsInboundController.CallHistoryEntryEventArgs(this.historyEntries));
            }
            else
            {
                // A null list changes nothing and raises no event.
                Logger.Info("{0}: argument _entrys_ is null.", Logger.GetMyFullName());
            }
        }

        /// <summary>
        /// Öffnet das Workitem zum Verlaufseintrag.
        /// </summary>
        /// <param name="agentCallHistoryEntry"></param>
        public void ShowWorkitemFromHistoryEntry(CallHistoryEntry agentCallHistoryEntry)
        {

            Logger.Debug("{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
            // Handled entirely by the EMS controller.
            this.emsController.ShowWorkitemFromHistoryEntry(agentCallHistoryEntry);
        }

        public void ClearContactHistory()
        {
            
            // Before any history has arrived, clearing does nothing and raises no event.
            if(this.historyEntries!=null)
            {
                historyEntries.Clear();
                InvokeEventHandler(CallHistoryChanged, new UmsInboundController.CallHistoryEntryEventArgs(this.historyEntries));
            }
        }

        public void CreateHistoryFromAddresses(string[] addresses)
        {
            Logger.DebugM("Adressen: "+string.Join(", ", addresses ?? new string[0]));
            // A null array starts no search and calls RestLastMailSearech on the EMS controller.
            if (addresses != null)
            {
                // The EMS controller's history for these addresses goes through the same merge as
                // every other source.
                var historyUrls = this.emsController.GetContactHistoryForEmailAddresses(addresses);
                CreateHistoryEntries (historyUrls);
            }
            else
            {
                this.emsController.RestLastMailSearech();
            }

        }

        public void GetCallHistory (string[]numbers)
        {
            // Sends four requests and needs an array of at least four elements. Request i puts the
            // cleaned numbers[i] first and then numbers[1..3] unchanged. With "A","B","C","D" the
            // first request sends clean(A),B,C,D and the second clean(B),B,C,D.
            agent.Send(new AcdCallHistoryRequest(agent.AgentId, PhoneNumber.CleanPhoneNumber(numbers[0]), numbers[1], numbers[2], numbers[3]));
            agent.Send(new AcdCallHistoryRequest(agent.AgentId, PhoneNumber.CleanPhoneNumber(numbers[1]), numbers[1], numbers[2], numbers[3]));
            agent.Send(new AcdCallHistoryRequest(agent.AgentId, PhoneNumber.CleanPhoneNumber(numbers[2]), numbers[1], numbers[2], numbers[3]));
            agent.Send(new AcdCallHistoryRequest(agent.AgentId, PhoneNumber.CleanPhoneNumber (numbers[3]), numbers[1], numbers[2], numbers[3]));
        }

        /// <summary>
        /// Tritt auf, wenn der Anruferkontext geändert wird.
        /// </summary>
        public event EventHandler<UmsInboundController.CallHistoryEntryEventArgs> CallHistoryChanged;

        #region Dispose, Close etc.

        /// <summary>
        /// Zerstört die Instanz der Klasse.
        /// </summary>
        public void Dispose()
        {
            // Removes the two dispatcher subscriptions and the four EMS subscriptions made in the
            // constructor.
            if (this.callDispatcher != null)
            {
                this.callDispatcher.CallReleased -= this.HandleCallReleased;
                this.callDispatcher.InboundCall -= HandleInboundCall;
            }

            if (this.emsController != null)
            {
                this.emsController.ReleaseEmsTransaction -= this.HandleMessageReleased;
                this.emsController.ReleaseMessage -= this.HandleMessageReleased;
                this.emsController.InboundMessage -= this.HandleAcdNewUmsInboundMessage;
                this.emsController.CallHistoryChanged -= this.HandleAcdCallHistory;
            }
        }

        #endregion
    }
}
