using System;
using System.Linq;
using AgentClient.Core.Resources;
using AgentClient.Core.TapiCore;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Chooses the TAPI line the client works on (or automatic choice), the length of internal
    /// numbers and whether TAPI is off. Editing needs ChangeTapiSettingsPermitted; switching TAPI
    /// off also needs AllowChangeDisableTapiValue.
    /// </summary>
    internal partial class FormTapiSettings : XtraForm
    {
        internal FormTapiSettings(Tapi tapi)
        {
            InitializeComponent();

            Text = Captions.Einstellungen_TAPI_Leitung;
            checkEditAutomatic.Text = Captions.Automatische_Leitungswahl;
            labelLine.Text = Captions.Leitung;
            labelInternalLength.Text = Captions.Intern;
            checkEditDisableTapi.Text = Captions.TAPI + " " + Captions.Deaktivieren;
            buttonOk.Text = Captions.Ok;
            buttonCancel.Text = Captions.Abbrechen;

            if (tapi != null)
            {
                foreach (var line in tapi.AllLines)
                    comboBoxLine.Properties.Items.Add(line);
            }
        }

        internal bool AutomaticTapiLineSelection
        {
            get => checkEditAutomatic.Checked;
            set => checkEditAutomatic.Checked = value;
        }

        /// <summary>
        /// The permanent id of the chosen line; 0 when none is chosen.
        /// </summary>
        internal int PermanentLineId
        {
            get => (comboBoxLine.SelectedItem as TapiLine)?.PermanentLineId ?? 0;
            set => comboBoxLine.SelectedItem = comboBoxLine.Properties.Items.Cast<object>().OfType<TapiLine>().FirstOrDefault(l => l.PermanentLineId == value);
        }

        internal bool DisableTapi
        {
            get => checkEditDisableTapi.Checked;
            set => checkEditDisableTapi.Checked = value;
        }

        internal int InternalPhoneNumberLength
        {
            get => (int)spinEditInternalLength.Value;
            set => spinEditInternalLength.Value = value;
        }

        internal bool AllowChangeDisableTapiValue
        {
            set => checkEditDisableTapi.Enabled = value;
        }

        internal bool ChangeTapiSettingsPermitted
        {
            set
            {
                checkEditAutomatic.Enabled = value;
                spinEditInternalLength.Enabled = value;
                buttonOk.Enabled = value;
                HandleAutomaticChanged(this, EventArgs.Empty);
            }
        }

        private void HandleAutomaticChanged(object sender, EventArgs e)
        {
            // A fixed line is chosen only while the automatic choice is off.
            comboBoxLine.Enabled = checkEditAutomatic.Enabled && !checkEditAutomatic.Checked;
        }
    }
}
