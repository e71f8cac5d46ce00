/*
 * Edits three phone numbers and a customer number for a new call, and lets the user pick the
 * current number, dial a number, block a number, copy call data to the clipboard and open URLs set
 * to the manual mode. The constructor builds lookup tables and tags the per-row controls.
 * Initialize must then run exactly once to attach a NewCallContext, bind control state to it and
 * subscribe to its PhoneNumberChanged event. Afterwards, text edits are written into the context's
 * data items, validated against the mandatory rules and used to enable the dial buttons. The
 * chosen radio button is written back to Context.NewCall as the current and, when allowed, the new
 * phone number index.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.ExtendedControls;
using AgentClient.Core;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Dialer;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Phone number domain
    /// </summary>
    /// <seealso cref="AgentClient.App.Controls.DataDomainBase" />
    /// <seealso cref="INotifyPropertyChanged" />
    public partial class PhoneNumberDomain : DataDomainBase, INotifyPropertyChanged
    {
        #region constants

        /// <summary>
        /// The least phone number length
        /// </summary>
        private const int MinPhoneNumberLength = 6;

        /// <summary>
        /// The read only color
        /// </summary>
        private const string ReadOnlyColor = "#F0F0F0";

        #endregion

        #region constructor/destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneNumberDomain"/> class.
        /// </summary>
        public PhoneNumberDomain()
        {
            // Must run first, because the dictionaries, tags and tooltips below refer to the
            // controls that the designer code creates; before this call those fields are null.
            InitializeComponent();

            // The three radio captions share one localized prefix and differ only by the appended
            // row number 1, 2 or 3.
            radioButtonPhoneNumber1.Text = Captions.Ruf_Nr + " 1";
            radioButtonPhoneNumber2.Text = Captions.Ruf_Nr + " 2";
            radioButtonPhoneNumber3.Text = Captions.Ruf_Nr + " 3";
            labelCustomerNumber.Text = Captions.Kunden_Nr;

            // Starts empty. ValidateInputValue adds a field when a mandatory value is missing and
            // removes it when the value is fine, and IsComplete is true only while this holds no
            // entries.
            faultyInputs = new Dictionary<FixFieldDataBaseId, FixDataFieldConfig>();

            // Covers all four inputs, including the customer number, so that ValidateInputValues
            // checks every field. The index-keyed tables below hold only the three phone rows.
            inputControls = new Dictionary<FixFieldDataBaseId, TextBox>
                            {
                                { FixFieldDataBaseId.Telefonnummer1, textBoxPhoneNumber1 },
                                { FixFieldDataBaseId.Telefonnummer2, textBoxPhoneNumber2 },
                                { FixFieldDataBaseId.Telefonnummer3, textBoxPhoneNumber3 },
                                { FixFieldDataBaseId.Kundennummer, textBoxCustomerNumber }
                            };

            // Used for the per-row read-only switch and for the length check that enables each
            // dial button.
            phoneNumberTextBoxes = new Dictionary<PhoneNumberIndex, TextBox>
                                   {
                                       { PhoneNumberIndex.PhoneNumber1, textBoxPhoneNumber1 },
                                       { PhoneNumberIndex.PhoneNumber2, textBoxPhoneNumber2 },
                                       { PhoneNumberIndex.PhoneNumber3, textBoxPhoneNumber3 }
                                   };

            // The SelectedPhoneNumberIndex setter looks up and checks a radio here, so every
            // PhoneNumberIndex it receives must be a key; an unmapped value throws
            // KeyNotFoundException.
            phoneNumberRadios = new Dictionary<PhoneNumberIndex, RadioButton>
                                {
                                    { PhoneNumberIndex.PhoneNumber1, radioButtonPhoneNumber1 },
                                    { PhoneNumberIndex.PhoneNumber2, radioButtonPhoneNumber2 },
                                    { PhoneNumberIndex.PhoneNumber3, radioButtonPhoneNumber3 }
                                };

            // EnableDialButtons walks this table, so exactly these three buttons are re-evaluated
            // whenever text or permissions change.
            dialExplicitButtons = new Dictionary<PhoneNumberIndex, Button>
                                  {
                                      { PhoneNumberIndex.PhoneNumber1, buttonDial1 },
                                      { PhoneNumberIndex.PhoneNumber2, buttonDial2 },
                                      { PhoneNumberIndex.PhoneNumber3, buttonDial3 }
                                  };

            // Tags carry the row index so the shared CheckedChanged, dial and block handlers can
            // tell which row raised the event. Those handlers unbox Tag directly, so an untagged
            // control would throw inside their try blocks, and the exception would only be logged.
            radioButtonPhoneNumber1.Tag = PhoneNumberIndex.PhoneNumber1;
            radioButtonPhoneNumber2.Tag = PhoneNumberIndex.PhoneNumber2;
            radioButtonPhoneNumber3.Tag = PhoneNumberIndex.PhoneNumber3;

            buttonDial1.Tag = PhoneNumberIndex.PhoneNumber1;
            buttonDial2.Tag = PhoneNumberIndex.PhoneNumber2;
            buttonDial3.Tag = PhoneNumberIndex.PhoneNumber3;

            buttonBlock1.Tag = PhoneNumberIndex.PhoneNumber1;
            buttonBlock2.Tag = PhoneNumberIndex.PhoneNumber2;
            buttonBlock3.Tag = PhoneNumberIndex.PhoneNumber3;

            // The three dial buttons share one tooltip text, because they differ only by the row
            // they act on.
            toolTip.SetToolTip(buttonDial1, Captions.NummerWählen);
            toolTip.SetToolTip(buttonDial2, Captions.NummerWählen);
            toolTip.SetToolTip(buttonDial3, Captions.NummerWählen);
            toolTip.SetToolTip(buttonClipboard, Captions.DatenfeldinhalteInZwischenablage);
            toolTip.SetToolTip(buttonWebsite, Captions.WebseiteAufrufen);

            // Hooked here so that the context event subscription made in Initialize can be
            // released when the control is disposed.
            Disposed += HandleDisposed;
        }

        /// <summary>
        /// Handles the Disposed event of the PhoneNumberDomain control.
        /// </summary>
        private void HandleDisposed(object sender, EventArgs e)
        {
            // Unsubscribes itself so the handler runs only once even if Disposed is raised again.
            Disposed -= HandleDisposed;

            // Removes the handler added in Initialize, so the context no longer references this
            // disposed control. The null check covers a control that is disposed without a
            // context.
            if (Context != null)
                Context.PhoneNumberChanged -= HandlePhoneNumberChanged;
        }

        #endregion

        #region internal

        /// <summary>
        /// Initializes the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <exception cref="System.InvalidOperationException">Control is already initialized</exception>
        internal void Initialize(NewCallContext context)
        {
            // Any exception, including the one thrown for a second call, is caught below and only
            // logged, so callers never see it and Initialized stays false.
            try
            {
                if (Initialized)
                    throw new InvalidOperationException("Control is already initialized");

                // Assigned before anything else, because ValidateManualUrlAvailable,
                // CreateContextMenuStripForManualWebsite, SetUserInputSettings and the setters
                // pushed by the bindings all read Context.
                Context = context;
                SetupCaptionControl(radioButtonPhoneNumber1, context.GetFixDataFieldConfig(FixFieldDataBaseId.Telefonnummer1), context.GetNewCallDataContextItemById(FixFieldDataBaseId.Telefonnummer1, NewCallDataContextType.FixField));
                SetupCaptionControl(radioButtonPhoneNumber2, context.GetFixDataFieldConfig(FixFieldDataBaseId.Telefonnummer2), context.GetNewCallDataContextItemById(FixFieldDataBaseId.Telefonnummer2, NewCallDataContextType.FixField));
                SetupCaptionControl(radioButtonPhoneNumber3, context.GetFixDataFieldConfig(FixFieldDataBaseId.Telefonnummer3), context.GetNewCallDataContextItemById(FixFieldDataBaseId.Telefonnummer3, NewCallDataContextType.FixField));
                SetupCaptionControl(labelCustomerNumber, context.GetFixDataFieldConfig(FixFieldDataBaseId.Kundennummer), context.GetNewCallDataContextItemById(FixFieldDataBaseId.Kundennummer, NewCallDataContextType.FixField));

                SetupInputControl(textBoxPhoneNumber1, context, FixFieldDataBaseId.Telefonnummer1);
                SetupInputControl(textBoxPhoneNumber2, context, FixFieldDataBaseId.Telefonnummer2);
                SetupInputControl(textBoxPhoneNumber3, context, FixFieldDataBaseId.Telefonnummer3);
                SetupInputControl(textBoxCustomerNumber, context, FixFieldDataBaseId.Kundennummer);
                // Runs while Initialized is still false, so the setter only checks the matching
                // radio and does not write the index back into Context.NewCall.
                SelectedPhoneNumberIndex = context.NewCall.PhoneNumberIndexNew;

                // Enabled only when at least one URL setting uses the manual mode, so a click on
                // the button always has a URL to call.
                buttonWebsite.Enabled = ValidateManualUrlAvailable();

                // These bindings push the context values into the two bindable properties below,
                // so their setters run whenever the context reports a change.
                DataBindings.Add("AbleToChangePhoneNumberData", context, "AbleToChangePhoneNumberData");
                DataBindings.Add("AbleToDialNowChangedPhoneNumber", context, "AbleToDialNowChangedPhoneNumber");

                // Yields a menu only for two or more manual URLs; otherwise null, and
                // HandleButtonWebsiteClick calls the single URL directly.
                buttonWebsite.ContextMenuStrip = CreateContextMenuStripForManualWebsite();

                // Each row's dial and block panel follows the Visible flag of that number's data
                // context item. The OnPropertyChanged mode also writes panel visibility changes
                // back to the item.
                flowLayoutPanelButton1.DataBindings.Add("Visible", context.GetNewCallDataContextItemById(FixFieldDataBaseId.Telefonnummer1, NewCallDataContextType.FixField), "Visible", false, DataSourceUpdateMode.OnPropertyChanged);
                flowLayoutPanelButton2.DataBindings.Add("Visible", context.GetNewCallDataContextItemById(FixFieldDataBaseId.Telefonnummer2, NewCallDataContextType.FixField), "Visible", false, DataSourceUpdateMode.OnPropertyChanged);
                flowLayoutPanelButton3.DataBindings.Add("Visible", context.GetNewCallDataContextItemById(FixFieldDataBaseId.Telefonnummer3, NewCallDataContextType.FixField), "Visible", false, DataSourceUpdateMode.OnPropertyChanged);

                // Visibility changes re-run validation, so a row that appears or disappears gets
                // its colour and its faultyInputs entry refreshed.
                textBoxPhoneNumber1.VisibleChanged += HandleControlVisibleChanged;
                textBoxPhoneNumber2.VisibleChanged += HandleControlVisibleChanged;
                textBoxPhoneNumber3.VisibleChanged += HandleControlVisibleChanged;

                // Without campaign permission the block buttons stay hidden, and none of the
                // block-related wiring below is set up.
                buttonBlock1.Visible = context.CampaignConfig.AllowUserBlockPhoneNumber;
                buttonBlock2.Visible = context.CampaignConfig.AllowUserBlockPhoneNumber;
                buttonBlock3.Visible = context.CampaignConfig.AllowUserBlockPhoneNumber;

                if (context.CampaignConfig.AllowUserBlockPhoneNumber)
                {
                    // Removing the handler before adding it keeps a single subscription, even if
                    // the handler is already attached to this context.
                    context.PhoneNumberChanged -= HandlePhoneNumberChanged;
                    context.PhoneNumberChanged += HandlePhoneNumberChanged;

                    // Each block button's Enabled follows ButtonEnabled on that number's fix data
                    // item, with changes written back on property change.
                    buttonBlock1.DataBindings.Add("Enabled", context.GetFixDataItem(FixFieldDataBaseId.Telefonnummer1), "ButtonEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
                    buttonBlock2.DataBindings.Add("Enabled", context.GetFixDataItem(FixFieldDataBaseId.Telefonnummer2), "ButtonEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
                    buttonBlock3.DataBindings.Add("Enabled", context.GetFixDataItem(FixFieldDataBaseId.Telefonnummer3), "ButtonEnabled", false, DataSourceUpdateMode.OnPropertyChanged);

                    // Applies the current enabled state of each phone number item at once, instead
                    // of waiting for the first PhoneNumberChanged event.
                    SetUserInputSettings();
                }

                // Set last, so the index assignments made during setup do not reach
                // Context.NewCall and a failed setup leaves the flag false.
                Initialized = true;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion

        #region bindable

        /// <summary>
        /// Gets or sets a value indicating whether [able to change phone number data].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [able to change phone number data]; otherwise, <c>false</c>.
        /// </value>
        [UsedImplicitly]
        public bool AbleToChangePhoneNumberData
        {
            // Unlike the other bindable setter, this one has no equal-value shortcut, so every
            // push re-applies ReadOnly to all three phone boxes.
            get { return ableToChangePhoneNumberData; }
            set
            {
                // A box is read-only when changes are not allowed or its field config is not
                // editable. For example, true with Editable false still gives ReadOnly true. Boxes
                // with a null Tag keep their state.
                ableToChangePhoneNumberData = value;

                foreach (var textBox in phoneNumberTextBoxes.Values)
                {
                    if (textBox.Tag != null)
                    {
                        var config = (FixDataFieldConfig)textBox.Tag;
                        textBox.ReadOnly = !ableToChangePhoneNumberData || !config.Editable;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [able to dial now changed phone number].
        /// </summary>
        /// <value>
        /// <c>true</c> if [able to dial now changed phone number]; otherwise, <c>false</c>.
        /// </value>
        [UsedImplicitly]
        public bool AbleToDialNowChangedPhoneNumber
        {
            get { return ableToDialNowChangedPhoneNumber; }

            set
            {
                // Returns early on an unchanged value, so the radio state and dial buttons are
                // refreshed only on real changes.
                if (ableToDialNowChangedPhoneNumber == value)
                    return;

                ableToDialNowChangedPhoneNumber = value;
                // Being able to dial a changed number also decides whether the user may switch
                // rows, so both flags always move together here.
                AbleToChangePhoneNumberIndex = value;

                EnableDialButtons();
            }
        }

        /// <summary>
        /// Re-evaluates all three rows; used after any change that can affect more than one dial
        /// button.
        /// </summary>
        private void EnableDialButtons()
        {
            foreach (var button in dialExplicitButtons)
                EnableDialButtons(button.Key);
        }

        /// <summary>
        /// A dial button is enabled only when dialing changed numbers is allowed and the cleaned
        /// text has at least 6 characters (a cleaned length of 5 disables it). When blocking is
        /// allowed, the number's item must also report IsEnabeled.
        /// </summary>
        private void EnableDialButtons(PhoneNumberIndex phoneNumberIndex)
        {
            var dialButton = dialExplicitButtons[phoneNumberIndex];
            dialButton.Enabled =
                ableToDialNowChangedPhoneNumber &&
                phoneNumberTextBoxes[phoneNumberIndex].Text.CleanPhoneNumber().Length >= MinPhoneNumberLength &&
                (!Context.CampaignConfig.AllowUserBlockPhoneNumber || ((NewCallPhoneNumber)Context.GetFixDataItem(GetFixFieldDataBaseId(phoneNumberIndex))).IsEnabeled);
        }

        /// <summary>
        /// Gets the fix field data base identifier.
        /// </summary>
        /// <param name="phoneNumberIndex">Index of the phone number.</param>
        public static FixFieldDataBaseId GetFixFieldDataBaseId(PhoneNumberIndex phoneNumberIndex)
        {
            // Starts with Telefonnummer1, so PhoneNumber1, and any value the switch does not list,
            // maps to the first phone field.
            var id = FixFieldDataBaseId.Telefonnummer1;

            switch (phoneNumberIndex)
            {
                case PhoneNumberIndex.PhoneNumber2:
                    id = FixFieldDataBaseId.Telefonnummer2;
                    break;
                case PhoneNumberIndex.PhoneNumber3:
                    id = FixFieldDataBaseId.Telefonnummer3;
                    break;
            }

            return id;
        }

        #endregion

        #region private

        /// <summary>
        /// Gets or sets a value indicating whether [able to change phone number index].
        /// </summary>
        /// <value>
        /// <c>true</c> if [able to change phone number index]; otherwise, <c>false</c>.
        /// </value>
        private bool AbleToChangePhoneNumberIndex
        {
            // Write-only. It skips equal values and enables or disables all three radios together.
            // SetUserInputSettings also sets each radio's Enabled state, so whichever of the two
            // runs last decides.
            set
            {
                if (ableToChangePhoneNumberIndex == value)
                    return;

                ableToChangePhoneNumberIndex = value;

                foreach (var radioButton in phoneNumberRadios.Values)
                    radioButton.Enabled = ableToChangePhoneNumberIndex;
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected phone number.
        /// </summary>
        /// <value>
        /// The index of the selected phone number.
        /// </value>
        private PhoneNumberIndex SelectedPhoneNumberIndex
        {
            set
            {
                // Checking the radio raises CheckedChanged, whose handler calls this setter once
                // more. The second Checked assignment changes nothing and raises no event, so the
                // recursion stops there.
                selectedPhoneNumberIndex = value;
                phoneNumberRadios[value].Checked = true;

                if (Initialized)
                {
                    // Once initialized, the current index is always stored, while
                    // PhoneNumberIndexNew changes only when switching rows is permitted.
                    Context.NewCall.CurrentPhoneNumberIndex = selectedPhoneNumberIndex;

                    if (ableToChangePhoneNumberIndex)
                        Context.NewCall.PhoneNumberIndexNew = selectedPhoneNumberIndex;
                }

                // Raised on every assignment, even when the index did not change.
                InvokePropertyChanged("SelectedPhoneNumberIndex");
            }
        }

        /// <summary>
        /// Invokes the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void InvokePropertyChanged(string propertyName)
        {
            // Copies the delegate before invoking it, so a subscriber removed concurrently does
            // not cause a null call.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Handles the checked changed.
        /// </summary>
        private void HandleRadioButtonPhoneNumberCheckedChanged(object sender, EventArgs args)
        {
            try
            {
                // Shared by all three radios. The radio being unchecked also raises the event, and
                // the Checked test ignores it.
                var radioButton = (RadioButton)sender;

                if (radioButton.Checked)
                {
                    SelectedPhoneNumberIndex = (PhoneNumberIndex)radioButton.Tag;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Handles the text changed.
        /// </summary>
        private void HandleTextBoxPhoneNumberTextChanged(object sender, EventArgs args)
        {
            try
            {
                // Shared by all four inputs. The box's Tag supplies the field id used to find the
                // context data item that receives the new text.
                var textBox = (TextBox)sender;
                var fixDataFieldConfig = (FixDataFieldConfig)textBox.Tag;
                var dataContextItem = (NewCallDataItem)Context.GetFixDataItem(fixDataFieldConfig.FixFieldDataBaseId);
                dataContextItem.NewValue = textBox.Text;

                // Validation runs before the dial buttons are refreshed, so IsComplete and the
                // colours are up to date when the buttons change.
                ValidateInputValue(textBox);
                EnableDialButtons();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }


        /// <summary>
        /// Validates every input without stopping at the first failure, so all missing fields are
        /// marked; it returns false if any one failed.
        /// </summary>
        internal override bool ValidateInputValues()
        {
            var success = true;

            foreach (var textBox in inputControls.Values)
            {
                if (!ValidateInputValue(textBox))
                    success = false;
            }

            SetUserInputSettings();

            return success;
        }

        private bool ValidateInputValue(TextBoxBase textBox)
        {
            // A box without a field config counts as a failure, but it is never added to
            // faultyInputs and leaves IsComplete unchanged.
            var fixDataFieldConfig = (FixDataFieldConfig)textBox.Tag;

            if (fixDataFieldConfig == null)
                return false;

            bool mandatoryMissing;

            // The customer number is missing only when empty. A phone number is missing when its
            // raw, uncleaned text has fewer than 6 characters. Either counts only if the field is
            // mandatory for RegardingResultCode, e.g. "12345" in a mandatory phone field fails,
            // while an empty optional one passes.
            if (fixDataFieldConfig.FixFieldDataBaseId == FixFieldDataBaseId.Kundennummer)
            {
                mandatoryMissing = string.IsNullOrEmpty(textBox.Text) && fixDataFieldConfig.IsMandatory(RegardingResultCode);
            }
            else
            {
                mandatoryMissing = textBox.Text.Length < MinPhoneNumberLength && fixDataFieldConfig.IsMandatory(RegardingResultCode);
            }

            if (mandatoryMissing)
            {
                textBox.BackColor = MandatoryErrorColor;
                // Uses the indexer, so a field that fails repeatedly keeps one entry instead of
                // throwing on a duplicate key.
                faultyInputs[fixDataFieldConfig.FixFieldDataBaseId] = fixDataFieldConfig;
            }
            else
            {
                // Restores the normal colour: #F0F0F0 for read-only boxes, white otherwise.
                textBox.BackColor = textBox.ReadOnly ? ColorTranslator.FromHtml(ReadOnlyColor) : Color.White;
                faultyInputs.Remove(fixDataFieldConfig.FixFieldDataBaseId);
            }

            // Recomputed from the whole table, so one field passing does not hide another field
            // that still fails.
            IsComplete = faultyInputs.Count == 0;
            return !mandatoryMissing;
        }

        /// <summary>
        /// Handles the button clipboard click.
        /// </summary>
        private void HandleButtonClipboardClick(object sender, EventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, buttonClipboard);
                // Copies the string the context builds from its call data.
                ClipboardHelper.SetText(Context.CreateClipboardString(), 10, 20);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Creates the context menu strip for manual website.
        /// </summary>
        private ContextMenuStrip CreateContextMenuStripForManualWebsite()
        {
            // Lists only the settings in manual mode. Each item shows the URL field name and
            // carries its setting in Tag for HandleWebsiteItemClicked.
            var contextMenuStrip = new ContextMenuStrip();

            foreach (var urlCallMethodSetting in Context.UrlCallMethodSettings)
            {
                if (urlCallMethodSetting.UrlMode != UrlCallMode.Manually)
                    continue;

                var item = new ToolStripMenuItem(urlCallMethodSetting.UrlFieldName) { Tag = urlCallMethodSetting };
                contextMenuStrip.Items.Add(item);
            }

            // Two or more entries get the split arrow and the menu. With zero or one, the menu is
            // dropped and null is returned, so a plain click handles the single URL.
            if (contextMenuStrip.Items.Count > 1)
            {
                buttonWebsite.ShowSplitButton = true;
                contextMenuStrip.ItemClicked += HandleWebsiteItemClicked;
                contextMenuStrip.ShowCheckMargin = false;
                contextMenuStrip.ShowImageMargin = false;
                return contextMenuStrip;
            }

            buttonWebsite.ShowSplitButton = false;
            return null;
        }

        /// <summary>
        /// Handles the clicked event for website menu strip items.
        /// </summary>
        private void HandleWebsiteItemClicked(object sender, ToolStripItemClickedEventArgs args)
        {
            Logger.TraceUserPressed(this, buttonWebsite);
            // Tag holds the setting attached when the menu was built, so the clicked entry maps
            // straight to its URL.
            Context.CallUrl((UrlCallMethodSetting)args.ClickedItem.Tag);
        }

        /// <summary>
        /// Validates the manual URL available.
        /// </summary>
        /// <returns></returns>
        private bool ValidateManualUrlAvailable()
        {
            // Returns on the first manual setting; an empty list or one without manual settings
            // yields false.
            foreach (var urlCallMethodSetting in Context.UrlCallMethodSettings)
            {
                if (urlCallMethodSetting.UrlMode == UrlCallMode.Manually)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Handles the button website click.
        /// </summary>
        private void HandleButtonWebsiteClick(object sender, EventArgs args)
        {
            // A null menu means at most one manual URL. The loop calls the first manual setting
            // and stops; with none, nothing is called.
            if (buttonWebsite.ContextMenuStrip == null)
            {
                Logger.TraceUserPressed(this, buttonWebsite);

                foreach (var urlCallMethodSetting in Context.UrlCallMethodSettings)
                {
                    if (urlCallMethodSetting.UrlMode == UrlCallMode.Manually)
                    {
                        Context.CallUrl(urlCallMethodSetting);
                        break;
                    }
                }
            }
            else
            {
                // Opens the menu just below the button's lower left corner, at (0, Height).
                buttonWebsite.ContextMenuStrip.Show(buttonWebsite, new Point(0, buttonWebsite.Height));
            }
        }

        /// <summary>
        /// Handles the button dial click.
        /// </summary>
        private void HandleButtonDialClick(object sender, EventArgs args)
        {
            try
            {
                var button = (Button)sender;
                Logger.TraceUserPressed(this, button);

                // Without a subscriber the click ends here, and the selected row stays as it was.
                if (DialNowExplicitClick == null)
                    return;

                // The selection is stored first, so Context.NewCall already holds the clicked row
                // when subscribers handle the event.
                SelectedPhoneNumberIndex = (PhoneNumberIndex)button.Tag;
                DialNowExplicitClick(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Handles the button block click.
        /// </summary>
        private void HandleButtonBlockClick(object sender, EventArgs args)
        {
            try
            {
                var button = sender as Button;

                if (button == null)
                    return;

                Logger.TraceUserPressed(this, button);
                var phoneNumberIndex = (PhoneNumberIndex)button.Tag;

                // If a follow-up is set for the number now chosen as the new one, the user must
                // confirm deleting it; answering No leaves both the follow-up and the number
                // unchanged.
                if (Context.NewCall.FollowUp.Setted && Context.NewCall.PhoneNumberIndexNew == phoneNumberIndex)
                {
                    if (MessageBox.Show(string.Format(Captions.Termin_Loeschen_NewLine, Environment.NewLine), Captions.Terminvereinbarung_fuer_diese_Rufnummer, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                    Context.NewCall.DeleteFollowUp();
                }

                // Runs only when no follow-up is set for this number or the user has agreed to
                // delete it.
                Context.ToogleUserInput(phoneNumberIndex);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Only text boxes are validated; any other sender is ignored.
        /// </summary>
        private void HandleControlVisibleChanged(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;

            if (textBox != null)
                ValidateInputValue(textBox);
        }

        /// <summary>
        /// Raised by the context. It re-applies the enabled states first, because EnableDialButtons
        /// reads the same IsEnabeled flags.
        /// </summary>
        private void HandlePhoneNumberChanged(object sender, EventArgs e)
        {
            SetUserInputSettings();
            EnableDialButtons();
        }

        /// <summary>
        /// For each phone row, the item's IsEnabeled flag decides whether the box and radio are
        /// enabled. It also sets the normal window colours or the beige and brown pair.
        /// </summary>
        private void SetUserInputSettings()
        {
            textBoxPhoneNumber1.Enabled = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].IsEnabeled;
            radioButtonPhoneNumber1.Enabled = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].IsEnabeled;
            textBoxPhoneNumber1.BackColor = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].IsEnabeled ? SystemColors.Window : Color.FromArgb(250, 242, 204);
            textBoxPhoneNumber1.ForeColor = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].IsEnabeled ? SystemColors.WindowText : Color.FromArgb(108, 73, 12);

            if (textBoxPhoneNumber1.ReadOnly && Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].IsEnabeled)
            {
                //Exception in binding
                textBoxPhoneNumber1.ReadOnly = !textBoxPhoneNumber1.ReadOnly;
                // The two toggles leave ReadOnly at true, its value before; this happens only for
                // a read-only box whose item is enabled.
                textBoxPhoneNumber1.ReadOnly = !textBoxPhoneNumber1.ReadOnly;
            }

            textBoxPhoneNumber2.Enabled = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].IsEnabeled;
            radioButtonPhoneNumber2.Enabled = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].IsEnabeled;
            textBoxPhoneNumber2.BackColor = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].IsEnabeled ? SystemColors.Window : Color.FromArgb(250, 242, 204);
            textBoxPhoneNumber2.ForeColor = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].IsEnabeled ? SystemColors.WindowText : Color.FromArgb(108, 73, 12);

            if (textBoxPhoneNumber2.ReadOnly && Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].IsEnabeled)
            {
                //Exception in binding
                textBoxPhoneNumber2.ReadOnly = !textBoxPhoneNumber2.ReadOnly;
                textBoxPhoneNumber2.ReadOnly = !textBoxPhoneNumber2.ReadOnly;
            }

            textBoxPhoneNumber3.Enabled = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].IsEnabeled;
            radioButtonPhoneNumber3.Enabled = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].IsEnabeled;
            textBoxPhoneNumber3.BackColor = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].IsEnabeled ? SystemColors.Window : Color.FromArgb(250, 242, 204);
            textBoxPhoneNumber3.ForeColor = Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].IsEnabeled ? SystemColors.WindowText : Color.FromArgb(108, 73, 12);

            if (textBoxPhoneNumber3.ReadOnly && Context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].IsEnabeled)
            {
                //Exception in binding
                textBoxPhoneNumber3.ReadOnly = !textBoxPhoneNumber3.ReadOnly;
                textBoxPhoneNumber3.ReadOnly = !textBoxPhoneNumber3.ReadOnly;
            }

            // Re-selecting the context's current index keeps the checked radio in step after
            // enabled states change. Once initialized, this also writes that index back to
            // Context.NewCall.
            SelectedPhoneNumberIndex = Context.NewCall.CurrentPhoneNumberIndex;
        }

        #endregion

        #region events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs when dial now explicit click.
        /// </summary>
        public event EventHandler DialNowExplicitClick;

        #endregion

        private readonly Dictionary<FixFieldDataBaseId, TextBox> inputControls; // id => textbox
        private readonly Dictionary<PhoneNumberIndex, TextBox> phoneNumberTextBoxes; // index => textbox
        private readonly Dictionary<PhoneNumberIndex, RadioButton> phoneNumberRadios; // index => radio button
        /// <summary>
        /// Keyed like the other index tables, so EnableDialButtons(index) can pair each button with
        /// its text box.
        /// </summary>
        private readonly Dictionary<PhoneNumberIndex, Button> dialExplicitButtons;
        /// <summary>
        /// Starts false. Because the setter skips equal values, the radios' Enabled state changes
        /// only once a true value has arrived.
        /// </summary>
        private bool ableToChangePhoneNumberIndex;
        private bool ableToChangePhoneNumberData;
        /// <summary>
        /// Starts false, so no dial button is enabled until the context binding pushes true.
        /// </summary>
        private bool ableToDialNowChangedPhoneNumber;
        /// <summary>
        /// Holds the last index assigned through SelectedPhoneNumberIndex; it starts with the first
        /// number.
        /// </summary>
        private PhoneNumberIndex selectedPhoneNumberIndex = PhoneNumberIndex.PhoneNumber1;

        /// <summary>
        /// Maps each failing field id to its config; its entry count drives IsComplete.
        /// </summary>
        private readonly Dictionary<FixFieldDataBaseId, FixDataFieldConfig> faultyInputs;
    }
}
