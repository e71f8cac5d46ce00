namespace AgentClient.Tests.Core.Lync
{
    using System.IO;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Tests.App;
    using Xunit;

    /// <summary>The Lync integration of a customer that uses it, with the Lync stand-in's user signed in.</summary>
    [Collection(nameof(FormLoginTests))]
    public class LyncTests
    {
        [Fact]
        public void BusyLyncUserIsReportedToTheAcdAndAvailableAgain()
        {
            var lync = Path.Combine(Path.GetDirectoryName(typeof(StandInSession).Assembly.Location), "lync.txt");
            var data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var before = File.ReadAllText(lync);
            using (var standIn = new StandInSession())
            {
                // The stand-in's data with the customer's flag for the Lync integration.
                foreach (var file in Directory.GetFiles(standIn.Server.DataFolder, "*.txt"))
                    File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
                File.AppendAllText(Path.Combine(data, "calls.txt"), "flag ClientUseLyncIntegration 1\n");
                standIn.Server.DataFolder = data;
                var log = standIn.CaptureConsole();
                var session = (AcdSession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                StandInSession.PumpUntil(() => session.ReadyForService && log.ToString().Contains("<- AcdTransitTapiCallsCount 101|0"), "Lync availability not reported");
                try
                {
                    File.WriteAllText(lync, "availability Busy\n");
                    StandInSession.PumpUntil(() => session.StateController.LyncBusy && log.ToString().Contains("<- AcdTransitTapiCallsCount 101|1"), "busy Lync user not reported");
                }
                finally
                {
                    File.WriteAllText(lync, before);
                }

                StandInSession.PumpUntil(() => !session.StateController.LyncBusy, "Lync user not available again");
            }

            Directory.Delete(data, true);
        }
    }
}
