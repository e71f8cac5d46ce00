namespace AgentClient.Core.Guideline
{
    using System;
    using System.Collections.Generic;
    using AgentClient.CrossCutting.Logger;

    /// <summary>
    /// Raised with the Guideline that was just received.
    /// </summary>
    public delegate void GuidelineEventHandler(object sender, GuidelineEventArgs args);

    /// <summary>
    /// Controller of PowerGuidelines
    /// </summary>
    public class GuidelineController : ControllerBase, IGuidelineController
    {
        /// <summary>
        /// Proxy to server
        /// </summary>
        private readonly GuidelineProxy proxy;

        /// <summary>
        /// GuidelineConfiguration downloaded from AcdServer
        /// </summary>
        private GuidelineConfiguration guidelineConfiguration;

        /// <summary>
        /// List of downloaded Guidelines 
        /// </summary>
        private readonly Dictionary<int, Guideline> guidelines;

        private bool isDisposed;

        /// <summary>
        /// Invoked when Guideline was loaded
        /// </summary>
        public event GuidelineEventHandler GuidelineUpdated;

        /// <summary>
        /// Update the list of availble guidelines
        /// </summary>
        public event GuidelineConfigurationHandler GuidelineConfigurationChanged
        {
            // Subscriptions go straight to the proxy, so this controller's own handler and outside
            // ones are all called by the proxy.
            add { proxy.GuidelineConfigurationChanged += value; }
            remove { proxy.GuidelineConfigurationChanged -= value; }
        }

        /// <summary>
        /// Guideline Saved.
        /// </summary>
        public event EventHandler GuidelineSaved;

        /// <summary>
        /// Construct instance
        /// </summary>
        /// <param name="proxy"></param>
        internal GuidelineController(GuidelineProxy proxy)
        {            
            this.proxy = proxy;            
            
            this.guidelines = new Dictionary<int, Guideline>();
            
            // The setter also runs CheckGuidelines; the dictionary is still empty at that point,
            // so nothing gets reloaded.
            this.GuidelineConfiguration = proxy.GuidelineConfiguration;            
            
            // Register event handlers
            proxy.GuidelineConfigurationChanged += HandleGuidelineConfigurationChanged;
            proxy.GuidelineResponseReceived += HandleGuidelineResponseReceived;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~GuidelineController()
        {
            // Runs on the finalizer thread; it only unsubscribes from the proxy.
            Dispose();
        }

        /// <summary>
        /// A Guideline was received
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void HandleGuidelineResponseReceived(object sender, GuidelineResponseEventArgs args)
        {
            try
            {
                GuidelineResponse response = args.GuidelineResponse;
                Logger.Trace("GuidelineController Guideline '{0}' (Id={1}) received", response.GuidelineName,
                             response.GuidelineId);
                Guideline guideLine = response.GuideLine;
                // A later response for the same id replaces the stored Guideline.
                guidelines[response.GuidelineId] = guideLine;
                // Subscribers are notified through InvokeAsyncEventHandler rather than in this
                // call.
                InvokeAsyncEventHandler(GuidelineUpdated, new GuidelineEventArgs(guideLine));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// The available guidelines were updated on the AcdServer
        /// </summary>        
        /// <param name="sender"></param>
        /// <param name="args"></param>        
        private void HandleGuidelineConfigurationChanged(object sender, GuidelineConfigurationChangedArgs args)
        {
            try
            {
                GuidelineConfiguration = args.GuidelineConfiguration;

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Check all Guidelines
        /// </summary>
        private void CheckGuidelines()
        {
            try
            {
                // With no configuration, stored guidelines are neither checked nor reloaded.
                if (guidelineConfiguration == null) return;
                Logger.Trace("GuidelineController.CheckGuidelines");
                foreach (var guideline in guidelines)
                {
                    // Only guidelines already downloaded are checked; an outdated one is requested
                    // again and replaced when the reply comes.
                    if (!CheckGuidlineTopicality(guideline.Value.GuidelineId))
                        ReloadGuideline(guideline.Value.GuidelineId);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Determine if all pages of the Guideline are at the latest version
        /// </summary>
        /// <param name="guidelineId"></param>
        /// <returns></returns>
        private bool CheckGuidlineTopicality(int guidelineId)
        {

            try
            {
                // An id the configuration cannot resolve throws and counts as out of date, which
                // causes a reload.
                return CheckGuidlineTopicality(guidelineConfiguration.GetGuidelineInfo(guidelineId));

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Determine if all pages of the Guideline are at the latest version
        /// </summary>
        /// <param name="guidelineInfo"></param>
        /// <returns></returns>
        private bool CheckGuidlineTopicality(IGuidelineInfo guidelineInfo)
        {
            Guideline guideline;
            if (guidelines.TryGetValue(guidelineInfo.GuidelineId, out guideline))
                return guideline.Topicality >= guidelineInfo.Topicality;

            return false;
        }

        /// <summary>
        /// Returns the Guideline for the specified guidelineId. If the Guideline does not exist
        /// or is older than configured the Guideline will be requested.
        /// </summary>
        /// <param name="guidelineId"></param>
        /// <returns></returns>
        public Guideline GetGuideline(int guidelineId)
        {
            Guideline guideline;
            if (guidelines.TryGetValue(guidelineId, out guideline))
            {
                // A stale or missing guideline is requested, but the cached one or null is
                // returned at once; the new one comes later through GuidelineUpdated.
                if (!CheckGuidlineTopicality(guidelineId))
                    ReloadGuideline(guidelineId);
            }
            else
                ReloadGuideline(guidelineId);

            return guideline;
        }

        /// <summary>
        /// The configured GuidelineConfiguration
        /// </summary>
        internal GuidelineConfiguration GuidelineConfiguration
        {
            get
            {
                return guidelineConfiguration;
            }
            set
            {
                guidelineConfiguration = value;
                // Every new configuration makes stored guidelines be checked against the versions
                // it holds.
                CheckGuidelines();
            }
        }

        /// <summary>
        /// The available Guidelines
        /// </summary>
        public IEnumerable<GuidelineInfo> GuidelineInfos
        {
            // Throws NullReferenceException while no configuration is set.
            get { return guidelineConfiguration.GuidelineInfos; }
        }

        /// <summary>
        /// Display Guideline in compact view
        /// </summary>
        public bool PreviewFeatured
        {
            get { return guidelineConfiguration.PreviewFeatured; }
        }

        public bool GuidelineSaveNotBeforeComplete
        {
            get { return proxy != null && proxy.GuidelineSaveNotBeforeComplete; }
        }

        public void UpdateGuidelineResult(IGuidedCall call, GuidelineResult guidelineResult)
        {
            // The result is sent before the call is marked as saved and GuidelineSaved fires.
            proxy.UpdateGuidelineResult(call, guidelineResult);
            call.GuidelineSaved = true;

            if (GuidelineSaved != null)
                GuidelineSaved(this, EventArgs.Empty);
        }

        /// <summary>
        /// Release unmanaged resources
        /// </summary>
        public void Dispose()
        {
            // Dispose only unsubscribes from the proxy and then marks the instance so a second
            // call does nothing.
            if (isDisposed) return;
            if (proxy != null)
            {
                proxy.GuidelineConfigurationChanged -= HandleGuidelineConfigurationChanged;
                proxy.GuidelineResponseReceived -= HandleGuidelineResponseReceived;
            }
            isDisposed = true;
        }

        public void ReloadGuideline(int guidelineId)
        {
            // Id 0 is never requested.
            if (guidelineId != 0)
                proxy.InquireGuideline(guidelineId);
            else
                Logger.Warn("ReloadGuideline blocked, guidelineId=0");
        }
    }
}
