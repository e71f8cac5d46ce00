namespace AgentClient.Tests.App.Supervisor
{
    using System;
    using System.Linq;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using Xunit;

    /// <summary>The group monitor of alice's session (as the main window unpauses it) with calls waiting in a group's queue.</summary>
    [Collection(nameof(FormLoginTests))]
    public class GroupMonitorQueueTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();

        public void Dispose()
        {
            this.standIn.Dispose();
        }

        [Fact]
        public void CallsWaitingInTheQueueAreCounted()
        {
            var session = (AcdSession)this.standIn.OpenSession(this.standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => session.ReadyForService, "session not ready");
            var monitor = session.GroupMonitorController;
            var received = 0;
            monitor.DataReceived += (sender, args) => received++;
            monitor.Paused = false;
            StandInSession.PumpUntil(() => received > 0, "no group monitor data");

            this.standIn.Command("queue Hotline 0407777");
            this.standIn.Command("queue Hotline 0408888");
            // The dock bar's "Wartefeld" count, and the Hotline row's Kontakte zurzeit.
            StandInSession.PumpUntil(() => monitor.GetCallsWaitingInAvailableGroups() == 2, "queued calls not counted");
            Assert.Equal("2", monitor.Items.Single(i => i.GroupName == "Hotline").DisplayCurrentContactsCount);
        }
    }
}
