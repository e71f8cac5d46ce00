namespace AgentClient.Tests.App.Controls
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using AgentClient.App.Forms;
    using AgentClient.App.ToolStrips;
    using AgentClient.Core.CustomEventArgs;
    using global::DevExpress.XtraBars;
    using Xunit;

    /// <summary>
    /// The dialer's tool strip when the appointment reminder reports a due appointment (the
    /// form manager's AppointmentIsUp, which the main window handles first, flashing itself, and
    /// then the tool strip).
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class ReminderButtonTests
    {
        [Fact]
        public void DueAppointmentMakesTheReminderButtonBlinkForItsDuration()
        {
            using (var form = (Form4Com)Activator.CreateInstance(typeof(Form4Com), true))
            using (var strip = new DialerCommonToolStrip())
            {
                form.Controls.Add(strip);
                form.Show();
                var button = StandInSession.Field<BarButtonItem>(strip, "toolStripButtonAppointmentReminder");
                Image glyph = button.Glyph;

                EventHandler<ClientInTaskbarBlinkingEventArgs> appointmentIsUp = form.StartClientBlinkingInTaskbar;
                appointmentIsUp += (EventHandler<ClientInTaskbarBlinkingEventArgs>)typeof(DialerCommonToolStrip).GetMethod("HandleAppointmentIsUp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .CreateDelegate(typeof(EventHandler<ClientInTaskbarBlinkingEventArgs>), strip);

                appointmentIsUp(this, new ClientInTaskbarBlinkingEventArgs(1));

                StandInSession.PumpUntil(() => button.Glyph != glyph, "reminder button does not blink");
                // After the blink duration (one second) the button has its own glyph again and stays so.
                StandInSession.PumpUntil(() => !StandInSession.Field<Timer>(strip, "buttonAlertingTimer").Enabled, "reminder button blinks on");
                Assert.Same(glyph, button.Glyph);
            }
        }
    }
}
