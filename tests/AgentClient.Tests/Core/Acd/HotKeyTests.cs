namespace AgentClient.Tests.Core.Acd
{
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Tests.App;
    using Xunit;

    /// <summary>The customer's hot keys (calls.txt hotkey lines) as the main window's key controller takes them.</summary>
    [Collection(nameof(FormLoginTests))]
    public class HotKeyTests
    {
        [Fact]
        public void HotKeysOfTheCustomerAreListedAndSetTheAgentReady()
        {
            using (var login = new StandInSession("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal))
            {
                var session = (AgentClient.Core.Session.AcdSession)login.Session;
                session.StateController.LoginAcd(false);
                StandInSession.PumpUntil(() => session.StateController.GetCurrentState().Value == ExtendedStateValues.Pause, "not logged in to the ACD");
                var shortCuts = session.ConfigController.ShortCuts.ToList();
                Assert.Contains(shortCuts, s => s.Key == Keys.F9 && s.KeyModifiers == Keys.Control && s.Function == ShortCutFunction.AcdReady && !s.HotKey);
                Assert.Contains(shortCuts, s => s.Key == Keys.F11 && s.KeyModifiers == (Keys.Control | Keys.Shift) && s.AdditionalFeatureId == 1 && s.HotKey);

                var keys = new AcdKeyPressedController(session.ConfigController, session.StateController);
                keys.HandleKeyEvent(null, new KeyEventArgs(Keys.F9 | Keys.Control));
                StandInSession.PumpUntil(() => session.StateController.GetCurrentState().Value == ExtendedStateValues.Free, "Ctrl+F9 did not set ready");
            }
        }
    }
}
