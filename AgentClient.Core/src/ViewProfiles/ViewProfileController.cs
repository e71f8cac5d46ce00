/*
 * Keeps the agent's set of view profiles in step with what the proxy delivers. The constructor
 * subscribes to the proxy's settings and profile-response events, then applies the proxy's current
 * settings at once. Settings that list profile infos trigger a request to the proxy. Settings with
 * no infos, or a response with no agent profiles, lead to a default profile built from a template
 * or the fallback. Received agent profiles are held twice: as received in serverViewProfiles and
 * as clones in currentViewProfiles, which callers read through ViewProfiles and
 * DefaultViewProfile.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.ViewProfiles
{
    public partial class ViewProfileController : ControllerBase, IDisposable
    {
        private readonly ViewProfileProxy proxy;
        private ViewProfilesSettings viewProfilesSettings;
        /// <summary>
        /// Non-agent profiles from responses, keyed by name; CreateDefaultProfile builds its copy
        /// from these.
        /// </summary>
        private readonly Dictionary<string, ViewProfile> viewProfilesTemplates;
        private readonly Dictionary<string, ViewProfile> serverViewProfiles;
        /// <summary>
        /// Profiles exposed to callers, kept in name order by the SortedDictionary; a later profile
        /// with the same name replaces the earlier one.
        /// </summary>
        private readonly SortedDictionary<string, ViewProfile> currentViewProfiles;
        private readonly ViewProfile fallBackProfile;
        private bool initialized;
        public event EventHandler Changed;
        private ViewProfile current;
        internal ViewProfileController(ViewProfileProxy proxy, ViewProfile fallBackProfile)
        {
            this.proxy = proxy;
            this.fallBackProfile = fallBackProfile;
            viewProfilesTemplates = new Dictionary<string, ViewProfile>();
            serverViewProfiles = new Dictionary<string, ViewProfile>();
            currentViewProfiles = new SortedDictionary<string, ViewProfile>();

            proxy.ViewProfileResponseReceived += HandleViewProfileResponseReceived;
            proxy.ViewProfilesSettingsReceived += HandleViewProfilesSettingsReceived;

            // viewProfilesTemplates is still empty here, so settings with no profile infos make
            // CreateDefaultProfile return fallBackProfile.
            SetViewProfilesSettings(proxy.ViewProfilesSettings);
        }
        private void HandleViewProfilesSettingsReceived(object sender, ViewProfilesSettingsEventArgs args)
        {
            // Exceptions are logged and not passed back to whatever raised the proxy event.
            try
            {
                SetViewProfilesSettings(args.ViewProfilesSettings);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void HandleViewProfileResponseReceived(object sender, ViewProfileResponseEventArgs args)
        {
            try
            {
                var viewProfileResponse = args.ViewProfileResponse;
                Logger.Debug("HandleViewProfileResponse returns {0} profiles", viewProfileResponse.ViewProfiles.Count);
                foreach (var viewProfile in viewProfileResponse.ViewProfiles)
                {
                    // Only Agent-type profiles become selectable; every other type is stored as a
                    // template.
                    if(viewProfile.ProfileType == ProfileTypes.Agent)
                    {
                        serverViewProfiles[viewProfile.Name] = viewProfile;
                        // currentViewProfiles gets the Clone() result, while serverViewProfiles
                        // keeps the received object.
                        currentViewProfiles[viewProfile.Name] = viewProfile.Clone();
                    }
                    else
                    {
                        viewProfilesTemplates[viewProfile.Name] = viewProfile;
                    }
                }

                // Runs after this response's templates are stored, so the default can be built
                // from them.
                if(currentViewProfiles.Count == 0)
                {
                    var defaultProfile = CreateDefaultProfile();
                    if(defaultProfile != null)
                        currentViewProfiles[defaultProfile.Name] = defaultProfile;
                }

                // Set even when no default profile could be created.
                initialized = true;
                InvokeChanged();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected void SetViewProfilesSettings(ViewProfilesSettings settings)
        {
            // A null settings object is ignored and the previous settings stay in place.
            if (settings == null) return;
            viewProfilesSettings = settings;

            // With infos, the profiles arrive later through HandleViewProfileResponseReceived,
            // which sets initialized; without them a default is added right away.
            if (viewProfilesSettings.ViewProfileInfos.Count > 0)
                OrderViewProfiles(viewProfilesSettings.ViewProfileInfos);
            else
            {
                Logger.Debug("ViewProfileController.SetViewProfilesSettings: No view profile available -> Create new profile...");
                var defaultProfile = CreateDefaultProfile();
                if (defaultProfile != null)
                {
                    Logger.Debug("ViewProfileController.SetViewProfilesSettings: {0} created -> add to currentViewProfiles", defaultProfile.Name);
                    currentViewProfiles[defaultProfile.Name] = defaultProfile;
                    // initialized is set only when a profile was added, but InvokeChanged is
                    // called either way.
                    initialized = true;
                }
                InvokeChanged();
            }
        }

        private ViewProfile CreateDefaultProfile()
        {
            Logger.Debug("ViewProfileController.AddDefaultProfile");

            ViewProfile viewProfile;
            // Preferred path: clone the template named in settings, retype it as Agent and append
            // the user name, e.g. template "Support" with user "agent1" becomes "Support agent1".
            if (viewProfilesTemplates.TryGetValue(viewProfilesSettings.DefaultCustomerProfileName, out viewProfile))
            {
                viewProfile = viewProfile.Clone();
                viewProfile.ProfileType = ProfileTypes.Agent;
                viewProfile.Name += " " + proxy.UserName;
            }
            else
            {
                // With no templates at all, fallBackProfile is returned as is, without renaming.
                if (viewProfilesTemplates.Count <= 0) return fallBackProfile;
                // Otherwise the first Customer profile from GetViewProfiles is used, else
                // whichever template the dictionary enumerates first.
                var viewProfileFromTemplate = GetViewProfiles(ProfileTypes.Customer);
                ViewProfile templateProfile = null;
                if (viewProfileFromTemplate.Count > 0)
                    templateProfile = viewProfileFromTemplate[0];
                else
                {
                    foreach (var t in viewProfilesTemplates.Values)
                    {
                        templateProfile = t;
                        break;
                    }
                }
                if (templateProfile == null) return fallBackProfile;
                viewProfile = templateProfile.Clone();
                viewProfile.ProfileType = ProfileTypes.Agent;
                viewProfile.Name += " " + proxy.UserName;
            }
            return viewProfile;
        }

        private void OrderViewProfiles(IEnumerable<ProfileInfo> profileInfos)
        {
            // An empty sequence sends no inquiry to the proxy.
            var profList = new List<ProfileInfo>(profileInfos);
            if (profList.Count > 0)
                proxy.InquireViewProfile(profList);
        }

        public bool Initialized
        {
            get
            {
                return initialized;
            }
        }

        public IEnumerable<ViewProfile> ViewProfiles
        {
            get
            {
                // Returns a new list, so a caller's list is unaffected by later changes to
                // currentViewProfiles.
                return new List<ViewProfile>(currentViewProfiles.Values);
            }
        }

        public ViewProfile DefaultViewProfile
        {
            get
            {
                ViewProfile defaultViewProfile;
                // Prefers the profile named by CurrentAgentProfileName; otherwise the first in
                // name order, or null when there are none.
                if(currentViewProfiles.TryGetValue(viewProfilesSettings.CurrentAgentProfileName, out defaultViewProfile))
                    return defaultViewProfile;

                foreach (var t in currentViewProfiles.Values)
                    return t;
                return null;
            }
        }
    }
}
