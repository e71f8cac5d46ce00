/*
 * Runs a modal dialog where an agent schedules a follow-up or appointment for the current call,
 * picks which of three phone numbers to use, and sets the options that go with it. The week plan,
 * the time picker and the month calendar all edit one date and time; each one's change handler
 * copies the value to the other two, and every change rechecks whether Save may be enabled. When
 * the plan's visible range moves outside the range already fetched, blocked spans are requested
 * from the call context and the time controls stay disabled until the reply arrives. The caller
 * sets limits and flags through the internal properties and reads the result with GetFollowUp.
 */
using AgentClient.App.Controls.WorkingTimePicker;
using AgentClient.App.Resources;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using DevExpress.Schedule;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraScheduler;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AgentClient.Core.Common;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.Helper;
using AgentClient.Core.Resources;
using System.Drawing;

namespace AgentClient.App.Forms
{
	internal class FormAppointmentPlanner : XtraForm
	{
		/// <summary>
		/// Holds the value the plan accepted, read back after each assignment; ValidateSaveButton
		/// and GetFollowUp use it.
		/// </summary>
		private DateTime dateTimeValue;

		/// <summary>
		/// The start of the range whose blocked spans were last received; MinValue means nothing
		/// has been fetched yet and forces a request.
		/// </summary>
		private DateTime lastCheckedAppointmentBlockTimesStart = DateTime.MinValue;

		private DateTime lastCheckedAppointmentBlockTimesStop = DateTime.MinValue;

		/// <summary>
		/// MaxValue means the campaign has no end; this is also the test that decides whether the
		/// title shows an end date.
		/// </summary>
		private DateTime campaignLifeTimeEnd = DateTime.MaxValue;

		/// <summary>
		/// Only checked when appointmentLimitTimeInFutureEnabled is set, which happens when the
		/// matching property is assigned.
		/// </summary>
		private DateTime appointmentLimitTimeInFuture = DateTime.MaxValue;

		private bool settingsEditable = true;

		private bool phoneEditable;

		private bool cancelForbidden;

		/// <summary>
		/// Enables the deletion.
		/// </summary>
		private bool ableToDelete;

		/// <summary>
		/// Maps each phone index to its text box, so ValidateSaveButton can check the length of the
		/// selected number.
		/// </summary>
		private Dictionary<PhoneNumberIndex, TextBox> inputControls;

		private Dictionary<PhoneNumberIndex, RadioButton> phoneNumberRadios;

		/// <summary>
		/// Assigned in Initialize; OnFormDisposed uses it to unsubscribe.
		/// </summary>
		private NewCallContext context;

		private bool appointmentLimitTimeInFutureEnabled;

		private string formTitle;

		private GroupBox groupBoxTime;

		private Controls.TimePicker.CoolTimePicker timePicker;

		private GroupBox groupBoxWorkingPlan;

		private WorkingPlan workingPlan;

		private GroupBox groupBoxPhone;

		private TextBox textBoxPhoneNumber1;

		private TextBox textBoxPhoneNumber2;

		private TextBox textBoxPhoneNumber3;

		private RadioButton radioButtonPhoneNumber1;

		private RadioButton radioButtonPhoneNumber2;

		private RadioButton radioButtonPhoneNumber3;

		private GroupBox groupBoxSettings;

		private Panel panelType;

		private RadioButton radioButtonFollowUp;

		private RadioButton radioButtonAppointment;

		private CheckBox checkBoxNotBefore;

		private CheckBox checkBoxExceptSaturday;

		private Panel panelCompetence;

		private RadioButton radioButtonPersonally;

		private RadioButton radioButtonGlobal;

		private DevExpress.XtraBars.BarManager barManager1;

		private DevExpress.XtraBars.Bar bar3;

		private DevExpress.XtraBars.BarStaticItem toolStripLabelInfo;

		private DevExpress.XtraBars.BarButtonItem buttonDelete;

		private DevExpress.XtraBars.BarButtonItem buttonSave;

		private DevExpress.XtraBars.BarButtonItem buttonCancel;

		private DevExpress.XtraBars.BarDockControl barDockControlTop;

		private DevExpress.XtraBars.BarDockControl barDockControlBottom;

		private DevExpress.XtraBars.BarDockControl barDockControlLeft;

		private DevExpress.XtraBars.BarDockControl barDockControlRight;

		private DateNavigator monthCalendar;

		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;

		private DevExpress.XtraBars.BarButtonItem buttonNow;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the controls and replaces the designer texts with localized captions; the public
		/// constructor chains here first, so formTitle captures this caption.
		/// </summary>
		private FormAppointmentPlanner()
		{
			InitializeComponent();

			GridLocalizer.Active = new DevExpressGridLocalizer();
			DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpressLocalizer();

			Text = Captions.Wiedervorlage_Termin;
			buttonNow.Caption = Captions.Zurücksetzen;
			buttonDelete.Caption = Captions.Löschen;
			buttonSave.Caption = Captions.Speichern;
			buttonCancel.Caption = Captions.Abbrechen;
			groupBoxWorkingPlan.Text = Captions.Wochenübersicht;
			groupBoxTime.Text = Captions.Uhrzeit;
			groupBoxPhone.Text = Captions.Rufnummer;
			groupBoxSettings.Text = Captions.Einstellungen;
			checkBoxNotBefore.Text = Captions.Immer_erst_ab_dieser_Uhrzeit;
			checkBoxExceptSaturday.Text = Captions.Ausser_samstags;
			radioButtonGlobal.Text = Captions.Global;
			radioButtonPersonally.Text = Captions.Persönlich;
			radioButtonAppointment.Text = Captions.Termin;
			radioButtonFollowUp.Text = Captions.Wiedervorlage;

		}

		/// <summary>
		///
		/// </summary>
		/// <param name="context"></param>
		internal FormAppointmentPlanner(NewCallContext context) : this()
		{
			// Errors are logged and not rethrown, so a failure here still yields a form, possibly
			// without holidays or context bindings.
			try
			{
				// Unsubscribing in OnFormDisposed keeps the context from calling into a disposed
				// form after the dialog closes.
				Disposed += OnFormDisposed;
				context.AppointmentBlockedSpansReceived += HandleAppointmentBlockedSpansReceived;

				InitializeForm();
				Initialize(context);

				// Loads holidays from an Outlook.hol file in the startup folder into a hidden
				// SchedulerControl; the date navigator takes its work days from it.
				OutlookHolidaysLoader holidaysLoader = new OutlookHolidaysLoader();
				HolidayBaseCollection holidayBaseCollection = holidaysLoader.FromFile(Application.StartupPath + "\\Outlook.hol");
				SchedulerControl syncronizingSchedulerControl = new SchedulerControl();
				syncronizingSchedulerControl.WorkDays.AddRange(holidayBaseCollection);
				monthCalendar.SchedulerControl = syncronizingSchedulerControl;
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

		/// <summary>
		/// Wires the value-sync handlers between plan, picker and calendar; must run before
		/// Initialize, which fills the text boxes and raises change events.
		/// </summary>
		private void InitializeForm()
		{
			monthCalendar.DateTime = DateTime.Now;
			formTitle = Text;
			appointmentLimitTimeInFutureEnabled = false;

			timePicker.ValueChanged += HandleTimePickerValueChanged;

			workingPlan.ValueChanged += HandleWorkingPlanValueChanged;
			workingPlan.CurrentTimeIsValidChanged += HandleCurrentTimeIsValidChanged;
			workingPlan.FirstDisplayDateTimeValueChanged += HandleWorkingPlanDisplayChanged;

			monthCalendar.EditDateModified += HandleMonthCalendarDaySelected;
			checkBoxNotBefore.CheckStateChanged += HandleCheckBoxNotBeforeCheckStateChanged;

			// These tags are replaced with DataFieldConfig objects in SetupInputControl; the
			// text-changed handler depends on the later value.
			this.textBoxPhoneNumber1.Tag = FixFieldDataBaseId.Telefonnummer1;
			this.textBoxPhoneNumber2.Tag = FixFieldDataBaseId.Telefonnummer2;
			this.textBoxPhoneNumber3.Tag = FixFieldDataBaseId.Telefonnummer3;

			this.inputControls = new Dictionary<PhoneNumberIndex, TextBox>()
			{
				[PhoneNumberIndex.PhoneNumber1] = this.textBoxPhoneNumber1, [PhoneNumberIndex.PhoneNumber2] = this.textBoxPhoneNumber2, [PhoneNumberIndex.PhoneNumber3] = this.textBoxPhoneNumber3
			};
			this.phoneNumberRadios = new Dictionary<PhoneNumberIndex, RadioButton>()
			{
				[PhoneNumberIndex.PhoneNumber1] = this.radioButtonPhoneNumber1, [PhoneNumberIndex.PhoneNumber2] = this.radioButtonPhoneNumber2,
				[PhoneNumberIndex.PhoneNumber3] = this.radioButtonPhoneNumber3
			};
			// The radio tags give each button its phone index.
			this.radioButtonPhoneNumber1.Tag = PhoneNumberIndex.PhoneNumber1;
			this.radioButtonPhoneNumber2.Tag = PhoneNumberIndex.PhoneNumber2;
			this.radioButtonPhoneNumber3.Tag = PhoneNumberIndex.PhoneNumber3;
			this.phoneEditable = true;
		}

		private void OnFormDisposed(object sender, EventArgs args)
		{
			try
			{
				if (this.context != null)
					this.context.AppointmentBlockedSpansReceived -= this.HandleAppointmentBlockedSpansReceived;
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

		/// <summary>
		/// Runs after InitializeForm, so the change handlers already exist when the phone text is
		/// filled in; context is set first because the text-changed handler writes back through it.
		/// </summary>
		private void Initialize(NewCallContext context)
		{
			this.context = context;
			FormAppointmentPlanner.SetupInputControl(this.textBoxPhoneNumber1, context, FixFieldDataBaseId.Telefonnummer1);
			FormAppointmentPlanner.SetupInputControl(this.textBoxPhoneNumber2, context, FixFieldDataBaseId.Telefonnummer2);
			FormAppointmentPlanner.SetupInputControl(this.textBoxPhoneNumber3, context, FixFieldDataBaseId.Telefonnummer3);

			// Runs after SetupInputControl, because it reads the ReadOnly flags set there to
			// choose colors.
			this.SetUserInputSettings();
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="inputControl"></param>
		/// <param name="context"></param>
		/// <param name="id"></param>
		private static void SetupInputControl(TextBox inputControl, NewCallContext context, FixFieldDataBaseId id)
		{
			// Binds a text box to one fixed data field: the field config goes in Tag, the current
			// value is shown, and later changes to the item are pushed into the box; the Editable
			// config decides both Enabled and ReadOnly.
			DataFieldConfig dataFieldConfig = context.GetFixDataFieldConfig((int)id);
			inputControl.Tag = dataFieldConfig;
			NewCallFixDataItem fixDataItem = context.GetFixDataItem(id);

			// The lambda captures the text box and the item, so the box follows changes to the
			// item for as long as the item raises Changed.
			fixDataItem.Changed += (sender, eventArgs) => { inputControl.Text = fixDataItem.NewValue; };
			inputControl.Text = fixDataItem.NewValue;
			inputControl.Enabled = dataFieldConfig.Editable;
			inputControl.ReadOnly = !dataFieldConfig.Editable;
		}

		private void HandleWorkingPlanDisplayChanged(object sender, EventArgs args)
		{
			this.CheckPersonalAppointmentBlockTimes();
		}

		/// <summary>
		/// Decides whether the blocked spans already received cover the displayed range; if not, it
		/// requests new ones and locks the time controls until
		/// HandleAppointmentBlockedSpansReceived unlocks them.
		/// </summary>
		private void CheckPersonalAppointmentBlockTimes()
		{
			try
			{
				Logger.Debug($"FormAppointmentPlanner.CheckPersonalAppointmentBlockTimes");
				// Refetches when the visible range starts before or ends after the cached range,
				// or when nothing has been cached. Example: cached range 8th to 18th with display
				// 10th to 16th is covered; moving the display to 17th to 23rd fails because 18th
				// is before 23rd.
				if ((this.lastCheckedAppointmentBlockTimesStart > this.workingPlan.FirstDisplayDateTimeValue) ||
					(this.lastCheckedAppointmentBlockTimesStop < this.workingPlan.LastDisplayDateTimeValue) ||
					(this.lastCheckedAppointmentBlockTimesStart == DateTime.MinValue) ||
					(this.lastCheckedAppointmentBlockTimesStop == DateTime.MinValue))
				{
					// Pads the request by five days on each side so small moves of the display
					// stay inside the cache; for the display 17th to 23rd this asks for 12th to
					// 28th.
					DateTime checkStart = this.workingPlan.FirstDisplayDateTimeValue.Subtract(new TimeSpan(5, 0, 0, 0));
					DateTime checkStop = this.workingPlan.LastDisplayDateTimeValue.Add(new TimeSpan(5, 0, 0, 0));
					this.context.RequireAppointmentBlockedSpans(checkStart, checkStop);
					this.TimeEditable = false;
				}
				else
				{
					this.TimeEditable = true;
				}
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

		private void HandleAppointmentBlockedSpansReceived(object sender, AppointmentBlockedSpansEventArgs args)
		{
			Logger.Debug($"FormAppointmentPlanner.HandleAppointmentBlockedSpansReceived");
			// The cached range comes from the reply's Start and Stop, not from the padded request.
			this.lastCheckedAppointmentBlockTimesStart = args.AppointmentBlockedSpans.Start;
			this.lastCheckedAppointmentBlockTimesStop = args.AppointmentBlockedSpans.Stop;
			this.workingPlan.SetSingleBlockTimes(args.AppointmentBlockedSpans.TimeBlocks);
			this.TimeEditable = true;
		}

		/// <summary>
		/// Write-only switch that enables or disables the time group and the week plan together.
		/// </summary>
		private bool TimeEditable
		{
			set
			{
				this.groupBoxTime.Enabled = value;
				this.workingPlan.Enabled = value;
			}
		}

		internal IEnumerable<PlanTimeSpan> WorkingTimeList
		{
			set
			{
				this.workingPlan.SetWorkingTimes(value);
			}
		}

		internal void SetDateTimeValueWithOffset(DateTime value, int offset)
		{
			this.workingPlan.SetOffset(offset, value);
		}

		/// <summary>
		/// Returns the index of the checked radio; if none is checked it checks the first, which
		/// raises CheckedChanged and so calls ValidateSaveButton again.
		/// </summary>
		internal PhoneNumberIndex SelectedPhoneNumberIndex
		{
			get
			{
				foreach (KeyValuePair<PhoneNumberIndex, RadioButton> keyValuePair in this.phoneNumberRadios)
				{
					if (keyValuePair.Value.Checked)
						return keyValuePair.Key;
				}
				this.phoneNumberRadios[PhoneNumberIndex.PhoneNumber1].Checked = true;
				return PhoneNumberIndex.PhoneNumber1;
			}
			set
			{
				// Checking one radio clears the other two because they share a container.
				this.phoneNumberRadios[value].Checked = true;
			}
		}

		internal bool SettingsEditable
		{
			set
			{
				// Returns early when the value is unchanged, so the group's Enabled state is only
				// written on a real change.
				if (this.settingsEditable == value)
					return;
				this.settingsEditable = value;
				this.groupBoxSettings.Enabled = this.settingsEditable;
			}
		}

		internal bool PhoneEditable
		{
			set
			{
				if (this.phoneEditable == value)
					return;
				this.phoneEditable = value;
				this.groupBoxPhone.Enabled = this.phoneEditable;
			}
		}

		/// <summary>
		/// Reads the value back from the plan, so dateTimeValue holds what the plan accepted rather
		/// than the argument.
		/// </summary>
		internal DateTime DateTimeValue
		{
			set
			{
				this.workingPlan.Value = value;
				this.dateTimeValue = this.workingPlan.Value;
				this.ValidateSaveButton();
			}
		}

		private void HandleCurrentTimeIsValidChanged(object sender, EventArgs args)
		{
			this.ValidateSaveButton();
		}

		/// <summary>
		/// Checks the rules in a fixed order and shows only the first message that fails: personal
		/// block, valid range, past, campaign end, future limit. Save also needs the selected phone
		/// number to have at least six characters; for example, "12345" keeps Save disabled even
		/// when the time is valid.
		/// </summary>
		private void ValidateSaveButton()
		{
			bool validSave;

			// The block only counts for personal entries; a global entry in a blocked span passes
			// this check.
			if (this.workingPlan.IsSingleBlocked && this.Personally)
			{
				this.toolStripLabelInfo.Caption = Captions.Die_max_Anzahl_pers_Termine_Wiedervorlagen_ist_in_diesem_Zeitraum_erreicht;
				validSave = false;
			}
			else if (!this.workingPlan.CurrentTimeIsValid)
			{
				this.toolStripLabelInfo.Caption = Captions.Ausgewählter_Zeitpunkt_liegt_außerhalb_des_gültigen_Bereichs;
				validSave = false;
			}
			else if (this.dateTimeValue < DateTime.Now)
			{
				this.toolStripLabelInfo.Caption = Captions.Der_Zeitpunkt_liegt_in_der_Vergangenheit;
				validSave = false;
			}
			else if (this.dateTimeValue >= this.campaignLifeTimeEnd)
			{
				this.toolStripLabelInfo.Caption = string.Format(Captions.Der_Zeitpunkt_muss_vor_dem_0_liegen, this.campaignLifeTimeEnd.ToShortDateString());
				validSave = false;
			}
			else if (this.appointmentLimitTimeInFutureEnabled)
			{
				// Compares whole dates, so any time on the limit day passes. With a limit on the
				// 10th, 10th 18:00 is accepted, while the 11th is rejected and the message names
				// the 11th, the day after the limit.
				if (this.dateTimeValue.Date > this.appointmentLimitTimeInFuture.Date)
				{
					this.toolStripLabelInfo.Caption = string.Format(Captions.Der_Zeitpunkt_muss_vor_dem_0_liegen, this.appointmentLimitTimeInFuture.AddDays(1).ToShortDateString());
					validSave = false;
				}
				else
				{
					validSave = true;
				}
			}
			else
			{
				validSave = true;
			}
			this.buttonSave.Enabled = validSave && !(this.inputControls[this.SelectedPhoneNumberIndex].Text.Length < 6);
			// The info label is hidden while the time is valid and shown while it is not; a short
			// phone number disables Save without showing a message.
			this.toolStripLabelInfo.Visibility = validSave ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
		}

		private void HandleTimePickerValueChanged(object sender, EventArgs args)
		{
			try
			{
				this.workingPlan.Value = this.timePicker.Value;
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

		/// <summary>
		/// Keeps the time of day of the current value and replaces only the date with the picked
		/// day; milliseconds are dropped.
		/// </summary>
		private void HandleMonthCalendarDaySelected(object sender, EventArgs args)
		{
			try
			{
				var dateTimeDate = this.monthCalendar.DateTime;
				var dateTimeValue = this.dateTimeValue;
				this.workingPlan.Value = new DateTime(dateTimeDate.Year, dateTimeDate.Month, dateTimeDate.Day, dateTimeValue.Hour,
					dateTimeValue.Minute, dateTimeValue.Second);
				this.timePicker.Value = this.workingPlan.Value;
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

		/// <summary>
		/// Fans a plan change out to the other controls; going through DateTimeValue also stores
		/// the value and revalidates Save.
		/// </summary>
		private void HandleWorkingPlanValueChanged(object sender, EventArgs args)
		{
			try
			{
				this.DateTimeValue = this.workingPlan.Value;
				this.timePicker.Value = this.dateTimeValue;
				this.monthCalendar.DateTime = this.dateTimeValue;
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

		private void HandleCheckBoxNotBeforeCheckStateChanged(object sender, EventArgs args)
		{
			try
			{
				// Except-Saturday is only shown while not-before is checked; the ExceptSaturday
				// getter applies the same rule.
				this.checkBoxExceptSaturday.Visible = this.checkBoxNotBefore.Checked;
				this.workingPlan.ShowTimeLimited = this.checkBoxNotBefore.Checked;
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

		/// <summary>
		/// Cleans the entered number, writes it to the context's fixed data item named by the field
		/// config in Tag, then revalidates Save, since the selected number's length affects it.
		/// </summary>
		private void HandleTextBoxPhoneNumberTextChanged(object sender, EventArgs args)
		{
			try
			{
				TextBox textBox = (TextBox)sender;
				textBox.Text = PhoneNumber.CleanPhoneNumber(textBox.Text);
				if (this.context != null)
				{
					FixDataFieldConfig tag = (FixDataFieldConfig)textBox.Tag;
					this.context.GetFixDataItem(tag.FixFieldDataBaseId).NewValue = textBox.Text;
				}
				this.ValidateSaveButton();
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

		private void HandleRadioButtonPhoneNumberCheckedChanged(object sender, EventArgs args)
		{
			try
			{
				this.ValidateSaveButton();
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

		/// <summary>
		/// Setting it also disables the Cancel button and the window's close button, and the
		/// closing handler then blocks closes by the user.
		/// </summary>
		internal bool CancelForbidden
		{
			private get
			{
				return this.cancelForbidden;
			}
			set
			{
				this.cancelForbidden = value;
				this.buttonCancel.Enabled = !this.cancelForbidden;
				// The private getter is read by the closing handler.
				FormHelper.EnableCloseButton(this, !this.cancelForbidden);
			}
		}

		/// <summary>
		/// Sets to true to enable the deletion.
		/// </summary>
		/// <value>
		/// true if the deletion should be enabled; otherwise, false.
		/// </value>
		internal bool AbleToDelete
		{
			set
			{
				this.ableToDelete = value;
				// Only the Delete button state follows this flag.
				this.buttonDelete.Enabled = this.buttonDelete.Enabled = this.ableToDelete;
			}
		}

		internal bool GlobalPersonallyEditable
		{
			set
			{
				this.panelCompetence.Enabled = value;
			}
		}

		/// <summary>
		/// Setting it checks the global radio as the opposite, so exactly one of the two is checked
		/// even when false is assigned.
		/// </summary>
		internal bool Personally
		{
			private get
			{
				return this.radioButtonPersonally.Checked;
			}
			set
			{
				this.radioButtonPersonally.Checked = value;
				// Changing the personal radio raises RadioButtonPersonallyCheckedChanged, which
				// revalidates Save against the personal block.
				this.radioButtonGlobal.Checked = !this.radioButtonPersonally.Checked;
			}
		}

		internal bool AppointmentFollowUpEditable
		{
			set
			{
				this.panelType.Enabled = value;
			}
		}

		internal bool Appointment
		{
			private get
			{
				return this.radioButtonAppointment.Checked;
			}
			set
			{
				this.radioButtonAppointment.Checked = value;
				this.radioButtonFollowUp.Checked = !this.radioButtonAppointment.Checked;
			}
		}

		internal bool NotBefore
		{
			private get
			{
				return this.checkBoxNotBefore.Checked;
			}
			set
			{
				this.checkBoxNotBefore.Checked = value;
			}
		}

		/// <summary>
		/// The getter returns true only when not-before is also checked, so a hidden but checked
		/// except-Saturday box does not count.
		/// </summary>
		internal bool ExceptSaturday
		{
			private get
			{
				return this.checkBoxExceptSaturday.Checked && this.checkBoxNotBefore.Checked;
			}
			set
			{
				this.checkBoxExceptSaturday.Checked = value;
			}
		}

		/// <summary>
		/// Appends the end date to the title captured in InitializeForm; assigning MaxValue
		/// restores the plain title.
		/// </summary>
		internal DateTime CampaignLifeTimeEnd
		{
			set
			{
				this.campaignLifeTimeEnd = value;
				this.Text = this.campaignLifeTimeEnd < DateTime.MaxValue
					? string.Format(Captions.Kampagne_endet_am, this.formTitle, this.campaignLifeTimeEnd.ToShortDateString())
					: this.formTitle;
			}
		}

		/// <summary>
		/// Assigning any value turns the limit check on; nothing here turns it off again.
		/// </summary>
		internal DateTime AppointmentLimitTimeInFuture
		{
			set
			{
				this.appointmentLimitTimeInFuture = value;
				this.appointmentLimitTimeInFutureEnabled = true;
			}
		}

		/// <summary>
		/// Builds the result from the current control state and the context's id; the caller can
		/// read it after the dialog returns Yes.
		/// </summary>
		internal NewCallFollowUp GetFollowUp()
		{
			NewCallFollowUp followUp = new NewCallFollowUp(this.context.ToGoId);
			followUp.Appointment = this.Appointment;
			followUp.NotBefore = this.NotBefore;
			followUp.ExceptSaturday = this.ExceptSaturday;
			followUp.Personally = this.Personally;
			followUp.DateTimeValue = this.dateTimeValue;
			return followUp;
		}

		/// <summary>
		/// Resets to one minute from now, so the new value does not fail the past check at once.
		/// </summary>
		private void HandleButtonNowClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				this.workingPlan.Value = DateTime.Now.AddMinutes(1);
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		/// <summary>
		/// DialogResult No tells the caller to delete; Save below returns Yes and Cancel leaves the
		/// result unset.
		/// </summary>
		private void HandleButtonDeleteClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.DialogResult = DialogResult.No;
			this.Close();
		}

		private void HandleButtonSaveClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
			this.Close();
		}

		private void HandleButtonCancelClick(object sender, DevExpress.XtraBars.ItemClickEventArgs itemClickEventArgs)
		{
			this.Close();
		}

		/// <summary>
		/// Only user-initiated closes are vetoed; closes from the system or the application pass.
		/// </summary>
		private void HandleFormAppointmentPlannerFormClosing(object sender, FormClosingEventArgs args)
		{
			if (args.CloseReason != CloseReason.UserClosing) return;
			// While cancel is forbidden, only a close after Save, with DialogResult Yes, is
			// allowed.
			if (CancelForbidden && DialogResult != DialogResult.Yes)
				args.Cancel = true;
		}

		/// <summary>
		/// Validates once when first shown, so the info label and Save reflect the values set by
		/// the caller before showing.
		/// </summary>
		private void FormAppointmentPlannerShown(object sender, EventArgs args)
		{
			this.ValidateSaveButton();
		}

		private void RadioButtonPersonallyCheckedChanged(object sender, EventArgs e)
		{
			this.ValidateSaveButton();
		}

		/// <summary>
		/// For each phone number, the context's enabled flag sets the box and its radio and picks
		/// fixed colors for disabled entries. Enabled but read-only boxes then get a grey
		/// background with black text, which replaces the colors set just before. Finally, the
		/// call's current number is selected.
		/// </summary>
		private void SetUserInputSettings()
		{
			this.textBoxPhoneNumber1.Enabled = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].IsEnabeled;
			this.radioButtonPhoneNumber1.Enabled = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].IsEnabeled;
			this.textBoxPhoneNumber1.BackColor = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].IsEnabeled
				? SystemColors.Window
				: Color.FromArgb(250, 242, 204);
			this.textBoxPhoneNumber1.ForeColor = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].IsEnabeled
				? SystemColors.WindowText
				: Color.FromArgb(108, 73, 12);

			this.textBoxPhoneNumber2.Enabled = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].IsEnabeled;
			this.radioButtonPhoneNumber2.Enabled = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].IsEnabeled;
			this.textBoxPhoneNumber2.BackColor = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].IsEnabeled
				? SystemColors.Window
				: Color.FromArgb(250, 242, 204);
			this.textBoxPhoneNumber2.ForeColor = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].IsEnabeled
				? SystemColors.WindowText
				: Color.FromArgb(108, 73, 12);

			this.textBoxPhoneNumber3.Enabled = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].IsEnabeled;
			this.radioButtonPhoneNumber3.Enabled = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].IsEnabeled;
			this.textBoxPhoneNumber3.BackColor = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].IsEnabeled
				? SystemColors.Window
				: Color.FromArgb(250, 242, 204);
			this.textBoxPhoneNumber3.ForeColor = context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].IsEnabeled
				? SystemColors.WindowText
				: Color.FromArgb(108, 73, 12);

			// ReadOnly was set in SetupInputControl from the field config, so this has to run
			// after it.
			if (this.textBoxPhoneNumber1.ReadOnly && context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].IsEnabeled)
			{
				this.textBoxPhoneNumber1.ForeColor = Color.Black;
				this.textBoxPhoneNumber1.BackColor = ColorTranslator.FromHtml("#F0F0F0");
			}
			if (this.textBoxPhoneNumber2.ReadOnly && context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].IsEnabeled)
			{
				this.textBoxPhoneNumber2.ForeColor = Color.Black;
				this.textBoxPhoneNumber2.BackColor = ColorTranslator.FromHtml("#F0F0F0");
			}
			if (this.textBoxPhoneNumber3.ReadOnly && context.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].IsEnabeled)
			{
				this.textBoxPhoneNumber3.ForeColor = Color.Black;
				this.textBoxPhoneNumber3.BackColor = ColorTranslator.FromHtml("#F0F0F0");
			}

			this.SelectedPhoneNumberIndex = context.NewCall.CurrentPhoneNumberIndex;
		}

		/// <summary>
		/// Disposes the designer container, which owns the bar manager and the look-and-feel
		/// component.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: creates the controls, applies resource texts and positions, and hooks
		/// the text, radio, button, closing and shown handlers. The constructor later overrides the
		/// texts with localized captions, and InitializeForm sets the calendar date.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAppointmentPlanner));
			this.groupBoxTime = new GroupBox();
			this.groupBoxWorkingPlan = new GroupBox();
			this.monthCalendar = new DateNavigator();
			this.groupBoxPhone = new GroupBox();
			this.textBoxPhoneNumber1 = new TextBox();
			this.textBoxPhoneNumber2 = new TextBox();
			this.textBoxPhoneNumber3 = new TextBox();
			this.radioButtonPhoneNumber1 = new RadioButton();
			this.radioButtonPhoneNumber2 = new RadioButton();
			this.radioButtonPhoneNumber3 = new RadioButton();
			this.groupBoxSettings = new GroupBox();
			this.panelType = new Panel();
			this.timePicker = new Controls.TimePicker.CoolTimePicker();
			this.workingPlan = new WorkingPlan();
			this.radioButtonFollowUp = new RadioButton();
			this.radioButtonAppointment = new RadioButton();
			this.checkBoxNotBefore = new CheckBox();
			this.checkBoxExceptSaturday = new CheckBox();
			this.panelCompetence = new Panel();
			this.radioButtonPersonally = new RadioButton();
			this.radioButtonGlobal = new RadioButton();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.toolStripLabelInfo = new DevExpress.XtraBars.BarStaticItem();
			this.buttonNow = new DevExpress.XtraBars.BarButtonItem();
			this.buttonDelete = new DevExpress.XtraBars.BarButtonItem();
			this.buttonSave = new DevExpress.XtraBars.BarButtonItem();
			this.buttonCancel = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.groupBoxTime.SuspendLayout();
			this.groupBoxWorkingPlan.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.monthCalendar)).BeginInit();
			this.groupBoxPhone.SuspendLayout();
			this.groupBoxSettings.SuspendLayout();
			this.panelType.SuspendLayout();
			this.panelCompetence.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxTime
			// 
			this.groupBoxTime.Controls.Add(this.timePicker);
			resources.ApplyResources(this.groupBoxTime, "groupBoxTime");
			this.groupBoxTime.Name = "groupBoxTime";
			this.groupBoxTime.TabStop = false;
			// 
			// timePicker
			// 
			this.timePicker.ForeColor = Color.Cyan;
			resources.ApplyResources(this.timePicker, "timePicker");
			this.timePicker.Name = "timePicker";
			this.timePicker.Value = new DateTime(0L);
			// 
			// groupBoxWorkingPlan
			// 
			this.groupBoxWorkingPlan.Controls.Add(this.workingPlan);
			this.groupBoxWorkingPlan.Controls.Add(this.monthCalendar);
			resources.ApplyResources(this.groupBoxWorkingPlan, "groupBoxWorkingPlan");
			this.groupBoxWorkingPlan.Name = "groupBoxWorkingPlan";
			this.groupBoxWorkingPlan.TabStop = false;
			// 
			// workingPlan
			// 
			resources.ApplyResources(this.workingPlan, "workingPlan");
			this.workingPlan.Name = "workingPlan";
			// 
			// monthCalendar
			// 
			this.monthCalendar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.monthCalendar.DateTime = new DateTime(2015, 5, 7, 0, 0, 0, 0);
			this.monthCalendar.HotDate = null;
			resources.ApplyResources(this.monthCalendar, "monthCalendar");
			this.monthCalendar.Name = "monthCalendar";
			this.monthCalendar.CellPadding = new Padding(2);
			// 
			// groupBoxPhone
			// 
			this.groupBoxPhone.Controls.Add(this.textBoxPhoneNumber1);
			this.groupBoxPhone.Controls.Add(this.textBoxPhoneNumber2);
			this.groupBoxPhone.Controls.Add(this.textBoxPhoneNumber3);
			this.groupBoxPhone.Controls.Add(this.radioButtonPhoneNumber1);
			this.groupBoxPhone.Controls.Add(this.radioButtonPhoneNumber2);
			this.groupBoxPhone.Controls.Add(this.radioButtonPhoneNumber3);
			resources.ApplyResources(this.groupBoxPhone, "groupBoxPhone");
			this.groupBoxPhone.Name = "groupBoxPhone";
			this.groupBoxPhone.TabStop = false;
			// 
			// textBoxPhoneNumber1
			// 
			resources.ApplyResources(this.textBoxPhoneNumber1, "textBoxPhoneNumber1");
			this.textBoxPhoneNumber1.Name = "textBoxPhoneNumber1";
			this.textBoxPhoneNumber1.TextChanged += new EventHandler(this.HandleTextBoxPhoneNumberTextChanged);
			// 
			// textBoxPhoneNumber2
			// 
			resources.ApplyResources(this.textBoxPhoneNumber2, "textBoxPhoneNumber2");
			this.textBoxPhoneNumber2.Name = "textBoxPhoneNumber2";
			this.textBoxPhoneNumber2.TextChanged += new EventHandler(this.HandleTextBoxPhoneNumberTextChanged);
			// 
			// textBoxPhoneNumber3
			// 
			resources.ApplyResources(this.textBoxPhoneNumber3, "textBoxPhoneNumber3");
			this.textBoxPhoneNumber3.Name = "textBoxPhoneNumber3";
			this.textBoxPhoneNumber3.TextChanged += new EventHandler(this.HandleTextBoxPhoneNumberTextChanged);
			// 
			// radioButtonPhoneNumber1
			// 
			resources.ApplyResources(this.radioButtonPhoneNumber1, "radioButtonPhoneNumber1");
			this.radioButtonPhoneNumber1.Name = "radioButtonPhoneNumber1";
			this.radioButtonPhoneNumber1.TabStop = true;
			this.radioButtonPhoneNumber1.UseVisualStyleBackColor = true;
			this.radioButtonPhoneNumber1.CheckedChanged += new EventHandler(this.HandleRadioButtonPhoneNumberCheckedChanged);
			// 
			// radioButtonPhoneNumber2
			// 
			resources.ApplyResources(this.radioButtonPhoneNumber2, "radioButtonPhoneNumber2");
			this.radioButtonPhoneNumber2.Name = "radioButtonPhoneNumber2";
			this.radioButtonPhoneNumber2.TabStop = true;
			this.radioButtonPhoneNumber2.UseVisualStyleBackColor = true;
			this.radioButtonPhoneNumber2.CheckedChanged += new EventHandler(this.HandleRadioButtonPhoneNumberCheckedChanged);
			// 
			// radioButtonPhoneNumber3
			// 
			resources.ApplyResources(this.radioButtonPhoneNumber3, "radioButtonPhoneNumber3");
			this.radioButtonPhoneNumber3.Name = "radioButtonPhoneNumber3";
			this.radioButtonPhoneNumber3.TabStop = true;
			this.radioButtonPhoneNumber3.UseVisualStyleBackColor = true;
			this.radioButtonPhoneNumber3.CheckedChanged += new EventHandler(this.HandleRadioButtonPhoneNumberCheckedChanged);
			// 
			// groupBoxSettings
			// 
			this.groupBoxSettings.Controls.Add(this.panelType);
			this.groupBoxSettings.Controls.Add(this.checkBoxNotBefore);
			this.groupBoxSettings.Controls.Add(this.checkBoxExceptSaturday);
			this.groupBoxSettings.Controls.Add(this.panelCompetence);
			resources.ApplyResources(this.groupBoxSettings, "groupBoxSettings");
			this.groupBoxSettings.FlatStyle = FlatStyle.Flat;
			this.groupBoxSettings.Name = "groupBoxSettings";
			this.groupBoxSettings.TabStop = false;
			// 
			// panelType
			// 
			this.panelType.Controls.Add(this.radioButtonFollowUp);
			this.panelType.Controls.Add(this.radioButtonAppointment);
			resources.ApplyResources(this.panelType, "panelType");
			this.panelType.Name = "panelType";
			// 
			// radioButtonFollowUp
			// 
			resources.ApplyResources(this.radioButtonFollowUp, "radioButtonFollowUp");
			this.radioButtonFollowUp.Name = "radioButtonFollowUp";
			this.radioButtonFollowUp.TabStop = true;
			this.radioButtonFollowUp.UseVisualStyleBackColor = true;
			// 
			// radioButtonAppointment
			// 
			resources.ApplyResources(this.radioButtonAppointment, "radioButtonAppointment");
			this.radioButtonAppointment.Name = "radioButtonAppointment";
			this.radioButtonAppointment.TabStop = true;
			this.radioButtonAppointment.UseVisualStyleBackColor = true;
			// 
			// checkBoxNotBefore
			// 
			resources.ApplyResources(this.checkBoxNotBefore, "checkBoxNotBefore");
			this.checkBoxNotBefore.Name = "checkBoxNotBefore";
			this.checkBoxNotBefore.UseVisualStyleBackColor = true;
			// 
			// checkBoxExceptSaturday
			// 
			resources.ApplyResources(this.checkBoxExceptSaturday, "checkBoxExceptSaturday");
			this.checkBoxExceptSaturday.Name = "checkBoxExceptSaturday";
			this.checkBoxExceptSaturday.UseVisualStyleBackColor = true;
			// 
			// panelCompetence
			// 
			this.panelCompetence.Controls.Add(this.radioButtonPersonally);
			this.panelCompetence.Controls.Add(this.radioButtonGlobal);
			resources.ApplyResources(this.panelCompetence, "panelCompetence");
			this.panelCompetence.Name = "panelCompetence";
			// 
			// radioButtonPersonally
			// 
			resources.ApplyResources(this.radioButtonPersonally, "radioButtonPersonally");
			this.radioButtonPersonally.Name = "radioButtonPersonally";
			this.radioButtonPersonally.TabStop = true;
			this.radioButtonPersonally.UseVisualStyleBackColor = true;
			this.radioButtonPersonally.CheckedChanged += new EventHandler(this.RadioButtonPersonallyCheckedChanged);
			// 
			// radioButtonGlobal
			// 
			resources.ApplyResources(this.radioButtonGlobal, "radioButtonGlobal");
			this.radioButtonGlobal.Name = "radioButtonGlobal";
			this.radioButtonGlobal.TabStop = true;
			this.radioButtonGlobal.UseVisualStyleBackColor = true;
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.bar3});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.buttonDelete,
				this.buttonSave,
				this.buttonCancel,
				this.toolStripLabelInfo,
				this.buttonNow});
			this.barManager1.MaxItemId = 6;
			this.barManager1.StatusBar = this.bar3;
			// 
			// bar3
			// 
			this.bar3.BarName = "Statusleiste";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonNow, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
				new DevExpress.XtraBars.LinkPersistInfo(this.toolStripLabelInfo),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonSave, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonCancel, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar3, "bar3");
			// 
			// toolStripLabelInfo
			// 
			resources.ApplyResources(this.toolStripLabelInfo, "toolStripLabelInfo");
			this.toolStripLabelInfo.Id = 4;
			this.toolStripLabelInfo.ItemAppearance.Normal.ForeColor = ((Color)(resources.GetObject("toolStripLabelInfo.ItemAppearance.Normal.ForeColor")));
			this.toolStripLabelInfo.ItemAppearance.Normal.Options.UseForeColor = true;
			this.toolStripLabelInfo.Name = "toolStripLabelInfo";
			this.toolStripLabelInfo.TextAlignment = StringAlignment.Near;
			// 
			// buttonNow
			// 
			this.buttonNow.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
			resources.ApplyResources(this.buttonNow, "buttonNow");
			this.buttonNow.Glyph = Properties.Resources.wechseln_Size18;
			this.buttonNow.Id = 1;
			this.buttonNow.Name = "buttonNow";
			this.buttonNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleButtonNowClick);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.Glyph = Properties.Resources.delete_16x16;
			this.buttonDelete.Id = 5;
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleButtonDeleteClick);
			// 
			// buttonSave
			// 
			this.buttonSave.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.buttonSave, "buttonSave");
			this.buttonSave.Glyph = Properties.Resources.check_green_24x24;
			this.buttonSave.Id = 2;
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleButtonSaveClick);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Glyph = Properties.Resources.delete_16x16;
			this.buttonCancel.Id = 3;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleButtonCancelClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// defaultLookAndFeel1
			// 
			this.defaultLookAndFeel1.LookAndFeel.SkinName = "AgentClient-Skin";
			// 
			// FormAppointmentPlanner
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxPhone);
			this.Controls.Add(this.groupBoxSettings);
			this.Controls.Add(this.groupBoxWorkingPlan);
			this.Controls.Add(this.groupBoxTime);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAppointmentPlanner";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.FormClosing += new FormClosingEventHandler(this.HandleFormAppointmentPlannerFormClosing);
			this.Shown += new EventHandler(this.FormAppointmentPlannerShown);
			this.groupBoxTime.ResumeLayout(false);
			this.groupBoxWorkingPlan.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.monthCalendar)).EndInit();
			this.groupBoxPhone.ResumeLayout(false);
			this.groupBoxPhone.PerformLayout();
			this.groupBoxSettings.ResumeLayout(false);
			this.groupBoxSettings.PerformLayout();
			this.panelType.ResumeLayout(false);
			this.panelType.PerformLayout();
			this.panelCompetence.ResumeLayout(false);
			this.panelCompetence.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
