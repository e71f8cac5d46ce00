/*
 * Shows one call history record at a time in read-only fields, with toolbar buttons that step
 * forward and backward through the records. The constructor copies the given records into its own
 * list and sets the captions. Initialize must then be called to choose the starting record,
 * because index is only set there and DisplayCallInformationInTextbox reads historyItems[index].
 * Each navigation click moves index, clamps it with CheckIndex and redraws the fields, and any
 * exception is logged through ErrorException.
 */
using System;
using AgentClient.Core.Dialer;
using AgentClient.Core.BindingListView;
using System.Globalization;
using AgentClient.App.Resources;
using AgentClient.Core.Dialer.ToGo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using static AgentClient.CrossCutting.Logger.Logger;
using Captions = AgentClient.Core.Resources.Captions;


namespace AgentClient.App.Forms
{
    internal partial class FormDialerCallsHistory
    {
        readonly BindingListEx<NewCallHistoryItem> historyItems;
        /// <summary>
        /// Zero-based position of the record on screen, set by Initialize and moved only by the
        /// navigation buttons.
        /// </summary>
        int index;

        internal FormDialerCallsHistory(System.Collections.Generic.IEnumerable<NewCallHistoryItem> historyItems)
        {
            this.InitializeComponent();

            this.Text = Captions.CallHistory;
            buttonBackward.ToolTipText = Captions.Backward;
            buttonForeward.ToolTipText = Captions.Foreward;
            buttonOk.Text = Captions.Ok;
            labelCampaign.Text = Captions.Kampagne;
            labelComment.Text = Captions.Bemerkung;
            labelDate.Text = Captions.Zeitpunkt;
            labelDuration.Text = Captions.Duration;
            labelPhoneNumber.Text = Captions.Rufnummer;
            labelResult.Text = Captions.Ergebnis;
            labelAgent.Text = Captions.User;

            this.historyItems = new BindingListEx<NewCallHistoryItem>();
            this.historyItems.AddRange(historyItems);

            // Active is static, so these localizers apply to every DevExpress grid and editor in
            // the process, not only to this form.
            GridLocalizer.Active = new DevExpressGridLocalizer();
            Localizer.Active = new DevExpressLocalizer();
        }


        /// <summary>
        /// Counts up until the first item equal to the selected one. With three items and the
        /// second selected, index goes from -1 to 0 and then to 1, and the loop breaks. If nothing
        /// matches, the loop ends at Count - 1 and the last record is shown. With an empty list,
        /// index stays at -1.
        /// </summary>
        internal void Initialize(NewCallHistoryItem selectedHistoryItem)
        {
            this.index = -1;

            foreach (var hi in this.historyItems)
            {
                this.index++;

                if (hi.Equals(selectedHistoryItem)) { break; }
            }

            DisplayCallInformationInTextbox();
        }


        internal void ShowCampaign(bool value)
        {
            this.labelCampaign.Visible = value;
            this.textBoxCampaignValue.Visible = value;
        }


        void DisplayCallInformationInTextbox()
        {
            var historyItem = this.historyItems[this.index];

            this.textBoxAgentValue.Text = historyItem.AgentName;
            this.textBoxCampaignValue.Text = historyItem.Campaign.Name;
            this.textBoxCommentValue.Text = historyItem.ResultComment;
            // Uses the invariant culture, so the date text looks the same whatever the user's
            // regional settings are.
            this.labelDateValue.Text = historyItem.StatusTime.ToString(CultureInfo.InvariantCulture);
            this.textBoxDurationValue.Text = $"{historyItem.ConnectedTime} s";
            this.textBoxPhoneNumberValue.Text = historyItem.PhoneNumber;

            // An empty Result falls back to the ToGo state description. If a non-empty Result has
            // no translation, the untranslated Result is shown.
            if (historyItem.Result == string.Empty)
            {
                this.textBoxResultValue.Text = DialerResultView.GetToGoStateDescription(historyItem.ToGoStateValued);
            }
            else
            {
                if (DialerResultView.TranslateInternResult(historyItem.Result, out var translation))
                {
                    this.textBoxResultValue.Text = translation;
                }
                else
                {
                    this.textBoxResultValue.Text = historyItem.Result;
                }
            }

            // Shows the position counting from one, so index 0 of 5 records reads "1 / 5".
            this.labelSite.Text = $"{this.index + 1} / {this.historyItems.Count}";
        }


        void ButtonOkClick(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ErrorException(ex);
            }
        }


        void ButtonForewardClick(object sender, EventArgs e)
        {
            try
            {
                // Steps past the end are pulled back by CheckIndex, so clicking on the last record
                // shows that record again.
                this.index++;
                this.CheckIndex();
                this.DisplayCallInformationInTextbox();
            }
            catch (Exception ex)
            {
                ErrorException(ex);
            }
        }


        void ButtonBackwardClick(object sender, EventArgs e)
        {
            try
            {
                this.index--;
                this.CheckIndex();
                this.DisplayCallInformationInTextbox();
            }
            catch (Exception ex)
            {
                ErrorException(ex);
            }
        }


        /// <summary>
        /// Clamps index to the range 0 to Count - 1 and disables the button that would leave that
        /// range. For example, with Count 3 and index 3, index becomes 2 and forward is disabled
        /// while backward stays enabled. Each bound is clamped before its button state is computed.
        /// </summary>
        void CheckIndex()
        {
            if (!(this.index < this.historyItems.Count)) this.index = this.historyItems.Count - 1;
            this.buttonForeward.Enabled = this.index != this.historyItems.Count - 1;
            if (this.index < 0) this.index = 0;
            this.buttonBackward.Enabled = this.index != 0;
        }
    }
}
