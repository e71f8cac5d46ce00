using AgentClient.Core.Resources;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Asks a colleague to call the current caller back: shows the caller, takes a remark and
    /// ends with OK (send the request) or Cancel.
    /// </summary>
    internal partial class FormCallbackRequest : XtraForm
    {
        public FormCallbackRequest()
        {
            InitializeComponent();

            Text = Captions.Rückruf_angefordert;
            labelCallerNameCaption.Text = Captions.Name;
            labelCallerNumberCaption.Text = Captions.Telefonnummer;
            labelRemark.Text = Captions.Bemerkung;
            buttonOk.Text = Captions.Absenden;
            buttonCancel.Text = Captions.Abbrechen;
        }

        internal string CallerName
        {
            get => labelCallerName.Text;
            set => labelCallerName.Text = value;
        }

        internal string CallerNumber
        {
            get => labelCallerNumber.Text;
            set => labelCallerNumber.Text = value;
        }

        internal string Remark => memoEditRemark.Text;
    }
}
