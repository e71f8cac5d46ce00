/*
 * Shows a dialer agent statistic as a grid of per-campaign result rows, with a status bar of
 * totals, filtered by a date range chosen in the toolbar. Five check items act as one radio group,
 * and a change there, a picker edit while the time span is checked, or the refresh button goes
 * through HandleValueChanged, which widens the range to whole days and asks the controller. The
 * reply comes back through the controller's AgentResultStatisticReceived event, which replaces the
 * grid rows and stores the totals that SetLabels writes out. The controller-taking constructor
 * wires the event, Load and the initial selection; the parameterless one only builds and captions
 * the UI.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.Core.Dialer.Statistic;
using AgentClient.Core.Helper;
using AgentClient.CrossCutting.Logger;
using AgentClient.App.Resources;
using Localizer = DevExpress.XtraGrid.Localization.GridLocalizer;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using AgentClient.Core.Annotations;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.Forms
{
	/// <summary>
	/// GridView, UpdateInProgress and ResetGroupRows used below are not declared in this class and
	/// come from FormSettings.
	/// </summary>
	public class FormDialerStatistic : FormSettings
	{
		#region Fields
		/// <summary>
		/// Latest totals from the controller, null until the first reply, read by SetLabels.
		/// </summary>
		private DialerAgentResultStatistic _dialerAgentResultStatistic;
		private readonly DialerStatisticController _statisticController;
		/// <summary>
		/// Mirrors the current visibility of the two netto-calls bar items so the setter can skip
		/// unchanged values.
		/// </summary>
		private bool _nettoCallsCountVisible = true;
		/// <summary>
		/// The option last accepted by SelectedTimeSpanCheckedChanged, used to tell an uncheck of
		/// the current option from an uncheck made by that handler itself.
		/// </summary>
		private BarCheckItem _checkedItem;
		#endregion

		public FormDialerStatistic()
		{
		 
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
					
			// Must run before the caption assignments below, which write to controls it creates.
			InitializeComponent();
			
			// Both Localizer.Active properties are static, so this applies to every DevExpress
			// grid and editor in the process, not only to this form.
			Localizer.Active = new DevExpressGridLocalizer();
			DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpressLocalizer();

			// Resource captions overwrite the designer strings, so those strings are only
			// defaults.
			Text = AgentClient.Core.Resources.Captions.Statistik;
			gridColumnCampaignName.Caption = AgentClient.Core.Resources.Captions.Kampagne;
			gridColumnDisplayResultComment.Caption = AgentClient.Core.Resources.Captions.Ergebnis_Code;
			gridColumnCallsCount.Caption = AgentClient.Core.Resources.Captions.Anzahl;
			gridColumnPercentValueResult.Caption = AgentClient.Core.Resources.Captions.Verhältnis;
			gridColumnConnectedTimeAvr.Caption = AgentClient.Core.Resources.Captions.Ø_Gesprächszeit;
			gridColumnWrapUpTimeAvr.Caption = AgentClient.Core.Resources.Captions.Ø_Nachbearbeitungsdauer;
			refreshToolStripButton.Caption = AgentClient.Core.Resources.Captions.Aktualisieren;
			toolStripDateRadioButtonToday.Caption = AgentClient.Core.Resources.Captions.Heute;
			toolStripDateRadioButtonCurrentWeek.Caption = AgentClient.Core.Resources.Captions.Aktuelle_Woche;
			toolStripDateRadioButtonCurrentMonth.Caption = AgentClient.Core.Resources.Captions.Aktueller_Monat;
			toolStripRadioButtonAll.Caption = AgentClient.Core.Resources.Captions.Alle;
			toolStripDateRadioButtonTimeSpan.Caption = AgentClient.Core.Resources.Captions.Zeitraum;
			toolStripLabelUntil.Caption = AgentClient.Core.Resources.Captions.bis;
			connectedTimeAvrLabel.Caption = AgentClient.Core.Resources.Captions.Ø_Gesprächszeit;
			wrapUpTimeAvrLabel.Caption = AgentClient.Core.Resources.Captions.Ø_Nachbearbeitungsdauer;
			callsLabel.Caption = AgentClient.Core.Resources.Captions.Calls;
			appointmentLabel.Caption = AgentClient.Core.Resources.Captions.Wiedervorlage_Termin;
			finishedLabel.Caption = AgentClient.Core.Resources.Captions.Abgeschlossen;
			nettoCallsLabel.Caption = AgentClient.Core.Resources.Captions.Entscheiderkontakte;

			// Read-only grid with whole-row focus and multi-select, and no indicator column, group
			// panel or group and footer menus.
			gridView.OptionsView.EnableAppearanceEvenRow = true;
			gridView.OptionsView.EnableAppearanceOddRow = true;
			gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
			gridView.OptionsSelection.MultiSelect = true;
			gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
			gridView.OptionsBehavior.Editable = false;
			gridView.OptionsView.ShowIndicator = false;
			gridView.OptionsView.ShowGroupPanel = false;
			gridView.OptionsMenu.EnableGroupPanelMenu = false;
			gridView.OptionsMenu.EnableFooterMenu = false;
			

			GridView = gridView;
		}

		public FormDialerStatistic(DialerStatisticController statisticController) : this()
		{
          
			// Stored before anything else in this constructor, since the handlers wired below all
			// use the controller.
			_statisticController = statisticController;
			// The handler is attached before Load, so a result that arrives early is stored.
			// SetLabels then shows it once the form loads.
			_statisticController.AgentResultStatisticReceived += HandleAgentResultStatisticReceived;
			// Setting Today checked in the next call raises CheckedChanged, which runs
			// SelectedTimeSpanCheckedChanged and so sends a first request for today before the
			// form loads.
			Load += FormDialerStatisticLoad;
			// The initial state has "today" checked, with the pickers preset to the last month up
			// to now for when a time span is chosen.
			SetToolStripValues(true, DateTime.Today.Date.AddMonths(-1), DateTime.Now);
		}

		#region Property

		/// <summary>
		/// Sealed so that setting Text in the constructor cannot call a derived override.
		/// </summary>
		public override sealed string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		#endregion

		#region Methoden

		private void FormDialerStatisticLoad(object sender, EventArgs args)
		{
			// Shows a result that arrived between construction and Load.
			SetLabels();

			// The controller holds this form through the event subscription. It is removed on
			// dispose so the controller no longer calls into a disposed form.
			Disposed += HandleFormDisposed;
			// Binds the toolbar's enabled state to the controller's flag. The names are strings
			// and must match the two property names exactly.
			DataBindings.Add("AbleToRefreshAgentResultStatistic", _statisticController, "AbleToRequestAgentResultStatistic");
		}

		private void HandleFormDisposed(object sender, EventArgs args)
		{
			_statisticController.AgentResultStatisticReceived -= HandleAgentResultStatisticReceived;
		}

		/// <summary>
		/// Builds the start and end from the checked option and asks the controller for the
		/// statistic. The result arrives later through AgentResultStatisticReceived.
		/// </summary>
		private void HandleValueChanged()
		{
			try
			{
				DateTime startDate, endDate;

				// The first checked option in this order wins; with none of the first four
				// checked, the range is today.
				if (toolStripDateRadioButtonTimeSpan.Checked)
				{
					// EditValue is cast directly. A value that is not a DateTime throws, and the
					// exception is caught and logged below, so no request is sent.
					startDate = (DateTime) toolStripDateTimePickerStart.EditValue;
					endDate = (DateTime) toolStripDateTimePickerEnd.EditValue;
				}
				else if (toolStripRadioButtonAll.Checked)
				{
					// MinValue and MaxValue stand for "all". Normalising them below keeps the same
					// dates, so nothing overflows.
					startDate = DateTime.MinValue;
					endDate = DateTime.MaxValue;
				}
				else if (toolStripDateRadioButtonCurrentMonth.Checked)
				{
					var dateTime = DateTime.Today;
					// On 17 May, start is 1 May 00:00 and end is 31 May 23:59:59.
					startDate = new DateTime(dateTime.Year, dateTime.Month, 1, 0, 0, 0, 0);
					// The end is the last second of the month. GetLatestTime below extends it to
					// 23:59:59 of that day anyway.
					endDate = startDate.AddMonths(1).AddSeconds(-1);
				}
				else if (toolStripDateRadioButtonCurrentWeek.Checked)
				{
					var dateTime = DateTime.Today;
					// Weeks start on Monday. Sunday (DayOfWeek 0) counts as day 7, so it goes back
					// 6 days, not forward 1. A Wednesday (3) goes back 2 days and a Monday goes
					// back 0.
					startDate = dateTime.AddDays(-((dateTime.DayOfWeek < DayOfWeek.Monday ? 7 : (int) dateTime.DayOfWeek) - 1));
					// For Wednesday 15 May, start is Monday 13 May and end is Sunday 19 May
					// 23:59:59.
					endDate = startDate.AddDays(7).AddSeconds(-1);

				}
				else
				{
					// Today, from midnight to 23:59:59 once normalised.
					startDate = DateTime.Today;
					endDate = DateTime.Today;
				}

				// Every option is widened to whole days before the request, whatever time the
				// pickers hold.
				_statisticController.RequireAgentResultStatisticRequest(GetMidnight(startDate), GetLatestTime(endDate));
			}
			catch (Exception ex)
			{
				// On failure no request is sent and the grid and totals keep their previous
				// values.
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Same calendar day at 00:00:00.000.
		/// </summary>
		private static DateTime GetMidnight(DateTime dateTime)
		{
			// Built from parts, so the result's Kind is Unspecified whatever the input's Kind was.
			return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0, 0);
		}

		/// <summary>
		/// Same calendar day at 23:59:59 plus 59 ms.
		/// </summary>
		private static DateTime GetLatestTime(DateTime dateTime)
		{
			return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 23, 59, 59, 59);
		}

		private void HandleAgentResultStatisticReceived(object sender, AgentResultStatisticEventArgs args)
		{
			// The controller may raise this event off the UI thread, so the call is marshalled to
			// the UI thread before any control is touched.
			if (InvokeRequired)
			{
				// Invoke is synchronous, so the raising thread waits until this handler has run on
				// the UI thread.
				Invoke(new Action<object, AgentResultStatisticEventArgs>(HandleAgentResultStatisticReceived), sender, args);
				return;
			}

			// Local time of the last reply.
			statusLabel.Caption = DateTime.Now.ToLongTimeString();

			// Rows are replaced only while the grid is in its normal state. In any other state the
			// grid keeps its old rows, but the totals below are still updated.
			if (gridView.State == GridState.Normal)
			{
				// The flag is set only for the data source swap and the group reset.
				UpdateInProgress = true;

				gridControl.DataSource = args.AgentResultStatisticItems;
				ResetGroupRows();

				UpdateInProgress = false;
			}

			// Totals are taken even when the grid rows above were left unchanged.
			_dialerAgentResultStatistic = args.ResultStatistic;
			// Applied before SetLabels so the netto label's visibility and its count change
			// together.
			NettoCallsCountVisible = _dialerAgentResultStatistic.NettoCallsVisible;
			SetLabels();
		}

		private void SetLabels()
		{
			// Until the first result arrives there are no totals, and the designer's "0" captions
			// stay.
			if (_dialerAgentResultStatistic == null) return;

			// BeginInvoke only queues the call and does not wait, unlike the Invoke in the result
			// handler.
			if (InvokeRequired)
			{
				BeginInvoke(new Action(SetLabels));
				return;
			}

			// Averages are rounded to two decimals and formatted with the invariant culture, so
			// 12.3456 shows as "12.35" with a dot separator in any locale.
			connectedTimeAvrLabelCount.Caption = Math.Round(_dialerAgentResultStatistic.ConnectedTimeAvr, 2).ToString(CultureInfo.InvariantCulture);
			wrapUpTimeAvrLabelCount.Caption = Math.Round(_dialerAgentResultStatistic.WrapUpTimeAvr, 2).ToString(CultureInfo.InvariantCulture);
			// Counts use the invariant culture too, so no group separators appear.
			callsLabelCount.Caption = _dialerAgentResultStatistic.CallsCount.ToString(CultureInfo.InvariantCulture);
			finishedLabelCount.Caption = _dialerAgentResultStatistic.FinishedCount.ToString(CultureInfo.InvariantCulture);
			appointmentLabelCount.Caption = _dialerAgentResultStatistic.AppointmentsCount.ToString(CultureInfo.InvariantCulture);
			nettoCallsLabelCount.Caption = _dialerAgentResultStatistic.NettoCallsCount.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Write-only; only the result handler sets it.
		/// </summary>
		private bool NettoCallsCountVisible
		{
			set
			{
				// Returns early when the value is unchanged, so the label visibility is only
				// touched on a real change. The field starts true to match the designer, where
				// both labels are visible.
				if (_nettoCallsCountVisible == value) return;

				_nettoCallsCountVisible = value;
				nettoCallsLabel.Visibility = _nettoCallsCountVisible ? BarItemVisibility.Always : BarItemVisibility.Never;
				nettoCallsLabelCount.Visibility = _nettoCallsCountVisible ? BarItemVisibility.Always : BarItemVisibility.Never;
			}
		}

		/// <summary>
		/// Used only through the data binding by name, so no direct references show up.
		/// </summary>
		[UsedImplicitly]
		public bool AbleToRefreshAgentResultStatistic
		{
			// The getter lets the data binding read the current state.
			get
			{
				// The bar control can be null before the bar is created, so both accessors check
				// it first.
				return bar2 != null && bar2.GetBarControl() != null && bar2.GetBarControl().Enabled;
			}
			set
			{
				// A value set before the bar control exists is dropped.
				if (bar2 != null && bar2.GetBarControl() != null)
					bar2.GetBarControl().Enabled = value;
			}
		}

		/// <summary>
		/// A manual refresh repeats the request for the current selection.
		/// </summary>
		private void RefreshToolStripButtonItemClick(object sender, ItemClickEventArgs e)
		{
			HandleValueChanged();
		}

		/// <summary>
		/// Only the constructor calls this.
		/// </summary>
		private void SetToolStripValues(bool todayChecked, DateTime startDate, DateTime endDate)
		{
			try
			{
				// Raises CheckedChanged, so this line leads to a request.
				toolStripDateRadioButtonToday.Checked = todayChecked;
				// The picker handlers return early here because the time-span option is not
				// checked.
				toolStripDateTimePickerStart.EditValue = startDate;
				toolStripDateTimePickerEnd.EditValue = endDate;
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Shared by all five check items as the designer wires them.
		/// </summary>
		private void SelectedTimeSpanCheckedChanged(object sender, ItemClickEventArgs e)
		{
			try
			{
				// CheckedChanged also fires when an item is unchecked, including by the code
				// below. Unchecks of other items are ignored. Unchecking the current item goes on
				// and re-checks it, so one option always stays selected.
				if (!((BarCheckItem) e.Item).Checked && !ReferenceEquals(_checkedItem, e.Item))
					return;

				// The cast relies on the designer attaching this handler only to BarCheckItem
				// instances.
				_checkedItem = (BarCheckItem) e.Item;
				Logger.TraceUserPressed(this, _checkedItem);
				// Each branch checks the chosen item and unchecks the other four. Each uncheck of
				// a checked item raises this handler again, which returns at the guard above. When
				// the current item is re-checked after being unchecked, that inner run also
				// reaches HandleValueChanged.
				if (ReferenceEquals(e.Item, toolStripDateRadioButtonTimeSpan))
				{

					toolStripDateRadioButtonTimeSpan.Checked = true;
					toolStripDateRadioButtonCurrentMonth.Checked = false;
					toolStripDateRadioButtonCurrentWeek.Checked = false;
					toolStripRadioButtonAll.Checked = false;
					toolStripDateRadioButtonToday.Checked = false;
				}
				else if (ReferenceEquals(e.Item, toolStripRadioButtonAll))
				{
					toolStripRadioButtonAll.Checked = true;
					toolStripDateRadioButtonTimeSpan.Checked = false;
					toolStripDateRadioButtonCurrentMonth.Checked = false;
					toolStripDateRadioButtonCurrentWeek.Checked = false;
					toolStripDateRadioButtonToday.Checked = false;

				}
				else if (ReferenceEquals(e.Item, toolStripDateRadioButtonCurrentMonth))
				{
					toolStripDateRadioButtonCurrentMonth.Checked = true;
					toolStripDateRadioButtonTimeSpan.Checked = false;
					toolStripDateRadioButtonCurrentWeek.Checked = false;
					toolStripRadioButtonAll.Checked = false;
					toolStripDateRadioButtonToday.Checked = false;

				}
				else if (ReferenceEquals(e.Item, toolStripDateRadioButtonCurrentWeek))
				{
					toolStripDateRadioButtonCurrentWeek.Checked = true;
					toolStripDateRadioButtonTimeSpan.Checked = false;
					toolStripDateRadioButtonCurrentMonth.Checked = false;
					toolStripRadioButtonAll.Checked = false;
					toolStripDateRadioButtonToday.Checked = false;

				}
				else
				{
					toolStripDateRadioButtonToday.Checked = true;
					toolStripDateRadioButtonTimeSpan.Checked = false;
					toolStripRadioButtonAll.Checked = false;
					toolStripDateRadioButtonCurrentMonth.Checked = false;
					toolStripDateRadioButtonCurrentWeek.Checked = false;
				}
				// The date pickers and the "bis" label are shown only while the time-span option
				// is checked.
				toolStripDateTimePickerStart.Visibility = toolStripLabelUntil.Visibility = toolStripDateTimePickerEnd.Visibility =
					toolStripDateRadioButtonTimeSpan.Checked ? BarItemVisibility.Always : BarItemVisibility.Never;

				// Runs for the time-span option too, using whatever the pickers hold.
				HandleValueChanged();
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Ignored unless the time-span option is checked, so presetting the pickers does not send
		/// a request.
		/// </summary>
		private void ToolStripDateTimePickerStartValueChanged(object sender, EventArgs e)
		{
			try
			{
				// This also keeps the constructor's preset of the pickers from sending anything.
				if (!toolStripDateRadioButtonTimeSpan.Checked)
					return;

				// Keeps the span at most three months by pulling the start forward. An end of 31
				// May gives AddMonths(-3) = 28 Feb (29 in leap years). Setting EditValue raises
				// EditValueChanged again, so this handler may run a second time and find the range
				// already valid.
				if (((DateTime) toolStripDateTimePickerEnd.EditValue).Date.AddMonths(-3) > ((DateTime) toolStripDateTimePickerStart.EditValue).Date)
					toolStripDateTimePickerStart.EditValue = ((DateTime)toolStripDateTimePickerEnd.EditValue).Date.AddMonths(-3);

				// Checked after the span limit, so a start past the end still ends up equal to the
				// end.
				if (((DateTime)toolStripDateTimePickerStart.EditValue).Date > ((DateTime)toolStripDateTimePickerEnd.EditValue).Date)
					toolStripDateTimePickerStart.EditValue = toolStripDateTimePickerEnd.EditValue;

				// When a correction above re-enters this handler, the inner run sends a request
				// and the outer run sends another.
				HandleValueChanged();
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		private void ToolStripDateTimePickerEndValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Returns before any correction while another option is checked. For the limit
				// below, a start of 31 Jan and an end of 10 Jun gives 31 Jan plus 3 months, 30
				// Apr, so the end becomes 30 Apr.
				if (!toolStripDateRadioButtonTimeSpan.Checked)
					return;

				// The same three-month limit, applied when the end is moved. The end is pulled
				// back to start + 3 months. Assigning EditValue re-enters this handler.
				if (((DateTime)toolStripDateTimePickerStart.EditValue).Date.AddMonths(3) < ((DateTime)toolStripDateTimePickerEnd.EditValue).Date)
					toolStripDateTimePickerEnd.EditValue = ((DateTime)toolStripDateTimePickerStart.EditValue).Date.AddMonths(3);

				// EditValue is copied whole, so an end before the start takes the start's time as
				// well as its date.
				if (((DateTime)toolStripDateTimePickerEnd.EditValue).Date < ((DateTime)toolStripDateTimePickerStart.EditValue).Date)
					toolStripDateTimePickerEnd.EditValue = toolStripDateTimePickerStart.EditValue;

				HandleValueChanged();
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		#endregion

		#region Designer

		/// <summary>
		/// Holds the binding source, bar manager and look-and-feel component, and is disposed in
		/// Dispose.
		/// </summary>
		private IContainer components = null;
		/// <summary>
		/// Typed to AgentResultStatisticItem so the grid columns match its fields.
		/// </summary>
		private BindingSource agentResultStatisticItemBindingSource;
		private BarManager barManager1;
		/// <summary>
		/// Top toolbar with refresh, the five options, the pickers and the status time; its bar
		/// control's Enabled state backs AbleToRefreshAgentResultStatistic.
		/// </summary>
		private Bar bar2;
		/// <summary>
		/// Status bar holding the total labels and their counts.
		/// </summary>
		private Bar bar3;
		private BarStaticItem connectedTimeAvrLabel;
		private BarStaticItem connectedTimeAvrLabelCount;
		private BarStaticItem callsLabel;
		private BarStaticItem callsLabelCount;
		private BarStaticItem appointmentLabel;
		private BarStaticItem appointmentLabelCount;
		private BarStaticItem wrapUpTimeAvrLabel;
		private BarStaticItem wrapUpTimeAvrLabelCount;
		private BarStaticItem finishedLabel;
		private BarStaticItem finishedLabelCount;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarStaticItem nettoCallsLabel;
		private BarStaticItem nettoCallsLabelCount;
		private BarButtonItem refreshToolStripButton;
		private BarCheckItem toolStripDateRadioButtonToday;
		private BarCheckItem toolStripDateRadioButtonCurrentWeek;
		private BarCheckItem toolStripDateRadioButtonCurrentMonth;
		private BarCheckItem toolStripRadioButtonAll;
		private BarCheckItem toolStripDateRadioButtonTimeSpan;
		/// <summary>
		/// Start picker; its edits go to ToolStripDateTimePickerStartValueChanged.
		/// </summary>
		private BarEditItem toolStripDateTimePickerStart;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
		private BarStaticItem toolStripLabelUntil;
		/// <summary>
		/// End picker; its edits go to ToolStripDateTimePickerEndValueChanged.
		/// </summary>
		private BarEditItem toolStripDateTimePickerEnd;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
		private BarStaticItem statusLabel;
		private DevExpress.XtraGrid.GridControl gridControl;
		private GridView gridView;
		private GridColumn gridColumnCampaignName;
		private GridColumn gridColumnDisplayResultComment;
		private GridColumn gridColumnCallsCount;
		private GridColumn gridColumnPercentValueResult;
		private GridColumn gridColumnConnectedTimeAvr;
		private GridColumn gridColumnWrapUpTimeAvr;
		/// <summary>
		/// Draws PercentValueResult as a bar with its value shown as a title.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
		private DefaultLookAndFeel defaultLookAndFeel1;

		/// <summary>
		/// base.Dispose raises Disposed, which runs HandleFormDisposed and removes the controller
		/// subscription.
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
		/// Creates the bars, items, grid and columns inside BeginInit/EndInit pairs and a suspended
		/// layout, so settings apply together. Bar items carry Ids 0 to 21, with MaxItemId 22 as
		/// the next free one. The grid is grouped by campaign name (GroupCount 1, sorted
		/// ascending), the averages show with two decimals, and the item handlers are wired here,
		/// so renaming a handler means changing it here too.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			var resources = new ComponentResourceManager(typeof(FormDialerStatistic));
			this.agentResultStatisticItemBindingSource = new BindingSource(this.components);
			this.barManager1 = new BarManager(this.components);
			this.bar2 = new Bar();
			this.refreshToolStripButton = new BarButtonItem();
			this.toolStripDateRadioButtonToday = new BarCheckItem();
			this.toolStripDateRadioButtonCurrentWeek = new BarCheckItem();
			this.toolStripDateRadioButtonCurrentMonth = new BarCheckItem();
			this.toolStripRadioButtonAll = new BarCheckItem();
			this.toolStripDateRadioButtonTimeSpan = new BarCheckItem();
			this.toolStripDateTimePickerStart = new BarEditItem();
			this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.toolStripLabelUntil = new BarStaticItem();
			this.toolStripDateTimePickerEnd = new BarEditItem();
			this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.statusLabel = new BarStaticItem();
			this.bar3 = new Bar();
			this.connectedTimeAvrLabel = new BarStaticItem();
			this.connectedTimeAvrLabelCount = new BarStaticItem();
			this.wrapUpTimeAvrLabel = new BarStaticItem();
			this.wrapUpTimeAvrLabelCount = new BarStaticItem();
			this.callsLabel = new BarStaticItem();
			this.callsLabelCount = new BarStaticItem();
			this.appointmentLabel = new BarStaticItem();
			this.appointmentLabelCount = new BarStaticItem();
			this.finishedLabel = new BarStaticItem();
			this.finishedLabelCount = new BarStaticItem();
			this.nettoCallsLabel = new BarStaticItem();
			this.nettoCallsLabelCount = new BarStaticItem();
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView = new GridView();
			this.gridColumnCampaignName = new GridColumn();
			this.gridColumnDisplayResultComment = new GridColumn();
			this.gridColumnCallsCount = new GridColumn();
			this.gridColumnPercentValueResult = new GridColumn();
			this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.gridColumnConnectedTimeAvr = new GridColumn();
			this.gridColumnWrapUpTimeAvr = new GridColumn();
			this.defaultLookAndFeel1 = new DefaultLookAndFeel(this.components);
			((ISupportInitialize)(this.agentResultStatisticItemBindingSource)).BeginInit();
			((ISupportInitialize)(this.barManager1)).BeginInit();
			((ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
			((ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
			((ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
			((ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
			((ISupportInitialize)(this.gridControl)).BeginInit();
			((ISupportInitialize)(this.gridView)).BeginInit();
			((ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
			this.SuspendLayout();

			this.agentResultStatisticItemBindingSource.DataSource = typeof(AgentResultStatisticItem);

			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowMoveBarOnToolbar = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.Bars.AddRange(new[] { this.bar2, this.bar3 });
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new BarItem[] {
				this.connectedTimeAvrLabel,
				this.connectedTimeAvrLabelCount,
				this.callsLabel,
				this.callsLabelCount,
				this.appointmentLabel,
				this.appointmentLabelCount,
				this.wrapUpTimeAvrLabel,
				this.wrapUpTimeAvrLabelCount,
				this.finishedLabel,
				this.finishedLabelCount,
				this.nettoCallsLabel,
				this.nettoCallsLabelCount,
				this.refreshToolStripButton,
				this.toolStripDateRadioButtonToday,
				this.toolStripDateRadioButtonCurrentWeek,
				this.toolStripDateRadioButtonCurrentMonth,
				this.toolStripRadioButtonAll,
				this.toolStripDateRadioButtonTimeSpan,
				this.toolStripDateTimePickerStart,
				this.toolStripLabelUntil,
				this.toolStripDateTimePickerEnd,
				this.statusLabel});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 22;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemDateEdit1,
				this.repositoryItemDateEdit2});
			this.barManager1.StatusBar = this.bar3;

			this.bar2.BarName = "Hauptmenü";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new[] {
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.refreshToolStripButton, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.toolStripDateRadioButtonToday, BarItemPaintStyle.Standard),
				new LinkPersistInfo(this.toolStripDateRadioButtonCurrentWeek),
				new LinkPersistInfo(this.toolStripDateRadioButtonCurrentMonth),
				new LinkPersistInfo(this.toolStripRadioButtonAll),
				new LinkPersistInfo(this.toolStripDateRadioButtonTimeSpan),
				new LinkPersistInfo(this.toolStripDateTimePickerStart),
				new LinkPersistInfo(this.toolStripLabelUntil),
				new LinkPersistInfo(this.toolStripDateTimePickerEnd),
				new LinkPersistInfo(this.statusLabel)});
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Hauptmenü";

			this.refreshToolStripButton.Caption = "Aktualisieren";
			this.refreshToolStripButton.Glyph = Properties.Resources.refresh_18x18;
			this.refreshToolStripButton.Id = 12;
			this.refreshToolStripButton.Name = "refreshToolStripButton";
			this.refreshToolStripButton.ItemClick += RefreshToolStripButtonItemClick;

			this.toolStripDateRadioButtonToday.Caption = "Heute";
			this.toolStripDateRadioButtonToday.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
			this.toolStripDateRadioButtonToday.Id = 13;
			this.toolStripDateRadioButtonToday.Name = "toolStripDateRadioButtonToday";
			this.toolStripDateRadioButtonToday.CheckedChanged += SelectedTimeSpanCheckedChanged;

			this.toolStripDateRadioButtonCurrentWeek.Caption = "Aktuelle Woche";
			this.toolStripDateRadioButtonCurrentWeek.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
			this.toolStripDateRadioButtonCurrentWeek.Id = 14;
			this.toolStripDateRadioButtonCurrentWeek.Name = "toolStripDateRadioButtonCurrentWeek";
			this.toolStripDateRadioButtonCurrentWeek.CheckedChanged += SelectedTimeSpanCheckedChanged;

			this.toolStripDateRadioButtonCurrentMonth.Caption = "Aktueller Monat";
			this.toolStripDateRadioButtonCurrentMonth.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
			this.toolStripDateRadioButtonCurrentMonth.Id = 15;
			this.toolStripDateRadioButtonCurrentMonth.Name = "toolStripDateRadioButtonCurrentMonth";
			this.toolStripDateRadioButtonCurrentMonth.CheckedChanged += SelectedTimeSpanCheckedChanged;

			this.toolStripRadioButtonAll.Caption = "Alle";
			this.toolStripRadioButtonAll.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
			this.toolStripRadioButtonAll.Id = 16;
			this.toolStripRadioButtonAll.Name = "toolStripRadioButtonAll";
			this.toolStripRadioButtonAll.CheckedChanged += SelectedTimeSpanCheckedChanged;

			this.toolStripDateRadioButtonTimeSpan.Caption = "Zeitraum";
			this.toolStripDateRadioButtonTimeSpan.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
			this.toolStripDateRadioButtonTimeSpan.Id = 17;
			this.toolStripDateRadioButtonTimeSpan.Name = "toolStripDateRadioButtonTimeSpan";
			this.toolStripDateRadioButtonTimeSpan.CheckedChanged += SelectedTimeSpanCheckedChanged;

			this.toolStripDateTimePickerStart.Edit = this.repositoryItemDateEdit1;
			this.toolStripDateTimePickerStart.Id = 18;
			this.toolStripDateTimePickerStart.Name = "toolStripDateTimePickerStart";
			this.toolStripDateTimePickerStart.Width = 100;
			this.toolStripDateTimePickerStart.EditValueChanged += ToolStripDateTimePickerStartValueChanged;

			this.repositoryItemDateEdit1.AutoHeight = false;
			this.repositoryItemDateEdit1.Buttons.AddRange(new[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";

			this.toolStripLabelUntil.Caption = "bis";
			this.toolStripLabelUntil.Id = 19;
			this.toolStripLabelUntil.Name = "toolStripLabelUntil";
			this.toolStripLabelUntil.TextAlignment = StringAlignment.Near;

			this.toolStripDateTimePickerEnd.Edit = this.repositoryItemDateEdit2;
			this.toolStripDateTimePickerEnd.Id = 20;
			this.toolStripDateTimePickerEnd.Name = "toolStripDateTimePickerEnd";
			this.toolStripDateTimePickerEnd.Width = 100;
			this.toolStripDateTimePickerEnd.EditValueChanged += ToolStripDateTimePickerEndValueChanged;

			this.repositoryItemDateEdit2.AutoHeight = false;
			this.repositoryItemDateEdit2.Buttons.AddRange(new[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";

			this.statusLabel.Alignment = BarItemLinkAlignment.Right;
			this.statusLabel.Caption = "Status";
			this.statusLabel.Id = 21;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.TextAlignment = StringAlignment.Near;

			this.bar3.BarName = "Statusleiste";
			this.bar3.CanDockStyle = BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = BarDockStyle.Bottom;
			this.bar3.LinksPersistInfo.AddRange(new[] {
				new LinkPersistInfo(this.connectedTimeAvrLabel),
				new LinkPersistInfo(this.connectedTimeAvrLabelCount),
				new LinkPersistInfo(this.wrapUpTimeAvrLabel),
				new LinkPersistInfo(this.wrapUpTimeAvrLabelCount),
				new LinkPersistInfo(this.callsLabel),
				new LinkPersistInfo(this.callsLabelCount),
				new LinkPersistInfo(this.appointmentLabel, true),
				new LinkPersistInfo(this.appointmentLabelCount),
				new LinkPersistInfo(this.finishedLabel),
				new LinkPersistInfo(this.finishedLabelCount),
				new LinkPersistInfo(this.nettoCallsLabel),
				new LinkPersistInfo(this.nettoCallsLabelCount)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			this.bar3.Text = "Statusleiste";

			this.connectedTimeAvrLabel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.connectedTimeAvrLabel.Caption = "Ø - Gesprächsdauer";
			this.connectedTimeAvrLabel.Id = 0;
			this.connectedTimeAvrLabel.Name = "connectedTimeAvrLabel";
			this.connectedTimeAvrLabel.TextAlignment = StringAlignment.Near;

			this.connectedTimeAvrLabelCount.Caption = "0";
			this.connectedTimeAvrLabelCount.Id = 1;
			this.connectedTimeAvrLabelCount.Name = "connectedTimeAvrLabelCount";
			this.connectedTimeAvrLabelCount.TextAlignment = StringAlignment.Near;

			this.wrapUpTimeAvrLabel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.wrapUpTimeAvrLabel.Caption = "Ø - Nachbearbeitungsdauer";
			this.wrapUpTimeAvrLabel.Id = 6;
			this.wrapUpTimeAvrLabel.Name = "wrapUpTimeAvrLabel";
			this.wrapUpTimeAvrLabel.TextAlignment = StringAlignment.Near;

			this.wrapUpTimeAvrLabelCount.Caption = "0";
			this.wrapUpTimeAvrLabelCount.Id = 7;
			this.wrapUpTimeAvrLabelCount.Name = "wrapUpTimeAvrLabelCount";
			this.wrapUpTimeAvrLabelCount.TextAlignment = StringAlignment.Near;

			this.callsLabel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.callsLabel.Caption = "Anrufe";
			this.callsLabel.Id = 2;
			this.callsLabel.Name = "callsLabel";
			this.callsLabel.TextAlignment = StringAlignment.Near;

			this.callsLabelCount.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.callsLabelCount.Caption = "0";
			this.callsLabelCount.Id = 3;
			this.callsLabelCount.Name = "callsLabelCount";
			this.callsLabelCount.TextAlignment = StringAlignment.Near;

			this.appointmentLabel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.appointmentLabel.Caption = "Wiedervorlage/Termin";
			this.appointmentLabel.Id = 4;
			this.appointmentLabel.Name = "appointmentLabel";
			this.appointmentLabel.TextAlignment = StringAlignment.Near;

			this.appointmentLabelCount.Caption = "0";
			this.appointmentLabelCount.Id = 5;
			this.appointmentLabelCount.Name = "appointmentLabelCount";
			this.appointmentLabelCount.TextAlignment = StringAlignment.Near;

			this.finishedLabel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.finishedLabel.Caption = "Abgeschlossen";
			this.finishedLabel.Id = 8;
			this.finishedLabel.Name = "finishedLabel";
			this.finishedLabel.TextAlignment = StringAlignment.Near;

			this.finishedLabelCount.Caption = "0";
			this.finishedLabelCount.Id = 9;
			this.finishedLabelCount.Name = "finishedLabelCount";
			this.finishedLabelCount.TextAlignment = StringAlignment.Near;

			this.nettoCallsLabel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.nettoCallsLabel.Caption = "Entscheiderkontakte";
			this.nettoCallsLabel.Id = 10;
			this.nettoCallsLabel.Name = "nettoCallsLabel";
			this.nettoCallsLabel.TextAlignment = StringAlignment.Near;

			this.nettoCallsLabelCount.Caption = "0";
			this.nettoCallsLabelCount.Id = 11;
			this.nettoCallsLabelCount.Name = "nettoCallsLabelCount";
			this.nettoCallsLabelCount.TextAlignment = StringAlignment.Near;

			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new Point(0, 0);
			this.barDockControlTop.Size = new Size(663, 46);

			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new Point(0, 330);
			this.barDockControlBottom.Size = new Size(663, 25);

			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new Point(0, 46);
			this.barDockControlLeft.Size = new Size(0, 284);

			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new Point(663, 46);
			this.barDockControlRight.Size = new Size(0, 284);

			this.gridControl.Cursor = Cursors.Default;
			this.gridControl.Dock = DockStyle.Fill;
			this.gridControl.Location = new Point(0, 46);
			this.gridControl.MainView = this.gridView;
			this.gridControl.MenuManager = this.barManager1;
			this.gridControl.Name = "gridControl";
			this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemProgressBar1});
			this.gridControl.Size = new Size(663, 284);
			this.gridControl.TabIndex = 8;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView});

			this.gridView.Appearance.ColumnFilterButton.BackColor = Color.FromArgb(255, 255, 120);
			this.gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			this.gridView.Appearance.EvenRow.BackColor = Color.FromArgb(255, 255, 210);
			this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridView.Appearance.FocusedRow.BackColor = Color.FromArgb(255, 255, 130);
			this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridView.Appearance.GroupRow.BackColor = Color.FromArgb(238, 245, 250);
			this.gridView.Appearance.GroupRow.Options.UseBackColor = true;
			this.gridView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(255, 255, 130);
			this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridView.Appearance.OddRow.BackColor = Color.White;
			this.gridView.Appearance.OddRow.Options.UseBackColor = true;
			this.gridView.Appearance.SelectedRow.BackColor = Color.FromArgb(255, 255, 130);
			this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridView.Columns.AddRange(new[] {
				this.gridColumnCampaignName,
				this.gridColumnDisplayResultComment,
				this.gridColumnCallsCount,
				this.gridColumnPercentValueResult,
				this.gridColumnConnectedTimeAvr,
				this.gridColumnWrapUpTimeAvr});
			this.gridView.GridControl = this.gridControl;
			this.gridView.GroupCount = 1;
			this.gridView.Name = "gridView";
			this.gridView.SortInfo.AddRange(new[] {
				new GridColumnSortInfo(this.gridColumnCampaignName, DevExpress.Data.ColumnSortOrder.Ascending)});

			this.gridColumnCampaignName.Caption = "CampaignName";
			this.gridColumnCampaignName.FieldName = "CampaignName";
			this.gridColumnCampaignName.Name = "gridColumnCampaignName";
			this.gridColumnCampaignName.Visible = true;
			this.gridColumnCampaignName.VisibleIndex = 0;

			this.gridColumnDisplayResultComment.Caption = "DisplayResultComment";
			this.gridColumnDisplayResultComment.FieldName = "DisplayResultComment";
			this.gridColumnDisplayResultComment.Name = "gridColumnDisplayResultComment";
			this.gridColumnDisplayResultComment.Visible = true;
			this.gridColumnDisplayResultComment.VisibleIndex = 0;

			this.gridColumnCallsCount.Caption = "CallsCount";
			this.gridColumnCallsCount.FieldName = "CallsCount";
			this.gridColumnCallsCount.Name = "gridColumnCallsCount";
			this.gridColumnCallsCount.Visible = true;
			this.gridColumnCallsCount.VisibleIndex = 1;

			this.gridColumnPercentValueResult.Caption = "PercentValueResult";
			this.gridColumnPercentValueResult.ColumnEdit = this.repositoryItemProgressBar1;
			this.gridColumnPercentValueResult.FieldName = "PercentValueResult";
			this.gridColumnPercentValueResult.Name = "gridColumnPercentValueResult";
			this.gridColumnPercentValueResult.Visible = true;
			this.gridColumnPercentValueResult.VisibleIndex = 2;

			this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
			this.repositoryItemProgressBar1.ShowTitle = true;

			this.gridColumnConnectedTimeAvr.Caption = "ConnectedTimeAvr";
			this.gridColumnConnectedTimeAvr.DisplayFormat.FormatString = "0.00";
			this.gridColumnConnectedTimeAvr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.gridColumnConnectedTimeAvr.FieldName = "ConnectedTimeAvr";
			this.gridColumnConnectedTimeAvr.Name = "gridColumnConnectedTimeAvr";
			this.gridColumnConnectedTimeAvr.Visible = true;
			this.gridColumnConnectedTimeAvr.VisibleIndex = 3;

			this.gridColumnWrapUpTimeAvr.Caption = "WrapUpTimeAvr";
			this.gridColumnWrapUpTimeAvr.DisplayFormat.FormatString = "0.00";
			this.gridColumnWrapUpTimeAvr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.gridColumnWrapUpTimeAvr.FieldName = "WrapUpTimeAvr";
			this.gridColumnWrapUpTimeAvr.Name = "gridColumnWrapUpTimeAvr";
			this.gridColumnWrapUpTimeAvr.Visible = true;
			this.gridColumnWrapUpTimeAvr.VisibleIndex = 4;

			this.defaultLookAndFeel1.LookAndFeel.SkinName = "AgentClient-Skin";

			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new SizeF(6F, 14F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(663, 355);
			this.Controls.Add(this.gridControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Font = new Font("Arial", 8.25F);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "FormDialerStatistic";
			this.Text = "Statistik";
			((ISupportInitialize)(this.agentResultStatisticItemBindingSource)).EndInit();
			((ISupportInitialize)(this.barManager1)).EndInit();
			((ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
			((ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
			((ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
			((ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
			((ISupportInitialize)(this.gridControl)).EndInit();
			((ISupportInitialize)(this.gridView)).EndInit();
			((ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
