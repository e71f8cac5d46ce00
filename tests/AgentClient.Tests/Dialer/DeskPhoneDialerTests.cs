namespace AgentClient.Tests.Dialer
{
    using System;
    using System.IO;
    using System.Linq;
    using AgentClient.Core.Dialer.ToGo;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Core.Snom;
    using AgentClient.Core.TapiCore;
    using AgentClient.Tests.App;
    using AgentClient.Tests.Core.Telephony;
    using SnomPhone;
    using Xunit;

    /// <summary>
    /// Bob at the dialer on his Snom desk phone (a `snom bob` line in the stand-in's calls.txt), the phone being the
    /// Snom phone stand-in: his client dials on the phone and tells the dialer the call's states itself.
    /// </summary>
    [Collection(nameof(App.FormLoginTests))]
    public class DeskPhoneDialerTests
    {
        [Fact]
        public void DeskPhoneCallIsShownConnectedAndListedInTheCallOverview()
        {
            var data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var phone = new DeskPhone(Path.Combine(Path.GetDirectoryName(typeof(DeskPhone).Assembly.Location), "phone.txt"));
            var port = TapiLineTests.FreePort();
            phone.Start(port);
            var tapi = new Tapi("Test", -1, null);
            try
            {
                using (var standIn = new StandInSession(Service.OM))
                {
                    foreach (var file in Directory.GetFiles(standIn.Server.DataFolder, "*.txt"))
                        File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
                    File.AppendAllText(Path.Combine(data, "calls.txt"), "snom bob\n");
                    standIn.Server.DataFolder = data;
                    var log = standIn.CaptureConsole();
                    var session = (DialerSession)standIn.OpenSession(standIn.LogInWithForm("bob", "bob2", LicenseType.Normal), LicenseType.Normal);
                    session.CurrentService = Service.OM;
                    var state = session.StateController;
                    StandInSession.PumpUntil(() => session.ReadyForService && state.CurrentStateValue == AgentStateValue.Pause, "dialer session not ready in pause");

                    // As the main window hands on the machine's lines with the phone of the Snom settings.
                    tapi.SnomInfo = new SnomInfo { SnomIp = "127.0.0.1", SnomPort = (ushort)port, WebUser = "admin", WebPwd = "secret", OwnPort = (ushort)TapiLineTests.FreePort(), IsValid = true };
                    session.TapiInstance = tapi;
                    session.SetSnomLine();
                    StandInSession.PumpUntil(() => session.AgentsTapiLine is SnomLine, "the desk phone is not his line");
                    var preview = session.CallPreviewController;
                    preview.Changed += (sender, args) => { };
                    NewCallContext offered = null;
                    session.NewCallController.NewCallAnnounced += (sender, args) => offered = offered ?? args.NewCallContext;
                    state.MakeOutDial();
                    StandInSession.PumpUntil(() => offered?.CampaignConfig != null && state.CurrentStateValue == AgentStateValue.Preparation, "no data set offered");

                    offered.DialNow();
                    StandInSession.PumpUntil(() => phone.State == "calling", "the phone does not dial");
                    phone.Command("answer");
                    StandInSession.PumpUntil(() => state.CurrentStateValue == AgentStateValue.Connected
                        && preview.Info.Details?.First().State == CallState.Connected, "the preview does not show him connected");
                    phone.Command("hangup");
                    StandInSession.PumpUntil(() => state.CurrentStateValue == AgentStateValue.Rework, "the call did not end");
                    offered.ResultCode = offered.CampaignConfig.ResultCodes["NI"];
                    offered.WrapUp(false);
                    StandInSession.PumpUntil(() => log.ToString().Contains("-> WrapUpResponse " + offered.ToGoId), "no wrap-up answer");

                    var statistics = session.StatisticController;
                    statistics.RequireAgentStatisticRequest(DateTime.Today, DateTime.Today);
                    StandInSession.PumpUntil(() => statistics.AgentCallHistoryItems?.Count == 1, "the call is not in his call overview");
                    var call = statistics.AgentCallHistoryItems.Single();
                    Assert.Equal(new object[] { offered.ToGoId, "0301111222" }, new object[] { call.ToGoId, call.PhoneNumber });
                    Assert.NotEqual("--", call.DisplayConnectedTime);
                }
            }
            finally
            {
                // As the client does on exit: the desk-phone line is disposed, its event listener stops.
                tapi.Lines.OfType<SnomLine>().ToList().ForEach(line => line.Dispose());
                phone.Stop();
                Directory.Delete(data, true);
            }
        }
    }
}
