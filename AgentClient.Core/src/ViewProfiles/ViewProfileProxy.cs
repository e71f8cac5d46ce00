/*
 * Connects one agent's view-profile traffic to event subscribers. The constructor subscribes to
 * the settings provider, registers a handler for ViewProfileResponse messages, and pushes any
 * settings already present; each settings update is cached and re-raised as
 * ViewProfilesSettingsReceived, and each response is forwarded as ViewProfileResponseReceived.
 * InquireViewProfile and UpdateViewProfiles send the outgoing messages. The finalizer detaches
 * from the provider and disposes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.ViewProfiles
{
    internal class ViewProfileProxy : ProxyBase
    {
        private readonly IViewProfilesSettingsProvider viewProfilesSettingsProvider;
        private ViewProfilesSettings viewProfilesSettings;

        public event EventHandler<ViewProfileResponseEventArgs> ViewProfileResponseReceived;

        public event EventHandler<ViewProfilesSettingsEventArgs> ViewProfilesSettingsReceived;

        public ViewProfileProxy(Agent agent, IViewProfilesSettingsProvider viewProfilesSettingsProvider) : base(agent)
        {
            this.viewProfilesSettingsProvider = viewProfilesSettingsProvider;

            viewProfilesSettingsProvider.ViewProfilesSettingsChanged += HandleViewProfilesSettingsChanged;

            RegisterMessageHandler(PowerMessageId.ViewProfileResponse, HandleViewProfileResponse);
            // Settings that exist before construction are handled right away; no subscriber can be
            // attached yet while the constructor runs, so in effect this fills the cache that the
            // ViewProfilesSettings property returns.
            if (viewProfilesSettingsProvider.ViewProfilesSettings != null)
                HandleViewProfilesSettings(viewProfilesSettingsProvider.ViewProfilesSettings);
        }

        private void HandleViewProfilesSettingsChanged(object sender, EventArgs args)
        {
            HandleViewProfilesSettings(viewProfilesSettingsProvider.ViewProfilesSettings);
        }

        ~ViewProfileProxy()
        {
            viewProfilesSettingsProvider.ViewProfilesSettingsChanged -= HandleViewProfilesSettingsChanged;
            Dispose();
        }

        private void HandleViewProfileResponse(object sender, PowerMessage message)
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                // A message of another type makes the cast throw; that and any exception from
                // subscribers is logged here rather than thrown to the caller.
                var response = (ViewProfileResponse) message;
                InvokeViewProfileResponseReceived(new ViewProfileResponseEventArgs(response));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleViewProfilesSettings(ViewProfilesSettings settings)
        {
            viewProfilesSettings = settings;
            InvokeViewProfilesSettingsReceived(new ViewProfilesSettingsEventArgs(settings));
        }

        public void InvokeViewProfileResponseReceived(ViewProfileResponseEventArgs args)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list even if subscribers change in between.
            var viewProfileResponseReceived = ViewProfileResponseReceived;
            if (viewProfileResponseReceived != null)
                viewProfileResponseReceived(this, args);
            else
            {
                // Responses arriving with no subscriber are dropped, with a warning logged.
                Logger.Warn("No EventHandler for ViewProfileResponseReceived registered");
            }
        }

        public void InvokeViewProfilesSettingsReceived(ViewProfilesSettingsEventArgs args)
        {
            // Unlike responses, settings with no subscriber are dropped silently; the latest value
            // still stays in the cache.
            var viewProfilesSettingsReceived = ViewProfilesSettingsReceived;
            if (viewProfilesSettingsReceived != null)
                viewProfilesSettingsReceived(this, args);
        }

        public void InquireViewProfile(IList<ProfileInfo> profileInfos)
        {
            Logger.Trace("ViewProfileProxy InquireViewProfile Agent={0} (Id={1})", AgentName, AgentId);
            // Only sends the request and returns nothing; any ViewProfileResponse message reaches
            // subscribers through HandleViewProfileResponse.
            Send(new ViewProfileRequest(GetAgentId, profileInfos));
        }

        public void UpdateViewProfiles(IEnumerable<string> deletedProfilesNames, IEnumerable<ViewProfile> updateProfiles, string defaultProfileName, AsyncCallback handleUpdateViewProfilesHandshaked)
        {
            Logger.Trace("ViewProfileProxy UpdateViewProfiles Agent={0} (Id={1})", AgentName, AgentId);
            // Deletions, updated profiles and the default profile name travel in one message; the
            // callback is handed to that message rather than invoked here.
            Send(new ViewProfilesUpdate(GetAgentId, deletedProfilesNames, updateProfiles, defaultProfileName, handleUpdateViewProfilesHandshaked));

        }

        public string UserName
        {
            get
            {
                return AgentName;
            }
        }

        public ViewProfilesSettings ViewProfilesSettings
        {
            get
            {
                return viewProfilesSettings;
            }
        }

        public override string ToString()
        {
            return string.Format("ViewProfileProxy Agent={0} (Id={1})", AgentName, AgentId);
        }
    }
}
