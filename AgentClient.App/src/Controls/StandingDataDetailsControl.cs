/*
 * Edits one standing-data (phone book) entry in a tabbed form and writes the edits back through a
 * PhoneBookController. Setting Entry keeps its own instance of the record, copies it into the
 * editors and then decides from the controller's rights whether the fields are editable and
 * whether the personal checkbox is offered. On save, CheckForChangedValues copies every editor
 * value back into that instance, and the entry is then added or updated. Each path that ends the
 * edit raises FormCanClose so the host can close it. Dial buttons place calls through the
 * IMakeCall service, and are enabled only while its bound AbleToMakeCall flag is true and the
 * matching number box holds text.
 */
using System;
using System.Windows.Forms;
using AgentClient.Core;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace AgentClient.App.Controls
{
    public sealed partial class StandingDataDetailsControl : EditFormUserControl
    {
        public StandingDataDetailsControl()
        {
            // Builds the layout first, because the localized captions below are written onto the
            // items it creates.
            InitializeComponent();
            layoutControlGroup9.Text = Captions.Kontakt;
            checkBoxPersonal.Caption = Captions.Persönlich;
            layoutControlItem8.Text = Captions.LastName;
            layoutControlItem2.Text = Captions.FirstName;
            layoutControlItem3.Text = Captions.Kunden_Nr;
            layoutControlGroup3.Text = Captions.Address;
            layoutControlItem7.Text = Captions.Straße;
            layoutControlItem6.Text = Captions.PLZ;
            layoutControlItem5.Text = Captions.Hausnummer;
            layoutControlItem4.Text = Captions.Ort;
            layoutControlGroup5.Text = Captions.Company;
            layoutControlItem11.Text = Captions.Name;
            layoutControlItem14.Text = Captions.Abteilung;
            layoutControlItem12.Text = Captions.Anschrift;
            layoutControlGroup7.Text = Captions.Rufnummer;
            layoutControlItem21.Text = Captions.Ruf_Nr + " 1";
            layoutControlItem15.Text = Captions.Ruf_Nr + " 2";
            layoutControlItem22.Text = Captions.Ruf_Nr + " 3";
            layoutControlItem20.Text = Captions.Ruf_Nr + " 4";
            layoutControlGroup2.Text = Captions.E_Mail_Adressen;
            layoutControlItem9.Text = Captions.E_Mail + " 1";
            layoutControlItem10.Text = Captions.E_Mail + " 2";
            layoutControlItem13.Text = Captions.E_Mail + " 3";
            layoutControlItem23.Text = Captions.E_Mail + " 4";
            groupBox4item.Text = Captions.Bemerkung;
            buttonDeleteEntry.Caption = Captions.Eintrag_löschen;
            barLargeButtonItemCancel.Caption = Captions.Abbrechen;
            buttonClose.Caption = Captions.Speichern;
            buttonHistory.Caption = Captions.Kontakthistorie_öffnen;
            
        }

        public StandingDataDetailsControl(StandingDataEntry entry, PhoneBookController phoneBookController, IMakeCall makeCall)
            : this()
        {
            // MakeCall and the controller are assigned before Entry, because the Entry setter
            // calls DecideEditable and DecidePersonallyChangeAble, and both read
            // PhoneBookController.
            MakeCall = makeCall;
            this.phoneBookController = phoneBookController;
            Entry = entry != null ? CloneManager.Clone(entry) : null;
            // The handlers are attached only after Entry has filled the boxes, so the initial fill
            // does not re-run EnableDialNumberButtons four times.
            textBoxPhoneNumber1.TextChanged += HandleTextBoxChanged;
            textBoxPhoneNumber2.TextChanged += HandleTextBoxChanged;
            textBoxPhoneNumber3.TextChanged += HandleTextBoxChanged;
            textBoxPhoneNumber4.TextChanged += HandleTextBoxChanged;
        }

        /// <summary>
        /// Without a controller nothing is editable. A new entry needs AllowAdd and an existing one
        /// needs AllowUpdate, and a personal record is editable either way. Example: an existing
        /// entry with AllowUpdate false and PersonalRecord true gives Editable = true.
        /// </summary>
        private void DecideEditable()
        {
            if (PhoneBookController == null)
                Editable = false;
            else
            {
                if (entry.IsNew)
                    Editable = PhoneBookController.AllowAdd || entry.PersonalRecord;
                else
                    Editable = PhoneBookController.AllowUpdate || entry.PersonalRecord;
            }
        }

        /// <summary>
        /// With no controller the previous PersonallyChangeAble value is left as it was. Otherwise
        /// the checkbox is offered only for a new, not yet personal entry while the private
        /// directory is enabled.
        /// </summary>
        private void DecidePersonallyChangeAble()
        {
            if (PhoneBookController == null)
                return;
            PersonallyChangeAble = (entry.IsNew && !entry.PersonalRecord && PhoneBookController.IsPrivateDirectoryEnabled());
        }

        private void EnableDialNumberButtons()
        {
            // A number box holding "" has length 0, so its button stays disabled even while calls
            // are possible.
            buttonDialNumber1.Enabled = AbleToMakeCall && textBoxPhoneNumber1.Text.Length > 0;
            buttonDialNumber2.Enabled = AbleToMakeCall && textBoxPhoneNumber2.Text.Length > 0;
            buttonDialNumber3.Enabled = AbleToMakeCall && textBoxPhoneNumber3.Text.Length > 0;
            buttonDialNumber4.Enabled = AbleToMakeCall && textBoxPhoneNumber4.Text.Length > 0;
        }

        private void HandleTextBoxChanged(object sender, EventArgs e)
        {
            EnableDialNumberButtons();
        }

        internal StandingDataEntry Entry
        {
            get
            {
                // Returns the control's own working instance. CheckForChangedValues writes editor
                // values into it, so after a save it holds the edited data.
                return entry;
            }
            set
            {
                // FillDataEntry must run before DecideEditable, because for a null value it
                // substitutes an empty StandingDataEntry, and both Decide methods dereference
                // entry.
                entry = value != null ? CloneManager.Clone(value) : null;
                FillDataEntry(); 
                checkBoxPersonal.Checked = entry != null && entry.PersonalRecord;
                DecideEditable();
                DecidePersonallyChangeAble();
            }
        }

        /// <summary>
        /// Marked as used implicitly because it is also the target of the data binding created in
        /// the MakeCall setter.
        /// </summary>
        [UsedImplicitly]
        public bool Editable
        {
            get
            {
                return editable;
            }
            set
            {
                // Ignored until an entry exists, for example on a control made by the
                // parameterless constructor whose Entry was never set.
                if (entry == null)
                    return;
                editable = value;
                textBoxLastName.Enabled = editable;
                textBoxFirstName.Enabled = editable;
                textBoxCustomerNumber.Enabled = editable;
                // The comment is a rich edit control, so it is locked through ReadOnly instead of
                // Enabled.
                textBoxComment.ReadOnly = !editable;
                textBoxCompanyName.Enabled = editable;
                textBoxCompanyLocation.Enabled = editable;
                textBoxCompanyDepartment.Enabled = editable;
                textBoxPhoneNumber1.Enabled = editable;
                textBoxPhoneNumber2.Enabled = editable;
                textBoxPhoneNumber3.Enabled = editable;
                textBoxPhoneNumber4.Enabled = editable;
                textEditMailAddress1.Enabled = editable;
                textEditMailAddress2.Enabled = editable;
                textEditMailAddress3.Enabled = editable;
                textEditMailAddress4.Enabled = editable;
                textBoxStreet.Enabled = editable;
                textBoxNumber.Enabled = editable;
                textBoxCityName.Enabled = editable;
                textBoxZipCode.Enabled = editable;
                // Delete is offered only for an editable entry that already exists; a new, unsaved
                // entry cannot be deleted.
                if (editable && !entry.IsNew)
                    buttonDeleteEntry.Visibility = BarItemVisibility.Always;
                else
                {
                    buttonDeleteEntry.Visibility = BarItemVisibility.Never;
                }
            }
        }

        private void FillDataEntry()
        {
            // A null entry is replaced by an empty record, so every later member can read entry
            // without a null check.
            if (entry == null)
                entry = new StandingDataEntry();
            textBoxLastName.EditValue = entry.LastName;
            textBoxFirstName.EditValue = entry.FirstName;
            textBoxCustomerNumber.EditValue = entry.CustomerNumber;
            textBoxComment.Text = entry.Comment;
            textBoxCompanyName.EditValue = entry.CompanyName;
            textBoxCompanyLocation.EditValue = entry.CompanyLocation;
            textBoxCompanyDepartment.EditValue = entry.Department;
            textBoxPhoneNumber1.EditValue = entry.Number1;
            textBoxPhoneNumber2.EditValue = entry.Number2;
            textBoxPhoneNumber3.EditValue = entry.Number3;
            textBoxPhoneNumber4.EditValue = entry.Number4;
            textEditMailAddress1.EditValue = entry.MailAddress1;
            textEditMailAddress2.EditValue = entry.MailAddress2;
            textEditMailAddress3.EditValue = entry.MailAddress3;
            textEditMailAddress4.EditValue = entry.MailAddress4;
            textBoxStreet.EditValue = entry.Street;
            textBoxNumber.EditValue = entry.Number;
            textBoxCityName.EditValue = entry.CityName;
            textBoxZipCode.EditValue = entry.ZipCode;
            checkBoxPersonal.Checked = entry.PersonalRecord;
        }

        private void HandleButtonCloseClick(object sender, ItemClickEventArgs e)
        {
            // The button is captioned as Save. FormCanClose is raised even when CloseEntry failed,
            // because CloseEntry logs and swallows its own exceptions.
            Logger.TraceUserPressed(this, buttonClose);
            CloseEntry();
            InvokeFormCanClose();
        }

        public event EventHandler FormCanClose;

        private void InvokeFormCanClose()
        {
            // Copies the delegate to a local first, so an unsubscribe between the null check and
            // the call cannot make the invocation throw.
            EventHandler handler = FormCanClose;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void BarLargeButtonItemCancelItemClick(object sender, ItemClickEventArgs e)
        {
            // Raises FormCanClose without calling CloseEntry, so the editor values are never
            // copied into entry.
            InvokeFormCanClose();
        }

        private void CloseEntry()
        {
            try
            {
                // Runs first for every entry, because besides reporting changes it is the step
                // that copies the editor values into entry.
                var changed = CheckForChangedValues();
                // A new entry is always added, even when nothing was typed. An existing one is
                // sent to UpdateEntry only when at least one field differs.
                if (entry.IsNew)
                {
                    var result = AddEntry();
                    Logger.Debug("FormStandingDataDetails.CloseEntry AddEntry returns {0}", result);
                }
                else if (changed)
                {
                    var result = UpdateEntry();
                    Logger.Debug("FormStandingDataDetails.CloseEntry UpdateEntry returns {0}", result);
                }
            }
            catch (Exception exception)
            {
                // Failures are only logged, so the caller still proceeds to close.
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Compares each editor text with the matching field, writes any difference into entry, and
        /// returns true if at least one field or the personal flag changed. Example: if
        /// entry.Street is null and the box is empty, "".Equals(null) is false, so the field
        /// becomes "" and the result is true.
        /// </summary>
        private bool CheckForChangedValues()
        {
            bool result = false;
            if (!textBoxLastName.Text.Equals(entry.LastName))
            {
                entry.LastName = textBoxLastName.Text;
                result = true;
            }
            if (!textBoxFirstName.Text.Equals(entry.FirstName))
            {
                entry.FirstName = textBoxFirstName.Text;
                result = true;
            }
            if (!textBoxCustomerNumber.Text.Equals(entry.CustomerNumber))
            {
                entry.CustomerNumber = textBoxCustomerNumber.Text;
                result = true;
            }
            if (!textBoxComment.Text.Equals(entry.Comment))
            {
                entry.Comment = textBoxComment.Text;
                result = true;
            }
            if (!textBoxCompanyName.Text.Equals(entry.CompanyName))
            {
                entry.CompanyName = textBoxCompanyName.Text;
                result = true;
            }
            if (!textBoxCompanyLocation.Text.Equals(entry.CompanyLocation))
            {
                entry.CompanyLocation = textBoxCompanyLocation.Text;
                result = true;
            }
            if (!textBoxCompanyDepartment.Text.Equals(entry.Department))
            {
                entry.Department = textBoxCompanyDepartment.Text;
                result = true;
            }
            if (!textBoxPhoneNumber1.Text.Equals(entry.Number1))
            {
                entry.Number1 = textBoxPhoneNumber1.Text;
                result = true;
            }
            if (!textBoxPhoneNumber2.Text.Equals(entry.Number2))
            {
                entry.Number2 = textBoxPhoneNumber2.Text;
                result = true;
            }
            if (!textBoxPhoneNumber3.Text.Equals(entry.Number3))
            {
                entry.Number3 = textBoxPhoneNumber3.Text;
                result = true;
            }
            if (!textBoxPhoneNumber4.Text.Equals(entry.Number4))
            {
                entry.Number4 = textBoxPhoneNumber4.Text;
                result = true;
            }
            if (!textEditMailAddress1.Text.Equals(entry.MailAddress1))
            {
                entry.MailAddress1 = textEditMailAddress1.Text;
                result = true;
            }
            if (!textEditMailAddress2.Text.Equals(entry.MailAddress2))
            {
                entry.MailAddress2 = textEditMailAddress2.Text;
                result = true;
            }
            if (!textEditMailAddress3.Text.Equals(entry.MailAddress3))
            {
                entry.MailAddress3 = textEditMailAddress3.Text;
                result = true;
            }
            if (!textEditMailAddress4.Text.Equals(entry.MailAddress4))
            {
                entry.MailAddress4 = textEditMailAddress4.Text;
                result = true;
            }
            if (!textBoxStreet.Text.Equals(entry.Street))
            {
                entry.Street = textBoxStreet.Text;
                result = true;
            }
            if (!textBoxNumber.Text.Equals(entry.Number))
            {
                entry.Number = textBoxNumber.Text;
                result = true;
            }
            if (!textBoxCityName.Text.Equals(entry.CityName))
            {
                entry.CityName = textBoxCityName.Text;
                result = true;
            }
            if (!textBoxZipCode.Text.Equals(entry.ZipCode))
            {
                entry.ZipCode = textBoxZipCode.Text;
                result = true;
            }
            // The personal flag is checked last; when it matches, the accumulated result from the
            // text fields is returned unchanged.
            if (checkBoxPersonal.Checked.Equals(entry.PersonalRecord))
                return result;
            entry.PersonalRecord = checkBoxPersonal.Checked;
            result = true;
            return result;
        }

        private void HandleButtonHistoryClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Logger.TraceUserPressed(this, buttonHistory);
                // All four boxes are passed as shown, including empty ones, and no lookup is done
                // for saved but unshown values.
                string[] numbersToSearchFor =
                    {
                        textBoxPhoneNumber1.Text, textBoxPhoneNumber2.Text,
                        textBoxPhoneNumber3.Text, textBoxPhoneNumber4.Text
                    };
                string[] mailToSearchFor =
                    {
                        textEditMailAddress1.Text, textEditMailAddress2.Text,
                        textEditMailAddress3.Text, textEditMailAddress4.Text
                    };
                phoneBookController.FillContactHistory(numbersToSearchFor, mailToSearchFor);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleButtonDeleteEntryClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Logger.TraceUserPressed(this, buttonDeleteEntry);
                // The result of DeleteEntry is not checked, so FormCanClose is raised even when
                // the user answers No.
                DeleteEntry();
                InvokeFormCanClose();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private bool AddEntry()
        {
            // Returns false without a controller, and true once the controller call returns.
            // Exceptions from the controller propagate to CloseEntry.
            if (PhoneBookController == null)
                return false;
            PhoneBookController.AddStandingData(entry);
            return true;
        }

        private bool UpdateEntry()
        {
            if (PhoneBookController == null)
                return false;
            PhoneBookController.UpdateStandingData(entry);
            return true;
        }

        private bool DeleteEntry()
        {
            if (PhoneBookController == null)
                return false;
            // Anything other than Yes, including closing the box, cancels the delete and returns
            // false.
            if (XtraMessageBox.Show(this, Captions.Do_you_really_want_to_delete_this_entry_query, Captions.Record, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3) != DialogResult.Yes)
                return false;
            PhoneBookController.DeleteStandingData(entry);
            return true;
        }

        private void HandleButtonDialNumberClick(object sender, EventArgs e)
        {
            try
            {
                SimpleButton button = (SimpleButton)sender;
                Logger.TraceUserPressed(this, button);
                // Each dial button's designer Tag holds its digit as a string. For example,
                // buttonDialNumber3 carries "3", which parses to 3 and is the key used into
                // entry.PhoneNumbers.
                var tag = int.Parse((string) button.Tag);
                // The number is read from entry, not from the text box, so a number typed but not
                // yet saved is not the one dialed.
                var number = entry.PhoneNumbers[tag];
                MakeCall.MakeCall(new CallSetupInformation(new PhoneNumber(number), ""), true);
            }
            catch (Exception exception)
            {
                // A parse, lookup or call failure is logged and the click has no other effect.
                Logger.ErrorException(exception);
            }
        }

        [UsedImplicitly]
        public bool AbleToMakeCall
        {
            get { return ableToMakeCall; }
            // Set through the binding from the IMakeCall source, so dial buttons follow that
            // service's state as it changes.
            set
            {
                ableToMakeCall = value;
                EnableDialNumberButtons();
            }
        }

        /// <summary>
        /// Write-only: it shows the personal checkbox and enables it together, or hides and
        /// disables it together.
        /// </summary>
        internal bool PersonallyChangeAble
        {
            set
            {
                personallyChangeAble = value;
                checkBoxPersonal.Visibility = personallyChangeAble ? BarItemVisibility.Always : BarItemVisibility.Never;
                checkBoxPersonal.Enabled = personallyChangeAble;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the handlers added in the parameterized constructor before the editors are
            // disposed.
            textBoxPhoneNumber1.TextChanged -= HandleTextBoxChanged;
            textBoxPhoneNumber2.TextChanged -= HandleTextBoxChanged;
            textBoxPhoneNumber3.TextChanged -= HandleTextBoxChanged;
            textBoxPhoneNumber4.TextChanged -= HandleTextBoxChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // ReSharper disable once RedundantBaseQualifier
            base.Dispose(disposing);
        }

        public PhoneBookController PhoneBookController
        {
            get { return phoneBookController; }
            set { phoneBookController = value; }
        }

        internal IMakeCall MakeCall
        {
            // Only readable inside this class; other code can set it but not read it.
            private get { return makeCall; }
            set
            {
                makeCall = value;
                // A null service is stored, but the existing binding is left in place.
                if (makeCall == null)
                    return;
                // The binding is created once, with the first service as its source, and reused on
                // later assignments.
                if (binding == null)
                    binding = new Binding("AbleToMakeCall", makeCall, "AbleToMakeCall");
                // Removing before adding keeps DataBindings from holding two bindings for
                // AbleToMakeCall, which WinForms rejects.
                if (DataBindings.Count > 0)
                    DataBindings.Remove(binding);
                DataBindings.Add(binding);
            }
        }

        /// <summary>
        /// Static, so one call service is shared by every instance of this control, and setting
        /// MakeCall on any instance replaces it for all.
        /// </summary>
        private static IMakeCall makeCall;
        private StandingDataEntry entry;
        private bool editable;
        private bool personallyChangeAble;
        private PhoneBookController phoneBookController;
        private bool ableToMakeCall;
        /// <summary>
        /// Binds this control's AbleToMakeCall property to the service's AbleToMakeCall property.
        /// </summary>
        private Binding binding;
    }
}
