namespace AgentClient.Tests.App
{
    using AgentClient.App.Forms;
    using AgentClient.Core.Acd.ConfigData;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using Xunit;

    /// <summary>
    /// The call control (Kontaktsteuerung) of an agent logged in at the agent server stand-in: the
    /// number typed into its target field is the one Anrufen hands the session to dial.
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
