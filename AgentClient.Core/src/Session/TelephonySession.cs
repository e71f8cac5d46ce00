/*
 * Serves as the base session for telephony agents. It relays the agent's TAPI and login-denied
 * events, forwards TAPI settings to the agent, appends audit trail entries and holds an optional
 * blending controller for switching service. It also links instances in the same Windows logon
 * session through a named pipe: the first instance to find no open pipe becomes the server and
 * later ones become clients. Dispose closes the pipes and the blending controller before the base
 * session disposes the agent.
 */
using AgentClient.Core.Supervisor;
using AgentClient.Core.TapiCore;
using AgentClient.Core.ViewProfiles;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using AgentClient.Core.Blending;
using AgentClient.Core.Common.AuditTrail;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.RemoteAgent;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Common;

namespace AgentClient.Core.Session
{
    #region TelephonySession

    public abstract class TelephonySession : Session
    {
        public event EventHandler<TapiLineEventArgs> TapiLineChanged;
        public event EventHandler<BoolEventArgs> TapiControllerActiveChanged;
        public event EventHandler<StringEventArgs> PipeMessageReceived;
        public event LoginDeniedHandler LoginDenied;

        private readonly TelephonyAgent agent;
        private PipeServer pipeServer;
        private PipeClient pipeClient;

        #region Properties & Fields

        [ExtendFieldLog]
        [UnlimitedLog]
        public ViewProfileController ViewProfileController { get; protected set; }

        /// <summary>
        /// A Windows time zone id, in the form that TimeZoneInfo.FindSystemTimeZoneById accepts.
        /// </summary>
        protected const string DefaultServerTimeZone = "W. Europe Standard Time";

        [ExtendFieldLog]
        private BlendingController blendingController;

        #endregion Properties & Fields
        
        protected TelephonySession(TelephonyAgent agent, LicenseType licenseType)
            : base(agent, licenseType)
        {
            this.agent = agent;
            agent.TapiLineChanged += HandleTapiLineChanged;
            agent.TapiControllerActiveChanged += HandleTapiControllerActiveChanged;
            agent.LoginDenied += HandleLoginDenied;
        }

        #region AuditTrail
        public void AppendLogfileWritingToAuditTrail(string text)
        {
            // Tags the text as a logfile-written entry in the agent's audit trail.
            AppendToAuditTrail(AuditType.LogfileWritten, text);
        }
        
        public void AppendToAuditTrail(AuditType adt, string data)
        {
            AuditTrail.Append(agent, adt, data);
        }
        #endregion

        private void HandleTapiControllerActiveChanged(object sender, BoolEventArgs e)
        {
            // Raised through the asynchronous invoker, unlike TapiLineChanged, which goes through
            // InvokeEventHandler.
            InvokeAsyncEventHandler(TapiControllerActiveChanged, e);
        }

        protected virtual void HandleTapiLineChanged(object sender, TapiLineEventArgs args)
        {
            InvokeEventHandler(TapiLineChanged, args);
        }

        private void HandleLoginDenied(object sender, ILoginResponse response)
        {
            // The session, not the agent, is passed as sender along with the login response.
            if (LoginDenied != null)
                ThreadSafe.Invoke(LoginDenied, new object[]{this, response});
        }

        #region AgentMessage

        public AgentMessageController CreateAgentMessageController()
        {
            // Creates a new controller on each call and gives it this session's
            // SynchronizationContext.
            return new AgentMessageController(agent)
                       {
                           SynchronizationContext = SynchronizationContext
                       };
        }

        #endregion AgentMessage

        #region Blending
        public BlendingController CreateBlendingController()
        {
            // Replaces any stored controller; the new one is the one that ChangeService uses and
            // Dispose disposes.
            blendingController = new BlendingController()
            {
                SynchronizationContext = SynchronizationContext
            };
            return blendingController;
        }

        public void SetBlendingController(BlendingController blendingController)
        {
            // Lets a caller supply the controller instead; this session then disposes that
            // controller too.
            this.blendingController = blendingController;
        }

        internal abstract void ResumeBlending();

        #endregion

        public TelephonyAgent TelephonyAgent { get { return agent; } }

        public bool BlendingPartnerAvailable { get { return agent.BlendingPartnerAvailable; } }

        #region Tapi

        public delegate void ChangeServiceDelegate(Service service);

        public Tapi TapiInstance
        {
            set { agent.TapiInstance = value; }
        }

        public ITapiLine AgentsTapiLine { get { return agent.AgentsTapiLine; } }

        public bool DisableTapi
        {
            get
            {
                return agent.DisableTapi;
            }
            set
            {
                agent.DisableTapi = value;
            }
        }

        public void ResetTapiLine()
        {
            agent.ResetTapiLine();
        }

        public void ChangeService(Service service)
        {
            if (blendingController != null)
            // Avoid null when inherits inner sessions are disposed while changing the service
            {
                Logger.Debug(Logger.GetMyFullName());
                // Hands the switch to the blending controller; with none stored, the call does
                // nothing.
                blendingController.SwitchToService(service, true);
            }
        }

        public bool AutomaticTapiLineSelection
        {
            get
            {
                return agent.AutomaticTapiLineSelection;
            }
            set
            {
                agent.AutomaticTapiLineSelection = value;
            }
        }

        public int PermanentLineId
        {
            get
            {
                return agent.PermanentLineId;
            }
            set
            {
                agent.PermanentLineId = value;
            }
        }

        public int InternalPhoneNumberLength
        {
            get
            {
                return agent.InternalPhoneNumberLength;
            }
            set
            {
                agent.InternalPhoneNumberLength = value;
            }
        }

        public List<MessageForAgent> MessagesForAgent
        {
            get { return agent.MessagesForAgent; }
        }

        public bool IsTapiAgent
        {
            get
            {
                return agent.IsTapiAgent;
            }
        }

        #endregion // Tapi

        #region PIPE COMMUNUCATION
        private bool IsPipeServer { get; set; }

        public void CreateAcpPipe()
        {
            // The name is keyed by the Windows session id, so instances in the same logon session
            // share it, e.g. "ACPPipe_2" for session 2.
            var pipeName = "ACPPipe_" + Process.GetCurrentProcess().SessionId;
            Logger.Debug("{0} check for Pipe={1}",Logger.GetMyFullName(), pipeName);

            // A session object holds at most one pipe; a second call logs a warning and keeps the
            // existing pipe.
            if (pipeClient != null || pipeServer != null)
            {
                Logger.Warn("{0} Pipe already exist",Logger.GetMyFullName());
                return;
            }

            // An unopened pipe means no other instance serves it yet, so this one becomes the
            // server; IsPipeServer is never set back to false.
            if (!PipeServer.PipeIsOpen(pipeName))
            {
                IsPipeServer = true;
            }

            if (IsPipeServer)
            {
                pipeServer = new PipeServer(pipeName);
                pipeServer.MessageReceived += HandleMessageReceived;
                Logger.Debug("{0} {1}",Logger.GetMyFullName(), "Is Server");
            }
            else
            {
                pipeClient = new PipeClient(pipeName);
                pipeClient.MessageReceived += HandleMessageReceived;
                // Only clients listen for this request, which can turn them into the server.
                pipeClient.RequestSessenChanged += HandleSessenChangedRequest;
                Logger.Debug("{0} {1}",Logger.GetMyFullName(), "Is Client");
            }
        }

        public bool HasPipe { get { return pipeServer != null || pipeClient!= null; } }

        public void SendPipeMessage(PipeMessage message)
        {
            // Routes the message by role; it is dropped if the pipe for that role does not exist.
            if (IsPipeServer)
            {
                if (pipeServer != null)
                    pipeServer.SendState(message);
            }
            else
            {
                if (pipeClient != null)
                    pipeClient.SendState(message);
            }
        }
        
        private void HandleMessageReceived(object sender, StringEventArgs e)
        {
            // Raised directly on the thread that delivered the message, with the pipe object as
            // sender.
            if (PipeMessageReceived != null)
                PipeMessageReceived.Invoke(sender, e);
        }

        private void HandleSessenChangedRequest(object sender, EventArgs args)
        {
            Logger.Debug(Logger.GetMyFullName());
            var pipeName = "ACPPipe_" + Process.GetCurrentProcess().SessionId;
            
            // Acts only when no server pipe is open any more: the client closes, both pipe fields
            // are then null, and CreateAcpPipe makes this instance the new server of the same
            // name.
            if (!PipeServer.PipeIsOpen(pipeName))
            {
                if (pipeClient != null)
                {
                    try
                    {
                        // A failing Close is only logged, so the client is still replaced.
                        pipeClient.Close();
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorException(e);
                    }
                    pipeClient = null;
                    CreateAcpPipe();
                }
            }
                
        }
        #endregion // PIPE COMMUNUCATION

        #region CheckForUpdate
        public virtual void CheckForUpdate(UpdateProgressChanged updateMethod)
        {
            Logger.Debug(Logger.GetMyFullName());
            ClickOnceUpdate.CheckForUpdate(agent, updateMethod);
        }

        /// <summary>
        /// False by default; derived sessions that support updating override it.
        /// </summary>
        public virtual bool AbleToUpdate { get { return false; } }
        #endregion CheckForUpdate

        #region TIME
        protected static DateTime ConvertTimeZone(DateTime dt, TimeZoneInfo fromTimeZone, TimeZoneInfo toTimeZone)
        {
            // Returns dt unchanged when either zone is missing or both arguments are the same
            // TimeZoneInfo instance.
            if (!AbleToConvertDateTime(fromTimeZone, toTimeZone))
                return dt;

            // Clearing Kind lets ConvertTimeToUtc accept any source zone, since a Local or Utc
            // kind that disagrees with fromTimeZone makes it throw.
            var newdStartTime = DateTime.SpecifyKind(dt, DateTimeKind.Unspecified);
            var utcStartTime = TimeZoneInfo.ConvertTimeToUtc(newdStartTime, fromTimeZone);
            // After this step the variable holds the time in toTimeZone; e.g. 10:00 in W. Europe
            // Standard Time in January (UTC+1) becomes 09:00 for a UTC target.
            utcStartTime = TimeZoneInfo.ConvertTimeFromUtc(utcStartTime, toTimeZone);
            return utcStartTime;
        }

        private static bool AbleToConvertDateTime(TimeZoneInfo userTimeZone, TimeZoneInfo serverTimeZone)
        {
            if (userTimeZone == null || serverTimeZone == null)
                return false;
            // TimeZoneInfo does not overload ==, so this compares references, and two distinct
            // objects for the same zone still go through the conversion.
            if (userTimeZone == serverTimeZone)
                return false;
            return true;
        }
        #endregion TIME

        #region Disposing

        public override void Dispose()
        {
            // All cleanup sits in one try block, so a failure is logged and base.Dispose still
            // runs to detach the softphone and dispose the agent.
            try
            {
                Logger.DebugM("");

                // Detaches the handlers that match the role, then closes whichever pipes exist.
                if (IsPipeServer)
                {
                    if (pipeServer != null)
                    {
                        pipeServer.MessageReceived -= HandleMessageReceived;
                    }
                }
                else
                {
                    if (pipeClient != null)
                    {
                        pipeClient.MessageReceived -= HandleMessageReceived;
                        pipeClient.RequestSessenChanged -= HandleSessenChangedRequest;
                    }
                }

                if (null != pipeServer)
                    pipeServer.Close();

                if (null != pipeClient)
                    pipeClient.Close();

                // The session owns whichever blending controller was last created or set, and
                // disposes it here.
                if (null != blendingController)
                    blendingController.Dispose();

                if (agent != null)
                {
                    agent.TapiLineChanged -= HandleTapiLineChanged;
                    agent.TapiControllerActiveChanged -= HandleTapiControllerActiveChanged;
                    agent.LoginDenied -= HandleLoginDenied;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
            base.Dispose();
        }
        #endregion
    }
    #endregion TelephonySession
}
