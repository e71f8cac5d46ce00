namespace AgentClient.Tests.App
{
    using System;
    using System.Windows.Forms;
    using AgentClient.App.Forms;
    using AgentClient.Core.Enums;
    using Xunit;

    /// <summary>
    /// The login dialog logs in at the agent server stand-in on 127.0.0.1 with the agents it ships
    /// with (agents.txt), the way an agent does: fill in the fields and press Login. Mono's forms
    /// share one message queue, so these run alone, after the tests that run side by side.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    [CollectionDefinition(nameof(FormLoginTests), DisableParallelization = true)]
    public class FormLoginTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();
        private readonly FormLogin form;

        public FormLoginTests()
        {
            this.form = this.standIn.ShowLogin(LicenseType.Normal);
        }

        public void Dispose()
        {
            this.form.Close();
            this.standIn.Dispose();
        }

        private Control Field(string name) => this.form.Controls[name];

        [Fact]
        public void KnownAgentIsHandedOnAndItsSessionGetsReady()
        {
            var loggedIn = this.standIn.LogIn(this.form, "alice", "alice1");

            Assert.Equal(101, loggedIn.GetAgentId());
            // AgentClientContext opens the main window once the agent's session is ready for service.
            var session = this.standIn.OpenSession(loggedIn, LicenseType.Normal);
            StandInSession.PumpUntil(() => session.ReadyForService, "session not ready");
        }

        [Fact]
        public void WrongPasswordShowsTheClientsMessage()
        {
            Assert.Null(this.standIn.LogIn(this.form, "alice", "wrong"));

            Assert.Equal("Die von Ihnen eingegebenen Anmeldedaten sind ungültig", this.Field("labelControlMessage").Text);
        }
    }
}
