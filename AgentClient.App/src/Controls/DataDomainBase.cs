/*
 * A base user control for data-entry panels tied to a NewCallContext. The Context setter moves a
 * subscription to the context's change event from the old context to the new one, and Dispose
 * removes it. SetupInputControl and SetupCaptionControl bind controls to context items: Text to
 * FieldValue and Visible to Visible. The Create* helpers build the combo, text and file boxes that
 * derived panels lay out. Setting IsComplete raises IsCompleteChanged only when the value flips.
 * Setting RegardingResultCode re-runs ValidateInputValues once Initialized is true.
 * GetResultDescription turns data-check response codes into caption text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AgentClient.App.ExtendedControls;
using AgentClient.App.Forms;
using AgentClient.Core.Common;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.Result;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
    public class DataDomainBase : UserControl
    {
        /// <summary>
        /// Opaque colour (A=255, R=255, G=237, B=240) exposed to derived controls; nothing in this
        /// class reads it.
        /// </summary>
        protected static readonly Color MandatoryErrorColor = Color.FromArgb(255, 255, 237, 240);
        /// <summary>
        /// Backing field for Context; change it only through the Context setter so the
        /// NewCallContextChanged handler moves with it.
        /// </summary>
        private NewCallContext context;
        private CustomResultCode regardingResulCode;
        /// <summary>
        /// Last completeness state reported; the IsComplete setter compares against it so the event
        /// fires once per transition.
        /// </summary>
        private bool isComplete;

        /// <summary>
        /// Raised by InvokeIsCompletedChanged after isComplete changes; exceptions thrown by
        /// handlers are logged rather than passed to the setter's caller.
        /// </summary>
        public event EventHandler IsCompleteChanged;

        /// <summary>
        /// Validation hook for derived panels; the base answer is always false, and the
        /// RegardingResultCode setter discards whatever it returns.
        /// </summary>
        internal virtual bool ValidateInputValues()
        {
            return false;
        }

        /// <summary>
        /// Unhooks the context's change event so the context no longer refers to this control; the
        /// field itself is left set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (context != null)
            {
                context.NewCallContextChanged -= HandleNewCallContextChanged;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the caption's Visible to the "Visible" property of bindObject with formatting off,
        /// then applies the font and colour from config.
        /// </summary>
        protected static void SetupCaptionControl(Control captionControl, FixDataFieldConfig config, object bindObject) 
        {
            captionControl.DataBindings.Add("Visible", bindObject, "Visible", false, DataSourceUpdateMode.OnPropertyChanged);

            SetupCaptionControl(captionControl, config);
        }

        protected static void SetupCaptionControl(Control captionControl, FixDataFieldConfig config)
        {
            // Builds a new Font from the current one with the configured style, so family and size
            // are kept and only bold/italic/etc. change.
            captionControl.Font = new Font(captionControl.Font, config.FontStyle);
            captionControl.ForeColor = config.FontColor;
        }

        /// <summary>
        /// Uses the context argument (which shadows the field), so it reads items even if Context
        /// has not been assigned yet. Steps: hook combo boxes to FormCall, bind Text, tag the
        /// config, track the fix item, set enablement, then bind Visible.
        /// </summary>
        protected void SetupInputControl(Control inputControl, NewCallContext context, FixFieldDataBaseId id)
        {
            var c = inputControl as ComboBox;
            if (c != null)
            {
                // Combo boxes also notify FormCall.BindOnSelectedIndexChanged whenever the
                // selected value changes.
                c.SelectedValueChanged += FormCall.BindOnSelectedIndexChanged;
            }

            // Text is bound to FieldValue of the data-context item looked up by the numeric id;
            // with OnPropertyChanged, each edit is written back to the item as it happens.
            inputControl.DataBindings.Add("Text", context.GetNewCallDataContextItemById((int) id), "FieldValue", false, DataSourceUpdateMode.OnPropertyChanged);

            var fieldConfig = context.GetFixDataFieldConfig((int) id);
            // Stored in Tag so GetFixValue can later recognise this as a fix-data field and find
            // its FixFieldDataBaseId.
            inputControl.Tag = fieldConfig;

            var fixDataItem = context.GetFixDataItem(id);
            // Keeps the control in step when the fix item reports a change; the next line copies
            // the current NewValue at once because Changed only fires on later updates.
            fixDataItem.Changed += (sender, e) => inputControl.Text = fixDataItem.NewValue;
            inputControl.Text = fixDataItem.NewValue;

            // EnhancedTextBox stays enabled and is made read-only when the field is not editable;
            // any other control is disabled instead.
            var ete = inputControl as EnhancedTextBox;
            if (ete != null)
            {
                ete.Enabled = true;
                ete.ReadOnly = !fieldConfig.Editable;
            }
            else
            {
                inputControl.Enabled = fieldConfig.Editable;
            }

            // Visibility follows the item's Visible property, bound the same way as Text.
            inputControl.DataBindings.Add("Visible", context.GetNewCallDataContextItemById((int)id), "Visible", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Setting a non-null code after Initialized is true re-runs validation; null, or any value
        /// set before initialisation, is only stored.
        /// </summary>
        internal CustomResultCode RegardingResultCode
        {
            get
            {
                return regardingResulCode;
            }
            set
            {
                regardingResulCode = value;

                if (Initialized && regardingResulCode != null)
                {
                    ValidateInputValues();
                }
            }
        }

        /// <summary>
        /// Returns an empty file box; its entries appear only once FileNameList is assigned.
        /// </summary>
        protected FileBox CreateFileBox(int tabIndex)
        {
            var fileBox = new FileBox()
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Dock = DockStyle.Top,
                TabIndex = tabIndex,
                Enabled = true
            };

            return fileBox;
        }

        /// <summary>
        /// Enabled follows the item's Editable flag; the item's BindListSource fills the list and
        /// decides what gets bound.
        /// </summary>
        protected ComboBox CreateComboBox(NewCallComposedOptItem composedOptItem, int tabIndex)
        {
            var comboBox = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Dock = DockStyle.Top,
                TabIndex = tabIndex,
                Enabled = composedOptItem.Editable
            };

            composedOptItem.BindListSource(comboBox);

            return comboBox;
        }

        protected ComboBox CreateComboBox(DataFieldConfig config, string value, int tabIndex)
        {
            var comboBox = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Dock = DockStyle.Top,
                TabIndex = tabIndex,
                Enabled = config.Editable
            };

            // An empty first entry lets the box show no choice; the configured options follow in
            // order, so option i sits at index i+1.
            comboBox.Items.Add(string.Empty);
            foreach (var optionValue in config.OptionValues)
            {
                comboBox.Items.Add(optionValue);
            }

            // Setting Text selects the entry whose text matches value, e.g. value "B" with options
            // A,B selects index 2.
            comboBox.Text = value;

            return comboBox;
        }

        /// <summary>
        /// With a null item the box is empty and disabled; otherwise it copies the item's value,
        /// Editable (as Enabled) and MaxLength.
        /// </summary>
        protected EnhancedTextBox CreateEnhancedTextBox(NewCallComposedOptItem composedOptItem, int tabIndex)
        {
            var textBox = new EnhancedTextBox
            {
                Dock = DockStyle.Fill,
                TabIndex = tabIndex,
            };

            if (composedOptItem != null)
            {
                textBox.Text = composedOptItem.NewValue;
                textBox.Enabled = composedOptItem.Editable;
                textBox.MaxLength = composedOptItem.MaxLength;
            }
            else 
            {
                textBox.Text = string.Empty;
                textBox.Enabled = false;
            }

            return textBox;
        }

        /// <summary>
        /// Unlike the composed-item overload, this box is always enabled and uses ReadOnly to block
        /// edits of non-editable fields.
        /// </summary>
        protected EnhancedTextBox CreateEnhancedTextBox(DataFieldConfig config, string value, int tabIndex)
        {
            var textBox = new EnhancedTextBox
            {
                Dock = DockStyle.Fill,
                TabIndex = tabIndex,
                Text = value,
                Enabled = true,
                ReadOnly = !config.Editable,
                MaxLength = config.MaxLength
            };

            return textBox;
        }

        /// <summary>
        /// Set by derived panels once their controls are built; until then RegardingResultCode does
        /// not trigger validation.
        /// </summary>
        protected bool Initialized { get; set; }

        /// <summary>
        /// Assigning the same instance again unsubscribes and resubscribes, so the handler stays
        /// attached exactly once; assigning null only detaches.
        /// </summary>
        protected NewCallContext Context
        {
            get
            {
                return context;
            }
            set
            {
                if (context != null)
                {
                    context.NewCallContextChanged -= HandleNewCallContextChanged;
                }

                context = value;

                if (context != null)
                {
                    context.NewCallContextChanged += HandleNewCallContextChanged;
                }
            }
        }

        /// <summary>
        /// Called on every NewCallContextChanged of the current context; the base does nothing, so
        /// derived panels override it to react.
        /// </summary>
        protected virtual void HandleNewCallContextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns an empty string for controls without a FixDataFieldConfig tag, i.e. those not
        /// set up through SetupInputControl. Checks run in order: TextBox, then ComboBox, then
        /// DateTimePickerEx.
        /// </summary>
        protected string GetFixValue(Control inputControl)
        {
            var config = inputControl.Tag as FixDataFieldConfig;
            if (config == null)
            {
                return string.Empty;
            }
            else 
            { 
                var tb = inputControl as TextBox;
                if (tb != null)
                {
                    return tb.Text;
                }
                else
                {
                    var cb = inputControl as ComboBox;
                    if (cb != null)
                    {
                        return cb.Text; 
                    }
                    else
                    {
                        var dtPicker = inputControl as DateTimePickerEx;
                        // For any other tagged control, the original value of the fix item is
                        // used, not an edited one; this branch needs Context to be set.
                        return dtPicker != null ? GetTimePickerValue(dtPicker) : Context.NewCall.FixDataItems[config.FixFieldDataBaseId].OrigValue; 
                    }
                }
            }
        }

        /// <summary>
        /// FormatedValue gives an empty string when the picker has been blanked with Delete.
        /// </summary>
        protected string GetTimePickerValue(DateTimePickerEx picker)
        {
            return picker.FormatedValue;
        }

        /// <summary>
        /// signals that resulttype, DataDomain and all data has been set so the blank can send
        /// an IsValid status message
        /// </summary>
        protected bool IsComplete
        {
            // Setter only; assigning the stored value again does nothing, so IsCompleteChanged is
            // raised once per change of state.
            set
            {
                if (isComplete == value) return; //if its still the similar state - return
                isComplete = value;
                this.InvokeIsCompletedChanged();
            }
        }

        /// <summary>
        /// Exceptions from handlers are logged; a throwing handler still stops later handlers in
        /// the same invocation list.
        /// </summary>
        private void InvokeIsCompletedChanged()
        {
            try
            {
                IsCompleteChanged?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Each description is followed by a newline, so two codes give two lines plus a trailing
        /// newline; an empty sequence gives an empty string, and a null sequence throws.
        /// </summary>
        internal static string GetResultDescription(System.Collections.Generic.IEnumerable<CheckDataResponseCodes> responseCode)
        {
            var sb = new StringBuilder();
            foreach (var item in responseCode)
            {
                sb.Append(GetResultDescription(item) + Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Maps one response code to its caption. Several codes share a caption, and any unlisted
        /// value falls back to the invalid-response caption.
        /// </summary>
        private static string GetResultDescription(CheckDataResponseCodes responseCode)
        {
            switch (responseCode)
            {
                case CheckDataResponseCodes.InvalidResponseCode:
                    return Captions.DataCheckResult_InvalidResponseCode;
                case CheckDataResponseCodes.SystemErrorTimeOut:
                    return Captions.DataCheckResult_SystemErrorTimeOut;
                case CheckDataResponseCodes.SystemErrorProcedureNotAvailable:
                    return Captions.DataCheckResult_SystemErrorProcedureNotAvailable;
                case CheckDataResponseCodes.BankDataErrorInvalidCode:
                    return Captions.DataCheckResult_BankDataErrorInvalidCode;
                case CheckDataResponseCodes.BankDataErrorInvalidAccount:
                    return Captions.DataCheckResult_BankDataErrorInvalidAccount;
                case CheckDataResponseCodes.BankDataAdviceInvalidNameReplaced:
                    return Captions.DataCheckResult_BankDataAdviceInvalidNameReplaced;
                case CheckDataResponseCodes.BankDataOkDataCorrect:
                    return Captions.DataCheckResult_BankDataOkDataCorrect;
                case CheckDataResponseCodes.BankDataErrorInvalidCodeCheckDigitTab1:
                    // Tab1 check-digit failures reuse the plain invalid-code caption.
                    return Captions.DataCheckResult_BankDataErrorInvalidCode;
                case CheckDataResponseCodes.BankDataErrorInvalidCodeCheckDigitTab2:
                    // The two Tab2 codes map to the "will be deleted" and "new code available"
                    // captions rather than to captions named after themselves.
                    return Captions.DataCheckResult_BankDataErrorCodeWillBeDeleted;
                case CheckDataResponseCodes.BankDataAdviceInvalidCodeCheckDigitTab2:
                    return Captions.DataCheckResult_BankDataAdviceNewCodeAvailable;
                case CheckDataResponseCodes.BankDataErrorInvalidIban:
                    return Captions.DataCheckResult_BankDataErrorInvalidIban;
                case CheckDataResponseCodes.BankDataErrorInvalidBic:
                    return Captions.DataCheckResult_BankDataErrorInvalidBic;
                case CheckDataResponseCodes.AddressDataErrorNotIdentified:
                    return Captions.DataCheckResult_AddressDataErrorNotIdentified;
                case CheckDataResponseCodes.AddressDataErrorIdentifiedStreetCorrected:
                    return Captions.DataCheckResult_AddressDataErrorIdentifiedStreetCorrected;
                case CheckDataResponseCodes.AddressDataErrorIdentifiedZipCodeCorrected:
                    return Captions.DataCheckResult_AddressDataErrorIdentifiedZipCodeCorrected;
                case CheckDataResponseCodes.AddressDataErrorIdentifiedCityCorrected:
                    return Captions.DataCheckResult_AddressDataErrorIdentifiedCityCorrected;
                case CheckDataResponseCodes.AddressDataErrorIdentifiedHouseNumberCorrected:
                    return Captions.DataCheckResult_AddressDataErrorIdentifiedHouseNumberCorrected;
                case CheckDataResponseCodes.AddressDataOkIdentified:
                    return Captions.DataCheckResult_AddressDataOkIdentified;
                case CheckDataResponseCodes.AddressDataOkAffirmed:
                    return Captions.DataCheckResult_AddressDataOkAffirmed;
                case CheckDataResponseCodes.BuildingDataErrorNotIdentified:
                    return Captions.DataCheckResult_BuildingDataErrorNotIdentified;
                case CheckDataResponseCodes.BuildingDataOkIdentified:
                    return Captions.DataCheckResult_BuildingDataOkIdentified;
                case CheckDataResponseCodes.HouseholdDataErrorNotIdentified:
                    return Captions.DataCheckResult_HouseholdDataErrorNotIdentified;
                case CheckDataResponseCodes.HouseholdDataOkIdentifiedNameCorrect:
                    return Captions.DataCheckResult_HouseholdDataOkIdentifiedNameCorrect;
                case CheckDataResponseCodes.HouseholdDataErrorIdentifiedNameCorrectOtherDiction:
                    return Captions.DataCheckResult_HouseholdDataErrorIdentifiedNameCorrectOtherDiction;
                case CheckDataResponseCodes.HouseholdDataErrorIdentifiedNameCorrected:
                    return Captions.DataCheckResult_HouseholdDataErrorIdentifiedNameCorrected;
                case CheckDataResponseCodes.HouseholdDataOkIdentified:
                    return Captions.DataCheckResult_HouseholdDataOkIdentified;
                case CheckDataResponseCodes.HouseholdDetailDataErrorNotAffirmed:
                    return Captions.DataCheckResult_HouseholdDetailDataErrorNotAffirmed;
                case CheckDataResponseCodes.HouseholdDetailDataErrorNotAffirmedMoved:
                    return Captions.DataCheckResult_HouseholdDetailDataErrorNotAffirmedMoved;
                case CheckDataResponseCodes.HouseholdDetailDataErrorNotAffirmedMovedNewAddress:
                    return Captions.DataCheckResult_HouseholdDetailDataErrorNotAffirmedMovedNewAddress;
                case CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel0:
                    return Captions.DataCheckResult_HouseholdDetailDataOkIdentifiedLevel0;
                case CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel1:
                    return Captions.DataCheckResult_HouseholdDetailDataOkIdentifiedLevel1;
                case CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel2:
                    return Captions.DataCheckResult_HouseholdDetailDataOkIdentifiedLevel2;
                case CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel3:
                    return Captions.DataCheckResult_HouseholdDetailDataOkIdentifiedLevel3;
                case CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel4:
                    return Captions.DataCheckResult_HouseholdDetailDataOkIdentifiedLevel4;
                case CheckDataResponseCodes.HouseholdDetailDataOkIdentifiedLevel5:
                    return Captions.DataCheckResult_HouseholdDetailDataOkIdentifiedLevel5;
                case CheckDataResponseCodes.PersonDataErrorNotIdentified:
                    return Captions.DataCheckResult_PersonDataErrorNotIdentified;
                case CheckDataResponseCodes.PersonDataErrorIdentifiedOtherDiction:
                    return Captions.DataCheckResult_PersonDataErrorIdentifiedOtherDiction;
                case CheckDataResponseCodes.PersonDataErrorIdentifiedFirstNameCorrected:
                    return Captions.DataCheckResult_PersonDataErrorIdentifiedFirstNameCorrected;
                case CheckDataResponseCodes.PersonDataErrorIdentifiedFirstNameInitialIdentified:
                    return Captions.DataCheckResult_PersonDataErrorIdentifiedFirstNameInitialIdentified;
                case CheckDataResponseCodes.PersonDataOkIdentified:
                    return Captions.DataCheckResult_PersonDataOkIdentified;
                case CheckDataResponseCodes.PersonDataOkIdentifiedFirstNameCorrect:
                    return Captions.DataCheckResult_PersonDataOkIdentifiedFirstNameCorrect;
                case CheckDataResponseCodes.PersonDetailDataErrorNotAffirmed:
                    return Captions.DataCheckResult_PersonDetailDataErrorNotAffirmed;
                case CheckDataResponseCodes.PersonDetailDataErrorNotAffirmedMoved:
                    return Captions.DataCheckResult_PersonDetailDataErrorNotAffirmedMoved;
                case CheckDataResponseCodes.PersonDetailDataErrorNotAffirmedMovedNewAddress:
                    return Captions.DataCheckResult_PersonDetailDataErrorNotAffirmedMovedNewAddress;
                case CheckDataResponseCodes.PersonDetailDataErrorNotAffirmedDead:
                    return Captions.DataCheckResult_PersonDetailDataErrorNotAffirmedDead;
                case CheckDataResponseCodes.PersonDetailDataOkRobinson:
                    return Captions.DataCheckResult_PersonDetailDataOkRobinson;
                case CheckDataResponseCodes.PersonDetailDataOkLevel0:
                    return Captions.DataCheckResult_PersonDetailDataOkLevel0;
                case CheckDataResponseCodes.PersonDetailDataOkLevel1:
                    return Captions.DataCheckResult_PersonDetailDataOkLevel1;
                case CheckDataResponseCodes.PersonDetailDataOkLevel2:
                    return Captions.DataCheckResult_PersonDetailDataOkLevel2;
                case CheckDataResponseCodes.PersonDetailDataOkLevel3:
                    return Captions.DataCheckResult_PersonDetailDataOkLevel3;
                case CheckDataResponseCodes.PersonDetailDataOkLevel4:
                    return Captions.DataCheckResult_PersonDetailDataOkLevel4;
                case CheckDataResponseCodes.PersonDetailDataOkLevel5:
                    return Captions.DataCheckResult_PersonDetailDataOkLevel5;
                case CheckDataResponseCodes.PersonDetailDataOkPhoneNumberDetermined:
                    return Captions.DataCheckResult_PersonDetailDataOkPhoneNumberDetermined;
                // Any code not listed above is reported as an invalid response code.
                default:
                    return Captions.DataCheckResult_InvalidResponseCode;
            }
        }
    }
}
