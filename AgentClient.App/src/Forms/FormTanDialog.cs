namespace AgentClient.App.Forms
{
    using System.Windows.Forms;
    using AgentClient.Core.Resources;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Asks for the service TAN before support data of the customer (KId) is written. The rule by
    /// which a TAN is checked is not known here, so no TAN is accepted and the check stays in
    /// force: the dialog closes only with Cancel.
    /// </summary>
    public class FormTanDialog : XtraForm
    {
        private readonly TextEdit textEditTan = new TextEdit { Dock = DockStyle.Top };

        public FormTanDialog(int kId)
        {
            this.KId = kId;
            this.Text = Captions.Service_Tan;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            var ok = new SimpleButton { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (sender, e) =>
            {
                if (this.IsValidTan(this.textEditTan.Text))
                {
                    this.DialogResult = DialogResult.OK;
                }
            };
            var cancel = new SimpleButton { Text = Captions.Abbrechen, Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            this.CancelButton = cancel;
            this.Controls.Add(this.textEditTan);
            this.Controls.Add(new LabelControl { Text = Captions.Tan, Dock = DockStyle.Top });
            this.Controls.Add(cancel);
            this.Controls.Add(ok);
            this.ClientSize = new System.Drawing.Size(260, 110);
        }

        public int KId { get; }

        private bool IsValidTan(string tan)
        {
            return false;
        }
    }
}
