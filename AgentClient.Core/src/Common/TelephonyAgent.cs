/*
 * Extends Agent with a phone line chosen through a Tapi instance and with a periodic heartbeat.
 * Setting TapiInstance, AutomaticTapiLineSelection or PermanentLineId queues CheckTapiLine on the
 * thread pool. That check takes either the line matching CompleteNumber or the line with the
 * configured permanent id, closes any line it replaces, opens the new one and stores it through
 * AgentsTapiLine, whose setter raises TapiLineChanged. A timer raises HeartBeat every 30 seconds
 * while an agent is logged in, and remote message-box commands are collected in MessagesForAgent.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.RemoteAgent;
using AgentClient.Core.Supervisor;
using AgentClient.Core.TapiCore;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Common
{
    
    public abstract class TelephonyAgent : Agent
    {
        [ExtendFieldLog]
        private Tapi tapi;
        private ITapiLine agentsTapiLine;
        private int permanentLineId;
        private List<MessageForAgent> messagesForAgent;
        public event EventHandler HeartBeat;
        public event EventHandler<TapiLineEventArgs> TapiLineChanged;
        public event EventHandler<BoolEventArgs> TapiControllerActiveChanged;
        public event AgentMessageReceivedEventhandler MessageReceivedEventHandler;

        private int internalPhoneNumberLength = 3;
        private bool automaticTapiLineSelection = true;
        private bool disableTapi;
        
        private System.Threading.Timer heartBeatTimer;

        protected TelephonyAgent(Service service) : base(service)
        {
            // The first tick comes after 30000 ms and then every 30000 ms on a thread pool thread
            // until Dispose.
            heartBeatTimer = new System.Threading.Timer(HandleHeartBeatTimerElapsed, this, 30000, 30000);
        }

        private void HandleHeartBeatTimerElapsed(object state)
        {
            // Fills the client cache on each tick until it reports initialized, even when no agent
            // is logged in.
            if (!ClientCache.IsInitialized)
            {
                Logger.Debug("TelephonyAgent.HandleHeartBeatTimerElapsed -> InquiryClientCache");
                InquiryClientCache();
            }

            // HeartBeat is raised only for a logged-in agent (AgentId not 0) whose exit has not
            // started.
            if (AgentId != 0 && !IsClientExitStarted)
            {
                Logger.Debug("TelephonyAgent.HandleHeartBeatTimerElapsed -> InvokeHeartBeat");
                InvokeEventHandler(HeartBeat, EventArgs.Empty);
                
            }
            else
            {
                Logger.Debug("TelephonyAgent HandleHeartBeatTimerElapsed Invokation of HeartBeat stopped");
            }
        }

        protected override void HandleLoginConfirm(LoginConfirm loginConfirm)
        {
            Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
            

            // The partner's DownloadConfigId is set from ClientInitData before the base handler
            // runs. With no partner or no ClientInitData, the partner is left as received.
            BlendingPartner = loginConfirm.BlendingPartner;
            if (BlendingPartner != null && ClientInitData != null)
            {
                BlendingPartner.DownloadConfigId = ClientInitData.BlendingDownloadConfigId;
            }
            base.HandleLoginConfirm(loginConfirm);
        }

        protected void CheckTapiLineAsync()
        {
            Logger.Debug("TelephonyAgent.CheckTapiLineAsync for '{0}'", CompleteNumber);
            // The check and any TapiLineChanged it raises run off the caller's thread.
            System.Threading.ThreadPool.QueueUserWorkItem(CheckTapiLine);
        }

        private void CheckTapiLine(object state)
        {
            this.CheckTapiLine();
        }

        /// <summary>
        /// Returns whether a line is set after the check, and any exception is logged and gives
        /// false. While a tapi controller is active, only TapiControllerActiveChanged is raised and
        /// the current line is kept.
        /// </summary>
        internal bool CheckTapiLine()
        {
            try
            {
                if (IsTapiControllerActive)
                {
                    Logger.Debug("AcdAgent.CheckTapiLine TapiController is active TapiControllerPermLineId={0}", TapiControllerPermLineId);
                    InvokeAsyncEventHandler(TapiControllerActiveChanged, new BoolEventArgs(true));
                }
                else if (TapiInstance == null)
                {
                    Logger.Debug("TelephonyAgent.CheckTapiLine TapiInstance is null");
                }
                else if (AutomaticTapiLineSelection)
                {                    
                    Logger.Debug("TelephonyAgent.CheckTapiLine automatically for '{0}')", CompleteNumber);
                    // Example: with current line A, if GetTapiLine returns B then A is closed, B
                    // is opened and B is stored. If it returns A again, A is not closed but Open
                    // is called on it again. A null result clears the line.
                    ITapiLine tapiLine = TapiInstance.GetTapiLine(CompleteNumber);

                    if (AgentsTapiLine != null)
                    {
                        if (tapiLine != AgentsTapiLine) AgentsTapiLine.Close();                        
                    }

                    if (tapiLine != null) tapiLine.Open();

                    AgentsTapiLine = tapiLine;                   
                }
                else
                {
                    // In manual selection, a line whose PermanentLineId already matches is kept
                    // without reopening, and any other line is closed and cleared first.
                    Logger.Debug("TelephonyAgent.CheckTapiLine for PermanentLineId={0})", permanentLineId);

                    if (AgentsTapiLine != null)
                    {
                        if (AgentsTapiLine.PermanentLineId != permanentLineId)
                        {                            
                            AgentsTapiLine.Close();
                            AgentsTapiLine = null;
                        }
                        else
                        {
                            Logger.Debug("TelephonyAgent.CheckTapiLine for PermanentLineId={0} is already setted", permanentLineId);
                            return true;
                        }
                    }

                    // No line is set at this point, so a permanentLineId of 0 means no line and
                    // returns false.
                    if (permanentLineId == 0) return AgentsTapiLine != null;

                    // The tapi field is non-null here because the TapiInstance null check above
                    // handled that case.
                    AgentsTapiLine = tapi.GetLine(permanentLineId);

                    if (AgentsTapiLine != null) AgentsTapiLine.Open();
                }

                var ok = AgentsTapiLine != null;

                return ok;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                return false;
            }
        }

        internal Tapi TapiInstance
        {
            get { return tapi; }
            // Any assignment, even of the same instance, triggers a new asynchronous line check.
            set
            {
                tapi = value;
                CheckTapiLineAsync();
            }
        }

        internal ITapiLine AgentsTapiLine
        {
            get { return agentsTapiLine; }
            // Raises TapiLineChanged on every assignment, including null or an unchanged line.
            private set
            {
                agentsTapiLine = value;
                InvokeEventHandler(TapiLineChanged, new TapiLineEventArgs(agentsTapiLine));
                if (agentsTapiLine != null) Logger.Trace("AgentsTapiLine: set '{0}' for '{1}'", agentsTapiLine, CompleteNumber);
                else Logger.Debug("AgentsTapiLine: set null");
            }
        }

        internal int InternalPhoneNumberLength
        {
            get { return internalPhoneNumberLength; }
            set { internalPhoneNumberLength = value; }
        }

        //phone
        internal bool AutomaticTapiLineSelection
        {
            get { return automaticTapiLineSelection; }
            set
            {
                // Only a real change triggers a new line check.
                if (automaticTapiLineSelection == value) return;
                automaticTapiLineSelection = value;
                CheckTapiLineAsync();
            }
        }

        internal bool DisableTapi
        {
            get { return disableTapi; }
            set { disableTapi = value; }            
        }

        // Phone
        internal void ResetTapiLine()
        {
            // Works on a local copy so that a concurrent reassignment does not affect this
            // sequence. It drops the call, then closes and reopens the same line without raising
            // TapiLineChanged.
            var tapiLine = AgentsTapiLine;

            if (tapiLine == null) return;

            tapiLine.DropLineComplete();
            tapiLine.Close();
            tapiLine.Open();
        }

        internal int PermanentLineId
        {
            get { return permanentLineId; }
            set
            {
                // As with automatic selection, only a changed id triggers a new line check.
                if (permanentLineId == value) return;
                permanentLineId = value;
                CheckTapiLineAsync();
            }
        }

        internal string PrepareForTapi(string target)
        {
            // Passes InternalPhoneNumberLength, which is 3 unless set, to the helper.
            return PhoneNumberHelper.PrepareForTapi(target, InternalPhoneNumberLength);
        }

        internal List<MessageForAgent> MessagesForAgent
        {
            // The list is created on first access, so the property never returns null.
            get { return messagesForAgent ?? (messagesForAgent = new List<MessageForAgent>()); }
        }

        protected override void HandleRemoteCommandMessageBox(RemoteControl remoteControl)
        {
            // The message is stored in every case. The event args are built without it, so a
            // subscribed handler reads it from MessagesForAgent; without a subscriber the base
            // class handles the command.
            MessagesForAgent.Add(new MessageForAgent(remoteControl.ReceivedTime, remoteControl.Parameter));

            //UI is supported.
            if (MessageReceivedEventHandler != null)
                MessageReceivedEventHandler(this, new AgentMessageReceivedEventArgs());
            else
                base.HandleRemoteCommandMessageBox(remoteControl);
            
        }

        protected override bool IsClientCacheSupported   => true;
        

        public override void Dispose()
        {
            // The field is nulled so that a second Dispose skips the timer and only calls
            // base.Dispose.
            if (heartBeatTimer != null)
            {
                Logger.Trace("Telephony.Dispose AgentGuid={0}", AgentGuid);
                heartBeatTimer.Dispose();
                heartBeatTimer = null;
            }

            base.Dispose();
        }
    }
}
