namespace AgentClient.Tests.Calls
{
    using System.IO;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Tests.App;
    using Xunit;

    /// <summary>
    /// The calls count an agent's client tells the ACD (AcdTransitTapiCallsCount), here from the Lync integration of alice,
    /// who has no line of her own (calls.txt gives her the TAPI-controller line).
    /// </summary>
    [Collection(nameof(CallsTests))]
    public class TapiCallsCountTests
    {
        [Fact]
        public void AgentBusyOnLyncIsOfferedNoCallAndLyncFreeLeavesHerRingingCallAlone()
        {
            var lync = Path.Combine(Path.GetDirectoryName(typeof(StandInSession).Assembly.Location), "lync.txt");
            var data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var before = File.ReadAllText(lync);
            try
            {
                using (var standIn = new StandInSession())
                {
                    foreach (var file in Directory.GetFiles(standIn.Server.DataFolder, "*.txt"))
                        File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
                    File.AppendAllText(Path.Combine(data, "calls.txt"), "flag ClientUseLyncIntegration 1\n");
                    standIn.Server.DataFolder = data;
                    var log = standIn.CaptureConsole();
                    var session = (AcdSession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                    StandInSession.PumpUntil(() => session.ReadyForService && log.ToString().Contains("<- AcdTransitTapiCallsCount 101|0"), "Lync availability not reported");
                    var controller = session.StateController;
                    controller.LoginAcd(false);
                    CallsTests.State(controller, ExtendedStateValues.Pause);
                    StandInSession.PumpUntil(() => controller.AbleToSetReady, "Bereit not offered");
                    controller.SetReady(false);
                    CallsTests.State(controller, ExtendedStateValues.Free);

                    File.WriteAllText(lync, "availability Busy\n");
                    CallsTests.State(controller, ExtendedStateValues.ExternBusy);
                    Assert.Equal("alice is not free but ExternBusy", standIn.Command("call alice 030333"));
                    // Set ready while busy on Lync, she stays busy.
                    StandInSession.PumpUntil(() => controller.AbleToSetReady, "Bereit not offered");
                    var ready = log.ToString().Length;
                    controller.SetReady(false);
                    StandInSession.PumpUntil(() => log.ToString().Substring(ready).Contains("<- AcdReady 101|"), "Bereit not sent");
                    Assert.Equal("alice is not free but ExternBusy", standIn.Command("call alice 030333"));
                    File.WriteAllText(lync, "availability Free\n");
                    StandInSession.PumpUntil(() => standIn.Command("call alice 030333") == "call offered to alice", "no call offered once Lync is free");
                    CallsTests.State(controller, ExtendedStateValues.Alerting);
                    var offered = log.ToString().Length;
                    File.WriteAllText(lync, "availability Busy\n");
                    StandInSession.PumpUntil(() => log.ToString().Substring(offered).Contains("<- AcdTransitTapiCallsCount 101|1"), "busy Lync user not reported");
                    File.WriteAllText(lync, "availability Free\n");
                    StandInSession.PumpUntil(() => log.ToString().Substring(offered).Contains("<- AcdTransitTapiCallsCount 101|0"), "available Lync user not reported");
                    // The ringing call was not on her line: it still rings, and she answers it.
                    StandInSession.PumpUntil(() => controller.AbleToAnswerCall, "the call cannot be answered");
                    controller.AnswerCall();
                    CallsTests.State(controller, ExtendedStateValues.Connected);
                }
            }
            finally
            {
                File.WriteAllText(lync, before);
                Directory.Delete(data, true);
            }
        }
    }
}
