using System;
using System.Windows.Forms;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Marks the caller of an inbound call as junk, for a limited time or permanently, with a
    /// comment for the agent server.
    /// </summary>
    internal partial class FormJunkCall : XtraForm
    {
        private StateController stateController;
        private InboundCall call;

        public FormJunkCall()
        {
            InitializeComponent();

            Text = Captions.Anrufsperre;
            labelComment.Text = Captions.Kommentar;
            checkEditPermanent.Text = Captions.Dauerhaft_Sperren;
            buttonOk.Text = Captions.Sperre_anlegen;
            buttonCancel.Text = Captions.Abbrechen;
        }

        /// <summary>
        /// The form is reused while open, so a new call replaces the one shown and clears the
        /// comment.
        /// </summary>
        internal void SetCall(StateController controller, InboundCall inboundCall)
        {
            stateController = controller;
            call = inboundCall;
            labelCaller.Text = string.Format(Captions.Anrufer_0_Sperren, inboundCall.CallPartyInformation.Phonenumber);
            memoEditComment.Text = string.Empty;
            checkEditPermanent.Checked = false;
        }

        private void HandleButtonOkClick(object sender, EventArgs e)
        {
            try
            {
                stateController.MarkAsJunk(call, memoEditComment.Text, checkEditPermanent.Checked);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
