namespace AgentClient.Tests.Core.Telephony
{
    using System;
    using System.IO;
    using System.Linq;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.CallControl;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Core.Snom;
    using AgentClient.Core.TapiCore;
    using AgentClient.Tests.App;
    using SnomPhone;
    using Xunit;

    /// <summary>An agent whose line is his Snom desk phone (the phone stand-in), through his session as the program joins it.</summary>
    [Collection(nameof(Calls.CallsTests))]
    public class SnomCallTests
    {
        [Fact]
        public void CallsThroughTheDeskPhoneFollowOneAnotherAndAnOfferedOneIsAnsweredThere()
        {
            var port = TapiLineTests.FreePort();
            var phone = new DeskPhone(Path.Combine(Path.GetDirectoryName(typeof(DeskPhone).Assembly.Location), "phone.txt"));
            phone.Start(port);
            var tapi = new Tapi("Test", -1, null);
            try
            {
                using (var standIn = new StandInSession())
                {
                    // As the Snom settings (Ctrl+Shift+Alt+I) give it at the next login: the desk phone is bob's line.
                    tapi.SnomInfo = new SnomInfo { SnomIp = "127.0.0.1", SnomPort = (ushort)port, WebUser = "admin", WebPwd = "secret", OwnPort = (ushort)TapiLineTests.FreePort(), IsValid = true };
                    var session = (AcdSession)standIn.OpenSession(standIn.LogIn("bob", "bob2", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                    StandInSession.PumpUntil(() => session.ReadyForService, "session not ready");
                    session.TapiInstance = tapi;
                    var controller = session.StateController;
                    controller.LoginAcd(false);
                    Calls.CallsTests.State(controller, ExtendedStateValues.Pause);

                    // A call offered by the ACD rings at the phone; AnswerCall answers it there.
                    StandInSession.PumpUntil(() => controller.AbleToSetReady, "Bereit not offered");
                    controller.SetReady(false);
                    Calls.CallsTests.State(controller, ExtendedStateValues.Free);
                    Assert.Equal("call offered to bob", standIn.Command("call bob 030555"));
                    Calls.CallsTests.State(controller, ExtendedStateValues.Alerting);
                    phone.Command("ring 030555");
                    StandInSession.PumpUntil(() => controller.AbleToAnswerCall, "the call ringing at the phone cannot be answered");
                    controller.AnswerCall();
                    Calls.CallsTests.State(controller, ExtendedStateValues.Connected);
                    Assert.Equal("connected", phone.State);
                    StandInSession.PumpUntil(() => !controller.AbleToAnswerCall, "the answered call can still be answered");
                    phone.Command("hangup");
                    Calls.CallsTests.State(controller, ExtendedStateValues.WrapUp);

                    var followed = 0;
                    foreach (var number in new[] { "0301234567", "0409876543" })
                    {
                        StandInSession.PumpUntil(() => controller.AbleToMakeOutboundCall, "cannot dial " + number);
                        controller.MakeCall(new CallSetupInformation(new PhoneNumber(number), string.Empty), false);
                        StandInSession.PumpUntil(() => phone.State == "calling" && phone.Remote == "0" + number, "the phone does not dial " + number);
                        phone.Command("answer");
                        Calls.CallsTests.State(controller, ExtendedStateValues.OutboundConnected);
                        var call = StandInSession.Field<ITapiCall>(session.CallController.CurrentCallSteering, "tapiCall");
                        var ended = false;
                        var told = DateTime.Now;
                        call.Disposed += (sender, args) => ended = true;
                        call.CallState += (sender, args) =>
                        {
                            told = DateTime.Now;
                            followed += ended && args.NewState != LINECALLSTATE.IDLE ? 1 : 0;
                        };
                        phone.Command("hangup");
                        Calls.CallsTests.State(controller, ExtendedStateValues.WrapUp);
                        // The call ends once the phone is idle (the next call is dialled after its last state, as a user
                        // does), and no longer follows the phone.
                        StandInSession.PumpUntil(() => ended && DateTime.Now - told > TimeSpan.FromSeconds(1), "the call did not end with the hang-up");
                    }

                    Assert.Equal(0, followed);
                }
            }
            finally
            {
                // As the client does on exit: the desk-phone line is disposed, its event listener stops.
                tapi.Lines.OfType<SnomLine>().ToList().ForEach(line => line.Dispose());
                tapi.Dispose();
                phone.Stop();
            }
        }

        [Fact]
        public void TheDeskPhoneIsFollowedAgainAfterItCouldNotBeReachedForAMoment()
        {
            Calls.PhoneAndBrowserTests.WithBobOnTheDeskPhone((standIn, phone, port, session) =>
            {
                // The phone is restarted: a read of its calls count meanwhile fails, as a state check would.
                phone.Stop();
                Assert.Equal(0, session.AgentsTapiLine.CallsCount);
                phone.Start(port);

                // Its events restart the state checks: an outbound call answered and hung up there is followed.
                session.StateController.MakeCall(new CallSetupInformation(new PhoneNumber("0301234567"), string.Empty), false);
                StandInSession.PumpUntil(() => phone.State == "calling", "the phone does not dial");
                phone.Command("answer");
                Calls.CallsTests.State(session.StateController, ExtendedStateValues.OutboundConnected);
                phone.Command("hangup");
                Calls.CallsTests.State(session.StateController, ExtendedStateValues.WrapUp);
            });
        }
    }
}
