/*
 * Provides a DevExpress form for composing one message for an issue (IUmsIssue) under a UMS job
 * and sending it to the UmsController as UmsMessageData, by e-mail, fax, SMS or letter. The
 * private constructor builds the controls, records the layout row heights and sets an initial
 * channel. The internal constructor attaches the controller and issue and fills the job list.
 * Choosing a job runs SetCurrentJob, which leads to SetJobList: that enables the radio buttons the
 * job and issue allow and checks one, and its CheckedChanged handler assigns Channel. The Channel
 * setter shows or hides rows and loads the job's templates, with the issue's text replacements
 * applied. currentJob, umsChannel and umsChannelKind are shared by all of these steps, and Send
 * reads the form's current values when the user sends.
 */
#region Using-Directives

using AgentClient.App.Resources;
using AgentClient.Core;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Ums;
using AgentClient.Core.Ums.UmsChannels;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraGrid.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Create it through the internal constructor, which chains to the private one so that the
    /// controls and channel list exist before any job state is set.
    /// </summary>
    internal class FormMessenger : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the four channel radio buttons in the order Email, Fax, Sms, Letter.
        /// SelectFirstEnabledUmsChannel uses this order when it picks the first enabled button.
        /// </summary>
        private readonly List<RadioButton> channelRadioButtons;
        /// <summary>
        /// Holds the designer height of every row of tableLayoutPanelMain, indexed like RowStyles
        /// and RowIndex. SetFieldVisible reads it to restore a row that was collapsed to 0.
        /// </summary>
        private readonly List<float> initialHighs;
        /// <summary>
        /// Maps each letter-address field to its text box. Layout, validation and collection of the
        /// postal address all go through this map rather than through the individual boxes.
        /// </summary>
        private readonly Dictionary<LetterAddressFields, TextBox> letterAddressBoxes;
        private readonly UmsController umsController;
        private UmsJob currentJob;
        private readonly IUmsIssue umsIssue;
        private IUmsChannel umsChannel;
        /// <summary>
        /// When true, SetCurrentJob leaves the electronic address book unbound and unselected.
        /// </summary>
        private readonly bool automaticProceeding;
        /// <summary>
        /// Each value equals the row of tableLayoutPanelMain into which InitializeComponent places
        /// that control group. The message box in row 4 has no entry because it is never hidden,
        /// and row 0 is sized directly in SetUmsChannelKind.
        /// </summary>
        private enum RowIndex
        {
            ElectronicAddress = 1, PostalAddress = 2, Subject = 3, AttachmentCheck = 5, Attachment = 6
        }
        /// <summary>
        /// Null lets the user pick any channel the job and issue allow. A value fixes the channel,
        /// hides the channel radio buttons and restricts the job list to jobs that offer that
        /// channel.
        /// </summary>
        private UmsChannelKind? umsChannelKind;

        /// <summary>
        /// A fixedJobId of 0 means no fixed job and leaves the job combo enabled. Any other id
        /// locks the combo and preselects that job when the controller knows it. Every exception is
        /// logged, so a failure here still yields a form, only partly set up.
        /// </summary>
        internal FormMessenger(UmsController umsController, IUmsIssue umsIssue,
            bool automaticProceeding, int fixedJobId)
            : this()
        {
            try
            {
                this.automaticProceeding = automaticProceeding;
                this.umsController = umsController;
                this.umsIssue = umsIssue;
                // Gives currentJob a non-null value. SetCurrentJob only ever replaces it with
                // non-null jobs, so it stays non-null for the rest of the form's life.
                this.currentJob = new UmsJob();
                this.textBoxIdentifier.Text = umsIssue.StatisticName;
                // Together with the subscription below, two handlers hang on this event. Both are
                // removed again in Dispose and in the finalizer.
                this.umsController.UmsJobsConfigsChanged += this.HandleUmsConfigsChanged;
                this.toolStripStatusStatisticName.Text = umsIssue.Description;

                //initialize the combox with Ums-Jobs
                this.comboBoxJobs.Properties.ValueMember = nameof(UmsJob.Id);
                this.comboBoxJobs.Properties.DisplayMember = nameof(UmsJob.Name);
                this.comboBoxJobs.Properties.Columns.Add(
                    new DevExpress.XtraEditors.Controls.LookUpColumnInfo(nameof(UmsJob.Name)));
                this.comboBoxJobs.Properties.Columns[nameof(UmsJob.Name)].SortOrder =
                    DevExpress.Data.ColumnSortOrder.Ascending;
                this.comboBoxJobs.Properties.ShowHeader = false;
                this.comboBoxJobs.Properties.ShowFooter = false;

                // This runs before the EditValueChanged subscription on the next line, so building
                // the initial job list cannot call HandleComboBoxUmsJobChanged through that
                // handler.
                this.SetUmsChannelKind(null);
                this.comboBoxJobs.EditValueChanged += HandleComboBoxUmsJobChanged;
                this.umsController.UmsJobsConfigsChanged += HandleComboBoxUmsJobChanged;
                

                if (fixedJobId != 0)
                {
                    this.comboBoxJobs.Enabled = false;
                    // If the controller returns null for the id, the combo stays disabled and no
                    // job is selected.
                    UmsJob job = this.umsController.GetUmsJob(fixedJobId);
                    if (job != null) { this.SetCurrentJob(job); }
                }
                else
                {
                    this.comboBoxJobs.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Use this constructor to initiate the forms components after reading an external localization file
        /// </summary>
        private FormMessenger()
        {
            // The captions assigned below overwrite the texts that InitializeComponent loaded from
            // the form's resources.
            this.InitializeComponent();
            this.labelJob.Text = Captions.Auftrag;
            this.labelChannel.Text = Captions.Kanal;
            this.radioEmail.Text = Captions.E_Mail;
            this.radioFax.Text = Captions.Fax;
            this.radioSms.Text = Captions.SMS;
            this.radioLetter.Text = Captions.Brief;
            this.toolStripButtonRefresh.Text = Captions.Aktualisieren;
            this.toolStripButtonReload.Text = Captions.Vorlage_neu_laden;
            this.toolStripButtonSend.Text = Captions.Senden;
            this.labelCity.Text = Captions.Ort;
            this.labelCountry.Text = Captions.Land;
            this.labelIdentifier.Text = Captions.Bezeichner;
            this.labelIso.Text = Captions.Kürzel;
            this.labelJob.Text = Captions.Auftrag;
            this.label5.Text = Captions.Name + "1";
            this.labelName2.Text = Captions.Name + "2";
            this.labelName3.Text = Captions.Name + "3";
            this.labelNumber.Text = Captions.Nr;
            this.labelRecipient.Text = Captions.Recipient;
            this.labelSalutation.Text = Captions.Anrede;
            this.labelStreet.Text = Captions.Straße;
            this.labelSubject.Text = Captions.Betreff;
            this.labelZip.Text = Captions.PLZ;
            this.checkBoxAttachment.Text = Captions.E_Mail_Anhang_als_PDF_Dokument;

            // Both Active properties are static DevExpress localizers, so this assignment affects
            // every grid and editor in the process, and it is repeated each time this form is
            // constructed.
            GridLocalizer.Active = new DevExpressGridLocalizer();
            DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpressLocalizer();

            try
            {
                //channelRadioButtons
                this.channelRadioButtons = new List<RadioButton>();
                this.channelRadioButtons.Add(this.radioEmail);
                this.channelRadioButtons.Add(this.radioFax);
                this.channelRadioButtons.Add(this.radioSms);
                this.channelRadioButtons.Add(this.radioLetter);

                // This list has to be filled before Channel is assigned below, because the Channel
                // setter calls SetFieldVisible, which indexes initialHighs.
                this.initialHighs = new List<float>();
                foreach (RowStyle rowStyle in this.tableLayoutPanelMain.RowStyles)
                {
                    this.initialHighs.Add(rowStyle.Height);
                }

                // At this point currentJob and umsIssue are still null. The setter therefore sets
                // the message MaxLength to 0, ReadTemplates returns early and the template status
                // LED turns red.
                this.Channel = UmsChannelFactory.Get(UmsChannelKind.Email);

                this.letterAddressBoxes = new Dictionary<LetterAddressFields, TextBox>();
                this.letterAddressBoxes.Add(LetterAddressFields.Salutation, this.textBoxSalutation);
                this.letterAddressBoxes.Add(LetterAddressFields.Name1, this.textBoxName1);
                this.letterAddressBoxes.Add(LetterAddressFields.Name2, this.textBoxName2);
                this.letterAddressBoxes.Add(LetterAddressFields.Name3, this.textBoxName3);
                this.letterAddressBoxes.Add(LetterAddressFields.Street, this.textBoxStreet);
                this.letterAddressBoxes.Add(LetterAddressFields.HouseNumber, this.textBoxHouseNumber);
                this.letterAddressBoxes.Add(LetterAddressFields.ZipCode, this.textBoxZipCode);
                this.letterAddressBoxes.Add(LetterAddressFields.City, this.textBoxCity);
                this.letterAddressBoxes.Add(LetterAddressFields.Country, this.textBoxCountry);
                this.letterAddressBoxes.Add(LetterAddressFields.CountryCode, this.textBoxCountryCode);

                AgentClient.CrossCutting.Logger.Logger.Debug(CrossCutting.Logger.Logger.GetMyFullName());
            }
            catch (Exception exc)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Sendet die Nachricht, ohne ein Fenster anzuzeigen (für das manuelle Senden einer Nachricht, wenn das Template noch nicht geladen war.)
        /// </summary>
        internal void SendMessageUserLess()
        {
            // CheckAndShowTemplateState may also ask the controller to load the template of a job
            // that is not yet initialized. If the template is not ready, the exception is thrown
            // and nothing is sent.
            if (!this.CheckAndShowTemplateState()) { throw new MessengerTemplateNotLoadedException(); }
            this.Send();
        }

        ~FormMessenger()
        {
            // Removes the same two handlers that Dispose removes, for a form that was never
            // disposed.
            if (this.umsController != null)
            {
                this.umsController.UmsJobsConfigsChanged -= this.HandleUmsConfigsChanged;
                this.umsController.UmsJobsConfigsChanged -= this.HandleComboBoxUmsJobChanged;
            }
        }

        /// <summary>
        /// Collects all required arguments and passes them to the 
        /// <see cref="UmsController"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnToolStripButtonSend_Click(object sender, EventArgs args)
        {
            // If Send throws, the exception is logged and Close is skipped, so the form stays open
            // with the user's input intact.
            try
            {
                CrossCutting.Logger.Logger.TraceUserPressed(this, sender as ToolStripButton);
                this.Send();
                this.Close();
            }
            catch (Exception exc)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exc);
            }
        }

        private void Send()
        {
            // This only refreshes the error markers on the form; whether a field is marked does
            // not affect the send below.
            this.ValidateInputValues();
            if (this.currentJob == null) return;
            // The kind is read once here, and GetAddress uses it to drop the electronic address
            // when the channel is Letter.
            UmsChannelKind channelKind = this.Channel.Kind;
            UmsMessageData messageData = new UmsMessageData(
                        this.currentJob.Id,
                        this.GetAddress(channelKind),
                        this.Channel,
                        this.GetSubject(),
                        this.GetMessage(),
                        this.GetAttachment(),
                        this.GetStatisticName(),
                        this.GetLetterAddress(),
                        this.GetSendingDateAndTime(),
                        0);
            this.umsController.SendMessage(messageData);
        }

        /// <summary>
        /// Fires the refresh operation of the job overview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnRefresh_Click(object sender, EventArgs args)
        {
            CrossCutting.Logger.Logger.TraceUserPressed(this, this.toolStripButtonRefresh);
            // Only asks the controller to refresh. Any new job list reaches this form through the
            // UmsJobsConfigsChanged handlers.
            this.umsController.RefreshJobOverview();
        }

        /// <summary>
        /// Fires the refresh operation of the requiered job if available or refreshs the job overview if no job is required.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnReload_Click(object sender, EventArgs args)
        {
            CrossCutting.Logger.Logger.TraceUserPressed(this, this.toolStripButtonReload);
            if (this.currentJob != null)
            {
                // After the constructor has run, currentJob is never null, so from then on this
                // branch is always the one taken.
                this.umsController.RequireJobTemplate(this.currentJob);
            }
            else
            {
                this.umsController.RefreshJobOverview();
            }
        }

        private void HandleUmsConfigsChanged(object sender, EventArgs args)
        {
            // Rebuilds the job list and channel state on the UI thread when the controller reports
            // changed job configurations.
            this.HandleJobChanged();
        }

        private void HandleComboBoxUmsJobChanged(object sender, EventArgs args)
        {
            try
            {
                // An empty selection leaves the current job as it is. The same handler also runs
                // on UmsJobsConfigsChanged, and then it re-applies whatever job the combo shows.
                if (this.comboBoxJobs.EditValue == null) return;
                UmsJob selectedJob = this.comboBoxJobs.GetSelectedDataRow() as UmsJob;
                this.SetCurrentJob(selectedJob);
            }
            catch (Exception exc)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exc);
            }
        }

        private void SetCurrentJob(UmsJob newJob)
        {
            // Events from the controller may arrive on another thread, so the call is marshalled
            // to the UI thread and the method runs again there.
            if (this.InvokeRequired)
            { this.Invoke(new Action<UmsJob>(this.SetCurrentJob), newJob); }
            else
            {
                if (newJob != null)
                {
                    this.currentJob = newJob;
                    if (!this.automaticProceeding)
                    {
                        // Setting DataSource to null first forces the lookup to rebind even when
                        // the same list instance is assigned again.
                        this.comboBoxElectronicAddressBook.Properties.DataSource = null;
                        this.comboBoxElectronicAddressBook.Properties.DataSource = this.currentJob.AddressBookEntrys;
                        this.comboBoxElectronicAddressBook.Properties.ValueMember = nameof(UmsAddressBookEntry.Name);
                        this.comboBoxElectronicAddressBook.Properties.DisplayMember = nameof(UmsAddressBookEntry.Name);
                        this.comboBoxElectronicAddressBook.Properties.Columns.Clear();
                        this.comboBoxElectronicAddressBook.Properties.Columns.Add(
                            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(nameof(UmsJob.Name)));
                        this.comboBoxElectronicAddressBook.Properties.Columns[nameof(UmsJob.Name)].SortOrder =
                            DevExpress.Data.ColumnSortOrder.Ascending;
                        this.comboBoxElectronicAddressBook.Properties.ShowHeader = false;
                        this.comboBoxElectronicAddressBook.Properties.ShowFooter = false;
                        // The drop-down shows at most 15 rows; for example, 20 entries give 15
                        // rows and 4 entries give 4.
                        this.comboBoxElectronicAddressBook.Properties.DropDownRows =
                            currentJob.AddressBookEntrys.Count > 15 ? 15 : currentJob.AddressBookEntrys.Count;
                        try
                        {
                            // With an empty address book, FirstOrDefault returns null and reading
                            // .Name throws. The catch then clears the address box instead of
                            // selecting an entry.
                            this.comboBoxElectronicAddressBook.EditValue =
                                this.currentJob.AddressBookEntrys.FirstOrDefault().Name;
                        }
                        catch (Exception)
                        {
                            this.textBoxElectronicAddress.Text = string.Empty;
                        }
                    }
                    try
                    {
                        // Keeps the job combo showing the job that was set in code, for example
                        // the fixed job from the constructor.
                        this.comboBoxJobs.EditValue = newJob.Id;
                    }
                    catch (Exception exc)
                    {
                        AgentClient.CrossCutting.Logger.Logger.ErrorException(exc);
                    }
                    AgentClient.CrossCutting.Logger.Logger.Debug(
                        "FormMessenger current UmsJob changed: {0}", this.currentJob);
                }
                else
                {
                    // A null job keeps the previous currentJob, so the Editable flag on the next
                    // line comes from that previous job.
                    comboBoxElectronicAddressBook.Properties.DataSource = null;
                }
                this.textBoxAtachment.Enabled = this.textBoxMessage.Enabled = this.textBoxSubject.Enabled = this.currentJob.Editable;
                this.HandleJobChanged();
            }
        }

        /// <summary>
        /// Refreshs the GUI
        /// </summary>
        private void HandleJobChanged()
        {
            try
            {
                // Invoke is used only once the window handle exists. Otherwise SetJobList runs
                // directly and decides on marshalling itself, and any exception from it, including
                // one from its own Invoke, is logged here.
                if (this.InvokeRequired && this.Created)
                {
                    this.Invoke(new Action(this.HandleJobChanged));
                }
                else
                {
                    this.SetJobList(this.umsChannelKind);
                }
            }
            catch (Exception exc)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exc);
            }
        }

        private void SetupLetterAddressTextBoxes()
        {
            // The field rules exist only after the job's configuration has loaded. Until then the
            // address boxes are emptied and keep their current ReadOnly and MaxLength settings.
            if (this.currentJob != null && this.currentJob.IsConfigLoaded)
            {
                foreach (KeyValuePair<LetterAddressFields, TextBox> addressTextBoxSetting in this.letterAddressBoxes)
                {
                    LetterAddressFieldSetting addressFieldSetting =
                        this.currentJob.GetLetterAddressFieldSetting(addressTextBoxSetting.Key);

                    TextBox textBox = addressTextBoxSetting.Value;
                    textBox.ReadOnly = !addressFieldSetting.Editable;
                    textBox.MaxLength = addressFieldSetting.MaximalLength;
                }

                // After the job's limits are applied, the issue's address overwrites whatever the
                // user typed into the boxes.
                ReadAddress(this.umsIssue.LetterAddress);
            }
            else
            {
                DeleteAddress();
            }
        }

        private void ReadAddress(ILetterAddress defaultAddress)
        {
            // A null address leaves the boxes unchanged.
            if (defaultAddress == null) return;
            // The loop walks every enum value numerically from Salutation through City. Each of
            // them must be a key in letterAddressBoxes, or the indexer throws
            // KeyNotFoundException. Fields whose values lie outside that range are not written
            // here.
            for (LetterAddressFields field = LetterAddressFields.Salutation; field <= LetterAddressFields.City; field++)
            {
                letterAddressBoxes[field].Text = defaultAddress.GetField(field);
            }
        }

        private void DeleteAddress()
        {
            // Uses the same Salutation-through-City range as ReadAddress, so both methods touch
            // the same boxes.
            for (LetterAddressFields field = LetterAddressFields.Salutation; field <= LetterAddressFields.City; field++)
            {
                letterAddressBoxes[field].Text = string.Empty;
            }
        }

        private void ReadTemplates()
        {
            try
            {
                // Without a loaded configuration there is nothing to show, and the boxes keep
                // their current text.
                if (this.currentJob == null || !this.currentJob.IsConfigLoaded) return;
                string subject = this.currentJob.GetMessageSubjectText(this.Channel.Kind);
                string messageText = this.currentJob.GetMessageTemplateText(this.Channel.Kind);
                string attachmentText = this.currentJob.GetAttachmentTemplateText(this.Channel.Kind);

                // Fill the controls with the template data
                this.textBoxSubject.Text = this.umsIssue.Replace(subject);
                this.textBoxMessage.Text = this.umsIssue.Replace(messageText);
                this.textBoxAtachment.Text = this.umsIssue.Replace(attachmentText);
            }
            catch (Exception exc)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exc);
            }
        }

        private string GetSubject()
        {
            // When the channel has no subject, the subject row is hidden, and any text still left
            // in it is not sent.
            return this.Channel.SubjectPossible ? this.textBoxSubject.Text : string.Empty;
        }

        private string GetMessage()
        {
            Logger.InfoM($"The Messenger's textbox contained {this.textBoxMessage.Text.Length} charackters.");
            return this.textBoxMessage.Text;
        }

        private string GetAttachment()
        {
            // Both conditions mirror the visibility of the attachment row in ValidateVisibility,
            // so hidden attachment text is never sent.
            if (this.Channel.AttachmentPossible && this.checkBoxAttachment.Checked)
            {
                return this.textBoxAtachment.Text;
            }
            else return string.Empty;
        }

        private string GetStatisticName()
        {
            return this.umsIssue.StatisticName;
        }

        /// <summary>
        /// A letter sends no electronic address, so whatever is in the address box is dropped
        /// for it.
        /// </summary>
        private string GetAddress(UmsChannelKind channel)
        {
            if (channel == UmsChannelKind.Letter)
            {
                return string.Empty;
            }
            else return this.textBoxElectronicAddress.Text;
        }

        private LetterAddress GetLetterAddress()
        {
            LetterAddress result = new LetterAddress();
            // All mapped boxes are collected whatever the channel is, so a non-letter message also
            // carries the postal fields as they stand.
            foreach (KeyValuePair<LetterAddressFields, TextBox> field in this.letterAddressBoxes)
            {
                result.SetField(field.Key, field.Value.Text);
            }
            return result;
        }

        private DateTime GetSendingDateAndTime()
        {
            return this.umsIssue.GetSendingDateAndTime;
        }

        /// <summary>
        /// Changes the views visibility
        /// </summary>
        private void ValidateVisibility()
        {
            // Each row is hidden by setting its height to 0 rather than by hiding its controls,
            // and its design height is restored when it is shown again.
            this.PostalAddressFieldVisible = this.umsChannel.PostalAddressNecessary;
            this.ElectronicAddressFieldVisible = this.umsChannel.ElectronicAddressNecessary;
            this.SubjectFieldVisible = this.umsChannel.SubjectPossible;
            this.AttachmentCheckFieldVisible = this.umsChannel.AttachmentPossible;
            // The attachment text row appears only when the channel allows attachments and the
            // checkbox is ticked, so ticking or unticking the box calls this method again.
            this.AttachmentFieldVisible = this.umsChannel.AttachmentPossible && this.checkBoxAttachment.Checked;
        }

        /// <summary>
        /// Sets the visibility of the ElectronicAddress fields.
        /// </summary>
        private bool ElectronicAddressFieldVisible
        {
            set { this.SetFieldVisible(RowIndex.ElectronicAddress, value); }
        }

        /// <summary>
        /// Sets the visibility of the PostalAddress fields.
        /// </summary>
        private bool PostalAddressFieldVisible
        {
            set { this.SetFieldVisible(RowIndex.PostalAddress, value); }
        }

        /// <summary>
        /// Sets the visibility of the enter subject fields.
        /// </summary>
        private bool SubjectFieldVisible
        {
            set { this.SetFieldVisible(RowIndex.Subject, value); }
        }

        /// <summary>
        /// Sets the visibility of the CheckSendFileAsAttachment box.
        /// </summary>
        private bool AttachmentCheckFieldVisible
        {
            set { this.SetFieldVisible(RowIndex.AttachmentCheck, value); }
        }

        /// <summary>
        /// Sets the visibility of the SendFileAsAttachment box.
        /// </summary>
        private bool AttachmentFieldVisible
        {
            set { this.SetFieldVisible(RowIndex.Attachment, value); }
        }

        /// <summary>
        /// Set the visibility for a given row
        /// </summary>
        private void SetFieldVisible(RowIndex index, bool visible)
        {
            // The enum value serves as the row index for RowStyles and initialHighs alike. For
            // example, Subject = 3 restores initialHighs[3] or collapses row 3 to 0.
            this.tableLayoutPanelMain.RowStyles[(int)index].Height = visible ? this.initialHighs[(int)index] : 0;
        }

        /// <summary>
        /// Builds a list with the available jobs sorted by alphabet.
        /// </summary>
        private void SetJobList(UmsChannelKind? channel)
        {
            // Called from the constructor path and from event handlers, so it re-enters itself on
            // the UI thread when needed.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<UmsChannelKind?>(this.SetJobList), channel);
            }
            else
            {
                this.comboBoxJobs.Properties.DataSource = null;
                if (!channel.HasValue)
                {
                    this.comboBoxJobs.Properties.DataSource = this.umsController.UmsJobsBindingList;
                    this.comboBoxJobs.Properties.DropDownRows =
                        this.umsController.UmsJobsBindingList.Count > 15 ? 15 : this.umsController.UmsJobsBindingList.Count;
                }
                else
                {
                    // The query is deferred. Count() below enumerates it, and the lookup
                    // enumerates it again when it binds, so both see the controller's list as it
                    // is at that moment.
                    IEnumerable<UmsJob> umsJobs =
                        from x in this.umsController.UmsJobsBindingList
                        where x.IsChannelAvailable(channel.Value)
                        select x;
                    this.comboBoxJobs.Properties.DataSource = umsJobs;
                    // Capped at 15 visible rows, as for the address book.
                    this.comboBoxJobs.Properties.DropDownRows =
                        umsJobs.Count() > 15 ? 15 : umsJobs.Count();
                }

                // Unchecking all buttons first means that checking the fixed channel's button, or
                // without one the first enabled one, always raises CheckedChanged. That event sets
                // Channel and reads templates even if the same button was checked before.
                this.DeselectAllUmsChannelRadioButtons();
                // The enabled state has to be settled before a button is chosen, because
                // SelectFirstEnabledUmsChannel skips disabled buttons.
                this.CheckRadioButtonEnableValues();
                this.SelectFirstEnabledUmsChannel();
                // If no button could be checked, no CheckedChanged runs, Channel keeps its
                // previous value, and the templates and LED here reflect that previous channel.
                this.ReadTemplates();
                this.CheckAndShowTemplateState();
                this.SetupLetterAddressTextBoxes();
            }
        }

        /// <summary>
        /// The field must be stored before SetJobList runs, because IsChannelPossible and
        /// SelectFirstEnabledUmsChannel read it while the list is built.
        /// </summary>
        public void SetUmsChannelKind(UmsChannelKind? channel)
        {
            this.umsChannelKind = channel;
            this.SetJobList(channel);
            if (channel.HasValue)
            {
                this.labelChannel.Visible = false;
                this.radioEmail.Visible = false;
                this.radioFax.Visible = false;
                this.radioSms.Visible = false;
                this.radioLetter.Visible = false;
                this.checkBoxAttachment.Visible = false;               
                // Row 0 is sized here rather than through SetFieldVisible: 30 when the channel
                // controls are hidden, 90 when they are shown.
                this.tableLayoutPanelMain.RowStyles[0].Height = 30;
            }
            else
            {
                this.labelChannel.Visible = true;
                this.radioEmail.Visible = true;
                this.radioFax.Visible = true;
                this.radioSms.Visible = true;
                this.radioLetter.Visible = true;
                this.checkBoxAttachment.Visible = true;
                this.tableLayoutPanelMain.RowStyles[0].Height = 90;
            }
        }

        /// <summary>
        /// Gets or sets the current UMS channel
        /// </summary>
        private IUmsChannel Channel
        {
            get
            {
                return this.umsChannel;
            }
            // Every assignment runs the whole chain: row visibility, length limits for the current
            // job and channel, template loading and the LED update. Assign through this property,
            // not through umsChannel, or the form falls out of step with the channel.
            set
            {
                this.umsChannel = value;
                this.ValidateVisibility();
                // Gets 0 when there is no job. HandleTextBoxMessage_TextChanged then shows only
                // the character count.
                this.textBoxMessage.MaxLength = this.GetMaxMessageLength(this.umsChannel);
                this.textBoxAtachment.MaxLength = this.umsChannel.MaxAttachmentLength;
                this.ReadTemplates();
                this.CheckAndShowTemplateState();
            }
        }

        /// <summary>
        /// Gets the maximum message length allowed by the current job
        /// </summary>
        private int GetMaxMessageLength(IUmsChannel channel)
        {
            // The ?. and ?? operators turn a missing job into a limit of 0.
            return this.currentJob?.GetMaxMessageLength(channel) ?? 0;
        }

        private void CheckRadioButtonEnableValues()
        {
            // Returns early while the constructor has not yet built the list.
            if (this.channelRadioButtons == null) return;
            foreach (RadioButton radioButton in this.channelRadioButtons)
            {
                // Each button's Tag names its channel kind. A Tag that cannot be parsed gives
                // Undefined, and IsChannelPossible decides with that kind.
                radioButton.Enabled = this.IsChannelPossible(ParseUmsChannel(radioButton));
            }
        }

        private void DeselectAllUmsChannelRadioButtons()
        {
            if (this.channelRadioButtons == null) return;
            foreach (RadioButton channel in this.channelRadioButtons)
            {
                channel.Checked = false;
            }
        }

        private void SelectFirstEnabledUmsChannel()
        {
            if (this.channelRadioButtons == null) return;
            foreach (RadioButton radioButton in this.channelRadioButtons)
            {
                // && binds tighter than ||, so a button is skipped when it is disabled, or when a
                // channel is fixed and the button is for a different one. Example: with Sms fixed,
                // the Email and Fax buttons are skipped and Sms is checked if it is enabled.
                if (!radioButton.Enabled || this.umsChannelKind.HasValue && ParseUmsChannel(radioButton) != this.umsChannelKind.Value)
                { continue; }
                else
                {
                    radioButton.Checked = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Checks wether the job supports a given <see cref="UmsChannelKind"/>
        /// </summary>
        private bool IsChannelPossible(UmsChannelKind channelKind)
        {
            // Before a job and an issue are both set, every button is disabled.
            if (this.currentJob == null || this.umsIssue == null) return false;
            try
            {
                bool issueSupportsChannel = this.umsIssue.IsChannelAllowed(channelKind);
                bool jobSupportsChannel = this.currentJob.IsChannelAvailable(channelKind);

                // && binds tighter than ||. A fixed channel kind is always allowed, even when the
                // issue or the job lacks it. Example: with Letter fixed and a job without Letter,
                // the first operand is false, but Letter == Letter together with a non-null kind
                // gives true.
                return
                    issueSupportsChannel && jobSupportsChannel
                    ||
                    channelKind == this.umsChannelKind.GetValueOrDefault() && this.umsChannelKind != null;
            }
            catch (Exception exc)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exc);
                return false;
            }
        }

        private void OnRadioButtonsUmsChannel_CheckedChanged(object sender, EventArgs args)
        {
            try
            {
                RadioButton radioButton = sender as RadioButton;
                // This handler also runs for each button being unchecked. Channel changes only for
                // the button that becomes checked, while the steps below run for both events.
                if (radioButton != null && radioButton.Checked)
                {
                    this.Channel = UmsChannelFactory.Get(ParseUmsChannel(radioButton));
                }
                if (this.umsIssue.DefaultAddressSupported)
                {
                    // Overwrites the address box with the issue's default for the channel. The
                    // address-book sync on the next line can then overwrite it again with the
                    // selected entry's address.
                    this.textBoxElectronicAddress.Text = this.umsIssue.GetDefaultAddress(this.Channel.Kind);
                }
                this.HandleComboBoxElectronicAddressBook_SelectedIndexChanged(sender, args);
            }
            catch (Exception exc)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exc);
            }
        }

        private static UmsChannelKind ParseUmsChannel(Control taggedRadioButton)
        {
            try
            {
                // The parse ignores case, so the designer Tags "Email", "Fax", "Sms" and "Letter"
                // must match UmsChannelKind names apart from case. A null or unknown Tag is logged
                // and gives Undefined.
                return (UmsChannelKind)Enum.Parse(typeof(UmsChannelKind), (string)taggedRadioButton.Tag, true);
            }
            catch (Exception exc)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exc);
                return UmsChannelKind.Undefined;
            }
        }
        
        /// <summary> Updates the image depending on the <see cref="UmsChannelTemplateStates"/> and sets userinfo as tooltiptex.</summary>
        /// <returns> true if the template of the current channel is loaded </returns>
        private bool CheckAndShowTemplateState()
        {
            if (this.currentJob != null)
            {
                // Each call made while the job is uninitialized asks the controller for the
                // template again, so this check also has a side effect.
                if (!this.currentJob.Initialized)
                {
                    this.umsController.RequireJobTemplate(this.currentJob);
                }

                // The tooltip is cleared first, so only the green state carries one.
                this.toolStripStatusTemplate.ToolTipText = string.Empty;

                UmsChannelTemplateStates state = this.currentJob.GetTemplateState(this.Channel.Kind);

                // MarkedForReload still counts as loaded, so the old template stays usable while a
                // reload is pending.
                if (state == UmsChannelTemplateStates.Initialized || state == UmsChannelTemplateStates.MarkedForReload)
                {
                    this.toolStripStatusTemplate.Image = Properties.Resources.Led_Green_Embedded_17;
                    this.toolStripStatusTemplate.ToolTipText = string.Format(
                        Captions.Vorlage_geladen_um_0_,
                        this.currentJob.ConfigTopicality.ToLongTimeString());
                    return true;
                }
                else if (state == UmsChannelTemplateStates.RequiredButNotYetLoaded)
                {
                    this.toolStripStatusTemplate.Image = Properties.Resources.Led_Yellow_Embedded_17;
                    return false;
                }
                else
                {
                    this.toolStripStatusTemplate.Image = Properties.Resources.Led_Red_Embedded_17;
                    return false;
                }
            }
            else
            {
                this.toolStripStatusTemplate.Image = Properties.Resources.Led_Red_Embedded_17;
                return false;
            }
        }

        private void HandleCheckBoxAttachment_CheckedChanged(object sender, EventArgs args)
        {
            try
            {
                this.ValidateVisibility();
            }
            catch (Exception exc)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exc);
            }
        }
        
        private void HandleTextBoxMessage_TextChanged(object sender, EventArgs args)
        {
            try
            {
                // Shows, for example, "42 / 160" for 42 characters with a limit of 160, and just
                // "42" when MaxLength is 0.
                this.toolStripStatusLabelMessageLength.Text = this.textBoxMessage.MaxLength > 0 ?
                    string.Format("{0} / {1}", this.textBoxMessage.Text.Length, this.textBoxMessage.MaxLength) :
                    this.textBoxMessage.Text.Length.ToString();
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Wenn der Benutzer eine Rufnummer oder eine Email-Adresse eingibt, wird im Adressbuch ein passender Eintrag
        /// gesucht und ausgewählt. Wird keiner gefunden, wird die Auswahl im Adressbuch zurückgesetzt.
        /// Danach werden die Eingaben geprüft.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleTextBoxElectronicAddress_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The address-book lookup runs first, so validation sees the text after any entry
                // selection has taken effect.
                SelectAddressBookEntry(textBoxElectronicAddress.Text);
                ValidateInputValues();
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Looks for a matching electronic address in the address book.
        /// If found, the entry is selected.
        /// </summary>
        private void SelectAddressBookEntry(string address)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(this.SelectAddressBookEntry), address);
            }
            else
            {
                // Empty text, a data source that is not a List<UmsAddressBookEntry>, and the
                // absence of a match all reach the final line and clear the selection.
                if (address.Length > 0)
                {
                    List<UmsAddressBookEntry> entrys =
                        this.comboBoxElectronicAddressBook.Properties.DataSource as List<UmsAddressBookEntry>;
                    if (entrys != null)
                    {
                        foreach (UmsAddressBookEntry entry in entrys)
                        {
                            // The comparison ignores case and uses the entry's address for the
                            // current channel, so the same entry can match a phone number under
                            // one channel and an e-mail address under another.
                            if (!string.Equals(entry.GetAddress(this.Channel.Kind), address, StringComparison.CurrentCultureIgnoreCase))
                            { continue; }
                            else
                            {
                                // When the selection changes, EditValueChanged runs the
                                // address-book handler, which writes the entry's stored address
                                // back into the address box.
                                this.comboBoxElectronicAddressBook.EditValue = entry.Name;
                                return;
                            }
                        }
                    }
                    else
                    {
                        Logger.TraceM("DataSource is null or not of type 'List<UmsAddressBookEntry>'");
                    }
                }
                this.comboBoxElectronicAddressBook.EditValue = null;
            }
        }
        
        /// <summary>
        /// Wenn der Benutzer einen Empfänger im Adressbuch auswählt, wird die Adresse des gewählten Eintrags
        /// für den aktuellen Kanal in das Adressfeld übernommen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleComboBoxElectronicAddressBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UmsAddressBookEntry entry = this.comboBoxElectronicAddressBook.GetSelectedDataRow() as UmsAddressBookEntry;
                // A cleared selection leaves the address box unchanged, so text typed by the user
                // is kept.
                if (entry != null)
                {
                    this.textBoxElectronicAddress.Text = entry.GetAddress(this.Channel.Kind);
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Validates the input values when a letter address field changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void HandleTextBoxLetterAddress_TextChanged(object sender, EventArgs args)
        {
            try
            {
                this.ValidateInputValues();
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        private void ValidateInputValues()
        {
            try
            {
                // Clearing first means only the errors found in this pass are shown.
                errorProviderInput.Clear();
                
                if (this.currentJob == null)
                {
                    return;
                }

                if (this.Channel.ElectronicAddressNecessary)
                {
                    if (!this.Channel.CheckElectronicAddress(this.textBoxElectronicAddress.Text))
                        errorProviderInput.SetError(this.textBoxElectronicAddress, Captions.Keine_gültige_Adresse);
                }

                // For channels without a postal address, the letter fields are not checked at all.
                if (!this.Channel.PostalAddressNecessary)
                    return;
                
                foreach (KeyValuePair<LetterAddressFields, TextBox> setting in this.letterAddressBoxes)
                {
                    LetterAddressFieldSetting fieldSetting = this.currentJob.GetLetterAddressFieldSetting(setting.Key);
                    // Read-only fields are skipped. An editable field gets at most one error: the
                    // minimum check comes first, so with a minimum of 2 the text "A" is reported
                    // as too short.
                    if (!fieldSetting.Editable)
                    { continue; }
                    else if (setting.Value.Text.Length < fieldSetting.MinimalLength)
                    {
                        errorProviderInput.SetError(setting.Value, string.Format(Captions.Kein_gültiger_Wert_Mindestens_0_Zeichen_erforderlich, fieldSetting.MinimalLength));
                    }
                    else if (setting.Value.Text.Length > fieldSetting.MaximalLength)
                    {
                        errorProviderInput.SetError(setting.Value, string.Format(Captions.Kein_gültiger_Wert_Maximal_0_Zeichen_zugelassen, fieldSetting.MaximalLength));
                    }
                }

            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components and removes both UmsJobsConfigsChanged handlers, so a
        /// disposed form gets no further controller events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing && this.umsController != null)
            {
                this.umsController.UmsJobsConfigsChanged -= this.HandleUmsConfigsChanged;
                this.umsController.UmsJobsConfigsChanged -= this.HandleComboBoxUmsJobChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and their layout. In tableLayoutPanelMain, rows 0 to 6 hold the job
        /// panel, recipient, letter address, subject, message, attachment checkbox and attachment
        /// text, matching RowIndex. The radio-button Tags are the channel names that
        /// ParseUmsChannel reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMessenger));
            this.radioEmail = new System.Windows.Forms.RadioButton();
            this.radioFax = new System.Windows.Forms.RadioButton();
            this.radioSms = new System.Windows.Forms.RadioButton();
            this.radioLetter = new System.Windows.Forms.RadioButton();
            this.comboBoxElectronicAddressBook = new DevExpress.XtraEditors.LookUpEdit();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.labelRecipient = new DevExpress.XtraEditors.LabelControl();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.labelSubject = new DevExpress.XtraEditors.LabelControl();
            this.labelChannel = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxJobs = new DevExpress.XtraEditors.LookUpEdit();
            this.labelJob = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxAtachment = new System.Windows.Forms.TextBox();
            this.panelSubject = new System.Windows.Forms.Panel();
            this.panelJob = new System.Windows.Forms.Panel();
            this.tableLayoutPanelLetterAddress = new System.Windows.Forms.TableLayoutPanel();
            this.panelCountry = new System.Windows.Forms.Panel();
            this.labelIso = new DevExpress.XtraEditors.LabelControl();
            this.labelCountry = new DevExpress.XtraEditors.LabelControl();
            this.textBoxCountry = new System.Windows.Forms.TextBox();
            this.textBoxCountryCode = new System.Windows.Forms.TextBox();
            this.panelName3 = new System.Windows.Forms.Panel();
            this.labelName3 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxName3 = new System.Windows.Forms.TextBox();
            this.panelCity = new System.Windows.Forms.Panel();
            this.labelCity = new DevExpress.XtraEditors.LabelControl();
            this.labelZip = new DevExpress.XtraEditors.LabelControl();
            this.textBoxZipCode = new System.Windows.Forms.TextBox();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.panelName2 = new System.Windows.Forms.Panel();
            this.labelName2 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxName2 = new System.Windows.Forms.TextBox();
            this.panelName1 = new System.Windows.Forms.Panel();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxName1 = new System.Windows.Forms.TextBox();
            this.panelSalutation = new System.Windows.Forms.Panel();
            this.labelSalutation = new DevExpress.XtraEditors.LabelControl();
            this.textBoxSalutation = new System.Windows.Forms.TextBox();
            this.panelIdentifier = new System.Windows.Forms.Panel();
            this.textBoxIdentifier = new System.Windows.Forms.TextBox();
            this.labelIdentifier = new DevExpress.XtraEditors.LabelControl();
            this.panelStreet = new System.Windows.Forms.Panel();
            this.labelNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelStreet = new DevExpress.XtraEditors.LabelControl();
            this.textBoxStreet = new System.Windows.Forms.TextBox();
            this.textBoxHouseNumber = new System.Windows.Forms.TextBox();
            this.checkBoxAttachment = new System.Windows.Forms.CheckBox();
            this.panelRecipient = new System.Windows.Forms.Panel();
            this.textBoxElectronicAddress = new System.Windows.Forms.TextBox();
            this.statusStripTemplate = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusTemplate = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusStatisticName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMessageLength = new System.Windows.Forms.ToolStripStatusLabel();
            this.errorProviderInput = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolStrip = new AgentClient.App.ToolStrips.ToolStripEx();
            this.hitCountToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReload = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSend = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxElectronicAddressBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxJobs.Properties)).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            this.panelSubject.SuspendLayout();
            this.panelJob.SuspendLayout();
            this.tableLayoutPanelLetterAddress.SuspendLayout();
            this.panelCountry.SuspendLayout();
            this.panelName3.SuspendLayout();
            this.panelCity.SuspendLayout();
            this.panelName2.SuspendLayout();
            this.panelName1.SuspendLayout();
            this.panelSalutation.SuspendLayout();
            this.panelIdentifier.SuspendLayout();
            this.panelStreet.SuspendLayout();
            this.panelRecipient.SuspendLayout();
            this.statusStripTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderInput)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioEmail
            // 
            resources.ApplyResources(this.radioEmail, "radioEmail");
            this.radioEmail.Image = global::AgentClient.App.Properties.Resources.EmailOpen_Size28;
            this.radioEmail.Name = "radioEmail";
            this.radioEmail.TabStop = true;
            this.radioEmail.Tag = "Email";
            this.radioEmail.UseVisualStyleBackColor = true;
            this.radioEmail.CheckedChanged += new System.EventHandler(this.OnRadioButtonsUmsChannel_CheckedChanged);
            // 
            // radioFax
            // 
            resources.ApplyResources(this.radioFax, "radioFax");
            this.radioFax.Image = global::AgentClient.App.Properties.Resources.fax_24x24;
            this.radioFax.Name = "radioFax";
            this.radioFax.TabStop = true;
            this.radioFax.Tag = "Fax";
            this.radioFax.UseVisualStyleBackColor = true;
            this.radioFax.CheckedChanged += new System.EventHandler(this.OnRadioButtonsUmsChannel_CheckedChanged);
            // 
            // radioSms
            // 
            resources.ApplyResources(this.radioSms, "radioSms");
            this.radioSms.Image = global::AgentClient.App.Properties.Resources.sms_24x24;
            this.radioSms.Name = "radioSms";
            this.radioSms.TabStop = true;
            this.radioSms.Tag = "Sms";
            this.radioSms.UseVisualStyleBackColor = true;
            this.radioSms.CheckedChanged += new System.EventHandler(this.OnRadioButtonsUmsChannel_CheckedChanged);
            // 
            // radioLetter
            // 
            resources.ApplyResources(this.radioLetter, "radioLetter");
            this.radioLetter.Image = global::AgentClient.App.Properties.Resources.document_24x24;
            this.radioLetter.Name = "radioLetter";
            this.radioLetter.TabStop = true;
            this.radioLetter.Tag = "Letter";
            this.radioLetter.UseVisualStyleBackColor = true;
            this.radioLetter.CheckedChanged += new System.EventHandler(this.OnRadioButtonsUmsChannel_CheckedChanged);
            // 
            // comboBoxElectronicAddressBook
            // 
            resources.ApplyResources(this.comboBoxElectronicAddressBook, "comboBoxElectronicAddressBook");
            this.comboBoxElectronicAddressBook.Name = "comboBoxElectronicAddressBook";
            this.comboBoxElectronicAddressBook.EditValueChanged += new System.EventHandler(this.HandleComboBoxElectronicAddressBook_SelectedIndexChanged);
            // 
            // textBoxMessage
            // 
            resources.ApplyResources(this.textBoxMessage, "textBoxMessage");
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.TextChanged += new System.EventHandler(this.HandleTextBoxMessage_TextChanged);
            // 
            // labelRecipient
            // 
            resources.ApplyResources(this.labelRecipient, "labelRecipient");
            this.labelRecipient.Name = "labelRecipient";
            // 
            // textBoxSubject
            // 
            resources.ApplyResources(this.textBoxSubject, "textBoxSubject");
            this.textBoxSubject.Name = "textBoxSubject";
            // 
            // labelSubject
            // 
            resources.ApplyResources(this.labelSubject, "labelSubject");
            this.labelSubject.Name = "labelSubject";
            // 
            // labelChannel
            // 
            resources.ApplyResources(this.labelChannel, "labelChannel");
            this.labelChannel.Name = "labelChannel";
            // 
            // comboBoxJobs
            // 
            resources.ApplyResources(this.comboBoxJobs, "comboBoxJobs");
            this.comboBoxJobs.Name = "comboBoxJobs";
            this.comboBoxJobs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxJobs.Properties.Buttons"))))});
            this.comboBoxJobs.Properties.NullText = resources.GetString("comboBoxJobs.Properties.NullText");
            // 
            // labelJob
            // 
            resources.ApplyResources(this.labelJob, "labelJob");
            this.labelJob.Name = "labelJob";
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.BackColor = global::AgentClient.App.Properties.Settings.Default.FormBackColor;
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.textBoxMessage, 0, 4);
            this.tableLayoutPanelMain.Controls.Add(this.textBoxAtachment, 0, 6);
            this.tableLayoutPanelMain.Controls.Add(this.panelSubject, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.panelJob, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLetterAddress, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.checkBoxAttachment, 0, 5);
            this.tableLayoutPanelMain.Controls.Add(this.panelRecipient, 0, 1);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // textBoxAtachment
            // 
            resources.ApplyResources(this.textBoxAtachment, "textBoxAtachment");
            this.textBoxAtachment.Name = "textBoxAtachment";
            // 
            // panelSubject
            // 
            this.panelSubject.Controls.Add(this.textBoxSubject);
            this.panelSubject.Controls.Add(this.labelSubject);
            resources.ApplyResources(this.panelSubject, "panelSubject");
            this.panelSubject.Name = "panelSubject";
            // 
            // panelJob
            // 
            this.panelJob.Controls.Add(this.labelJob);
            this.panelJob.Controls.Add(this.comboBoxJobs);
            this.panelJob.Controls.Add(this.labelChannel);
            this.panelJob.Controls.Add(this.radioEmail);
            this.panelJob.Controls.Add(this.radioLetter);
            this.panelJob.Controls.Add(this.radioFax);
            this.panelJob.Controls.Add(this.radioSms);
            resources.ApplyResources(this.panelJob, "panelJob");
            this.panelJob.Name = "panelJob";
            // 
            // tableLayoutPanelLetterAddress
            // 
            this.tableLayoutPanelLetterAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            resources.ApplyResources(this.tableLayoutPanelLetterAddress, "tableLayoutPanelLetterAddress");
            this.tableLayoutPanelLetterAddress.Controls.Add(this.panelCountry, 1, 4);
            this.tableLayoutPanelLetterAddress.Controls.Add(this.panelName3, 0, 4);
            this.tableLayoutPanelLetterAddress.Controls.Add(this.panelCity, 1, 3);
            this.tableLayoutPanelLetterAddress.Controls.Add(this.panelName2, 0, 3);
            this.tableLayoutPanelLetterAddress.Controls.Add(this.panelName1, 0, 2);
            this.tableLayoutPanelLetterAddress.Controls.Add(this.panelSalutation, 0, 1);
            this.tableLayoutPanelLetterAddress.Controls.Add(this.panelIdentifier, 0, 0);
            this.tableLayoutPanelLetterAddress.Controls.Add(this.panelStreet, 1, 2);
            this.tableLayoutPanelLetterAddress.Name = "tableLayoutPanelLetterAddress";
            // 
            // panelCountry
            // 
            this.panelCountry.Controls.Add(this.labelIso);
            this.panelCountry.Controls.Add(this.labelCountry);
            this.panelCountry.Controls.Add(this.textBoxCountry);
            this.panelCountry.Controls.Add(this.textBoxCountryCode);
            resources.ApplyResources(this.panelCountry, "panelCountry");
            this.panelCountry.Name = "panelCountry";
            // 
            // labelIso
            // 
            resources.ApplyResources(this.labelIso, "labelIso");
            this.labelIso.Name = "labelIso";
            // 
            // labelCountry
            // 
            resources.ApplyResources(this.labelCountry, "labelCountry");
            this.labelCountry.Name = "labelCountry";
            // 
            // textBoxCountry
            // 
            resources.ApplyResources(this.textBoxCountry, "textBoxCountry");
            this.textBoxCountry.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxCountry.Name = "textBoxCountry";
            this.textBoxCountry.ReadOnly = true;
            // 
            // textBoxCountryCode
            // 
            resources.ApplyResources(this.textBoxCountryCode, "textBoxCountryCode");
            this.textBoxCountryCode.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxCountryCode.Name = "textBoxCountryCode";
            this.textBoxCountryCode.ReadOnly = true;
            // 
            // panelName3
            // 
            this.panelName3.Controls.Add(this.labelName3);
            this.panelName3.Controls.Add(this.textBoxName3);
            resources.ApplyResources(this.panelName3, "panelName3");
            this.panelName3.Name = "panelName3";
            // 
            // labelName3
            // 
            resources.ApplyResources(this.labelName3, "labelName3");
            this.labelName3.Name = "labelName3";
            // 
            // textBoxName3
            // 
            resources.ApplyResources(this.textBoxName3, "textBoxName3");
            this.textBoxName3.Name = "textBoxName3";
            this.textBoxName3.TextChanged += new System.EventHandler(this.HandleTextBoxLetterAddress_TextChanged);
            // 
            // panelCity
            // 
            this.panelCity.Controls.Add(this.labelCity);
            this.panelCity.Controls.Add(this.labelZip);
            this.panelCity.Controls.Add(this.textBoxZipCode);
            this.panelCity.Controls.Add(this.textBoxCity);
            resources.ApplyResources(this.panelCity, "panelCity");
            this.panelCity.Name = "panelCity";
            // 
            // labelCity
            // 
            resources.ApplyResources(this.labelCity, "labelCity");
            this.labelCity.Name = "labelCity";
            // 
            // labelZip
            // 
            resources.ApplyResources(this.labelZip, "labelZip");
            this.labelZip.Name = "labelZip";
            // 
            // textBoxZipCode
            // 
            resources.ApplyResources(this.textBoxZipCode, "textBoxZipCode");
            this.textBoxZipCode.Name = "textBoxZipCode";
            this.textBoxZipCode.TextChanged += new System.EventHandler(this.HandleTextBoxLetterAddress_TextChanged);
            // 
            // textBoxCity
            // 
            resources.ApplyResources(this.textBoxCity, "textBoxCity");
            this.textBoxCity.Name = "textBoxCity";
            this.textBoxCity.TextChanged += new System.EventHandler(this.HandleTextBoxLetterAddress_TextChanged);
            // 
            // panelName2
            // 
            this.panelName2.Controls.Add(this.labelName2);
            this.panelName2.Controls.Add(this.textBoxName2);
            resources.ApplyResources(this.panelName2, "panelName2");
            this.panelName2.Name = "panelName2";
            // 
            // labelName2
            // 
            resources.ApplyResources(this.labelName2, "labelName2");
            this.labelName2.Name = "labelName2";
            // 
            // textBoxName2
            // 
            resources.ApplyResources(this.textBoxName2, "textBoxName2");
            this.textBoxName2.Name = "textBoxName2";
            this.textBoxName2.TextChanged += new System.EventHandler(this.HandleTextBoxLetterAddress_TextChanged);
            // 
            // panelName1
            // 
            this.panelName1.Controls.Add(this.label5);
            this.panelName1.Controls.Add(this.textBoxName1);
            resources.ApplyResources(this.panelName1, "panelName1");
            this.panelName1.Name = "panelName1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBoxName1
            // 
            resources.ApplyResources(this.textBoxName1, "textBoxName1");
            this.textBoxName1.Name = "textBoxName1";
            this.textBoxName1.TextChanged += new System.EventHandler(this.HandleTextBoxLetterAddress_TextChanged);
            // 
            // panelSalutation
            // 
            this.panelSalutation.Controls.Add(this.labelSalutation);
            this.panelSalutation.Controls.Add(this.textBoxSalutation);
            resources.ApplyResources(this.panelSalutation, "panelSalutation");
            this.panelSalutation.Name = "panelSalutation";
            // 
            // labelSalutation
            // 
            resources.ApplyResources(this.labelSalutation, "labelSalutation");
            this.labelSalutation.Name = "labelSalutation";
            // 
            // textBoxSalutation
            // 
            resources.ApplyResources(this.textBoxSalutation, "textBoxSalutation");
            this.textBoxSalutation.Name = "textBoxSalutation";
            this.textBoxSalutation.TextChanged += new System.EventHandler(this.HandleTextBoxLetterAddress_TextChanged);
            // 
            // panelIdentifier
            // 
            this.panelIdentifier.Controls.Add(this.textBoxIdentifier);
            this.panelIdentifier.Controls.Add(this.labelIdentifier);
            resources.ApplyResources(this.panelIdentifier, "panelIdentifier");
            this.panelIdentifier.Name = "panelIdentifier";
            // 
            // textBoxIdentifier
            // 
            resources.ApplyResources(this.textBoxIdentifier, "textBoxIdentifier");
            this.textBoxIdentifier.Name = "textBoxIdentifier";
            // 
            // labelIdentifier
            // 
            resources.ApplyResources(this.labelIdentifier, "labelIdentifier");
            this.labelIdentifier.Name = "labelIdentifier";
            // 
            // panelStreet
            // 
            this.panelStreet.Controls.Add(this.labelNumber);
            this.panelStreet.Controls.Add(this.labelStreet);
            this.panelStreet.Controls.Add(this.textBoxStreet);
            this.panelStreet.Controls.Add(this.textBoxHouseNumber);
            resources.ApplyResources(this.panelStreet, "panelStreet");
            this.panelStreet.Name = "panelStreet";
            // 
            // labelNumber
            // 
            resources.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.Name = "labelNumber";
            // 
            // labelStreet
            // 
            resources.ApplyResources(this.labelStreet, "labelStreet");
            this.labelStreet.Name = "labelStreet";
            // 
            // textBoxStreet
            // 
            resources.ApplyResources(this.textBoxStreet, "textBoxStreet");
            this.textBoxStreet.Name = "textBoxStreet";
            this.textBoxStreet.TextChanged += new System.EventHandler(this.HandleTextBoxLetterAddress_TextChanged);
            // 
            // textBoxHouseNumber
            // 
            resources.ApplyResources(this.textBoxHouseNumber, "textBoxHouseNumber");
            this.textBoxHouseNumber.Name = "textBoxHouseNumber";
            this.textBoxHouseNumber.TextChanged += new System.EventHandler(this.HandleTextBoxLetterAddress_TextChanged);
            // 
            // checkBoxAttachment
            // 
            resources.ApplyResources(this.checkBoxAttachment, "checkBoxAttachment");
            this.checkBoxAttachment.Name = "checkBoxAttachment";
            this.checkBoxAttachment.UseVisualStyleBackColor = true;
            this.checkBoxAttachment.CheckedChanged += new System.EventHandler(this.HandleCheckBoxAttachment_CheckedChanged);
            // 
            // panelRecipient
            // 
            this.panelRecipient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            this.panelRecipient.Controls.Add(this.textBoxElectronicAddress);
            this.panelRecipient.Controls.Add(this.labelRecipient);
            this.panelRecipient.Controls.Add(this.comboBoxElectronicAddressBook);
            resources.ApplyResources(this.panelRecipient, "panelRecipient");
            this.panelRecipient.Name = "panelRecipient";
            // 
            // textBoxElectronicAddress
            // 
            resources.ApplyResources(this.textBoxElectronicAddress, "textBoxElectronicAddress");
            this.textBoxElectronicAddress.Name = "textBoxElectronicAddress";
            this.textBoxElectronicAddress.TextChanged += new System.EventHandler(this.HandleTextBoxElectronicAddress_TextChanged);
            // 
            // statusStripTemplate
            // 
            this.statusStripTemplate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusTemplate,
            this.toolStripStatusStatisticName,
            this.toolStripStatusLabelMessageLength});
            resources.ApplyResources(this.statusStripTemplate, "statusStripTemplate");
            this.statusStripTemplate.Name = "statusStripTemplate";
            // 
            // toolStripStatusTemplate
            // 
            this.toolStripStatusTemplate.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStatusTemplate.Image = global::AgentClient.App.Properties.Resources.Led_Grey_Embedded_17;
            this.toolStripStatusTemplate.Name = "toolStripStatusTemplate";
            resources.ApplyResources(this.toolStripStatusTemplate, "toolStripStatusTemplate");
            // 
            // toolStripStatusStatisticName
            // 
            this.toolStripStatusStatisticName.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusStatisticName.Name = "toolStripStatusStatisticName";
            resources.ApplyResources(this.toolStripStatusStatisticName, "toolStripStatusStatisticName");
            this.toolStripStatusStatisticName.Spring = true;
            // 
            // toolStripStatusLabelMessageLength
            // 
            this.toolStripStatusLabelMessageLength.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabelMessageLength.Name = "toolStripStatusLabelMessageLength";
            resources.ApplyResources(this.toolStripStatusLabelMessageLength, "toolStripStatusLabelMessageLength");
            // 
            // errorProviderInput
            // 
            this.errorProviderInput.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderInput.ContainerControl = this;
            // 
            // toolStrip
            // 
            this.toolStrip.BackgroundImage = global::AgentClient.App.Properties.Resources.ToolStripGlas01Back;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.ClickThrough = true;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hitCountToolStripLabel,
            this.toolStripButtonRefresh,
            this.toolStripButtonReload,
            this.toolStripButtonSend});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // hitCountToolStripLabel
            // 
            this.hitCountToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.hitCountToolStripLabel.BackColor = System.Drawing.Color.Transparent;
            this.hitCountToolStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.hitCountToolStripLabel.ForeColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.hitCountToolStripLabel, "hitCountToolStripLabel");
            this.hitCountToolStripLabel.Margin = new System.Windows.Forms.Padding(2, 0, 0, 1);
            this.hitCountToolStripLabel.Name = "hitCountToolStripLabel";
            // 
            // toolStripButtonRefresh
            // 
            this.toolStripButtonRefresh.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonRefresh.Image = global::AgentClient.App.Properties.Resources.refresh_24x24;
            resources.ApplyResources(this.toolStripButtonRefresh, "toolStripButtonRefresh");
            this.toolStripButtonRefresh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 1);
            this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
            this.toolStripButtonRefresh.Click += new System.EventHandler(this.OnRefresh_Click);
            // 
            // toolStripButtonReload
            // 
            this.toolStripButtonReload.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonReload.Image = global::AgentClient.App.Properties.Resources.refresh_24x24;
            resources.ApplyResources(this.toolStripButtonReload, "toolStripButtonReload");
            this.toolStripButtonReload.Margin = new System.Windows.Forms.Padding(2, 0, 0, 1);
            this.toolStripButtonReload.Name = "toolStripButtonReload";
            this.toolStripButtonReload.Click += new System.EventHandler(this.OnReload_Click);
            // 
            // toolStripButtonSend
            // 
            this.toolStripButtonSend.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonSend.Image = global::AgentClient.App.Properties.Resources.ArrowRightGreen_Size16;
            resources.ApplyResources(this.toolStripButtonSend, "toolStripButtonSend");
            this.toolStripButtonSend.Margin = new System.Windows.Forms.Padding(2, 0, 0, 1);
            this.toolStripButtonSend.Name = "toolStripButtonSend";
            this.toolStripButtonSend.Click += new System.EventHandler(this.OnToolStripButtonSend_Click);
            // 
            // FormMessenger
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStripTemplate);
            this.DoubleBuffered = true;
            this.Name = "FormMessenger";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxElectronicAddressBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxJobs.Properties)).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.panelSubject.ResumeLayout(false);
            this.panelSubject.PerformLayout();
            this.panelJob.ResumeLayout(false);
            this.panelJob.PerformLayout();
            this.tableLayoutPanelLetterAddress.ResumeLayout(false);
            this.panelCountry.ResumeLayout(false);
            this.panelCountry.PerformLayout();
            this.panelName3.ResumeLayout(false);
            this.panelName3.PerformLayout();
            this.panelCity.ResumeLayout(false);
            this.panelCity.PerformLayout();
            this.panelName2.ResumeLayout(false);
            this.panelName2.PerformLayout();
            this.panelName1.ResumeLayout(false);
            this.panelName1.PerformLayout();
            this.panelSalutation.ResumeLayout(false);
            this.panelSalutation.PerformLayout();
            this.panelIdentifier.ResumeLayout(false);
            this.panelIdentifier.PerformLayout();
            this.panelStreet.ResumeLayout(false);
            this.panelStreet.PerformLayout();
            this.panelRecipient.ResumeLayout(false);
            this.panelRecipient.PerformLayout();
            this.statusStripTemplate.ResumeLayout(false);
            this.statusStripTemplate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderInput)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton radioEmail;
        private System.Windows.Forms.RadioButton radioFax;
        private System.Windows.Forms.RadioButton radioSms;
        private System.Windows.Forms.RadioButton radioLetter;
        /// <summary>
        /// Bound in SetCurrentJob to the current job's address book, with the entry name as value.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit comboBoxElectronicAddressBook;
        private System.Windows.Forms.TextBox textBoxMessage;
        private DevExpress.XtraEditors.LabelControl labelRecipient;
        private System.Windows.Forms.TextBox textBoxSubject;
        private DevExpress.XtraEditors.LabelControl labelSubject;
        private DevExpress.XtraEditors.LabelControl labelChannel;
        private AgentClient.App.ToolStrips.ToolStripEx toolStrip;
        private System.Windows.Forms.ToolStripLabel hitCountToolStripLabel;
        private System.Windows.Forms.ToolStripButton toolStripButtonSend;
        private System.Windows.Forms.ToolStripButton toolStripButtonRefresh;
        /// <summary>
        /// Its data source is set by SetJobList, and its EditValue holds the selected job's Id.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit comboBoxJobs;
        private DevExpress.XtraEditors.LabelControl labelJob;
        /// <summary>
        /// The row heights captured from this panel in the constructor are the source of
        /// initialHighs.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.Panel panelSubject;
        private System.Windows.Forms.Panel panelJob;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLetterAddress;
        private System.Windows.Forms.Panel panelCountry;
        private System.Windows.Forms.Panel panelName3;
        private DevExpress.XtraEditors.LabelControl labelName3;
        private System.Windows.Forms.TextBox textBoxName3;
        private System.Windows.Forms.Panel panelCity;
        private System.Windows.Forms.Panel panelName2;
        private DevExpress.XtraEditors.LabelControl labelName2;
        private System.Windows.Forms.TextBox textBoxName2;
        private System.Windows.Forms.Panel panelName1;
        private DevExpress.XtraEditors.LabelControl label5;
        private System.Windows.Forms.TextBox textBoxName1;
        private System.Windows.Forms.Panel panelSalutation;
        private DevExpress.XtraEditors.LabelControl labelSalutation;
        private System.Windows.Forms.TextBox textBoxSalutation;
        private System.Windows.Forms.Panel panelIdentifier;
        private System.Windows.Forms.TextBox textBoxIdentifier;
        private DevExpress.XtraEditors.LabelControl labelIdentifier;
        private System.Windows.Forms.Panel panelStreet;
        private System.Windows.Forms.TextBox textBoxStreet;
        private System.Windows.Forms.TextBox textBoxHouseNumber;
        private DevExpress.XtraEditors.LabelControl labelNumber;
        private DevExpress.XtraEditors.LabelControl labelStreet;
        private DevExpress.XtraEditors.LabelControl labelCity;
        private DevExpress.XtraEditors.LabelControl labelZip;
        private System.Windows.Forms.TextBox textBoxZipCode;
        private System.Windows.Forms.TextBox textBoxCity;
        private DevExpress.XtraEditors.LabelControl labelIso;
        private DevExpress.XtraEditors.LabelControl labelCountry;
        private System.Windows.Forms.TextBox textBoxCountry;
        private System.Windows.Forms.TextBox textBoxCountryCode;
        private System.Windows.Forms.CheckBox checkBoxAttachment;
        /// <summary>
        /// Holds the attachment template text, which is sent only when the channel allows
        /// attachments and the checkbox is ticked.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxAtachment;
        private System.Windows.Forms.Panel panelRecipient;
        private System.Windows.Forms.StatusStrip statusStripTemplate;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusTemplate;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusStatisticName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMessageLength;
        private System.Windows.Forms.ToolStripButton toolStripButtonReload;
        private System.Windows.Forms.TextBox textBoxElectronicAddress;
        /// <summary>
        /// Shows the markers set by ValidateInputValues, which clears them at the start of every
        /// pass.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProviderInput;

        #endregion
    }
}
