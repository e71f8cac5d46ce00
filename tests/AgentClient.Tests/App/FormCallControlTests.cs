namespace AgentClient.Tests.App
{
    using System.Linq;
    using AgentClient.App.Forms;
    using AgentClient.Core.Acd.ConfigData;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using Xunit;

    /// <summary>
    /// The call control (Kontaktsteuerung) of an agent logged in at the agent server stand-in: the
    /// number typed into its target field is the one Anrufen hands the session to dial; its band shows the pause reason.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class FormCallControlTests
    {
        [Fact]
        public void TypedTargetIsWhatMakeCallDials()
        {
            ShowCallControl((form, target) =>
            {
                target.Text = "0301234567";

                Assert.Equal("0301234567", form.GetCallSetupInformation().Target.DialableAddress);
            });
        }

        /// <summary>A quick dial picked by its number and then deleted from the box is no longer the target.</summary>
        [Fact]
        public void EmptiedTargetIsNoLongerThePickedQuickDial()
        {
            ShowCallControl((form, target) =>
            {
                target.Text = "0309998877";
                Assert.IsType<AcdQuickDial>(form.GetCallSetupInformation().Target);

                target.Text = string.Empty;

                Assert.True(string.IsNullOrEmpty(form.GetCallSetupInformation().Target.DialableAddress));
            });
        }

        /// <summary>A quick dial's description typed in full is that quick dial.</summary>
        [Fact]
        public void TypedQuickDialDescriptionIsThatQuickDial()
        {
            ShowCallControl((form, target) =>
            {
                target.Text = "Zentrale";

                Assert.Equal("0309998877", Assert.IsType<AcdQuickDial>(form.GetCallSetupInformation().Target).Number);
            });
        }

        [Fact]
        public void NewPauseReasonChosenInAPauseShowsAtOnce()
        {
            using (var standIn = new StandInSession("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal))
            using (var form = new FormCallControl((AcdSession)standIn.Session, null))
            {
                form.Show();
                var session = (AcdSession)standIn.Session;
                var controller = session.StateController;
                var reasons = session.ConfigController.SelectAbleBreakReasons.ToList();
                controller.LoginAcd(false);
                StandInSession.PumpUntil(() => controller.AbleToSetReady, "Bereit not offered");
                controller.SetReady(false);
                StandInSession.PumpUntil(() => controller.AbleToSetCodedPause && controller.GetCurrentState().Value == ExtendedStateValues.Free, "not Frei");
                var band = form.Controls.Find("labelExtState", true)[0];
                controller.SetCodedPause(reasons[1], false);
                StandInSession.PumpUntil(() => band.Text.StartsWith("Pause: Schulung"), "band " + band.Text);

                controller.SetCodedPause(reasons[0], false);
                StandInSession.PumpUntil(() => band.Text.StartsWith("Pause: Mittagspause"), "band " + band.Text);
            }
        }

        /// <summary>Opened while a call is up, the call control shows that call, not empty call fields.</summary>
        [Fact]
        public void CallControlOpenedInACallShowsTheCall()
        {
            using (var standIn = new StandInSession("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal))
            {
                var controller = ((AcdSession)standIn.Session).StateController;
                controller.LoginAcd(false);
                StandInSession.PumpUntil(() => controller.AbleToSetReady, "Bereit not offered");
                controller.SetReady(false);
                StandInSession.PumpUntil(() => controller.GetCurrentState().Value == ExtendedStateValues.Free, "not Frei");
                standIn.Command("call alice 0407654321");
                StandInSession.PumpUntil(() => controller.AbleToAnswerCall, "the call cannot be answered");
                controller.AnswerCall();
                StandInSession.PumpUntil(() => controller.GetCurrentState().Value == ExtendedStateValues.Connected, "not connected");

                using (var form = new FormCallControl((AcdSession)standIn.Session, null))
                {
                    form.Show();
                    var number = form.Controls.Find("labelCallNumber", true)[0];
                    StandInSession.PumpUntil(() => number.Text.Contains("0407654321"), "call number " + number.Text);
                }
            }
        }

        private static void ShowCallControl(System.Action<FormCallControl, System.Windows.Forms.Control> test)
        {
            using (var standIn = new StandInSession())
            {
                var session = (AcdSession)standIn.OpenSession(standIn.LogInWithForm("alice", "alice1", LicenseType.Normal), LicenseType.Normal);
                StandInSession.PumpUntil(() => session.ReadyForService, "session not ready");
                using (var form = new FormCallControl(session, null))
                {
                    form.Size = new System.Drawing.Size(900, 500);
                    form.Show();
                    var target = form.Controls.Find("comboBoxTarget", true)[0];
                    StandInSession.PumpUntil(() => target.Visible && target.Width > 100 && target.Height > 15, $"target field {target.Bounds}");
                    test(form, target);
                }
            }
        }
    }
}
