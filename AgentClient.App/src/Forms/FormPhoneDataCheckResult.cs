using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// The result of a phone number search by address: the found number beside the call's first
    /// phone number.
    /// </summary>
    internal class FormPhoneDataCheckResult : FormDataCheck
    {
        internal FormPhoneDataCheckResult(DataCheckResponseEventArgs args, NewCallContext context)
        {
            InitializeComponent();
            Context = context;

            Text = Captions.Telefonnummer_Prüfung;
            buttonClose.Text = Captions.Schließen;

            AddCorrectionRow(tableLayoutPanel, Captions.Telefonnummer, FixFieldDataBaseId.Telefonnummer1, null, args.CheckResponse.CheckResponseData.PhoneNumber);
            ShowResponseCodes(listBoxResults, args);
        }
    }
}
