using AgentClient.Core.Resources;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Shows a colleague's callback request; Yes takes it on, No declines it with the reason
    /// typed in DeclineReason.
    /// </summary>
    internal partial class FormCallbackDisplay : XtraForm
    {
        internal FormCallbackDisplay(string callerInfo, string remark, string sendingUserName)
        {
            InitializeComponent();

            Text = Captions.Der_Anrufer_wünscht_einen_Rückruf;
            labelQuestion.Text = Captions.Können_Sie_diesen_Rückruf_ausführen;
            labelSenderCaption.Text = Captions.Absender_Doppelpunkt;
            labelSender.Text = sendingUserName;
            labelCaller.Text = callerInfo;
            memoEditRemark.Text = remark;
            labelDeclineReason.Text = Captions.Grund_Detailgrund;
            buttonYes.Text = Captions.Anrufer_zurückrufen;
            buttonNo.Text = Captions.Ablehnen;
        }

        internal string DeclineReason => textEditDeclineReason.Text;
    }
}
