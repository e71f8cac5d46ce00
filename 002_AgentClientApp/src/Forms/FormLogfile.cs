using System;
using System.Windows.Forms;
using AgentClient.Core.Resources;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Asks how the log file for the support is to be made: as an e-mail or a ZIP file, each with or
    /// without a screenshot. Closing it without a choice aborts.
    /// </summary>
    internal partial class FormLogfile : XtraForm
    {
        public FormLogfile()
        {
            InitializeComponent();

            // assign localized texts
            Text = Captions.Logfile_erstellen;
            labelControlQuestion.Text = Captions.In_welcher_Form_möchten_Sie_das_Logfile_erzeugen;
            simpleButtonMailWithScreenshot.Text = Captions.E_Mail_mit_Screenshot;
            simpleButtonMailWithoutScreenshot.Text = Captions.E_Mail_ohne_Screenshot;
            simpleButtonZipWithScreenshot.Text = Captions.Zip_Datei_mit_Screenshot;
            simpleButtonZipWithoutScreenshot.Text = Captions.Zip_Datei_ohne_Screenshot;
            simpleButtonCancel.Text = Captions.Abbrechen;
        }

        public bool Abort { get; private set; } = true;

        public bool CreateMail { get; private set; }

        public bool MakeScreenShot { get; private set; }

        private void HandleChoiceClick(object sender, EventArgs e)
        {
            Abort = false;
            CreateMail = sender == simpleButtonMailWithScreenshot || sender == simpleButtonMailWithoutScreenshot;
            MakeScreenShot = sender == simpleButtonMailWithScreenshot || sender == simpleButtonZipWithScreenshot;
            DialogResult = DialogResult.OK;
        }
    }
}
