/*
 * Shows an agent's dialer call history in a grid grouped by the Closed column, with the date range
 * chosen on a toolbar. A filter change, a refresh click or a wrap-up event from the
 * NewCallController goes through HandleValueChanged. That method turns the checked option into a
 * range from midnight to 23:59:59 and asks the DialerStatisticController for data. The
 * controller's AgentCallHistoryReceived event then replaces the grid's data source on the UI
 * thread. A click in the button column sends an edit or view request for that row to the
 * NewCallController, whose CurrentlyInUse answer also decides whether a row's button is drawn
 * disabled. The public constructor subscribes to both controllers before it selects Today, because
 * that selection issues the first request.
 */
using AgentClient.Core.Annotations;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.Statistic;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Form listing call history entries. It holds no data of its own beyond the last computed
    /// range and the selected toolbar option; every load replaces the whole grid content.
    /// </summary>
    public class FormDialerCalls : FormSettings
    {
        /// <summary>
        /// Builds the controls, then overwrites the designer's fixed captions with the localized
        /// Captions resources, so text set in InitializeComponent never reaches the user. It does
        /// not wire any controller, so it is only usable through the public constructor.
        /// </summary>
        private FormDialerCalls()
        {
            Logger.Debug(Logger.GetMyFullName());

            InitializeComponent();

            Text = Captions.Anruf_Übersicht;
            refreshToolStripButton.Caption = Captions.Aktualisieren;

            toolStripDateRadioButtonToday.Caption = Captions.Heute;
            toolStripDateRadioButtonCurrentWeek.Caption = Captions.Aktuelle_Woche;
            toolStripDateRadioButtonCurrentMonth.Caption = Captions.Aktueller_Monat;
            toolStripRadioButtonAll.Caption = Captions.Alle;
            toolStripDateRadioButtonTimeSpan.Caption = Captions.Zeitraum;
            toolStripLabelUntil.Caption = Captions.bis;

            gridColumnStatusTime.Caption = Captions.Date;
            gridColumnCampaign.Caption = Captions.Kampagne;
            gridColumnGroupName.Caption = Captions.Gruppe;
            gridColumnCustomerNumber.Caption = Captions.Kunden_Nr;
            gridColumnPhoneNumber.Caption = Captions.Rufnummer;
            gridColumnDisplayResultCode.Caption = Captions.Ergebnis;
            gridColumnResultComment.Caption = Captions.Kommentar;
            gridColumnDisplayConnectedTime.Caption = Captions.Gesprächszeit;
            gridColumnDisplayWrapUpTime.Caption = Captions.Nacharbeitszeit;
            gridColumnButton.Caption = Captions.Leerzeichen;
            gridColumnClosed.Caption = Captions.Abgeschlossen;
            gridColumnDisplayName.Caption = Captions.LastName;
            gridColumnDisplayFirstName.Caption = Captions.FirstName;
            // Each button editor is created in InitializeComponent with exactly one button, so
            // index 0 is that button.
            repositoryItemButtonEdit.Buttons[0].Caption = Captions.Bearbeiten;
            repositoryItemButtonShow.Buttons[0].Caption = Captions.Anzeigen;

            // Rows, not single cells, show focus, and cells are read-only; the only action is the
            // button column.
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            // Several rows can be selected, but only the clicked row's button matters to the click
            // handler.
            gridView.OptionsSelection.MultiSelect = true;
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsView.RowAutoHeight = true;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.EnableAppearanceOddRow = true;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = true;
            gridView.OptionsDetail.EnableMasterViewMode = false;
            gridView.OptionsFilter.AllowFilterEditor = false;

            GridView = gridView;

            // CustomRowCellEdit picks the button editor row by row. RowCellClick receives every
            // cell click, and that handler filters for the button column itself.
            gridView.CustomRowCellEdit += HandleDataGridViewCellFormatting;
            gridView.RowCellClick += HandleAppointmentsHoverDataGridViewCellClick;
        }

        /// <summary>
        /// Sealing the override guarantees the constructor's assignment to Text cannot reach an
        /// override in a subclass; the accessors only forward to the base form.
        /// </summary>
        public override sealed string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Both controllers are required. The click and cell-editor handlers call newCallController
        /// without a null check, and this constructor subscribes to events on both arguments
        /// directly.
        /// </summary>
        public FormDialerCalls([NotNull]DialerStatisticController statisticController, [NotNull]NewCallController newCallController)
            : this()
        {
             // Goes through the property so the campaign column is shown or hidden as soon as the
             // controller is known.
             NewCallController = newCallController;
             this.statisticController = statisticController;

            // Subscribed before the first request below, so a reply cannot arrive before the
            // handler is attached.
            this.statisticController.AgentCallHistoryReceived += HandleAgentCallHistoryReceived;
            newCallController.WrapUpReceived += HandleWrapUpReceived;

            // Binds the toolbar's enabled state to the controller, so filters and refresh are
            // locked while it cannot take a new request.
            DataBindings.Add("AbleToRefreshData", statisticController, "AbleToRequireAgentStatisticRequest");

            // Defaults the custom range to the last month up to now and selects Today, which
            // triggers the first data request through CheckedChanged.
            SetToolStripValues(true, DateTime.Today.Date.AddMonths(-1), DateTime.Now);

            // HandleDisposed undoes the two controller subscriptions made above.
            Disposed += HandleDisposed;
        }

        private void HandleDisposed(object sender, EventArgs e)
        {
            // Unsubscribing from the longer-lived controllers stops them keeping this disposed
            // form alive or calling into it.
            Disposed -= HandleDisposed;

            if (statisticController != null)
            {
                statisticController.AgentCallHistoryReceived -= HandleAgentCallHistoryReceived;
            }

            if (newCallController != null)
            {
                newCallController.WrapUpReceived -= HandleWrapUpReceived;
            }
        }

        /// <summary>
        /// Range computed by the last HandleValueChanged call, before it is widened to whole days.
        /// Only HandleValueChanged reads or writes these fields.
        /// </summary>
        private DateTime start;
        private DateTime stop;

        /// <summary>
        /// The option last accepted by SelectedTimeSpanCheckedChanged; it is null until the first
        /// check. It lets that handler tell the user unchecking the current option apart from the
        /// side effects of unchecking the others.
        /// </summary>
        private BarCheckItem checkedItem;

        private readonly DialerStatisticController statisticController;
        /// <summary>
        /// Not readonly because it is assigned through the NewCallController property, whose setter
        /// also updates the campaign column.
        /// </summary>
        private NewCallController newCallController;

        /// <summary>
        /// Supplies the disabled copies of the shared button editors for rows that are currently in
        /// use.
        /// </summary>
        private readonly Controls.DisabledRepositoryItems disabledRepositoryItems = new Controls.DisabledRepositoryItems();

        /// <summary>
        /// Write-only; every assignment reruns SetFeature, so the campaign column follows the
        /// controller set here.
        /// </summary>
        private NewCallController NewCallController
        {
            set
            {
                newCallController = value;
                SetFeature();
            }
        }

        /// <summary>
        /// Only called with todayChecked true, from the public constructor. The dates only seed the
        /// pickers for a later custom range.
        /// </summary>
        private void SetToolStripValues(bool todayChecked, DateTime startDate, DateTime endDate)
        {
            // Setting these values fires CheckedChanged and EditValueChanged handlers; errors
            // there are logged, not thrown, so construction goes on.
            try
            {
                // Checking Today runs SelectedTimeSpanCheckedChanged and with it the first
                // request. The picker assignments that follow fire their handlers, but those
                // return at once because the custom range is not checked.
                toolStripDateRadioButtonToday.Checked = todayChecked;
                toolStripDateTimePickerStart.EditValue = startDate;
                toolStripDateTimePickerEnd.EditValue = endDate;
            }
            catch(Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Receives the controller's reply to a range request and shows its items.
        /// </summary>
        private void HandleAgentCallHistoryReceived(object sender, DialerAgentCallHistoryEventArgs args)
        {
            // Events from the controllers can arrive off the UI thread; the grid may be touched
            // only on it, so the call is marshalled back.
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the raising thread waits until the grid has been
                // refilled.
                Invoke(new Action<object, DialerAgentCallHistoryEventArgs>(HandleAgentCallHistoryReceived), sender, args);
            }
            else if (gridView.State == GridState.Normal)
            {
                // UpdateInProgress and ResetGroupRows come from the base class; the flag frames
                // the data swap.
                UpdateInProgress = true;
                // The new list replaces the old data source as a whole, so no rows from the
                // previous range remain.
                gridControl1.DataSource = args.CallHistory.AgentCallHistoryItems;
                // Shows when the grid was last loaded, in the long time format of the current
                // culture.
                statusLabel.Caption = DateTime.Now.ToLongTimeString();
                ResetGroupRows();
                UpdateInProgress = false;
            }
        }
        /// <summary>
        /// Shows or hides the campaign column depending on the NewCallController's
        /// CampaignNamesVisible flag.
        /// </summary>
        private void SetFeature()
        {
            try
            {
                // After Invoke the code below still runs on the calling thread as well.
                if (InvokeRequired)
                {
                    Invoke(new Action(SetFeature));
                }

                // The campaign column is removed only when a controller is set and hides campaign
                // names; with no controller it stays.
                if (newCallController != null && !newCallController.CampaignNamesVisible)
                {
                    gridView.Columns.Remove(gridColumnCampaign);
                }
                else
                {
                    // Contains guards against adding the column twice when the feature is set more
                    // than once.
                    if (!gridView.Columns.Contains(gridColumnCampaign))
                    {
                        gridView.Columns.Add(gridColumnCampaign);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Turns a click on a row's button into an edit or view request to the NewCallController.
        /// </summary>
        private void HandleAppointmentsHoverDataGridViewCellClick(object sender, RowCellClickEventArgs args)
        {
            try
            {
                // Only clicks in the button column open a record; other cells just select rows.
                if (args.Column != gridColumnButton)
                {
                    return;
                }

                // GetRow gives null for group rows, since the grid is grouped by Closed, so clicks
                // there do nothing.
                var selectedProfile = gridView.GetRow(args.RowHandle) as AgentCallHistoryItem;
                if (selectedProfile != null)
                {
                    // The edit flag sent matches the button shown: Edit state opens for editing,
                    // any other state for viewing.
                    var isEdit = selectedProfile.EditState == EntryEditState.Editable;

                    Logger.TraceUserPressed(this, isEdit ? repositoryItemButtonEdit : repositoryItemButtonShow);
                    // Sends the row's ToGoId and CampaignId with the edit flag;
                    // Service.CrmReselling is passed for every row.
                    newCallController.RequireNewCallEdit(new NewCallEditRequestData(selectedProfile.ToGoId, selectedProfile.CampaignId, isEdit, Service.CrmReselling));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// A finished wrap-up reloads the list with the current filter so the new result appears.
        /// </summary>
        private void HandleWrapUpReceived(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new StandardAction<EventArgs>(HandleWrapUpReceived), sender, e);
            }
            else
                HandleValueChanged();
        }

        /// <summary>
        /// Called by the grid whenever it needs a cell's editor, so the button follows the row's
        /// current EditState and in-use status each time the row is drawn.
        /// </summary>
        private void HandleDataGridViewCellFormatting(object sender, CustomRowCellEditEventArgs args)
        {
            try
            {
                // Other columns keep the editor defined on the column itself.
                if (args.Column != gridColumnButton)
                {
                    return;
                }

                // Group rows have no data item, so GetRow returns null for them and they keep the
                // default editor.
                var selectedProfile = gridView.GetRow(args.RowHandle) as AgentCallHistoryItem;
                if (selectedProfile == null) return;

                switch (selectedProfile.EditState)
                {
                    case EntryEditState.Editable:
                        args.RepositoryItem = repositoryItemButtonEdit;
                        break;

                    case EntryEditState.Viewable:
                        args.RepositoryItem = repositoryItemButtonShow;
                        break;

                    // Unknown states get the edit button, matching the Edit case.
                    default:
                        args.RepositoryItem = repositoryItemButtonEdit;
                        break;
                }
                // Both editors are shared by every row, so a row in use gets a separate disabled
                // copy instead of changing the shared editor.
                if (newCallController.CurrentlyInUse(selectedProfile.ToGoId))
                {
                    args.RepositoryItem = disabledRepositoryItems.Get(args.RepositoryItem, gridControl1);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #region Update-functions

        /// <summary>
        /// Gets/Sets if the window should update via the buttons and not cause any unwanted update
        /// </summary>
        [UsedImplicitly]
        public bool AbleToRefreshData
        {
            get
            {
                // Enables or disables the whole toolbar control at once, which covers the refresh
                // button, the five range options and both date pickers.
                return bar2.GetBarControl().Enabled;
            }

            set
            {
                bar2.GetBarControl().Enabled = value;
            }
        }

        /// <summary>
        /// Keeps the five range options acting as one radio group and starts a new request for the
        /// chosen range.
        /// </summary>
        private void SelectedTimeSpanCheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // CheckedChanged fires for the item being unchecked too. Unchecking a different
                // item is ignored; unchecking the current item runs through and checks it again,
                // so one option always stays selected.
                if (!((BarCheckItem)e.Item).Checked && checkedItem != e.Item) return;

                checkedItem = (BarCheckItem)e.Item;

                Logger.TraceUserPressed(this, checkedItem);

                // Each branch checks the chosen item and unchecks the other four. The final branch
                // handles Today, the only remaining wired option.
                if (e.Item == toolStripDateRadioButtonTimeSpan)
                {
                    // Checking the others false fires CheckedChanged for each; those calls return
                    // early because they are unchecked and not checkedItem.
                    toolStripDateRadioButtonTimeSpan.Checked = true;
                    toolStripDateRadioButtonCurrentMonth.Checked = false;
                    toolStripDateRadioButtonCurrentWeek.Checked = false;
                    toolStripRadioButtonAll.Checked = false;
                    toolStripDateRadioButtonToday.Checked = false;
                }
                else if (e.Item == toolStripRadioButtonAll)
                {
                    toolStripRadioButtonAll.Checked = true;
                    toolStripDateRadioButtonTimeSpan.Checked = false;
                    toolStripDateRadioButtonCurrentMonth.Checked = false;
                    toolStripDateRadioButtonCurrentWeek.Checked = false;
                    toolStripDateRadioButtonToday.Checked = false;
                }
                else if (e.Item == toolStripDateRadioButtonCurrentMonth)
                {
                    toolStripDateRadioButtonCurrentMonth.Checked = true;
                    toolStripDateRadioButtonTimeSpan.Checked = false;
                    toolStripDateRadioButtonCurrentWeek.Checked = false;
                    toolStripRadioButtonAll.Checked = false;
                    toolStripDateRadioButtonToday.Checked = false;
                }
                else if (e.Item == toolStripDateRadioButtonCurrentWeek)
                {
                    toolStripDateRadioButtonCurrentWeek.Checked = true;
                    toolStripDateRadioButtonTimeSpan.Checked = false;
                    toolStripDateRadioButtonCurrentMonth.Checked = false;
                    toolStripRadioButtonAll.Checked = false;
                    toolStripDateRadioButtonToday.Checked = false;
                }
                else
                {
                    // If the user unchecked the current option, checking it again here raises this
                    // handler once more inside, so that path ends with two requests.
                    toolStripDateRadioButtonToday.Checked = true;
                    toolStripDateRadioButtonTimeSpan.Checked = false;
                    toolStripRadioButtonAll.Checked = false;
                    toolStripDateRadioButtonCurrentMonth.Checked = false;
                    toolStripDateRadioButtonCurrentWeek.Checked = false;
                }

                // The date pickers and the "until" label show only while the custom range is
                // selected.
                toolStripDateTimePickerStart.Visibility = toolStripLabelUntil.Visibility = toolStripDateTimePickerEnd.Visibility = toolStripDateRadioButtonTimeSpan.Checked ? BarItemVisibility.Always : BarItemVisibility.Never;

                // HandleValueChanged reads the check states set just above, not the sender, to
                // decide the range.
                HandleValueChanged();

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Keeps the custom range valid when the start date changes, then requests data.
        /// </summary>
        private void ToolStripDateTimePickerStartValueChanged(object sender, EventArgs e)
        {
            try
            {
                // While another option is checked, picker edits only change the stored dates and
                // cause no request.
                if (!toolStripDateRadioButtonTimeSpan.Checked)
                {
                    return;
                }

                // Pulls the start forward so the range never exceeds three months back from the
                // end. Example: end 31 May, start 1 January becomes 28 February, since AddMonths
                // clamps to the month's last day.
                if (((DateTime)toolStripDateTimePickerEnd.EditValue).Date.AddMonths(-3) > ((DateTime)toolStripDateTimePickerStart.EditValue).Date)
                {
                    // Setting EditValue raises this handler again; the inner call sees a valid
                    // range and requests data, then this outer call requests again.
                    toolStripDateTimePickerStart.EditValue = ((DateTime)toolStripDateTimePickerEnd.EditValue).Date.AddMonths(-3);
                }

                // Runs after the three-month clamp so a start later than the end is finally set
                // equal to the end.
                if (((DateTime)toolStripDateTimePickerStart.EditValue).Date > ((DateTime)toolStripDateTimePickerEnd.EditValue).Date)
                {
                    toolStripDateTimePickerStart.EditValue = toolStripDateTimePickerEnd.EditValue;
                }

                HandleValueChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Keeps the custom range valid when the end date changes, then requests data.
        /// </summary>
        private void ToolStripDateTimePickerEndValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!toolStripDateRadioButtonTimeSpan.Checked)
                {
                    return;
                }

                // Mirror of the start picker rule: the end may lie at most three months after the
                // start and never before it.
                if (((DateTime)toolStripDateTimePickerStart.EditValue).Date.AddMonths(3) < ((DateTime)toolStripDateTimePickerEnd.EditValue).Date)
                {
                    // Setting EditValue raises this handler again, so a clamp makes two requests.
                    toolStripDateTimePickerEnd.EditValue = ((DateTime)toolStripDateTimePickerStart.EditValue).Date.AddMonths(3);
                }

                // Runs after the three-month clamp, so an end earlier than the start ends up equal
                // to the start.
                if (((DateTime)toolStripDateTimePickerEnd.EditValue).Date < ((DateTime)toolStripDateTimePickerStart.EditValue).Date)
                {
                    toolStripDateTimePickerEnd.EditValue = toolStripDateTimePickerStart.EditValue;
                }

                HandleValueChanged();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        /// <summary>
        /// Turns the checked option into a date range and passes it to the statistic controller. It
        /// is called by every range change, the refresh button and each wrap-up event.
        /// </summary>
        private void HandleValueChanged()
        {
            try
            {
                if (toolStripDateRadioButtonTimeSpan.Checked)
                {
                    // The picker values are unboxed directly; an empty picker throws, which is
                    // logged below, and no request is sent.
                    start = (DateTime)toolStripDateTimePickerStart.EditValue;
                    stop = (DateTime)toolStripDateTimePickerEnd.EditValue;
                }
                else if (toolStripRadioButtonAll.Checked)
                {
                    // MinValue and MaxValue survive GetMidnight and GetLatestTime, since both keep
                    // the same date with no arithmetic.
                    start = DateTime.MinValue;
                    stop = DateTime.MaxValue;
                }
                else if (toolStripDateRadioButtonCurrentMonth.Checked)
                {
                    // Example: on 17 March, start is 1 March 00:00.
                    DateTime currentTime = DateTime.Today;
                    start = new DateTime(currentTime.Year, currentTime.Month, 1);
                    // Last second of the month. Example: start 1 March gives 1 April minus one
                    // second, 31 March 23:59:59.
                    stop = start.AddMonths(1).AddSeconds(-1);
                }
                else if (toolStripDateRadioButtonCurrentWeek.Checked)
                {
                    DateTime currentTime = DateTime.Today;
                    // Moves back to Monday. Sunday (DayOfWeek 0) counts as day 7, so a Sunday goes
                    // back six days, not forward one. Example: Wednesday (3) goes back 2 days to
                    // Monday; Sunday goes back 6 days to the previous Monday.
                    start = currentTime.AddDays(-((currentTime.DayOfWeek < DayOfWeek.Monday ? 7 : (int)currentTime.DayOfWeek) - 1));
                    // Last second of the following Sunday; GetLatestTime then widens it to
                    // 23:59:59 of that day anyway.
                    stop = start.AddDays(7).AddSeconds(-1);
                }
                else
                {
                    // Reached when Today is checked or when none of the other four options is.
                    // Both ends are today and become 00:00:00 to 23:59:59.059 below.
                    start = DateTime.Today;
                    stop = DateTime.Today;
                }

                // The range always runs from midnight of the first day to 23:59:59 of the last
                // day, whatever times the pickers hold.
                statisticController.RequireAgentStatisticRequest(GetMidnight(start), GetLatestTime(stop));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Gives the same result as the Date property: the date kept, the time set to 00:00:00.000.
        /// </summary>
        private static DateTime GetMidnight(DateTime dateTime)
        {
            // Drops the time of day, keeping the date.
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0, 0);
        }
        /// <summary>
        /// Used for the end of every requested range, so the last day is included.
        /// </summary>
        private static DateTime GetLatestTime(DateTime dateTime)
        {
            // The last argument is milliseconds, so this gives 23:59:59.059, not the final
            // millisecond of the day.
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 23, 59, 59, 59);
        }

        /// <summary>
        /// Reruns the request for the current filter selection.
        /// </summary>
        private void RefreshToolStripButtonItemClick(object sender, ItemClickEventArgs e)
        {
            HandleValueChanged();
        }

        #endregion

        #region Designer

        /// <summary>
        /// components owns the binding source and the bar manager. The base call raises Disposed,
        /// which runs HandleDisposed and detaches the controller handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, its columns and the toolbar. GroupCount 1 with the sort on
        /// gridColumnClosed groups the rows by Closed, which is why the handlers meet group rows
        /// with no data item. The captions set here are replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            var resources = new ComponentResourceManager(typeof(FormDialerCalls));
            bindingSource = new BindingSource(components);
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumnClosed = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnStatusTime = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnCampaign = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnCustomerNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnPhoneNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnDisplayResultCode = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnResultComment = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnDisplayConnectedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnDisplayWrapUpTime = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnButton = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonShow = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            barManager = new BarManager(components);
            bar2 = new Bar();
            refreshToolStripButton = new BarButtonItem();
            toolStripDateRadioButtonToday = new BarCheckItem();
            toolStripDateRadioButtonCurrentWeek = new BarCheckItem();
            toolStripDateRadioButtonCurrentMonth = new BarCheckItem();
            toolStripRadioButtonAll = new BarCheckItem();
            toolStripDateRadioButtonTimeSpan = new BarCheckItem();
            toolStripDateTimePickerStart = new BarEditItem();
            repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            toolStripLabelUntil = new BarStaticItem();
            toolStripDateTimePickerEnd = new BarEditItem();
            repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            statusLabel = new BarStaticItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            gridColumnDisplayFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((ISupportInitialize)bindingSource).BeginInit();
            ((ISupportInitialize)gridControl1).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            ((ISupportInitialize)repositoryItemButtonShow).BeginInit();
            ((ISupportInitialize)repositoryItemButtonEdit).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)repositoryItemDateEdit1).BeginInit();
            ((ISupportInitialize)(repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)repositoryItemDateEdit2).BeginInit();
            ((ISupportInitialize)(repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            SuspendLayout();
            // 
            // bindingSource
            // 
            bindingSource.DataSource = typeof(AgentCallHistoryItem);
            // 
            // gridControl1
            // 
            gridControl1.Cursor = Cursors.Default;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new Point(0, 46);
            gridControl1.MainView = gridView;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemButtonEdit,
            repositoryItemButtonShow});
            gridControl1.Size = new Size(824, 268);
            gridControl1.TabIndex = 11;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView});
            // 
            // gridView
            // 
            gridView.Appearance.ColumnFilterButton.BackColor = Color.FromArgb(255, 255, 120);
            gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gridView.Appearance.EvenRow.BackColor = Color.FromArgb(255, 255, 210);
            gridView.Appearance.EvenRow.Options.UseBackColor = true;
            gridView.Appearance.FocusedRow.BackColor = Color.FromArgb(255, 255, 130);
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            gridView.Appearance.GroupRow.BackColor = Color.FromArgb(238, 245, 250);
            gridView.Appearance.GroupRow.Options.UseBackColor = true;
            gridView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(255, 255, 130);
            gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridView.Appearance.OddRow.BackColor = Color.White;
            gridView.Appearance.OddRow.Options.UseBackColor = true;
            gridView.Appearance.SelectedRow.BackColor = Color.FromArgb(255, 255, 130);
            gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            gridColumnClosed,
            gridColumnStatusTime,
            gridColumnCampaign,
            gridColumnGroupName,
            gridColumnCustomerNumber,
            gridColumnPhoneNumber,
            gridColumnDisplayResultCode,
            gridColumnDisplayName,
            gridColumnDisplayFirstName,
            gridColumnResultComment,
            gridColumnDisplayConnectedTime,
            gridColumnDisplayWrapUpTime,
            gridColumnButton});
            gridView.GridControl = gridControl1;
            gridView.GroupCount = 1;
            gridView.Name = "gridView";
            gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gridColumnClosed, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumnClosed
            // 
            gridColumnClosed.Caption = "Closed";
            gridColumnClosed.FieldName = "Closed";
            gridColumnClosed.Name = "gridColumnClosed";
            gridColumnClosed.Visible = true;
            gridColumnClosed.VisibleIndex = 0;
            // 
            // gridColumnStatusTime
            // 
            gridColumnStatusTime.Caption = "StatusTime";
            gridColumnStatusTime.DisplayFormat.FormatString = "g";
            gridColumnStatusTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gridColumnStatusTime.FieldName = "StatusTime";
            gridColumnStatusTime.MaxWidth = 100;
            gridColumnStatusTime.MinWidth = 100;
            gridColumnStatusTime.Name = "gridColumnStatusTime";
            gridColumnStatusTime.Visible = true;
            gridColumnStatusTime.VisibleIndex = 0;
            gridColumnStatusTime.Width = 121;
            // 
            // gridColumnCampaign
            // 
            gridColumnCampaign.Caption = "Campaign";
            gridColumnCampaign.FieldName = "Campaign";
            gridColumnCampaign.Name = "gridColumnCampaign";
            gridColumnCampaign.Visible = true;
            gridColumnCampaign.VisibleIndex = 1;
            // 
            // gridColumnGroupName
            // 
            gridColumnGroupName.Caption = "gridColumn1";
            gridColumnGroupName.FieldName = "GroupName";
            gridColumnGroupName.Name = "gridColumnGroupName";
            gridColumnGroupName.Visible = true;
            gridColumnGroupName.VisibleIndex = 3;
            // 
            // gridColumnCustomerNumber
            // 
            gridColumnCustomerNumber.Caption = "CustomerNumber";
            gridColumnCustomerNumber.FieldName = "CustomerNumber";
            gridColumnCustomerNumber.Name = "gridColumnCustomerNumber";
            gridColumnCustomerNumber.Visible = true;
            gridColumnCustomerNumber.VisibleIndex = 2;
            // 
            // gridColumnPhoneNumber
            // 
            gridColumnPhoneNumber.Caption = "PhoneNumber";
            gridColumnPhoneNumber.FieldName = "PhoneNumber";
            gridColumnPhoneNumber.Name = "gridColumnPhoneNumber";
            gridColumnPhoneNumber.Visible = true;
            gridColumnPhoneNumber.VisibleIndex = 4;
            // 
            // gridColumnDisplayResultCode
            // 
            gridColumnDisplayResultCode.Caption = "DisplayResultCode";
            gridColumnDisplayResultCode.FieldName = "DisplayResultCode";
            gridColumnDisplayResultCode.Name = "gridColumnDisplayResultCode";
            gridColumnDisplayResultCode.Visible = true;
            gridColumnDisplayResultCode.VisibleIndex = 5;
            // 
            // gridColumnResultComment
            // 
            gridColumnResultComment.Caption = "ResultComment";
            gridColumnResultComment.FieldName = "ResultComment";
            gridColumnResultComment.Name = "gridColumnResultComment";
            gridColumnResultComment.Visible = true;
            gridColumnResultComment.VisibleIndex = 8;
            // 
            // gridColumnDisplayConnectedTime
            // 
            gridColumnDisplayConnectedTime.Caption = "DisplayConnectedTime";
            gridColumnDisplayConnectedTime.FieldName = "DisplayConnectedTime";
            gridColumnDisplayConnectedTime.Name = "gridColumnDisplayConnectedTime";
            gridColumnDisplayConnectedTime.Visible = true;
            gridColumnDisplayConnectedTime.VisibleIndex = 9;
            // 
            // gridColumnDisplayWrapUpTime
            // 
            gridColumnDisplayWrapUpTime.Caption = "DisplayWrapUpTime";
            gridColumnDisplayWrapUpTime.FieldName = "DisplayWrapUpTime";
            gridColumnDisplayWrapUpTime.Name = "gridColumnDisplayWrapUpTime";
            gridColumnDisplayWrapUpTime.Visible = true;
            gridColumnDisplayWrapUpTime.VisibleIndex = 10;
            // 
            // gridColumnButton
            // 
            gridColumnButton.Caption = "Button";
            gridColumnButton.ColumnEdit = repositoryItemButtonShow;
            gridColumnButton.MaxWidth = 100;
            gridColumnButton.MinWidth = 100;
            gridColumnButton.Name = "gridColumnButton";
            gridColumnButton.Visible = true;
            gridColumnButton.VisibleIndex = 11;
            gridColumnButton.Width = 100;
            // 
            // repositoryItemButtonShow
            // 
            repositoryItemButtonShow.AutoHeight = false;
            repositoryItemButtonShow.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Show", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true)});
            repositoryItemButtonShow.Name = "repositoryItemButtonShow";
            repositoryItemButtonShow.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemButtonEdit
            // 
            repositoryItemButtonEdit.AutoHeight = false;
            repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Edit", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject2, "", null, null, true)});
            repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
            repositoryItemButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // barManager
            // 
            barManager.AllowMoveBarOnToolbar = false;
            barManager.AllowQuickCustomization = false;
            barManager.AllowShowToolbarsPopup = false;
            barManager.Bars.AddRange(new Bar[] {
            bar2});
            barManager.CloseButtonAffectAllTabs = false;
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] {
            refreshToolStripButton,
            toolStripDateRadioButtonToday,
            toolStripDateRadioButtonCurrentWeek,
            toolStripDateRadioButtonCurrentMonth,
            toolStripRadioButtonAll,
            toolStripDateRadioButtonTimeSpan,
            toolStripDateTimePickerStart,
            toolStripLabelUntil,
            toolStripDateTimePickerEnd,
            statusLabel});
            barManager.MainMenu = bar2;
            barManager.MaxItemId = 11;
            barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemDateEdit1,
            repositoryItemDateEdit2});
            // 
            // bar2
            // 
            bar2.BarName = "Hauptmenü";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = BarDockStyle.Top;
            bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, refreshToolStripButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(toolStripDateRadioButtonToday),
            new LinkPersistInfo(toolStripDateRadioButtonCurrentWeek),
            new LinkPersistInfo(toolStripDateRadioButtonCurrentMonth),
            new LinkPersistInfo(toolStripRadioButtonAll),
            new LinkPersistInfo(toolStripDateRadioButtonTimeSpan),
            new LinkPersistInfo(toolStripDateTimePickerStart),
            new LinkPersistInfo(toolStripLabelUntil),
            new LinkPersistInfo(toolStripDateTimePickerEnd),
            new LinkPersistInfo(statusLabel)});
            bar2.OptionsBar.AllowQuickCustomization = false;
            bar2.OptionsBar.DrawDragBorder = false;
            bar2.OptionsBar.MultiLine = true;
            bar2.OptionsBar.UseWholeRow = true;
            bar2.Text = "Hauptmenü";
            // 
            // refreshToolStripButton
            // 
            refreshToolStripButton.Caption = "Aktualisieren";
            refreshToolStripButton.Glyph = Properties.Resources.refresh_18x18;
            refreshToolStripButton.Id = 0;
            refreshToolStripButton.Name = "refreshToolStripButton";
            refreshToolStripButton.ItemClick += RefreshToolStripButtonItemClick;
            // 
            // toolStripDateRadioButtonToday
            // 
            toolStripDateRadioButtonToday.Caption = "Heute";
            toolStripDateRadioButtonToday.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            toolStripDateRadioButtonToday.Id = 2;
            toolStripDateRadioButtonToday.Name = "toolStripDateRadioButtonToday";
            toolStripDateRadioButtonToday.CheckedChanged += SelectedTimeSpanCheckedChanged;
            // 
            // toolStripDateRadioButtonCurrentWeek
            // 
            toolStripDateRadioButtonCurrentWeek.Caption = "Aktuelle Woche";
            toolStripDateRadioButtonCurrentWeek.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            toolStripDateRadioButtonCurrentWeek.Id = 3;
            toolStripDateRadioButtonCurrentWeek.Name = "toolStripDateRadioButtonCurrentWeek";
            toolStripDateRadioButtonCurrentWeek.CheckedChanged += SelectedTimeSpanCheckedChanged;
            // 
            // toolStripDateRadioButtonCurrentMonth
            // 
            toolStripDateRadioButtonCurrentMonth.Caption = "Aktueller Monat";
            toolStripDateRadioButtonCurrentMonth.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            toolStripDateRadioButtonCurrentMonth.Id = 4;
            toolStripDateRadioButtonCurrentMonth.Name = "toolStripDateRadioButtonCurrentMonth";
            toolStripDateRadioButtonCurrentMonth.CheckedChanged += SelectedTimeSpanCheckedChanged;
            // 
            // toolStripRadioButtonAll
            // 
            toolStripRadioButtonAll.Caption = "Alle";
            toolStripRadioButtonAll.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            toolStripRadioButtonAll.Id = 5;
            toolStripRadioButtonAll.Name = "toolStripRadioButtonAll";
            toolStripRadioButtonAll.CheckedChanged += SelectedTimeSpanCheckedChanged;
            // 
            // toolStripDateRadioButtonTimeSpan
            // 
            toolStripDateRadioButtonTimeSpan.Caption = "Zeitraum";
            toolStripDateRadioButtonTimeSpan.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            toolStripDateRadioButtonTimeSpan.Id = 6;
            toolStripDateRadioButtonTimeSpan.Name = "toolStripDateRadioButtonTimeSpan";
            toolStripDateRadioButtonTimeSpan.CheckedChanged += SelectedTimeSpanCheckedChanged;
            // 
            // toolStripDateTimePickerStart
            // 
            toolStripDateTimePickerStart.Edit = repositoryItemDateEdit1;
            toolStripDateTimePickerStart.Id = 7;
            toolStripDateTimePickerStart.Name = "toolStripDateTimePickerStart";
            toolStripDateTimePickerStart.Width = 100;
            toolStripDateTimePickerStart.EditValueChanged += ToolStripDateTimePickerStartValueChanged;
            // 
            // repositoryItemDateEdit1
            // 
            repositoryItemDateEdit1.AutoHeight = false;
            repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // toolStripLabelUntil
            // 
            toolStripLabelUntil.Caption = "bis";
            toolStripLabelUntil.Id = 8;
            toolStripLabelUntil.Name = "toolStripLabelUntil";
            toolStripLabelUntil.TextAlignment = StringAlignment.Near;
            // 
            // toolStripDateTimePickerEnd
            // 
            toolStripDateTimePickerEnd.Edit = repositoryItemDateEdit2;
            toolStripDateTimePickerEnd.Id = 9;
            toolStripDateTimePickerEnd.Name = "toolStripDateTimePickerEnd";
            toolStripDateTimePickerEnd.Width = 100;
            toolStripDateTimePickerEnd.EditValueChanged += ToolStripDateTimePickerEndValueChanged;
            // 
            // repositoryItemDateEdit2
            // 
            repositoryItemDateEdit2.AutoHeight = false;
            repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            // 
            // statusLabel
            // 
            statusLabel.Alignment = BarItemLinkAlignment.Right;
            statusLabel.Caption = "Date";
            statusLabel.Id = 10;
            statusLabel.Name = "statusLabel";
            statusLabel.RightIndent = 5;
            statusLabel.TextAlignment = StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(824, 46);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 314);
            barDockControlBottom.Size = new Size(824, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 46);
            barDockControlLeft.Size = new Size(0, 268);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(824, 46);
            barDockControlRight.Size = new Size(0, 268);
            // 
            // gridColumnDisplayFirstName
            // 
            gridColumnDisplayFirstName.Caption = "DisplayFirstName";
            gridColumnDisplayFirstName.FieldName = "DisplayFirstName";
            gridColumnDisplayFirstName.Name = "gridColumnDisplayFirstName";
            gridColumnDisplayFirstName.Visible = true;
            gridColumnDisplayFirstName.VisibleIndex = 7;
            // 
            // gridColumnDisplayName
            // 
            gridColumnDisplayName.Caption = "DisplayName";
            gridColumnDisplayName.FieldName = "DisplayName";
            gridColumnDisplayName.Name = "gridColumnDisplayName";
            gridColumnDisplayName.Visible = true;
            gridColumnDisplayName.VisibleIndex = 6;
            // 
            // FormDialerCalls
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(824, 314);
            Controls.Add(gridControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Font = new Font("Arial", 8.25F);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "FormDialerCalls";
            Text = "Anruf-Übersicht";
            ((ISupportInitialize)bindingSource).EndInit();
            ((ISupportInitialize)gridControl1).EndInit();
            ((ISupportInitialize)gridView).EndInit();
            ((ISupportInitialize)repositoryItemButtonShow).EndInit();
            ((ISupportInitialize)repositoryItemButtonEdit).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)(repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)repositoryItemDateEdit1).EndInit();
            ((ISupportInitialize)(repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)repositoryItemDateEdit2).EndInit();
            ResumeLayout(false);
        }

        private BindingSource bindingSource;
        private DevExpress.XtraGrid.GridControl gridControl1;
        /// <summary>
        /// The only view of gridControl1, also handed to the inherited GridView property.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnStatusTime;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCampaign;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCustomerNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPhoneNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDisplayResultCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnResultComment;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDisplayConnectedTime;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDisplayWrapUpTime;
        /// <summary>
        /// Has no FieldName, so its cell shows only the button editor chosen per row.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnButton;
        /// <summary>
        /// Shared by every row that can only be viewed; a row in use gets a disabled copy instead
        /// of this instance being changed.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonShow;
        /// <summary>
        /// Shared by every editable row, and by rows whose EditState matches neither known value.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnClosed;
        private BarManager barManager;
        /// <summary>
        /// The single toolbar; its control's Enabled state is what AbleToRefreshData reads and
        /// writes.
        /// </summary>
        private Bar bar2;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem refreshToolStripButton;
        private BarCheckItem toolStripDateRadioButtonToday;
        private BarCheckItem toolStripDateRadioButtonCurrentWeek;
        private BarCheckItem toolStripDateRadioButtonCurrentMonth;
        private BarCheckItem toolStripRadioButtonAll;
        private BarCheckItem toolStripDateRadioButtonTimeSpan;
        /// <summary>
        /// Its EditValue is cast straight to DateTime by the range handlers.
        /// </summary>
        private BarEditItem toolStripDateTimePickerStart;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private BarStaticItem toolStripLabelUntil;
        /// <summary>
        /// Its EditValue is cast straight to DateTime by the range handlers.
        /// </summary>
        private BarEditItem toolStripDateTimePickerEnd;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        /// <summary>
        /// Shows the time of the last grid load.
        /// </summary>
        private BarStaticItem statusLabel;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGroupName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDisplayName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDisplayFirstName;
        /// <summary>
        /// Created in InitializeComponent, owns the binding source and the bar manager, and is
        /// disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        #endregion
    }
}
