using System;
using AgentClient.Core.Resources;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Asks for the service TAN that the support hands out for the customer before support data may
    /// be sent. How a TAN is checked against the customer is not known here, so no TAN is taken:
    /// the check stays in force and only Cancel closes the dialog.
    /// </summary>
    internal partial class FormTanDialog : XtraForm
    {
        public FormTanDialog(int customerId)
        {
            InitializeComponent();

            // assign localized texts
            Text = Captions.Service_Tan;
            labelControlTan.Text = Captions.Tan;
            simpleButtonOk.Text = Captions.Ok;
            simpleButtonCancel.Text = Captions.Abbrechen;
        }

        private void HandleOkClick(object sender, EventArgs e)
        {
            textEditTan.ErrorText = Captions.Service_Tan;
        }
    }
}
