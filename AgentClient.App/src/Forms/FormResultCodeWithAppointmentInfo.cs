/*
 * Shows a fixed-size, topmost dialog when a call has both a result code and a follow-up set, and
 * lets the user resolve that. The public constructor stores the NewCall, and each button handler
 * either changes that shared object or leaves it unchanged before ending the dialog. Three buttons
 * return OK and one returns Cancel, so callers must read the NewCall to tell the OK outcomes
 * apart.
 */
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Resources;
using AgentClient.App.Resources;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace AgentClient.App.Forms
{
    internal sealed partial class FormResultCodeWithAppointmentInfo : XtraForm
    {
        private readonly NewCall newCall;

        [ExcludeFromCodeCoverage]
        private FormResultCodeWithAppointmentInfo()
        {
            this.InitializeComponent();
            GridLocalizer.Active = new DevExpressGridLocalizer();
            Localizer.Active = new DevExpressLocalizer();

            backToFormCall.Text = Captions.Zurück;
            buttonDeleteAppointment.Text = Captions.Termin_löschen;
            buttonOkAppointment.Text = Captions.Ok_Beenden;
            deleteResultCode.Text = Captions.Delete_result_code;
        }

        /// <summary>
        /// The chained private constructor runs first, so the title and message set here override
        /// its default captions.
        /// </summary>
        internal FormResultCodeWithAppointmentInfo(NewCall newCall, string title) : this()
        {
            this.newCall = newCall;
            Text = title;
            SetFollowUpOrAppointmentLabels(newCall);
        }

        private void SetFollowUpOrAppointmentLabels(NewCall newCall)
        {
            // Picks the message text and the delete button caption from the Appointment flag. Both
            // messages include the result code's long description and the follow-up's date string.
            if (newCall.FollowUp.Appointment)
            {
                textboxInfo.Text = string.Format(Captions.Sie_haben_einen_Ergebniscode_0_ausgewählt_und_gleichzeitig_einen_Termin_1_gesetzt, newCall.ResultCode.LongDescription, newCall.FollowUp.DateTimeString);
                buttonDeleteAppointment.Text = Captions.Termin_löschen;
            }
            else
            {
                textboxInfo.Text = string.Format(Captions.FormResultCodeWithAppointmentInfo_FormResultCodeWithAppointmentInfo_Sie_haben_einen_Ergebniscode___0___ausgewählt_und_gleichzeitig_eine_Wiedervorlage___1___gesetzt_, newCall.ResultCode.LongDescription, newCall.FollowUp.DateTimeString);
                buttonDeleteAppointment.Text = Captions.Wiedervorlage_löschen;
            }
        }

        private void ButtonOkAppointmentClick(object sender, EventArgs e)
        {
            SetDialogResultAndClose();
        }

        private void ButtonDeleteAppointmentClick(object sender, EventArgs e)
        {
            // The follow-up is removed before OK is returned, so the caller gets the result code
            // kept and no follow-up.
            newCall.DeleteFollowUp();
            SetDialogResultAndClose();
        }

        private void BackToFormCallClick(object sender, EventArgs e)
        {
            // Only Cancel is set and Close is not called. When the form is shown modally, setting
            // DialogResult alone closes it, and newCall stays unchanged.
            DialogResult = DialogResult.Cancel;
        }

        private void DeleteResultCodeClick(object sender, EventArgs e)
        {
            // Only the result code is cleared and the follow-up is kept, yet OK is still returned.
            newCall.ResultCode = null;
            SetDialogResultAndClose();
        }

        private void SetDialogResultAndClose()
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
