using System;
using AgentClient.Core.Resources;
using AgentClient.Core.Snom;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Edits the connection to a Snom desk phone; SnomInfo holds the entered values after OK.
    /// </summary>
    internal partial class FormSnomSettings : XtraForm
    {
        internal FormSnomSettings(SnomInfo snomInfo)
        {
            InitializeComponent();

            Text = Captions.Einstellungen;
            labelIp.Text = Captions.Ip_Adresse;
            labelPort.Text = Captions.Port;
            labelUser.Text = Captions.Benutzername;
            labelPassword.Text = Captions.Kennwort;
            labelPin.Text = Captions.PIN;
            labelOwnPort.Text = Captions.Port + " (" + Captions.Intern + ")";
            buttonOk.Text = Captions.Ok;
            buttonCancel.Text = Captions.Abbrechen;

            SnomInfo = snomInfo ?? new SnomInfo();
            textEditIp.Text = SnomInfo.SnomIp;
            spinEditPort.Value = SnomInfo.SnomPort;
            textEditUser.Text = SnomInfo.WebUser;
            textEditPassword.Text = SnomInfo.WebPwd;
            textEditPin.Text = SnomInfo.AdminPin;
            spinEditOwnPort.Value = SnomInfo.OwnPort;
        }

        internal SnomInfo SnomInfo { get; private set; }

        private void HandleButtonOkClick(object sender, EventArgs e)
        {
            SnomInfo = new SnomInfo
            {
                SnomIp = textEditIp.Text.Trim(),
                SnomPort = (ushort)spinEditPort.Value,
                WebUser = textEditUser.Text,
                WebPwd = textEditPassword.Text,
                AdminPin = textEditPin.Text,
                OwnPort = (ushort)spinEditOwnPort.Value,
                IsValid = textEditIp.Text.Trim().Length > 0
            };
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
