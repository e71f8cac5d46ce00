namespace AgentClient.Tests.App.Controls
{
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using AgentClient.App.ToolStrips;
    using AgentClient.Core.CustomEventArgs;
    using global::DevExpress.XtraBars;
    using Xunit;

    /// <summary>
    /// The dialer's tool strip when the appointment reminder reports a due appointment (the
    /// form manager's AppointmentIsUp, which it handles).
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class ReminderButtonTests
    {
        [Fact]
        public void DueAppointmentMakesTheReminderButtonBlinkForItsDuration()
        {
            using (var form = new Form())
            using (var strip = new DialerCommonToolStrip())
            {
                form.Controls.Add(strip);
                form.Show();
                var button = StandInSession.Field<BarButtonItem>(strip, "toolStripButtonAppointmentReminder");
                Image glyph = button.Glyph;

                typeof(DialerCommonToolStrip).GetMethod("HandleAppointmentIsUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(strip, new object[] { this, new ClientInTaskbarBlinkingEventArgs(1) });

                StandInSession.PumpUntil(() => button.Glyph != glyph, "reminder button does not blink");
                // After the blink duration (one second) the button has its own glyph again and stays so.
                StandInSession.PumpUntil(() => !StandInSession.Field<Timer>(strip, "buttonAlertingTimer").Enabled, "reminder button blinks on");
                Assert.Same(glyph, button.Glyph);
            }
        }
    }
}
