namespace AgentClient.Tests.Calls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Core.Snom;
    using AgentClient.Core.TapiCore;
    using AgentClient.Tests.App;
    using AgentClient.Tests.Core.Telephony;
    using SnomPhone;
    using Xunit;

    /// <summary>
    /// What the stand-in serves with a call or on its commands, through the client's own classes: the desk phone's side of a call
    /// hung up in the client, manual web-page calls, a caller's clipboard text, the group monitor's figures of the run.
    /// </summary>
    [Collection(nameof(CallsTests))]
    public class PhoneAndBrowserTests
    {
        private static AcdSession Ready(StandInSession standIn, string login, string password, Tapi tapi = null)
        {
            var session = (AcdSession)standIn.OpenSession(standIn.LogIn(login, password, new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => session.ReadyForService, "session not ready");
            session.TapiInstance = tapi;
            session.StateController.LoginAcd(false);
            CallsTests.State(session.StateController, ExtendedStateValues.Pause);
            StandInSession.PumpUntil(() => session.StateController.AbleToSetReady, "Bereit not offered");
            session.StateController.SetReady(false);
            CallsTests.State(session.StateController, ExtendedStateValues.Free);
            return session;
        }

        /// <summary>Bob ready, his line the desk phone (the phone stand-in on the port handed on), as the Snom settings give it at his login.</summary>
        internal static void WithBobOnTheDeskPhone(Action<StandInSession, DeskPhone, int, AcdSession> test)
        {
            var port = TapiLineTests.FreePort();
            var phone = new DeskPhone(Path.Combine(Path.GetDirectoryName(typeof(DeskPhone).Assembly.Location), "phone.txt"));
            var tapi = new Tapi("Test", -1, null);
            try
            {
                using (var standIn = new StandInSession())
                {
                    // Started after the stand-in, the phone registers at its switch as bob's line.
                    phone.Start(port);
                    tapi.SnomInfo = new SnomInfo { SnomIp = "127.0.0.1", SnomPort = (ushort)port, WebUser = "admin", WebPwd = "secret", OwnPort = (ushort)TapiLineTests.FreePort(), IsValid = true };
                    test(standIn, phone, port, Ready(standIn, "bob", "bob2", tapi));
                }
            }
            finally
            {
                tapi.Lines.OfType<SnomLine>().ToList().ForEach(line => line.Dispose());
                tapi.Dispose();
                phone.Stop();
            }
        }

        [Fact]
        public void HangingUpACallAnsweredAtTheDeskPhoneEndsItAtThePhone()
        {
            WithBobOnTheDeskPhone((standIn, phone, port, session) =>
            {
                var controller = session.StateController;
                Assert.Equal("call offered to bob", standIn.Command("call bob 031111"));
                StandInSession.PumpUntil(() => phone.State == "ringing", "the offered call does not ring at the phone");
                phone.Command("answer");
                CallsTests.State(controller, ExtendedStateValues.Connected);

                // Auflegen in the client ends the call at the ACD, and the switch ends the phone's side of it.
                StandInSession.PumpUntil(() => controller.AbleToHangUp, "Auflegen not offered");
                controller.HangUp();
                CallsTests.State(controller, ExtendedStateValues.WrapUp);
                StandInSession.PumpUntil(() => phone.State == "idle", "the phone stays " + phone.State);
                StandInSession.PumpUntil(() => controller.AbleToSetReady, "Bereit not offered");
                controller.SetReady(false);
                CallsTests.State(controller, ExtendedStateValues.Free);
            });
        }

        [Fact]
        public void ManualWebPageCallsAreListedAndOpenTheirAddress()
        {
            using (var standIn = new StandInSession())
            {
                var session = Ready(standIn, "alice", "alice1");
                var browser = session.ClientBrowserController;
                var opened = new List<string>();
                browser.OpenWebPage += (sender, args) => opened.Add(args.Address);
                var listed = new List<int>();
                browser.Changed += (sender, args) => listed.Add(browser.ManuellUrlCallsCount);
                standIn.Command("browser alice http://127.0.0.1/crm?kunde=K-1001 1 1 Kundenseite");
                // Feature type 0 is no manual URL call: the client leaves it out.
                standIn.Command("browser alice http://127.0.0.1/ignored 1 0 Ignoriert");
                standIn.Command("browser alice http://127.0.0.1/wiki/Reklamation 1 1 Wiki");
                StandInSession.PumpUntil(() => browser.ManuellUrlCallsCount == 2, "manual URL calls not listed: " + browser.ManuellUrlCallsCount);
                Assert.Equal(new[] { "Kundenseite", "Wiki" }, browser.ManuellUrlCalls.Select(c => c.InitiatorName));

                browser.CallUrl("Wiki");
                StandInSession.PumpUntil(() => opened.Count == 1, "the manual URL call opened nothing");
                Assert.Equal("http://127.0.0.1/wiki/Reklamation", opened.Single());

                // A new call drops the last call's list and tells the Webseitenaufruf button.
                standIn.Command("call alice 0301234567");
                StandInSession.PumpUntil(() => listed.Count > 2 && listed.Last() == 0, "the list was not told of the new call");
            }
        }

        [Fact]
        public void ACallBringsItsCallersClipboardTextOfCallsTxt()
        {
            using (var standIn = new StandInSession())
            {
                var session = Ready(standIn, "alice", "alice1");
                // What AcdClipboardManager.HandleCallUpdate puts on the clipboard at the call and at its contact data (the copy itself was
                // tried by use: among the other tests, Mono's clipboard set on the session's thread read back empty on the test's).
                string offered = null, withContact = null;
                session.CallDispatcher.InboundCall += (sender, args) => offered = args.Call.ClipboardContent;
                session.CallDispatcher.ContactDataResponse += (sender, args) => withContact = args.Call.ClipboardContent;
                Assert.Equal("call offered to alice", standIn.Command("call alice 0305557788"));
                StandInSession.PumpUntil(() => withContact != null, "no contact data with the call");
                Assert.Equal("Kunde K-2002: Rückruf zu Vertrag 4711 erbeten", offered);
                Assert.Equal(offered, withContact);
            }
        }

        [Fact]
        public void GroupMonitorServiceLevelAndAvailabilitySinceMidnightFollowTheCalls()
        {
            var data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            try
            {
                using (var standIn = new StandInSession())
                {
                    foreach (var file in Directory.GetFiles(standIn.Server.DataFolder, "*.txt"))
                        File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
                    var calls = Path.Combine(data, "calls.txt");
                    File.WriteAllText(calls, File.ReadAllText(calls).Replace("servicelevel 20", "servicelevel 3"));
                    standIn.Server.DataFolder = data;
                    var session = Ready(standIn, "alice", "alice1");
                    var monitor = session.GroupMonitorController;
                    monitor.Paused = false;
                    var controller = session.StateController;
                    Func<int, int, bool> sinceMidnight = (serviceLevel, availability) => monitor.Items.Any(i => i.GroupName == "Hotline"
                        && i.CurrentServiceLevelSinceDayBegin.Value == serviceLevel && i.CurrentAvailableSinceDayBegin.Value == availability);

                    // The first call answered at once, the second after ringing longer than the service level time.
                    foreach (var ringing in new[] { 0, 4 })
                    {
                        var offered = DateTime.Now;
                        standIn.Command("call alice 030111");
                        StandInSession.PumpUntil(() => controller.AbleToAnswerCall && DateTime.Now - offered > TimeSpan.FromSeconds(ringing), "the call cannot be answered");
                        controller.AnswerCall();
                        CallsTests.State(controller, ExtendedStateValues.Connected);
                        StandInSession.PumpUntil(() => sinceMidnight(ringing == 0 ? 100 : 50, 100), "service level or availability since midnight not computed");
                        controller.HangUp();
                        CallsTests.State(controller, ExtendedStateValues.WrapUp);
                        StandInSession.PumpUntil(() => controller.AbleToSetReady, "Bereit not offered");
                        controller.SetReady(false);
                        CallsTests.State(controller, ExtendedStateValues.Free);
                    }
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void GroupMonitorAverageHandlingAndWrapUpSecondsFollowTheAnsweredCalls()
        {
            using (var standIn = new StandInSession())
            {
                var session = Ready(standIn, "alice", "alice1");
                var monitor = session.GroupMonitorController;
                monitor.Paused = false;
                var controller = session.StateController;
                // A call talked and wrapped up for more than a second each.
                standIn.Command("call alice 030111");
                StandInSession.PumpUntil(() => controller.AbleToAnswerCall, "the call cannot be answered");
                controller.AnswerCall();
                CallsTests.State(controller, ExtendedStateValues.Connected);
                var answered = DateTime.Now;
                StandInSession.PumpUntil(() => DateTime.Now - answered > TimeSpan.FromSeconds(1.5), "no time passed");
                controller.HangUp();
                CallsTests.State(controller, ExtendedStateValues.WrapUp);
                var hungUp = DateTime.Now;
                StandInSession.PumpUntil(() => controller.AbleToSetReady && DateTime.Now - hungUp > TimeSpan.FromSeconds(1.5), "Bereit not offered");
                controller.SetReady(false);
                CallsTests.State(controller, ExtendedStateValues.Free);

                // Zeit Bearbeitung s (talk and wrap-up) and Dauer Nachbearb s of the Hotline row.
                StandInSession.PumpUntil(() => monitor.Items.Any(i => i.GroupName == "Hotline" && int.Parse(i.DisplayAverageWrapUpDuration) >= 1
                    && int.Parse(i.DisplayAverageHandlingTime) > int.Parse(i.DisplayAverageWrapUpDuration)), "handling and wrap-up seconds not counted");
            }
        }
    }
}
