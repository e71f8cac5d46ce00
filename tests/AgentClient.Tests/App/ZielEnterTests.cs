namespace AgentClient.Tests.App
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Tests.Calls;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using Xunit;

    /// <summary>
    /// The call control (Kontaktsteuerung) of an agent logged in at the agent server stand-in: a
    /// number typed into its target field (Ziel) and Enter dial that number.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class ZielEnterTests
    {
        [Fact]
        public void EnterInZielDialsTheTypedNumber()
        {
            WithZielFocused((controller, form, target, log) =>
            {
                foreach (var digit in "0301234567")
                    Key(form.ActiveControl, 0x102, digit);
                StandInSession.PumpUntil(() => target.Text == "0301234567", "typed " + target.Text);
                Key(form.ActiveControl, 0x100, (char)Keys.Return);

                StandInSession.PumpUntil(() => log.ToString().Contains("<- AcdMakeOutCall 101|0301234567|"), "no call to the number typed: " + log);
            });
        }

        [Fact]
        public void EnterOnAnEntryOfZielsOpenListPicksItAndTheNextEnterDialsIt()
        {
            WithZielFocused((controller, form, control, log) =>
            {
                var target = (LookUpEdit)control;
                var dialled = 0;
                controller.MakeOutboundCallInvoked += (sender, args) => dialled++;

                // The drop-down lists the quick dials (calls.txt): Down marks one and Enter picks it; Enter on
                // the entry Ziel holds only closes the list again.
                target.ShowPopup();
                Key(form.ActiveControl, 0x100, (char)Keys.Down);
                Key(form.ActiveControl, 0x100, (char)Keys.Return);
                var picked = (QuickDial)target.GetSelectedDataRow();
                Assert.Equal(picked.DescriptionLong, target.Text);
                target.ShowPopup();
                Key(form.ActiveControl, 0x100, (char)Keys.Return);
                Assert.False(target.IsPopupOpen);
                Assert.Equal(0, dialled);

                Key(form.ActiveControl, 0x100, (char)Keys.Return);
                Assert.Equal(1, dialled);
                StandInSession.PumpUntil(() => log.ToString().Contains($"<- AcdMakeOutCall 101|{picked.Number}|"), "no call to the picked entry: " + log);
            });
        }

        /// <summary>An own pause reason typed in the Pause menu: once the menu closes, the keyboard is Ziel's again.</summary>
        [Fact]
        public void ZielHasTheKeyboardAgainWhenThePauseMenuClosesAfterAnOwnReason()
        {
            WithZielFocused((controller, form, target, log) =>
            {
                ((BarButtonItemLink)StandInSession.Field<BarButtonItem>(form, "buttonPause").Links[0]).ShowPopup();
                var reason = ((BarEditItemLink)StandInSession.Field<BarEditItem>(form, "barEditItemIndividuelInput").Links.Last()).ActiveEditor;
                reason.Focus();
                var box = reason.Controls.OfType<TextBox>().Single();
                StandInSession.PumpUntil(() => box.Focused, "own reason box not focused");
                foreach (var letter in "Arzt")
                    Key(box, 0x102, letter);
                Key(box, 0x100, (char)Keys.Return);
                StandInSession.PumpUntil(() => log.ToString().Contains("<- AcdSetBreakCode 101|0_Arzt"), "own reason not sent: " + log);

                StandInSession.Field<PopupMenu>(form, "popupMenu1").HidePopup();
                StandInSession.PumpUntil(() => target.ContainsFocus, "keyboard left in the closed menu");
            });
        }

        /// <summary>
        /// Alice logged in through the login form and in Pause, her call control shown with Ziel focused;
        /// the stand-in's console is captured from the form's opening on.
        /// </summary>
        private static void WithZielFocused(Action<AgentClient.Core.Acd.StateController, FormCallControl, Control, System.IO.StringWriter> test)
        {
            using (var standIn = new StandInSession())
            {
                var session = (AcdSession)standIn.OpenSession(standIn.LogInWithForm("alice", "alice1", LicenseType.Normal), LicenseType.Normal);
                StandInSession.PumpUntil(() => session.ReadyForService, "session not ready");
                var controller = session.StateController;
                controller.LoginAcd(false);
                CallsTests.State(controller, ExtendedStateValues.Pause);
                StandInSession.PumpUntil(() => controller.AbleToMakeOutboundCall, "outbound calls not permitted");
                var log = standIn.CaptureConsole();
                using (var form = new FormCallControl(session, null))
                {
                    form.Size = new System.Drawing.Size(900, 500);
                    form.Show();
                    var target = form.Controls.Find("comboBoxTarget", true)[0];
                    StandInSession.PumpUntil(() => target.Visible && target.Width > 100, $"target field {target.Bounds}");
                    target.Focus();
                    StandInSession.PumpUntil(() => target.ContainsFocus, "target field not focused");
                    test(controller, form, target, log);
                }
            }
        }

        /// <summary>
        /// A key message (WM_KEYDOWN 0x100, WM_CHAR 0x102) for the focused control as the message
        /// loop hands it on: pre-processed (PreviewKeyDown, dialog keys), then to the control's
        /// window procedure. Under Xvfb the window has no keyboard focus for SendKeys to reach it.
        /// </summary>
        private static void Key(Control control, int message, char key)
        {
            var m = Message.Create(control.Handle, message, (IntPtr)key, IntPtr.Zero);
            if (control.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { m });
        }
    }
}
