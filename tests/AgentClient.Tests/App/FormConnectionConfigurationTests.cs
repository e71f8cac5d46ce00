namespace AgentClient.Tests.App
{
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Enums;
    using AgentClient.CrossCutting.Helper;
    using Xunit;

    /// <summary>
    /// Konfigurieren on the login dialog opens the connection configuration, and the configuration
    /// string typed there is handed on as the new server list.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class FormConnectionConfigurationTests
    {
        [Fact]
        public void ConfigureOpensTheDialogAndHandsOnTheTypedConfiguration()
        {
            // No server is reachable on port 1, so the login dialog stays unconnected.
            var configuration = new AgentServerConfiguration("0;1;0|Old;1;127.0.0.1;1;127.0.0.1;1;;0;0;0;1;0;;;0;");
            var info = new AgentClientApplicationInfo("Test", new System.Version(1, 0), false, SystemType.Desktop, StartUpInfo.CreateEmpty());
            AgentServerConfigurationEventArgs changed = null;
            string shownText = null;
            // The stand-in's thread context: the login dialog's agent hands its events to this thread, not to
            // another thread's window that no one pumps.
            using (new StandInSession())
            using (var login = new FormLogin(configuration, info, LicenseType.Normal))
            using (var timer = new Timer { Interval = 50 })
            {
                login.ServerConfigurationChanged += (sender, args) => changed = args;
                login.Show();
                timer.Tick += (sender, args) =>
                {
                    var dialog = Application.OpenForms.OfType<FormConnectionConfiguration>().FirstOrDefault();
                    if (dialog == null || !dialog.Visible)
                        return;
                    timer.Stop();
                    shownText = dialog.Controls.Find("labelControlInfo", true)[0].Text;
                    // The provider hands the configuration out in Base64.
                    dialog.Controls.Find("memoEditConfiguration", true)[0].Text = StringHelper.EncodeBase64("0;1;0|New;1;127.0.0.1;7100;127.0.0.1;7100;;0;0;0;1;0;;;0;");
                    ((Button)dialog.Controls.Find("simpleButtonOk", true)[0]).PerformClick();
                };
                timer.Start();
                ((Button)login.Controls.Find("simpleButtonConfigure", true)[0]).PerformClick();
                login.Close();
            }

            Assert.StartsWith("Geben Sie eine gültige Konfigurationszeichenfolge ein:", shownText);
            Assert.NotNull(changed);
            Assert.Equal("New", changed.Configuration.ClientInitDataList.Single().CustomerName);
        }
    }
}
