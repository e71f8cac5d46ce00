namespace AgentClient.App.Forms
{
    using System;
    using System.Windows.Forms;
    using AgentClient.Core.Resources;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Asks how the support log files are handed on: as an e-mail or a ZIP file, with or without a
    /// screenshot. Closing it without a choice aborts.
    /// </summary>
    public class FormLogfile : XtraForm
    {
        public FormLogfile()
        {
            this.Abort = true;
            this.Text = Captions.Logfile_erstellen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true };
            panel.Controls.Add(new LabelControl { Text = Captions.In_welcher_Form_möchten_Sie_das_Logfile_erzeugen, AutoSize = true });
            this.AddChoice(panel, Captions.E_Mail_mit_Screenshot, true, true);
            this.AddChoice(panel, Captions.E_Mail_ohne_Screenshot, true, false);
            this.AddChoice(panel, Captions.Zip_Datei_mit_Screenshot, false, true);
            this.AddChoice(panel, Captions.Zip_Datei_ohne_Screenshot, false, false);
            this.Controls.Add(panel);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public bool Abort { get; private set; }

        public bool CreateMail { get; private set; }

        public bool MakeScreenShot { get; private set; }

        private void AddChoice(Control panel, string caption, bool createMail, bool makeScreenShot)
        {
            var button = new SimpleButton { Text = caption, Width = 260 };
            button.Click += (sender, e) =>
            {
                this.Abort = false;
                this.CreateMail = createMail;
                this.MakeScreenShot = makeScreenShot;
                this.Close();
            };
            panel.Controls.Add(button);
        }
    }
}
