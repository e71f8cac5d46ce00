/*
 * Routes shell-execute requests from the message broker either to the embedded client browser or
 * to the agent. It also keeps a queue of requests the agent must open by hand. Requests allowed to
 * run directly open the browser at once when they target it, setting Address. Blocked HTTP-request
 * ones are queued; the UI reads the queue through ManuellUrlCalls and runs entries with
 * CallFirstUrl or CallUrl. Dispatcher call events close the page and clear the queue,
 * extended-state changes are forwarded only while requests are queued, and the IsChat flag keeps a
 * call release from clearing a chat session.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Common;
using AgentClient.Core.Common.ShellExecute;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd
{
    public class ClientBrowserController : ControllerBase
    {
        private readonly IIncomingMessageBroker messageBroker;
        private readonly IAcdCallDispatcher callDispatcher;
        /// <summary>
        /// Address last opened from a direct request, reset to empty on a non-chat call release;
        /// CurrentAddress and Address both return it.
        /// </summary>
        private string currentAddress;
        /// <summary>
        /// Queue of blocked HTTP-request calls; it stays null until the first one arrives, so
        /// counts go through ManuellUrlCallsCount, which reads null as zero.
        /// </summary>
        private List<ShellExecuteCall> manuellUrlCalls;
        /// <summary>
        /// Set only when the message broker is itself an AcdAgent; while null, calls other than
        /// browser opens are logged as warnings instead of run, and no audit trail is written.
        /// </summary>
        private AcdAgent agent = null;

        public event ClientBrowserEventHandler OpenWebChat;
        public event ClientBrowserEventHandler OpenWebPage;
        public event EventHandler CloseWebPage;
        public event EventHandler<StateChangeEventArgs<ExtendedState>> ExtendStateChanged;
        public event EventHandler Changed;

        /// <summary>
        /// True after CallChatUrl and false after CallUrl; while true, a call release leaves the
        /// address and page alone.
        /// </summary>
        private bool IsChat = false;

        internal ClientBrowserController(IIncomingMessageBroker messageBroker, IAcdCallDispatcher callDispatcher)
        {
            this.messageBroker = messageBroker;
            this.callDispatcher = callDispatcher;
            currentAddress = string.Empty;

            messageBroker.RegisterMessageHandler(PowerMessageId.AcdTransitShellExecute, HandleAcdTransitShellExecute);
            callDispatcher.CallReleased += HandleCallReleased;
            callDispatcher.InboundCall += HandleCall;
            callDispatcher.OutboundCall += HandleCall;

            if (messageBroker is AcdAgent)
            {
                agent = (AcdAgent)messageBroker;
                agent.ExtendStateChanged += HandleExtendStateChanged;
            }
        }

        /// <summary>
        /// Undoes every registration the constructor made once the object is collected.
        /// </summary>
        ~ClientBrowserController()
        {
            messageBroker.DeregisterMessageHandler(PowerMessageId.AcdTransitShellExecute, HandleAcdTransitShellExecute);

            callDispatcher.CallReleased -= HandleCallReleased;
            callDispatcher.InboundCall -= HandleCall;
            callDispatcher.OutboundCall -= HandleCall;
            if (agent != null)
            {
                agent.ExtendStateChanged -= HandleExtendStateChanged;
            }
        }

        /// <summary>
        /// On release of a non-chat call the address is cleared, but the page is closed only when
        /// the queue is empty, so an open page is kept while requests are waiting.
        /// </summary>
        private void HandleCallReleased(object sender, CallHandlerEventArgs args)
        {
            if (IsChat)
                return;
            currentAddress = String.Empty;
            if (manuellUrlCalls == null || manuellUrlCalls.Count <= 0)
                InvokeEventHandler(CloseWebPage, EventArgs.Empty);
        }

        /// <summary>
        /// A new inbound or outbound call drops the manual requests of the last call, tells the list,
        /// and closes the page; with none queued nothing happens.
        /// </summary>
        private void HandleCall(object sender, CallHandlerEventArgs e)
        {
            if (ManuellUrlCallsCount <= 0)
                return;
            InvokeEventHandler(CloseWebPage, EventArgs.Empty);
            // The count check above proves the list is not null here.
            ManuellUrlCalls.Clear();
            InvokeEventHandler(Changed, EventArgs.Empty);
        }

        private void HandleExtendStateChanged(object sender, StateChangeEventArgs<ExtendedState> args)
        {
            // Listeners get extended-state changes only while the queue has entries.
            if (ManuellUrlCallsCount > 0)
                InvokeEventHandler(ExtendStateChanged, args);
        }

        public string CurrentAddress
        {
            get { return currentAddress; }
        }
        
        /// <summary>
        /// Two outcomes. A request allowed direct delegation opens the browser only for
        /// OpenAgentClientBrowser and is otherwise ignored. A request with delegation disabled is
        /// queued only when its feature type is HttpRequestBlock. Anything else, including messages
        /// that are not a ShellExecuteRequest, does nothing, and exceptions are logged rather than
        /// rethrown.
        /// </summary>
        private void HandleAcdTransitShellExecute(object sender, PowerMessage message)
        {
            try
            {
                ShellExecuteRequest request = message as ShellExecuteRequest;
                if (request != null && !request.ShellExecuteCall.DisableDirectApiDelegation)
                {
                    Logger.Debug("ClientBrowserController.HandleAcdTransitShellExecute");
                    if (request.ShellExecuteCall.Operation == ShellExecuteOperation.OpenAgentClientBrowser)
                    {
                        Address = request.ShellExecuteCall.File;
                        InvokeEventHandler(OpenWebPage, new ClientBrowserEventArgs(Address));
                    }
                }
                else if (request != null && request.ShellExecuteCall.DisableDirectApiDelegation &&
                    request.ShellExecuteCall.ShellExecuteAcdFeatureType == ShellExecuteAcdFeatureType.HttpRequestBlock)
                {
                    if (manuellUrlCalls == null)
                    {
                        // Created lazily on the first blocked request.
                        manuellUrlCalls = new List<ShellExecuteCall>();
                    }
                    manuellUrlCalls.Add(request.ShellExecuteCall);
                    // Changed tells the UI that the queue grew.
                    InvokeEventHandler(Changed, EventArgs.Empty);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// To manual open first url
        /// </summary>
        public void CallFirstUrl()
        {
            try
            {
                if (ManuellUrlCallsCount == 0)
                    return;
                // The first request runs but stays in the queue; only a new inbound or outbound
                // call empties it.
                ShellExecuteCall shellExecuteCall = manuellUrlCalls[0];
                CallUrl(shellExecuteCall);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Runs the first queued call whose InitiatorName equals the given text by case-sensitive
        /// string equality; with no match nothing happens.
        /// </summary>
        public void CallUrl(string shellExecuteCall)
        {
            foreach (ShellExecuteCall executeCall in ManuellUrlCalls)
            {
                if (executeCall.InitiatorName.Equals(shellExecuteCall))
                {
                    CallUrl(executeCall);
                    return;
                }
            }
        }

        /// <summary>
        /// Works like CallUrl but opens through OpenWebChat, writes no audit trail and marks the
        /// session as chat; the flag is set inside the try, so it stays unchanged if dispatch
        /// throws.
        /// </summary>
        public void CallChatUrl(ShellExecuteCall shellExecuteCall)
        {
            try
            {
                if (shellExecuteCall.Operation == ShellExecuteOperation.OpenAgentClientBrowser)
                {
                    InvokeEventHandler(Changed, EventArgs.Empty);
                    InvokeEventHandler(OpenWebChat, new ClientBrowserEventArgs(shellExecuteCall.File));
                }
                else if (agent != null)
                {
                    // The result is only logged, in hexadecimal; it does not change the flow.
                    long retVal = agent.ExecuteShellCall(shellExecuteCall);
                    Logger.TraceM("{0} result={1}", shellExecuteCall, retVal.ToString("x"));
                }
                else
                {
                    Logger.WarnM("Cannot execute {0} because of missing agent", shellExecuteCall);
                }
                IsChat = true;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        public void CallUrl(ShellExecuteCall shellExecuteCall)
        {
            // Cleared first, so the next call release resets the address again.
            IsChat = false;
            if (agent != null)
            {
                // Written before dispatch, so the entry is recorded even if the open below fails.
                agent.AppendToAuditTrail(shellExecuteCall);
            }
            try
            {
                if (shellExecuteCall.Operation == ShellExecuteOperation.OpenAgentClientBrowser)
                {
                    InvokeEventHandler(Changed, EventArgs.Empty);
                    InvokeEventHandler(OpenWebPage, new ClientBrowserEventArgs(shellExecuteCall.File));
                }
                else if (agent != null)
                {
                    long retVal = agent.ExecuteShellCall(shellExecuteCall);
                    Logger.TraceM("{0} result={1}", shellExecuteCall, retVal.ToString("x"));
                }
                else
                {
                    Logger.WarnM("Cannot execute {0} because of missing agent", shellExecuteCall);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Builds an Open call of feature type HttpRequestBlock for the URL and runs it straight
        /// through the agent, bypassing the queue, the audit trail and the IsChat flag.
        /// </summary>
        public void StartMeetMe(string url)
        {
            ShellExecuteCall executeCall = new ShellExecuteCall(ShellExecuteOperation.Open, url, string.Empty, string.Empty, ShellExecuterShowCmd.Show, "Meet Me", true, ShellExecuteAcdFeatureType.HttpRequestBlock);
            if (agent != null)
            {
                long retVal = agent.ExecuteShellCall(executeCall);
                Logger.TraceM("{0} result={1}", executeCall, retVal.ToString("x"));
            }
            else
            {
                Logger.WarnM("Cannot execute {0} because of missing agent", executeCall);
            }
        }

        /// <summary>
        /// Same value as CurrentAddress; only the direct-delegation path sets it.
        /// </summary>
        public string Address
        {
            get { return currentAddress; }
            private set { currentAddress = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy, and null until a blocked request arrives.
        /// </summary>
        public List<ShellExecuteCall> ManuellUrlCalls
        {
            get { return manuellUrlCalls; }
        }

        public int ManuellUrlCallsCount
        {
            get { return manuellUrlCalls != null ? manuellUrlCalls.Count : 0; }
        }
    }
}
