using System;
using System.Linq;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.Appointment;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Resources;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Lists the agent's next personal and global appointments; data sets already being worked
    /// are left out. AppointmentIsUp passes on the controller's reminder.
    /// </summary>
    internal partial class FormAppointmentReminder : FormSettings
    {
        private readonly AppointmentController appointmentController;
        private readonly NewCallController newCallController;

        internal FormAppointmentReminder(AppointmentController appointmentController, NewCallController newCallController)
        {
            InitializeComponent();
            GridView = gridView;

            Text = Captions.Terminerinnerung;
            columnNextCall.Caption = Captions.Termin;
            columnName.Caption = Captions.Name;
            columnPhoneNumber.Caption = Captions.Telefonnummer;
            columnCampaign.Caption = Captions.Kampagne;

            this.appointmentController = appointmentController;
            this.newCallController = newCallController;
            appointmentController.NextAppointmentsChanged += HandleNextAppointmentsChanged;
            appointmentController.AppointmentIsUp += HandleAppointmentIsUp;
            Fill();
        }

        internal event EventHandler<ClientInTaskbarBlinkingEventArgs> AppointmentIsUp;

        private void Fill()
        {
            gridControl.DataSource = appointmentController.NextPersonalAppointments
                .Concat(appointmentController.NextGlobalAppointments)
                .Where(a => !newCallController.CurrentlyInUse(a.ToGoId))
                .OrderBy(a => a.NextCall)
                .ToList();
        }

        private void HandleNextAppointmentsChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(Fill));
                return;
            }
            Fill();
        }

        private void HandleAppointmentIsUp(object sender, ClientInTaskbarBlinkingEventArgs e)
        {
            AppointmentIsUp?.Invoke(this, e);
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            appointmentController.NextAppointmentsChanged -= HandleNextAppointmentsChanged;
            appointmentController.AppointmentIsUp -= HandleAppointmentIsUp;
            base.OnFormClosed(e);
        }
    }
}
