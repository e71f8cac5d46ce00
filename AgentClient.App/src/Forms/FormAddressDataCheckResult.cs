using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// The result of an address check: the call's name and address beside the checked values,
    /// for the main address or, with alternate set, the alternative one.
    /// </summary>
    internal class FormAddressDataCheckResult : FormDataCheck
    {
        internal FormAddressDataCheckResult(DataCheckResponseEventArgs args, NewCallContext context, bool alternate)
        {
            InitializeComponent();
            Context = context;

            Text = Captions.Adressdaten_Prüfung;
            buttonClose.Text = Captions.Schließen;

            var data = args.CheckResponse.CheckResponseData;
            var checkedInfo = args.CheckRequest.CheckInfo;
            AddCorrectionRow(tableLayoutPanel, Captions.LastName, alternate ? FixFieldDataBaseId.LNachname : FixFieldDataBaseId.Nachname, checkedInfo.Surname, data.Surname);
            AddCorrectionRow(tableLayoutPanel, Captions.FirstName, alternate ? FixFieldDataBaseId.LVorname : FixFieldDataBaseId.Vorname, checkedInfo.Firstname, data.Firstname);
            AddCorrectionRow(tableLayoutPanel, Captions.Straße, alternate ? FixFieldDataBaseId.LStrasse : FixFieldDataBaseId.Strasse, checkedInfo.Street, data.Street);
            AddCorrectionRow(tableLayoutPanel, Captions.Hausnummer, alternate ? FixFieldDataBaseId.LNummer : FixFieldDataBaseId.Nummer, checkedInfo.HouseNumber, data.HouseNumber);
            AddCorrectionRow(tableLayoutPanel, Captions.PLZ, alternate ? FixFieldDataBaseId.LPlz : FixFieldDataBaseId.Plz, checkedInfo.PostalCode, data.PostalCode);
            AddCorrectionRow(tableLayoutPanel, Captions.Ort, alternate ? FixFieldDataBaseId.LOrt : FixFieldDataBaseId.Ort, checkedInfo.City, data.City);
            ShowResponseCodes(listBoxResults, args);
        }
    }
}
