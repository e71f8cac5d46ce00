/*
 * Keeps the latest customer, agent and campaign configurations delivered through DialerConfigProxy
 * and raises change events when they arrive. The constructor subscribes to the proxy's three
 * events, and each handler replaces the cached value before notifying listeners. The Check methods
 * compare cached timestamps with required ones and ask the proxy for new data when the cache is
 * missing or older. The public properties return fallbacks until data has arrived. Campaign
 * configurations take quick-dial numbers from the customer configuration, so that configuration
 * has to arrive first.
 */
namespace AgentClient.Core.Dialer.ConfigData
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using BindingListView;
    using Common;
    using CrossCutting.Logger;
    using CustomEventArgs;
    using Enums;
    using ScreenRecording;
    using Supervisor;
    using ToGo;
    using ViewProfiles;

    public class ConfigController : ControllerBase, IViewProfilesSettingsProvider
    {
        #region Implementation

        private readonly DialerConfigProxy proxy;
        private CustomerConfigData customerConfig;
        private AgentConfig agentConfig;

        /// <summary>
        /// Cached campaign configurations keyed by campaign id; a newer reply for the same id
        /// overwrites the older entry.
        /// </summary>
        [ExtendFieldLog]
        private readonly Dictionary<int, CampaignConfig> campaignConfigs;

        [ExtendFieldLog]
        private readonly BindingListEx<BreakReason> breakReasons;

        private Service currentService;

        public event EventHandler ViewProfilesSettingsChanged;
        public event EventHandler Changed;
        public event EventHandler CustomerConfigurationChanged;
        public event EventHandler CurrentSessionChanged;
        public event EventHandler<CampaignConfigEventArgs> CampaignConfigurationChanged;

        internal ConfigController(DialerConfigProxy proxy)
        {
            this.proxy = proxy;
            campaignConfigs = new Dictionary<int, CampaignConfig>();
            breakReasons = new BindingListEx<BreakReason>();

            proxy.CustomerConfigurationReceived += HandleProxyCustomerConfigurationReceived;
            proxy.CampaignConfigurationsReceived += HandleProxyCampaignConfigurationsReceived;
            proxy.AgentConfigurationsReceived += HandleProxyAgentConfigurationsReceived;

            // Set through the property so the same change check applies; at construction no
            // handlers are attached yet, so no event is observed.
            CurrentService = Service.OM;
        }

        ~ConfigController()
        {
            if (proxy == null) return;
            proxy.CustomerConfigurationReceived -= HandleProxyCustomerConfigurationReceived;
            proxy.CampaignConfigurationsReceived -= HandleProxyCampaignConfigurationsReceived;
            proxy.AgentConfigurationsReceived -= HandleProxyAgentConfigurationsReceived;
        }

        /// <summary>
        /// Replaces the agent configuration wholesale, then raises ViewProfilesSettingsChanged
        /// before the general Changed event; a failure is logged rather than passed back to the
        /// proxy.
        /// </summary>
        private void HandleProxyAgentConfigurationsReceived(object sender, AgentConfigurationEventArgs args)
        {
            try
            {
                agentConfig = args.AgentConfig;
                InvokeEventHandler(ViewProfilesSettingsChanged, EventArgs.Empty);
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Returns a config only when the cached one is at least as new as both timestamps carried
        /// by the call; otherwise returns null, and CheckCampaignConfigData has already requested a
        /// refresh.
        /// </summary>
        internal CampaignConfig GetCampaignConfig(NewCall newCall)
        {
            if (!CheckCampaignConfigData(newCall.CampaignId, newCall.TimeStampCampaign, newCall.TimeStampImport)) return null;
            CampaignConfig campaignConfig;
            campaignConfigs.TryGetValue(newCall.CampaignId, out campaignConfig);
            return campaignConfig;
        }

        /// <summary>
        /// Returns whatever is cached, however old; only a missing entry triggers a request, and in
        /// that case null is returned.
        /// </summary>
        public CampaignConfig GetCampaignConfig(int campaignId)
        {
            CampaignConfig campaignConfig;
            if (!campaignConfigs.TryGetValue(campaignId, out campaignConfig)) proxy.InquiryCampaignConfigData(campaignId);
            return campaignConfig;
        }

        /// <summary>
        /// Returns true only when both cached timestamps meet the required ones. For example,
        /// cached campaign time 10:00 against required 10:05 requests new data and returns false.
        /// Every false result issues an inquiry, and the proxy drops duplicates that are still
        /// pending.
        /// </summary>
        internal bool CheckCampaignConfigData(int campaignId, DateTime requiredCampaignTimeStamp, DateTime requiredImportTimeStamp)
        {
            CampaignConfig campaignConfig;
            if (campaignConfigs.TryGetValue(campaignId, out campaignConfig))
            {
                if (campaignConfig.CampaignTimeStamp < requiredCampaignTimeStamp)
                {
                    Logger.Trace("ConfigController.CheckCampaignConfigData Campaign with id={0} fouled ({1} debit campaign actuality {2}) --> Inquiry", campaignId, campaignConfig.CampaignTimeStamp, requiredCampaignTimeStamp);
                    proxy.InquiryCampaignConfigData(campaignId);
                    return false;
                }
                // Equal timestamps count as current.
                if (campaignConfig.ImportTimeStamp >= requiredImportTimeStamp) return true;
                Logger.Trace("ConfigController.CheckCampaignConfigData Campaign with id={0} fouled ({1} debit import actuality {2}) --> Inquiry", campaignId, campaignConfig.ImportTimeStamp, requiredImportTimeStamp);
                proxy.InquiryCampaignConfigData(campaignId);
                return false;
            }
            Logger.Trace("ConfigController.CheckCampaignConfigData Campaign with id={0} not available --> Inquiry", campaignId);
            proxy.InquiryCampaignConfigData(campaignId);
            return false;
        }

        /// <summary>
        /// Each campaign is handled in its own try, so one failure is logged and the remaining
        /// campaigns are still stored and announced.
        /// </summary>
        private void HandleProxyCampaignConfigurationsReceived(object sender, CampaignConfigsEventArgs args)
        {
            foreach (var campaignConfig in args.CampaignConfigurations)
            {
                try
                {
                    Logger.Trace("ConfigController.HandleProxy_CampaignConfigurationsReceived CampaignId={0}", campaignConfig.Id);
                    
                    // Reads customerConfig, so it needs the customer configuration to have been
                    // received; without it this campaign fails and is only logged.
                    campaignConfig.ExtractQuickDials(customerConfig.QuickDialNumbers);
                    
                    campaignConfigs[campaignConfig.Id] = campaignConfig;

                    if (CampaignConfigurationChanged != null) CampaignConfigurationChanged(this, new CampaignConfigEventArgs(campaignConfig));
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
        }

        /// <summary>
        /// The order matters: customerConfig must be assigned before the break reasons are rebuilt
        /// and before ClearSwapDirectory reads its directory and cache days.
        /// </summary>
        private void HandleProxyCustomerConfigurationReceived(object sender, CustomerConfigEventArgs args)
        {
            try
            {
                customerConfig = args.DialerConfig;
                // The new reasons go into the same readonly list instance that BreakReasons hands
                // out, replaced through ChangeList.
                breakReasons.ChangeList(customerConfig.BreakConfiguration.BreakReasons.CreateList());

                ClearSwapDirectory();

                if (CustomerConfigurationChanged != null) CustomerConfigurationChanged(this, EventArgs.Empty);
                if (Changed != null) Changed(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        internal void CheckDialerConfigData(DateTime lastUpdate)
        {
            CheckCustomerConfigData(lastUpdate);
            CheckAgentConfigData(lastUpdate);
        }

        /// <summary>
        /// Requests data when nothing is cached or lastUpdate is strictly later than the cached
        /// Topicality.
        /// </summary>
        internal void CheckCustomerConfigData(DateTime lastUpdate)
        {
            if (customerConfig == null
                || lastUpdate > customerConfig.Topicality)
                proxy.InquiryCustomerConfigData();
        }

        private void CheckAgentConfigData(DateTime lastUpdate)
        {
            if (agentConfig == null
                || lastUpdate > agentConfig.Topicality)
                proxy.InquiryAgentConfigData();
        }

        #endregion

        #region Public

        /// <summary>
        /// Before any customer configuration arrives, these getters fall back to
        /// CustomerConfigData.Default, a new BreakConfiguration on each call, and visible campaign
        /// names.
        /// </summary>
        public CustomerConfigData CustomerConfig
        {
            get { return customerConfig ?? CustomerConfigData.Default; }
        }

        public BreakConfiguration BreakConfiguration
        {
            get { return customerConfig != null ? customerConfig.BreakConfiguration : new BreakConfiguration(); }
        }

        public bool CampaignNamesVisible
        {
            get { return customerConfig == null || customerConfig.CampaignNamesVisible; }
        }


        internal SupervisorMonitoringSetting SupervisorMonitoringSetting
        {
            get { return ScreenRecordingSettings.SupervisorMonitoringSetting; }
        }

        internal ScreenRecordingSettings ScreenRecordingSettings
        {
            get { return customerConfig != null ? customerConfig.ScreenRecordingSettings : ScreenRecordingSettings.Empty; }
        }

        public IEnumerable<BreakReason> BreakReasons
        {
            get { return breakReasons; }
        }

        internal bool IsCustomerConfigAvailable
        {
            get { return customerConfig != null; }
        }

        public ViewProfilesSettings ViewProfilesSettings
        {
            // Returns null rather than a default when no agent configuration has arrived.
            get { return IsAgentConfigAvailable ? agentConfig.ViewProfilesSettings : null; }
        }

        public Service CurrentService
        {
            get { return currentService; }
            // Raises CurrentSessionChanged only when the value actually changes, so assigning the
            // same service again is silent.
            internal set
            {
                if (value == currentService) return;

                currentService = value;

                if (CurrentSessionChanged != null)
                    CurrentSessionChanged(this, EventArgs.Empty);
            }
        }

        internal bool IsAgentConfigAvailable
        {
            get { return agentConfig != null; }
        }

        public AgentConfig AgentConfig
        {
            get { return agentConfig; }
        }

        /// <summary>
        /// Falls back to 0 when no customer configuration has been received.
        /// </summary>
        internal int ErrorDuration
        {
            get
            {
                return customerConfig != null ? customerConfig.ErrorDuration : 0;
            }
        }

        /// <summary>
        /// Falls back to false when no agent configuration has been received.
        /// </summary>
        internal bool PersonalAppointmentsOnly
        {
            get
            {
                return agentConfig != null && agentConfig.PersonalAppointmentsAllowed;
            }
        }

        /// <summary>
        /// Requests customer and agent data unconditionally; campaign configurations are not
        /// refreshed here.
        /// </summary>
        public void Refresh()
        {
            proxy.InquiryCustomerConfigData();
            proxy.InquiryAgentConfigData();
        }

        /// <summary>
        /// Returns early when no directory is configured or it does not exist.
        /// </summary>
        private void ClearSwapDirectory()
        {
            try
            {
                if (string.IsNullOrEmpty(customerConfig.DefaultSwapFileDirectory)) return;
                var directoryInfo = new DirectoryInfo(customerConfig.DefaultSwapFileDirectory);
                if (!directoryInfo.Exists) return;

                foreach (FileInfo fileInfo in directoryInfo.GetFiles())
                {
                    // A file is deleted only when its last access is strictly more than
                    // AttachmentCacheDays ago: with 7 days, a file accessed 8.5 days ago goes and
                    // one accessed exactly 7.0 days ago stays. An IO error ends the loop and is
                    // logged, leaving later files in place.
                    if ((DateTime.Now - fileInfo.LastAccessTime).TotalDays > customerConfig.AttachmentCacheDays)
                        fileInfo.Delete();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion
    }
}
