using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// The result of a bank data check: bank, bank code and account beside the checked values.
    /// </summary>
    internal class FormBankDataCheckResult : FormDataCheck
    {
        internal FormBankDataCheckResult(DataCheckResponseEventArgs args)
        {
            InitializeComponent();

            Text = Captions.Kontodaten_Prüfung;
            buttonClose.Text = Captions.Schließen;

            var data = args.CheckResponse.CheckResponseData;
            var checkedInfo = args.CheckRequest.CheckInfo;
            AddCorrectionRow(tableLayoutPanel, Captions.Bank, FixFieldDataBaseId.Bank, checkedInfo.BankName, data.BankName);
            AddCorrectionRow(tableLayoutPanel, Captions.BIC_BLZ, FixFieldDataBaseId.Blz, checkedInfo.BankCode, data.BankCode);
            AddCorrectionRow(tableLayoutPanel, Captions.IBAN_Konto, FixFieldDataBaseId.Kto, checkedInfo.BankAccount, data.BankAccount);
            ShowResponseCodes(listBoxResults, args);
        }
    }
}
