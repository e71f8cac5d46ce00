/*
 * Runs a modal dialog in which an agent picks a follow-up date and time, chooses global, personal
 * or group assignment, and adds a note; the caller reads DialogResult (Yes for save, No for
 * delete) and then the getters. The time lives in three controls kept in step: the month calendar
 * supplies the date, the time picker the clock time, and the working plan holds the full value.
 * Every plan change goes through the DateTimeValue setter into dateTimeValue, revalidates Save and
 * pushes the value back to the picker and calendar. The public constructor must run in order:
 * layout and captions, then InitializeForm, then Initialize, whose controllers feed the combo
 * lists and the Save checks.
 */
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Ums;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;
using DevExpress.Schedule;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ConfigController = AgentClient.Core.Acd.ConfigData.ConfigController;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Everything the caller needs after closing comes from GetSelectedDate, GetSelectedAgent,
    /// GetSelectedGroup and GetNote; an id of 0 means no agent or group was chosen.
    /// </summary>
    internal class FormFollowUpPlanner : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Last value taken from the plan through DateTimeValue. The past check reads it, and the
        /// calendar handler takes its clock time from it. If nothing has set it, it stays
        /// DateTime.MinValue, which the past check treats as past.
        /// </summary>
        private DateTime dateTimeValue;
        private bool cancelForbidden;
        /// <summary>
        /// The three controllers come from the session in Initialize and stay null when only the
        /// parameterless constructor has run; UpdateComboxStates and ValidateSaveButton check for
        /// that.
        /// </summary>
        private ConfigController configController;
        private EmsController emsController;
        private AgentMonitorController agentMonitorController;

        #region Forms & Controls

        private GroupBox groupBoxTime;
        private AgentClient.App.Controls.TimePicker.CoolTimePicker timePicker;
        private GroupBox groupBoxWorkingPlan;
        private AgentClient.App.Controls.WorkingTimePicker.WorkingPlan workingPlan;
        private GroupBox groupBoxNote;
        private GroupBox groupBoxSettings;
        private Panel panelCompetence;
        private RadioButton radioButtonPersonally;
        private RadioButton radioButtonGlobal;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor
        /// <summary>
        /// Builds the controls and sets captions only; no session data is touched here, so it can
        /// run before any controller exists.
        /// </summary>
        private FormFollowUpPlanner()
        {
            InitializeComponent();

            // Sets the individually regular working time every day between 0.00 o'clock and 24.00 o'clock
            List<PlanTimeSpan> workingPlan = new List<PlanTimeSpan>();
            workingPlan.Add(new PlanTimeSpan(CampaignWorkingDay.Monday, "00:00", "23:59:59"));
            workingPlan.Add(new PlanTimeSpan(CampaignWorkingDay.Tuesday, "00:00", "23:59:59"));
            workingPlan.Add(new PlanTimeSpan(CampaignWorkingDay.Wednesday, "00:00", "23:59:59"));
            workingPlan.Add(new PlanTimeSpan(CampaignWorkingDay.Thursday, "00:00", "23:59:59"));
            workingPlan.Add(new PlanTimeSpan(CampaignWorkingDay.Friday, "00:00", "23:59:59"));
            workingPlan.Add(new PlanTimeSpan(CampaignWorkingDay.Saturday, "00:00", "23:59:59"));
            workingPlan.Add(new PlanTimeSpan(CampaignWorkingDay.Sunday, "00:00", "23:59:59"));
            // The list holds one span for each of the seven weekdays, so no day is left without a
            // plan entry.
            this.workingPlan.SetWorkingPlan(workingPlan);

            // These replace the DevExpress localizers for the whole application, not just for this
            // form.
            GridLocalizer.Active = new AgentClient.App.Resources.DevExpressGridLocalizer();
            DevExpress.XtraEditors.Controls.Localizer.Active = new AgentClient.App.Resources.DevExpressLocalizer();

            // Captions are set after InitializeComponent, so they replace the texts that
            // ApplyResources put on the same controls.
            this.Text = Captions.Wiedervorlage;
            buttonNow.Caption = Captions.Zurücksetzen;
            buttonDelete.Caption = Captions.Löschen;
            buttonSave.Caption = Captions.Speichern;
            buttonCancel.Caption = Captions.Abbrechen;
            groupBoxWorkingPlan.Text = Captions.Wochenübersicht;
            groupBoxTime.Text = Captions.Uhrzeit;
            groupBoxNote.Text = Captions.Notizen;
            groupBoxSettings.Text = Captions.Einstellungen;
            radioButtonGlobal.Text = Captions.Global;
            radioButtonPersonally.Text = Captions.Persönlich;
            radioButtonGroup.Text = Captions.Weiterleiten_an;
            // The radio buttons start unchecked, so this raises CheckedChanged and runs
            // UpdateComboxStates while all controllers are still null. Both combo boxes are then
            // disabled and the personal option is disabled, because both permission flags stay
            // false.
            radioButtonGlobal.Checked = true;

            groupBoxSettings.Enabled = true;
        }

        /// <summary>
        /// Chains to the parameterless constructor for layout, then wires the controls and loads
        /// session data and holidays.
        /// </summary>
        internal FormFollowUpPlanner(AcdSession acdSession)
            : this()
        {
            // Any failure while setting up, including a missing or unreadable holiday file, is
            // logged and the form still opens.
            try
            {
                this.Disposed += new EventHandler(OnFormDisposed);

                InitializeForm();
                Initialize(acdSession);

                // Red cross to mark public holidays
                DevExpress.Schedule.OutlookHolidaysLoader loader = new OutlookHolidaysLoader();
                // The holiday file is read from the application's startup folder.
                DevExpress.Schedule.HolidayBaseCollection holidays = loader.FromFile(Application.StartupPath + "\\" + "Outlook.hol");
                DevExpress.XtraScheduler.SchedulerControl schedulerControl = new DevExpress.XtraScheduler.SchedulerControl();
                // The scheduler exists only to carry the holidays to the calendar, which marks
                // them.
                schedulerControl.WorkDays.AddRange(holidays);
                monthCalendar.SchedulerControl = schedulerControl;
            }
            catch (Exception e)
            {
                // One try wraps every step, so an exception in InitializeForm or Initialize also
                // skips the holiday loading after it.
                Logger.ErrorException(e);
            }
        }
        #endregion

        #region Form Operations
        /// <summary>
        /// The calendar date is set before its EditDateModified handler is attached, so that first
        /// assignment cannot run the day-selected handler and overwrite the plan.
        /// </summary>
        private void InitializeForm()
        {
            monthCalendar.DateTime = DateTime.Now;
            timePicker.ValueChanged += new EventHandler(HandleTimePickerValueChanged);
            // Time editing is on by default; the setter turns both the time group box and the week
            // plan on or off together.
            TimeEditable = true;
            this.workingPlan.ValueChanged += new EventHandler(this.HandleWorkingPlanValueChanged);
            this.workingPlan.CurrentTimeIsValidChanged += new EventHandler(this.HandleCurrentTimeIsValidChanged);
            // The plan is given "now" in the user's time, the same base used for the past and
            // delay checks.
            this.workingPlan.SetDateTimeNow(AcdSession.GetUserTimeFromLocalTime(DateTime.Now));
            monthCalendar.EditDateModified += new EventHandler(HandleMonthCalendarDaySelected);
        }

        private void OnFormDisposed(object sender, EventArgs args)
        {
            try
            {
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// The controllers must be stored before UpdateComboxStates runs, because it reads all
        /// three to fill the lists and the permission flags.
        /// </summary>
        private void Initialize(AcdSession acdSession)
        {
            this.configController = acdSession.ConfigController;
            this.emsController = acdSession.EmsController;
            this.agentMonitorController = acdSession.AgentMonitorController;
            UpdateComboxStates();
        }

        /// <summary>
        /// Runs once during setup and again on every CheckedChanged of the three radio buttons.
        /// Switching modes unchecks one button and checks another, so a single switch runs it
        /// twice. Both lists are cleared and refilled each time, so any earlier choice in them
        /// falls back to the default selection.
        /// </summary>
        private void UpdateComboxStates()
        {
            bool allowFollowUpForSelf = false;
            bool allowFollowUpForOthers = false;
            // Each combo box is enabled only while its radio button is checked. The getters below
            // read Enabled, so an unchecked mode reports 0.
            comboBoxUsers.Enabled = radioButtonPersonally.Checked;
            comboBoxGroups.Enabled = radioButtonGroup.Checked;

            if (configController != null)
            {
                allowFollowUpForSelf = configController.AgentConfig.AllowFollowUpForSelf;
                allowFollowUpForOthers = configController.AgentConfig.AllowFollowUpForOthers;
            }
            // Personal assignment is offered if either permission is set; with no config both
            // flags stay false.
            radioButtonPersonally.Enabled = (allowFollowUpForSelf || allowFollowUpForOthers);

            if (agentMonitorController != null)
            {
                List<MonitorItem> monitorItems = agentMonitorController.GetAgentMonitorItems(false, new List<int>()).ToList();
                AgentItem agentItemSelf = null;

                if (monitorItems.Count == 0)
                {
                    // If the first query returns no agents, it is asked exactly once more with the
                    // same arguments; an empty result the second time leaves the user list empty.
                    monitorItems = agentMonitorController.GetAgentMonitorItems(false, new List<int>()).ToList();
                }

                // Clearing first keeps repeated calls from adding the same agents again.
                comboBoxUsers.Items.Clear();
                foreach (MonitorItem monitorItem in monitorItems)
                {
                    // Only agents who belong to the agent's current group are offered.
                    if (monitorItem.GroupIds.Contains(emsController.CurrentGroup.ItemId))
                    {
                        // The AgentItem wrapper is what the combo box stores, and GetSelectedAgent
                        // casts the selection back to it to read the id.
                        AgentItem agentItem = new AgentItem(monitorItem);

                        // The agent's own entry needs AllowFollowUpForSelf and every other agent
                        // needs AllowFollowUpForOthers, so the list may hold only self, only
                        // others, or nothing.
                        if (monitorItem.ItemId == emsController.AgentId)
                        {
                            if (allowFollowUpForSelf)
                            {
                                comboBoxUsers.Items.Add(agentItem);
                                agentItemSelf = agentItem;
                            }
                        }
                        else
                        {
                            if (allowFollowUpForOthers)
                            {
                                comboBoxUsers.Items.Add(agentItem);
                            }
                        }
                    }
                }
                // The agent's own entry is selected first; otherwise the first entry is, and with
                // an empty list nothing is selected.
                if (agentItemSelf != null)
                {
                    comboBoxUsers.SelectedItem = agentItemSelf;
                }
                else
                {
                    if (comboBoxUsers.Items.Count > 0)
                    {
                        comboBoxUsers.SelectedItem = comboBoxUsers.Items[0];
                    }
                }
            }

            if (emsController != null)
            {
                comboBoxGroups.Items.Clear();
                // Groups come from the EmsController's own ConfigController, not from the
                // configController field used for permissions.
                List<AcdGroup> AcdGroups = emsController.ConfigController.Groups.All.ToList();
                foreach (AcdGroup AcdGroup in AcdGroups)
                {
                    // Only groups on the Dialing channel are listed. If the current group is not
                    // among them, setting SelectedItem leaves the selection empty.
                    if (AcdGroup.GroupAcdChannel == AcdChannel.Dialing)
                    {
                        comboBoxGroups.Items.Add(AcdGroup);
                    }
                }
                comboBoxGroups.SelectedItem = emsController.CurrentGroup;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Write-only; there is no getter, so the enabled state is read from the controls
        /// themselves.
        /// </summary>
        private bool TimeEditable
        {
            set
            {
                groupBoxTime.Enabled = value;
                workingPlan.Enabled = value;
            }
        }

        /// <summary>
        /// Callers can preset the follow-up time through this setter; it also runs on every plan
        /// change, so dateTimeValue and the Save state follow the plan.
        /// </summary>
        internal DateTime DateTimeValue
        {
            set
            {
                workingPlan.Value = value;
                // The value is read back from workingPlan instead of taking the argument, so
                // dateTimeValue holds whatever the plan control keeps after its own handling.
                dateTimeValue = workingPlan.Value;
                ValidateSaveButton();
            }
        }

        #endregion

        #region Buttons

        private void HandleCurrentTimeIsValidChanged(object sender, EventArgs args)
        {
            ValidateSaveButton();
        }

        /// <summary>
        /// Two checks can each disable Save and show the info label. The past check runs second, so
        /// when both fail its message is the one shown. The snooze check measures from
        /// GetSelectedDate, which reads the plan, while the past check reads dateTimeValue. When
        /// both pass, the label is hidden and keeps its old caption.
        /// </summary>
        private void ValidateSaveButton()
        {
            bool enableButtonSave = true;
            BarItemVisibility visible = BarItemVisibility.Never;

            // Check AvailableAgentStatusTimeout
            TimeSpan timeToCallback = this.GetSelectedDate() - AcdSession.GetUserTimeFromLocalTime(DateTime.Now);
            if (configController != null)
            {
                var groupConfig = configController.GetCurrentGroupConfig();
                // Saving is blocked once the callback lies more than MaxSnoozeTime seconds ahead
                // of the user's current time. Example: with MaxSnoozeTime 3600 and a pick two
                // hours ahead, 7200 > 3600 disables Save.
                if (groupConfig.MaxSnoozeTime < timeToCallback.TotalSeconds)
                {
                    enableButtonSave = false;
                    visible = BarItemVisibility.Always;
                    // Der ausgewählte Zeitpunkt liegt außerhalb des gültigen Bereichs
                    toolStripLabelInfo.Caption = Captions.Ausgewählter_Zeitpunkt_liegt_außerhalb_des_gültigen_Bereichs;
                }
            }

            // Check for past
            if (dateTimeValue < AcdSession.GetUserTimeFromLocalTime(DateTime.Now))
            {
                enableButtonSave = false;
                visible = BarItemVisibility.Always;
                toolStripLabelInfo.Caption = Captions.Der_Zeitpunkt_liegt_in_der_Vergangenheit;
            }
            buttonSave.Enabled = enableButtonSave;
            // Set after both checks, so the label is hidden only when neither of them failed.
            toolStripLabelInfo.Visibility = visible;
        }

        // TimePicker value changed
        private void HandleTimePickerValueChanged(object sender, EventArgs args)
        {
            try
            {
                // Only the plan is written here. If the plan raises ValueChanged,
                // HandleWorkingPlanValueChanged carries the change to dateTimeValue and the
                // calendar.
                this.workingPlan.Value = this.timePicker.Value;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        // Month-Calendar Day selected
        private void HandleMonthCalendarDaySelected(object sender, EventArgs args)
        {
            try
            {
                DateTime newValue = this.monthCalendar.DateTime;
                DateTime value = this.dateTimeValue;
                // Only the date comes from the calendar; hour, minute and second are kept from the
                // last accepted value. Example: 14:30:00 on the 3rd, then clicking the 9th, gives
                // 14:30:00 on the 9th.
                this.workingPlan.Value = new DateTime(newValue.Year, newValue.Month, newValue.Day, value.Hour, value.Minute, value.Second);
                // The picker is set straight from the plan so the clock shows the time that was
                // kept from the earlier value.
                this.timePicker.Value = this.workingPlan.Value;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        // WorkingPlan value changed
        private void HandleWorkingPlanValueChanged(object sender, EventArgs args)
        {
            try
            {
                // Going through the DateTimeValue setter keeps dateTimeValue current and refreshes
                // the Save button before the clock and calendar are synced.
                this.DateTimeValue = workingPlan.Value;
                this.timePicker.Value = this.dateTimeValue;
                monthCalendar.DateTime = this.dateTimeValue;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// The getter is private; only the FormClosing handler reads it.
        /// </summary>
        internal bool CancelForbidden
        {
            private get { return cancelForbidden; }
            // Turning this on disables Cancel and the window's close button, and the FormClosing
            // handler refuses user closes unless the result is Yes.
            set
            {
                cancelForbidden = value;
                buttonCancel.Enabled = !cancelForbidden;
                FormHelper.EnableCloseButton(this, !cancelForbidden);
            }
        }

        #region Button Now
        private void HandleButtonNowClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The new value is one minute ahead of the user's current time, the same base
                // used for the past check.
                workingPlan.Value = AcdSession.GetUserTimeFromLocalTime(DateTime.Now).AddMinutes(1);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }
        #endregion

        #region Button Delete

        private void HandleButtonDeleteClick(object sender, ItemClickEventArgs e)
        {
            // No is the result for delete and Yes for save; cancelling leaves the result as the
            // form set it.
            DialogResult = DialogResult.No;
            Close();
        }
        #endregion

        #region Button Save

        private void HandleButtonSaveClick(object sender, ItemClickEventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }
        #endregion

        #region Button Cancel
        /// <summary>
        /// No DialogResult is set here, so a plain close reports whatever result the form already
        /// holds. While CancelForbidden is on, this button is disabled.
        /// </summary>
        private void HandleButtonCancelClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            Close();
        }
        #endregion

        private void HandleFormAppointmentPlannerFormClosing(object sender, FormClosingEventArgs args)
        {
            // Closes that are not user closes, such as application exit or Windows shutdown, are
            // never blocked.
            if (args.CloseReason != CloseReason.UserClosing) return;

            // A user close is refused while cancelling is forbidden, unless Save set the result to
            // Yes. Delete sets No, so Delete is refused too in that state.
            if (CancelForbidden && DialogResult != DialogResult.Yes) args.Cancel = true;          
        }

        private void FormAppointmentPlannerShown(object sender, System.EventArgs args)
        {
            // Validation runs once on show, because the controllers may be set up after
            // InitializeForm has already set the values.
            ValidateSaveButton();
        }

        // besitzer / Gruppe
        private void HandleRadioButtonCheckedChanged(object sender, System.EventArgs e)
        {
            UpdateComboxStates();
        }

        /// <summary>
        /// Reads the plan directly rather than dateTimeValue. The two agree once the plan's
        /// ValueChanged handler has run.
        /// </summary>
        public DateTime GetSelectedDate()
        {
            DateTime newFollowUpDateTime = new DateTime();
            newFollowUpDateTime = workingPlan.Value;
            return (newFollowUpDateTime);
        }

        /// <summary>
        /// The combo box is disabled whenever its radio button is unchecked. In global mode this
        /// and GetSelectedGroup therefore both return 0, whatever the lists still show.
        /// </summary>
        public int GetSelectedAgent()
        {
            int selectedAgentId = 0;

            AgentItem agentItem = comboBoxUsers.SelectedItem as AgentItem;
            // 0 is returned when no agent is chosen or the personal mode is off; callers get 0 for
            // a global or group assignment.
            if (agentItem != null && comboBoxUsers.Enabled)
            {
                selectedAgentId = agentItem.GetAgentId();
            }else
            {
                selectedAgentId = 0;
            }
                
            return (selectedAgentId);
        }

        /// <summary>
        /// Gives a group id only while the group option is checked and a Dialing-channel group is
        /// selected.
        /// </summary>
        public int GetSelectedGroup()
        {
            int selectedGroupId = 0;

            AcdGroup AcdGroup = comboBoxGroups.SelectedItem as AcdGroup;
            // As with the agent, 0 means the group mode is off or no group is selected.
            if (AcdGroup != null && comboBoxGroups.Enabled)
            {
                selectedGroupId = AcdGroup.ItemId;
            }else
            {
                selectedGroupId = 0;
            }
            return (selectedGroupId);
        }

        /// <summary>
        /// Returns the note text exactly as typed, an empty string when nothing was entered.
        /// </summary>
        public string GetNote()
        {
            return (textBoxNote.Text);
        }

        #endregion

        #region Dispose
        /// <summary>
        /// The components container owns barManager1 and defaultLookAndFeel1, which were created
        /// with it, so disposing it releases them with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Ccomponents
        private RadioButton radioButtonGroup;
        private BarManager barManager1;
        private Bar bar3;
        /// <summary>
        /// Status-bar text that ValidateSaveButton fills with the reason Save is disabled and shows
        /// or hides.
        /// </summary>
        private BarStaticItem toolStripLabelInfo;
        private BarButtonItem buttonDelete;
        private BarButtonItem buttonSave;
        private BarButtonItem buttonCancel;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// Supplies only the date part of the follow-up; the clock time comes from dateTimeValue
        /// when a day is picked.
        /// </summary>
        private DevExpress.XtraScheduler.DateNavigator monthCalendar;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private BarButtonItem buttonNow;
        private ComboBox comboBoxGroups;
        private ComboBox comboBoxUsers;
        private TextBox textBoxNote;

        /// <summary>
        /// Creates and lays out the controls, mostly from the form's resource file. The picker
        /// starts at zero ticks and the calendar at a fixed design date; InitializeForm replaces
        /// the calendar date. The radio CheckedChanged handlers are attached here, so every later
        /// change to Checked rebuilds the lists. The status bar lists Now, Delete, the info label,
        /// Save and Cancel, with Save and Cancel aligned right. The dialog is fixed-size, stays on
        /// top, has no taskbar entry, and wires FormClosing and Shown last.
        /// </summary>
        private void InitializeComponent()
        {
            this.workingPlan = new AgentClient.App.Controls.WorkingTimePicker.WorkingPlan();
            this.timePicker = new AgentClient.App.Controls.TimePicker.CoolTimePicker();
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFollowUpPlanner));
            this.groupBoxTime = new System.Windows.Forms.GroupBox();
            this.groupBoxWorkingPlan = new System.Windows.Forms.GroupBox();
            this.monthCalendar = new DevExpress.XtraScheduler.DateNavigator();
            this.groupBoxNote = new System.Windows.Forms.GroupBox();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.comboBoxGroups = new System.Windows.Forms.ComboBox();
            this.comboBoxUsers = new System.Windows.Forms.ComboBox();
            this.panelCompetence = new System.Windows.Forms.Panel();
            this.radioButtonGroup = new System.Windows.Forms.RadioButton();
            this.radioButtonPersonally = new System.Windows.Forms.RadioButton();
            this.radioButtonGlobal = new System.Windows.Forms.RadioButton();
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
            this.groupBoxWorkingPlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.monthCalendar)).BeginInit();
            this.groupBoxNote.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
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
            this.timePicker.ForeColor = System.Drawing.Color.Cyan;
            resources.ApplyResources(this.timePicker, "timePicker");
            this.timePicker.Name = "timePicker";
            this.timePicker.Value = new System.DateTime(((long)(0)));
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
            this.monthCalendar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.monthCalendar.DateTime = new System.DateTime(2015, 5, 7, 0, 0, 0, 0);
            this.monthCalendar.HotDate = null;
            resources.ApplyResources(this.monthCalendar, "monthCalendar");
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.CellPadding = new System.Windows.Forms.Padding(2);
            // 
            // groupBoxNote
            // 
            this.groupBoxNote.Controls.Add(this.textBoxNote);
            resources.ApplyResources(this.groupBoxNote, "groupBoxNote");
            this.groupBoxNote.Name = "groupBoxNote";
            this.groupBoxNote.TabStop = false;
            // 
            // textBoxNote
            // 
            resources.ApplyResources(this.textBoxNote, "textBoxNote");
            this.textBoxNote.Name = "textBoxNote";
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.comboBoxGroups);
            this.groupBoxSettings.Controls.Add(this.comboBoxUsers);
            this.groupBoxSettings.Controls.Add(this.panelCompetence);
            resources.ApplyResources(this.groupBoxSettings, "groupBoxSettings");
            this.groupBoxSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.TabStop = false;
            // 
            // comboBoxGroups
            // 
            this.comboBoxGroups.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxGroups, "comboBoxGroups");
            this.comboBoxGroups.Name = "comboBoxGroups";
            this.comboBoxGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroups.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // 
            // comboBoxUsers
            // 
            this.comboBoxUsers.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUsers, "comboBoxUsers");
            this.comboBoxUsers.Name = "comboBoxUsers";
            this.comboBoxUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // 
            // panelCompetence
            // 
            this.panelCompetence.Controls.Add(this.radioButtonGroup);
            this.panelCompetence.Controls.Add(this.radioButtonPersonally);
            this.panelCompetence.Controls.Add(this.radioButtonGlobal);
            resources.ApplyResources(this.panelCompetence, "panelCompetence");
            this.panelCompetence.Name = "panelCompetence";
            // 
            // radioButtonGroup
            // 
            resources.ApplyResources(this.radioButtonGroup, "radioButtonGroup");
            this.radioButtonGroup.Name = "radioButtonGroup";
            this.radioButtonGroup.TabStop = true;
            this.radioButtonGroup.UseVisualStyleBackColor = true;
            this.radioButtonGroup.CheckedChanged += new System.EventHandler(this.HandleRadioButtonCheckedChanged);
            // 
            // radioButtonPersonally
            // 
            resources.ApplyResources(this.radioButtonPersonally, "radioButtonPersonally");
            this.radioButtonPersonally.Name = "radioButtonPersonally";
            this.radioButtonPersonally.TabStop = true;
            this.radioButtonPersonally.UseVisualStyleBackColor = true;
            this.radioButtonPersonally.CheckedChanged += new System.EventHandler(this.HandleRadioButtonCheckedChanged);
            // 
            // radioButtonGlobal
            // 
            resources.ApplyResources(this.radioButtonGlobal, "radioButtonGlobal");
            this.radioButtonGlobal.Name = "radioButtonGlobal";
            this.radioButtonGlobal.TabStop = true;
            this.radioButtonGlobal.UseVisualStyleBackColor = true;
            this.radioButtonGlobal.CheckedChanged += new System.EventHandler(this.HandleRadioButtonCheckedChanged);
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
            // buttonNow
            // 
            this.buttonNow.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonNow, "buttonNow");
            this.buttonNow.Glyph = global::AgentClient.App.Properties.Resources.wechseln_Size18;
            this.buttonNow.Id = 1;
            this.buttonNow.Name = "buttonNow";
            this.buttonNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleButtonNowClick);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Glyph = global::AgentClient.App.Properties.Resources.delete_16x16;
            this.buttonDelete.Id = 5;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleButtonDeleteClick);
            // 
            // toolStripLabelInfo
            // 
            resources.ApplyResources(this.toolStripLabelInfo, "toolStripLabelInfo");
            this.toolStripLabelInfo.Id = 4;
            this.toolStripLabelInfo.ItemAppearance.Normal.ForeColor = ((System.Drawing.Color)(resources.GetObject("toolStripLabelInfo.ItemAppearance.Normal.ForeColor")));
            this.toolStripLabelInfo.ItemAppearance.Normal.Options.UseForeColor = true;
            this.toolStripLabelInfo.Name = "toolStripLabelInfo";
            this.toolStripLabelInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // buttonSave
            // 
            this.buttonSave.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Glyph = global::AgentClient.App.Properties.Resources.check_green_24x24;
            this.buttonSave.Id = 2;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleButtonSaveClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Glyph = global::AgentClient.App.Properties.Resources.delete_16x16;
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
            // FormFollowUpPlanner
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxNote);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.groupBoxWorkingPlan);
            this.Controls.Add(this.groupBoxTime);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFollowUpPlanner";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormAppointmentPlannerFormClosing);
            this.Shown += new System.EventHandler(this.FormAppointmentPlannerShown);
            this.groupBoxWorkingPlan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.monthCalendar)).EndInit();
            this.groupBoxNote.ResumeLayout(false);
            this.groupBoxNote.PerformLayout();
            this.groupBoxSettings.ResumeLayout(false);
            this.panelCompetence.ResumeLayout(false);
            this.panelCompetence.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
