namespace AgentClient.Tests.App.Controls
{
    using System;
    using System.Collections.Generic;
    using AgentClient.App;
    using AgentClient.App.Controls;
    using Xunit;

    /// <summary>The browser the web browser panel shows, as the factory builds it around the Chromium adapter.</summary>
    public class AgentWebBrowserTests
    {
        [Fact]
        public void NavigatingTellsTheWrappersSubscribers()
        {
            using (var browser = new AgentWebBrowser(new ChromiumToAbAdapter(false)))
            {
                var raised = new List<string>();
                browser.Navigated += (sender, args) => raised.Add("navigated " + args.Url);
                browser.DocumentCompleted += (sender, args) => raised.Add("completed " + args.Url);

                browser.Navigate(new Uri("http://kunden.example/suche"));

                Assert.Equal(new[] { "navigated http://kunden.example/suche", "completed http://kunden.example/suche" }, raised);
            }
        }
    }
}
