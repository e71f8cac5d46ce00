using AgentClient.App.Controls;

namespace AgentClient.App
{
    /// <summary>
    /// Chooses the browser engine behind AgentWebBrowser. IsChatWindow only affects the Chromium
    /// adapter.
    /// </summary>
    class WebBrowserFactory
    {
        #region public properties
        public bool UseChrome { get; set; } = false;
        public bool IsChatWindow { get; set; } = false;
        #endregion public properties

        /// <summary>
        /// Creates different Browser instances based on the given settings.
        /// If UseChrome is false, a Microsoft Browser will be returned. Otherwise it will be Chromium.
        /// </summary>
        public AgentWebBrowser GetWebBrowser()
        {
            AgentWebBrowser browser = null;
            IAgentWebBrowser abWebBrowser = null;

            // create an adapter based on the given browser
            if ( UseChrome )
            {
                abWebBrowser = new ChromiumToAbAdapter( IsChatWindow );
            }
            else
            {
                abWebBrowser = new WebbrowserToAbAdapter();
            }

            browser = new AgentWebBrowser( abWebBrowser );

            return browser;
        }
    }
}
