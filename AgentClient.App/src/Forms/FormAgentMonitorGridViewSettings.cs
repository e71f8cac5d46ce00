using System;
using AgentClient.App.Controls.AgentMonitorGridView;
using AgentClient.Core.Resources;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Shows the display settings of an agent monitor grid and writes them back on OK.
    /// </summary>
    internal partial class FormAgentMonitorGridViewSettings : XtraForm
    {
        private readonly AgentMonitorGridView gridView;

        internal FormAgentMonitorGridViewSettings(AgentMonitorGridView gridView)
        {
            InitializeComponent();
            this.gridView = gridView;

            Text = Captions.User_Monitor_Einstellungen;
            checkEditStateSymbol.Text = Captions.Statussymbol_anzeigen;
            checkEditSmallIcons.Text = Captions.Kleine_Icons_anzeigen;
            checkEditPhoneNumber.Text = Captions.Rufnummer_anzeigen;
            checkEditStatus.Text = Captions.Spalte_Status;
            checkEditStateDuration.Text = Captions.Spalte_Statusdauer;
            checkEditOffline.Text = Captions.Abgemeldete_User_anzeigen;
            labelColumnCount.Text = Captions.Anzahl_Spalten;
            labelRefreshRate.Text = Captions.Bildaktualisierungsrate;
            buttonOk.Text = Captions.Ok;
            buttonCancel.Text = Captions.Abbrechen;

            checkEditStateSymbol.Checked = gridView.StateSymbolVisible;
            checkEditSmallIcons.Checked = gridView.AgentSymbolSize == AgentSymbolSize.Size16X16;
            checkEditPhoneNumber.Checked = gridView.PhoneNumberVisble;
            checkEditStatus.Checked = gridView.ColumnStatusVisible;
            checkEditStateDuration.Checked = gridView.StateDurationVisible;
            checkEditStateDuration.Enabled = gridView.StateDurationDisplayIsAllowed;
            checkEditOffline.Checked = gridView.OfflineAgentsVisible;
            spinEditColumnCount.Value = gridView.ColumnCount;
            spinEditRefreshRate.Value = gridView.RefreshRate;
        }

        private void HandleButtonOkClick(object sender, EventArgs e)
        {
            gridView.StateSymbolVisible = checkEditStateSymbol.Checked;
            gridView.AgentSymbolSize = checkEditSmallIcons.Checked ? AgentSymbolSize.Size16X16 : AgentSymbolSize.Size32X32;
            gridView.PhoneNumberVisble = checkEditPhoneNumber.Checked;
            gridView.ColumnStatusVisible = checkEditStatus.Checked;
            if (gridView.StateDurationDisplayIsAllowed)
                gridView.StateDurationVisible = checkEditStateDuration.Checked;
            gridView.OfflineAgentsVisible = checkEditOffline.Checked;
            gridView.ColumnCount = (int)spinEditColumnCount.Value;
            gridView.RefreshRate = (int)spinEditRefreshRate.Value;
            gridView.RefreshView();
            Close();
        }
    }
}
