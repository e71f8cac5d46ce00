using System;
using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Dialer.CampaignBlocking;
using AgentClient.Core.Resources;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Asks for the campaign and phone number of a new data set; only campaigns that allow
    /// inserting are offered. Ends with DialogResult.Yes when both are given.
    /// </summary>
    internal partial class FormAddToGo : XtraForm
    {
        internal FormAddToGo(IEnumerable<CampaignInformation> campaigns, int selectedCampaignId, string phoneNumber)
        {
            InitializeComponent();

            Text = Captions.Neuer_Datensatz;
            labelCampaign.Text = Captions.Kampagne;
            labelPhoneNumber.Text = Captions.Telefonnummer;
            buttonOk.Text = Captions.Ok;
            buttonCancel.Text = Captions.Abbrechen;

            foreach (var campaign in (campaigns ?? Enumerable.Empty<CampaignInformation>()).Where(c => c.AllowInsert))
            {
                comboBoxCampaign.Properties.Items.Add(campaign);
                if (campaign.CampaignId == selectedCampaignId)
                    comboBoxCampaign.SelectedItem = campaign;
            }
            textEditPhoneNumber.Text = phoneNumber ?? string.Empty;
            HandleValueChanged(this, EventArgs.Empty);
        }

        internal int SelectedCampaignId => (comboBoxCampaign.SelectedItem as CampaignInformation)?.CampaignId ?? 0;

        internal string PhoneNumber => textEditPhoneNumber.Text.Trim();

        private void HandleValueChanged(object sender, EventArgs e)
        {
            buttonOk.Enabled = comboBoxCampaign.SelectedItem is CampaignInformation && PhoneNumber.Length > 0;
        }
    }
}
