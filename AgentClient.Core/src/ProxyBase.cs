using System;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core
{
    /// <summary>
    /// Base for server proxies. It forwards handler registration to the Agent and removes this
    /// proxy's handlers on Dispose.
    /// </summary>
    public abstract class ProxyBase : IDisposable
    {
        #region Fields

        private readonly Agent agent;
        private bool isDisposed;

        #endregion Fields


        #region Events

        public event EventHandler LoginConfirmed;
        public event EventHandler<GeneralResponseEventArgs> GeneralResponseReceived;

        #endregion Events


        protected ProxyBase(Agent agent)
        {
            this.agent = agent;
            agent.LoginConfirmed += HandleAgentLoginConfirmed;
        }

        private void HandleAgentLoginConfirmed(object sender, EventArgs args)
        {
            if (LoginConfirmed != null)
                LoginConfirmed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Finalizer calls Dispose, so it can touch the agent from the finalizer thread. The
        /// isDisposed flag keeps an explicit Dispose followed by finalization from deregistering
        /// twice.
        /// </summary>
        ~ProxyBase()
        {
            Dispose();
        }

        protected void InvokeGeneralResponseReceived(GeneralResponse generalResponse)
        {
            if (GeneralResponseReceived != null)
                GeneralResponseReceived(this, new GeneralResponseEventArgs(generalResponse));
        }

        protected void RegisterMessageHandler(PowerMessageId messageId, MessageHandler handler)
        {
            agent.RegisterMessageHandler(messageId, handler);
        }

        protected void DeregisterMessageHandler(PowerMessageId messageId, MessageHandler handler)
        {
            agent.DeregisterMessageHandler(messageId, handler);
        }

        private void DeregisterMessageAllHandler()
        {
            agent.DeregisterMessageHandler(this);
        }

        protected void RegisterGeneralResponseHandler(PowerMessageId messageId, MessageHandler handler)
        {
            agent.RegisterGeneralResponseHandler(messageId, handler);
        }

        private void DeregisterGeneralResponseHandler()
        {
            agent.DeregisterGeneralResponseHandler(this);
        }

        protected void Send(OutgoingMessage message)
        {
            Agent.Send(message);
        }

        /// <summary>
        /// Invokes on the calling thread through late-bound DynamicInvoke; exceptions, including
        /// TargetInvocationException from the handler, are logged and not propagated.
        /// </summary>
        protected void InvokeEventHandlerUnsynchronized(Delegate handler, EventArgs args)
        {
            try
            {
                if (handler != null)
                    handler.DynamicInvoke(this, args);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// ErrorReport ignores the ramses argument and always sends false.
        /// </summary>
        public void SendErrorReport(string description, bool ramses)
        {
            Agent.Send(new ErrorReport(Agent, description,ramses));
        }
        #region Properties

        protected GetId GetAgentId
        {
            get { return Agent.GetAgentId; }
        }

        public int AgentId
        {
            get { return Agent.AgentId; }
        }

        protected int CustomerId
        {
            get { return Agent.CustomerId; }
        }

        public string CustomerName
        {
            get { return Agent.CustomerName; }
        }


        public string AgentUserName
        {
            // Empty string until login data exists.
            get { return Agent.LoginData != null ? Agent.LoginData.UserName : String.Empty; }
        }

        public string AgentName
        {
            get { return Agent.Name; }
        }

        protected String AgentInfo
        {
            get { return Agent.ToString(); }
        }

        protected int CurrentConfigId
        {
            // Throws if ClientInitData is not yet set.
            get { return agent.ClientInitData.ClientDownloadConfigId; }
        }

        protected bool IsConnectionConfirmed
        {
            get { return Agent.ConnectionState == ConnectionState.Confirmed; }
        }

        public Agent Agent
        {
            get { return agent; }
        }

        #endregion Properties

        public virtual void Dispose()
        {
            if (isDisposed) return;

            // Removes every handler registered for this proxy, not only specific ones, before
            // unsubscribing from LoginConfirmed.
            DeregisterMessageAllHandler();
            DeregisterGeneralResponseHandler();

            agent.LoginConfirmed -= HandleAgentLoginConfirmed;

            isDisposed = true;
        }
    }
}
