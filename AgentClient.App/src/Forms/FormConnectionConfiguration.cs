using System;
using System.Windows.Forms;
using AgentClient.Core.Common;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Takes the configuration string the agent got from the service provider and turns it into an
    /// agent server configuration.
    /// </summary>
    internal partial class FormConnectionConfiguration : XtraForm
    {
        public FormConnectionConfiguration()
        {
            InitializeComponent();

            // assign localized texts
            Text = Captions.Konfiguration;
            labelControlInfo.Text = string.Format(Captions.FormConnectionConfiguration_FormConnectionConfiguration_Geben_Sie_eine_gültige_Konfigurationszeichenfolge_ein__0_Diese_erhalten_Sie_bei_Ihrem_Ansprechpartner_, Environment.NewLine);
            checkEditWriteToFile.Text = Captions.Konfiguration_in_Datei_schreiben;
            checkEditReplace.Text = Captions.Konfiguration_ersetzen;
            simpleButtonOk.Text = Captions.Ok;
            simpleButtonCancel.Text = Captions.Abbrechen;
        }

        public AgentServerConfiguration AgentServerConfiguration { get; private set; }

        public bool WriteToFile
        {
            get { return checkEditWriteToFile.Checked; }
        }

        public bool ReplaceConfigs
        {
            get { return checkEditReplace.Checked; }
        }

        private void HandleOkClick(object sender, EventArgs e)
        {
            try
            {
                AgentServerConfiguration = new AgentServerConfiguration(memoEditConfiguration.Text, true);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
                AgentServerConfiguration = null;
            }

            if (AgentServerConfiguration == null || AgentServerConfiguration.ClientInitDataList.Count == 0)
            {
                XtraMessageBox.Show(this, Captions.Konnte_Konfiguration_nicht_laden, Captions.Konfiguration, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
