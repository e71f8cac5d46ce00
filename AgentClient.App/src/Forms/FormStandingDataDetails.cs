using System;
using AgentClient.App.Controls;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Resources;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// The business card window of the phone book: shows one standing data entry in its details
    /// control, which saves or cancels and then lets the window close.
    /// </summary>
    internal partial class FormStandingDataDetails : XtraForm
    {
        internal FormStandingDataDetails(PhoneBookController phoneBookController, StateController stateController)
        {
            InitializeComponent();
            Text = Captions.FormStandingDataDetails;

            detailsControl = new StandingDataDetailsControl(null, phoneBookController, stateController) { Dock = System.Windows.Forms.DockStyle.Fill };
            detailsControl.AbleToMakeCall = stateController != null;
            detailsControl.FormCanClose += HandleFormCanClose;
            Controls.Add(detailsControl);
        }

        internal StandingDataEntry Entry
        {
            get => detailsControl.Entry;
            set => detailsControl.Entry = value;
        }

        private void HandleFormCanClose(object sender, EventArgs e)
        {
            Close();
        }
    }
}
