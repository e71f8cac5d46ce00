/*
 * Shows an agent's appointments and follow-ups in two tabbed grids, filled from an
 * AppointmentController and queried for a date range picked in the top toolbar. The range items,
 * date pickers, refresh button, personal/global toggle and tab changes all lead to
 * HandleValueChanged. It works out the range, widens it to whole days and asks the controller to
 * query only the visible tab. The controller's AgentsAppointmentsChanged event then rebinds both
 * grids and updates the status-bar counters. The shared appointmentType field picks personal or
 * global lists for both querying and binding. A click on a row's button column hands the entry to
 * the NewCallController, whose state also disables buttons of entries in use and decides whether
 * campaign columns exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.Core;
using AgentClient.Core.Annotations;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.Appointment;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraBars;

namespace AgentClient.App.Forms {

	// ReSharper disable once ClassNeverInstantiated.Global
	public class FormAgentsAppointments : DockingDockContent {
		/// <summary>
		/// Hold the last range computed by HandleValueChanged, before it is widened to whole days;
		/// they are only written and read there.
		/// </summary>
		private DateTime start, stop;
		/// <summary>
		/// Assigned only through the AppointmentController property so its event handlers move with
		/// it; most methods use it without a null check.
		/// </summary>
		private AppointmentController appointmentController;
		/// <summary>
		/// Assigned only through the NewCallController property; the cell formatting and click
		/// handlers use it without a null check.
		/// </summary>
		private NewCallController newCallController;
		/// <summary>
		/// Personal or Global; set by SetAppointmentType and read by every place that binds or
		/// rebinds the grids.
		/// </summary>
		private AppointmentType appointmentType;
		/// <summary>
		/// The range item selected last. It starts as null, so an uncheck event that arrives before
		/// any selection is ignored by SelectedTimeSpanCheckedChanged.
		/// </summary>
		private BarCheckItem checkedItem;
		/// <summary>
		/// Controls whether Hide and the column chooser appear in the column header menu; starts
		/// true.
		/// </summary>
		private bool columnSelectionPermitted;
		/// <summary>
		/// Supplies disabled variants of repository items for entries whose record is in use in a
		/// call.
		/// </summary>
		private readonly Controls.DisabledRepositoryItems disabledRepositoryItems = new Controls.DisabledRepositoryItems();

		/// <summary>
		/// Builds the controls and applies resource captions and the shared grid options, but
		/// attaches no data or controllers. An exception is logged and leaves the form partly set
		/// up.
		/// </summary>
		public FormAgentsAppointments() {
			try {
				// Logs the declaring type and method name at debug level on entry.
				Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
				InitializeComponent();



				// These resource captions replace the literal ones set in InitializeComponent, so
				// they must come after it.
				Text = Core.Resources.Captions.Termin_Wiedervorlagenübersicht;
				tabPageAppointment.Text = Core.Resources.Captions.Termin;
				tabPageFollowUp.Text = Core.Resources.Captions.Wiedervorlage;

				refreshToolStripButton.Caption = Core.Resources.Captions.Aktualisieren;
				barStaticItemGlobal.Caption = Core.Resources.Captions.Global;
				barStaticItemPersonal.Caption = Core.Resources.Captions.Persönlich;
				toolStripDateRadioButtonToday.Caption = Core.Resources.Captions.Heute;
				toolStripDateRadioButtonCurrentWeek.Caption = Core.Resources.Captions.Aktuelle_Woche;
				toolStripDateRadioButtonCurrentMonth.Caption = Core.Resources.Captions.Aktueller_Monat;
				toolStripRadioButtonAll.Caption = Core.Resources.Captions.Alle;
				toolStripDateRadioButtonTimeSpan.Caption = Core.Resources.Captions.Zeitraum;
				toolStripLabelUntil.Caption = Core.Resources.Captions.bis;
				// Buttons[0] is the single button each of these repository items defines in
				// InitializeComponent.
				repositoryItemButtonEdit.Buttons[0].Caption = Core.Resources.Captions.Bearbeiten;
				repositoryItemButtonEditShow.Buttons[0].Caption = Core.Resources.Captions.Anzeigen;
				repositoryItemButtonEditShowError.Buttons[0].Caption = Core.Resources.Captions.Anzeigen;

				// Each caption is assigned to the matching column in both grids, so the two tabs
				// show the same headers.
				gridColumnNextCall.Caption = gridColumnNextCall2.Caption = Core.Resources.Captions.Anwahl;
				gridColumnOriginalAppointment.Caption = gridColumnOriginalAppointment2.Caption = Core.Resources.Captions.Ursp_Termin;
				gridColumnContactPerson.Caption = gridColumnContactPerson2.Caption = Core.Resources.Captions.Ansprechpartner;
				gridColumnResultComment.Caption = gridColumnResultComment2.Caption = Core.Resources.Captions.Kommentar;
				gridColumnCustomerNr.Caption = gridColumnCustomerNr2.Caption = Core.Resources.Captions.Kunden_Nr;
				gridColumnCampaignName.Caption = gridColumnCampaignName2.Caption = Core.Resources.Captions.Kampagne;
				gridColumnEdit.Caption = gridColumnButton2.Caption = Core.Resources.Captions.Leerzeichen;

				labelPersonalDate.Caption = Core.Resources.Captions.Persönliche_Termine;
				labelGlobalDate.Caption = Core.Resources.Captions.Globale_Termine;
				labelPersonalWv.Caption = Core.Resources.Captions.Persönliche_Wiedervorlagen;
				labelGlobalWv.Caption = Core.Resources.Captions.Globale_Wiedervorlagen;

				// Only the row is highlighted, not the focused cell; multi-select lets several
				// rows be selected at once.
				gridViewAppointments.OptionsSelection.EnableAppearanceFocusedCell = false;
				gridViewAppointments.OptionsSelection.EnableAppearanceFocusedRow = true;
				gridViewAppointments.OptionsSelection.MultiSelect = true;
				gridViewAppointments.FocusRectStyle = DrawFocusRectStyle.CellFocus;

				// Cells cannot be edited in place, so button presses in the button columns are
				// handled through RowCellClick.
				gridViewAppointments.OptionsBehavior.Editable = false;	
				gridViewAppointments.OptionsView.RowAutoHeight = true;
				gridViewAppointments.OptionsView.ShowIndicator = false;
				gridViewAppointments.OptionsView.ShowGroupPanel = false;
				gridViewAppointments.OptionsView.EnableAppearanceEvenRow = true;
				gridViewAppointments.OptionsView.EnableAppearanceOddRow = true;
				gridViewAppointments.OptionsMenu.EnableGroupPanelMenu = false;
				gridViewAppointments.OptionsMenu.EnableFooterMenu = true;
				gridViewAppointments.OptionsDetail.EnableMasterViewMode = false;
				gridViewAppointments.OptionsFilter.AllowFilterEditor = false;
				// Both grids use the same header menu filter.
				gridViewAppointments.PopupMenuShowing += HandlePopupMenuShowing;

				// The follow-ups grid gets exactly the same options as the appointments grid.
				gridViewFollowUps.OptionsSelection.EnableAppearanceFocusedCell = false;
				gridViewFollowUps.OptionsSelection.EnableAppearanceFocusedRow = true;
				gridViewFollowUps.OptionsSelection.MultiSelect = true;
				gridViewFollowUps.FocusRectStyle = DrawFocusRectStyle.CellFocus;

				gridViewFollowUps.OptionsBehavior.Editable = false;
				gridViewFollowUps.OptionsView.RowAutoHeight = true;
				gridViewFollowUps.OptionsView.ShowIndicator = false;
				gridViewFollowUps.OptionsView.ShowGroupPanel = false;
				gridViewFollowUps.OptionsView.EnableAppearanceEvenRow = true;
				gridViewFollowUps.OptionsView.EnableAppearanceOddRow = true;
				gridViewFollowUps.OptionsMenu.EnableGroupPanelMenu = false;
				gridViewFollowUps.OptionsMenu.EnableFooterMenu = true;
				gridViewFollowUps.OptionsDetail.EnableMasterViewMode = false;
				gridViewFollowUps.OptionsFilter.AllowFilterEditor = false;
				gridViewFollowUps.PopupMenuShowing += HandlePopupMenuShowing;

				columnSelectionPermitted = true;
			} catch (Exception exception) {
				// Errors are logged and the constructor returns normally.
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// NewCallController is set before AppointmentController. The AppointmentController setter
		/// calls SetFeature, which reads newCallController, and the cell formatting handlers also
		/// use it.
		/// </summary>
		public FormAgentsAppointments(AppointmentController appointmentController, NewCallController newCallController)
			: this() {
			try {
				Logger.Debug(Logger.GetMyFullName());
				NewCallController = newCallController;
				AppointmentController = appointmentController;
				// Click and cell-edit handlers are attached only here, because they rely on
				// newCallController.
				gridViewAppointments.RowCellClick += HandleAppointmentsHoverDataGridViewCellClick;
				gridViewAppointments.CustomRowCellEdit += HandleDataGridViewCellFormatting;

				gridViewFollowUps.RowCellClick += HandleBacktemplateHoverDataGridViewCellClick;
				gridViewFollowUps.CustomRowCellEdit += HandleDataGridViewBacktemplateCellFormatting;

				// No range item is checked yet, so the query that SetAppointmentType runs falls to
				// the today branch of HandleValueChanged.
				SetAppointmentType(AppointmentType.Personal);
				// The default custom range is the last month up to now. Today is checked, so the
				// first query covers only today.
				SetToolStripValues(true, DateTime.Today.Date.AddMonths(-1), DateTime.Now);

				// Without follow-ups the second tab and its counters are removed. SetFeature adds
				// them back if the controller later reports them.
				if (!appointmentController.HasAppointment) {
					xtraTabControl.TabPages.Remove(tabPageFollowUp);
					labelPersonalWv.Visibility = labelPersonalWvCount.Visibility = labelGlobalWv.Visibility = labelGlobalWvCount.Visibility = BarItemVisibility.Never;
				}
				// This binds the toolbar's enabled state to whether the controller can currently
				// query, so the bar is disabled while a query cannot run.
				DataBindings.Add("AbleToRefreshAgentsAppointments", appointmentController, "AbleToInquiryAgentsAppointments");
				// This runs the first query and sets the counter labels for the start tab, since
				// SelectedPageChanged does not fire for the initial page.
				XtraTabControlSelectedPageChanged(this, new TabPageChangedEventArgs(xtraTabControl.SelectedTabPage, xtraTabControl.SelectedTabPage));
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Filters the column header menu of both grids. Other menu kinds are left unchanged,
		/// including the footer menu that the constructor enables.
		/// </summary>
		private void HandlePopupMenuShowing(object sender, PopupMenuShowingEventArgs e) {
			try {
				// Menus other than the column menu keep all their items.
				var menu = e.Menu as GridViewColumnMenu;
				if (menu == null)
					return;

				foreach (object item in menu.Items) {
					var itm = item as DevExpress.Utils.Menu.DXMenuItem;
					if (itm == null)
						continue;

					// Only sort and best-fit entries stay visible in the column header menu. Hide
					// and column chooser follow ColumnSelectionPermitted, and everything else is
					// hidden.
					switch ((GridStringId)itm.Tag) {
						case GridStringId.MenuColumnBestFit:
						case GridStringId.MenuColumnBestFitAllColumns:
						case GridStringId.MenuColumnClearSorting:
						case GridStringId.MenuColumnSortDescending:
						case GridStringId.MenuColumnSortAscending:
							itm.Visible = true;
							break;
						case GridStringId.MenuColumnHide:
						case GridStringId.MenuColumnColumnCustomization:
							itm.Visible = columnSelectionPermitted;
							break;
						default:
							itm.Visible = false;
							break;
					}
				}

			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Forwards to the base class. The sealed override means the Text assignment in the
		/// constructor cannot reach a subclass's override.
		/// </summary>
		public sealed override string Text {
			get {
				return base.Text;
			}
			set {
				base.Text = value;
			}
		}

		/// <summary>
		/// Serialises both grids' layouts into one string and restores both from such a string.
		/// Errors are logged in both directions; the getter then returns an empty string.
		/// </summary>
		public override string DataGridViewUserSettings {
			get {
				try {
					// Each layout is saved to a memory stream, read back in full and decoded with
					// GlobalConstantValues.Encoding. The setter must encode with the same
					// Encoding.
					var memoryStream = new MemoryStream();
					gridViewAppointments.SaveLayoutToStream(memoryStream);
					memoryStream.Position = 0;
					var array = new byte[memoryStream.Length];
					memoryStream.Read(array, 0, (int)memoryStream.Length);
					var s = GlobalConstantValues.Encoding.GetString(array);
					// Text before the first "<" is cut off so that only the layout markup is kept.
					// If there is no "<", the whole string is kept.
					var position = s.IndexOf("<", StringComparison.Ordinal);
					var settingAppointments = position >= 0 ? s.Substring(position) : s;

					var memoryStreamBacktemplate = new MemoryStream();
					gridViewFollowUps.SaveLayoutToStream(memoryStreamBacktemplate);
					memoryStreamBacktemplate.Position = 0;
					var arrayBacktemplate = new byte[memoryStreamBacktemplate.Length];
					memoryStreamBacktemplate.Read(arrayBacktemplate, 0, (int)memoryStreamBacktemplate.Length);
					var s1 = GlobalConstantValues.Encoding.GetString(arrayBacktemplate);
					position = s1.IndexOf("<", StringComparison.Ordinal);
					var settingFollowUps = position >= 0 ? s1.Substring(position) : s1;

					// The setter splits on this exact marker and skips its 10 characters, so the
					// marker text must stay in step with the setter.
					return $"{settingAppointments}[Splitter]{settingFollowUps}";
				} catch (Exception exception) {
					Logger.ErrorException(exception, null);
					return string.Empty;
				}
			}
			// An empty value has no marker, so it restores nothing. If restoring the follow-ups
			// layout fails, the appointments layout stays applied, because it is restored first.
			set {
				try {
					// The stored value is the appointments layout, the literal "[Splitter]", then
					// the follow-ups layout; anything before the first "<" is dropped, as the
					// getter does.
					var position = value.IndexOf("<", StringComparison.Ordinal);
					var s = position >= 0 ? value.Substring(position) : value;
					var posi = s.IndexOf("[Splitter]", StringComparison.Ordinal);

					var memoryStream = new MemoryStream(GlobalConstantValues.Encoding.GetBytes(s.Substring(0, posi)));
					gridViewAppointments.RestoreLayoutFromStream(memoryStream);

					// 10 is the length of "[Splitter]", so the follow-ups layout starts right
					// after the marker. If the marker is missing, posi is -1 and Substring throws;
					// the catch logs it and neither layout is restored.
					var memoryStreamBacktemplate = new MemoryStream(GlobalConstantValues.Encoding.GetBytes(s.Substring(posi + 10)));
					gridViewFollowUps.RestoreLayoutFromStream(memoryStreamBacktemplate);
				} catch (Exception exception) {
					Logger.ErrorException(exception, null);
				}
			}
		}

		/// <summary>
		/// Sets the Today item and the picker values. The picker handlers return early unless the
		/// custom range is checked, so the picker values alone start no query.
		/// </summary>
		private void SetToolStripValues(bool todayChecked, DateTime startDate, DateTime endDate) {
			try {
				toolStripDateRadioButtonToday.Checked = todayChecked;
				toolStripDateTimePickerStart.EditValue=startDate;
				toolStripDateTimePickerEnd.EditValue=endDate;
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// After a wrap-up, the visible tab is queried again with the current range.
		/// </summary>
		private void HandleWrapUpReceived(object sender, EventArgs e) {
			if (InvokeRequired) {
				// WrapUpReceived can arrive from a non-UI thread; it is marshalled before the list
				// is queried again.
				Invoke(new StandardAction<EventArgs>(HandleWrapUpReceived), sender, e);
			} else
				HandleValueChanged();
		}

		/// <summary>
		/// Rebinding the lists makes the grids reload their rows, so the button cells can pick up
		/// the NewCallController's current in-use state.
		/// </summary>
		private void HandleNewCallControllerChanged(object sender, EventArgs args) {
			try {
				SetDataSourceForDataGridView();
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}


		/// <summary>
		/// Chooses the button editor per row in the follow-ups grid. Other columns, and rows that
		/// are not an Appointment, keep the column's own editor. Unlike the appointments grid,
		/// there is no in-use check here.
		/// </summary>
		private void HandleDataGridViewBacktemplateCellFormatting(object sender, CustomRowCellEditEventArgs args) {
			try {
				if (args.Column != gridColumnButton2)
					return;

				var appointment = gridViewFollowUps.GetRow(args.RowHandle) as Appointment;
				if (appointment == null)
					return;

				// Any state other than Editable or Uneditable falls to the default branch and
				// shows the edit button.
				switch (appointment.EditState) {
					case EntryEditState.Editable:
						args.RepositoryItem = repositoryItemButtonEdit;
						break;
					case EntryEditState.Uneditable:
						// Entries the agent cannot edit get a view button. If the entry is not
						// active for this agent, the view button carries the tooltip that explains
						// the group restriction.
						args.RepositoryItem = appointment.NotActiveForAgent ? repositoryItemButtonEditShowError : repositoryItemButtonEditShow;
						break;
					default:
						args.RepositoryItem = repositoryItemButtonEdit;
						break;
				}
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}


		/// <summary>
		/// Chooses the button editor per row in the appointments grid, replacing the column's
		/// designer default, repositoryItemButtonEditShowError. Then it disables the chosen item if
		/// the record is in use.
		/// </summary>
		private void HandleDataGridViewCellFormatting(object sender, CustomRowCellEditEventArgs args) {
			try {
				if (args.Column != gridColumnEdit)
					return;

				var appointment = gridViewAppointments.GetRow(args.RowHandle) as Appointment; 
				if (appointment == null)
					return;

				switch (appointment.EditState) {
					case EntryEditState.Editable:
						args.RepositoryItem = repositoryItemButtonEdit;
						break;
					case EntryEditState.Uneditable:
						args.RepositoryItem = appointment.NotActiveForAgent ? repositoryItemButtonEditShowError : repositoryItemButtonEditShow;
						break;
					default:
						args.RepositoryItem = repositoryItemButtonEdit;
						break;
				}

				// The edit button is disabled while the entry's record is in use in a call, so it
				// cannot be opened twice. This is only applied to the appointments grid.
				if (newCallController.CurrentlyInUse(appointment.ToGoId))
					args.RepositoryItem = disabledRepositoryItems.Get(args.RepositoryItem, appointmentsHoverDataGridView);
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}


		/// <summary>
		/// The field is stored first, because the query and the rebinding after it both read
		/// appointmentType.
		/// </summary>
		private void SetAppointmentType(AppointmentType appointmentType) {
			try {
				this.appointmentType = appointmentType;
				// The toggle switch being on means personal entries. Setting it in code may raise
				// its EditValueChanged, which calls back into this method.
				barEditItem1.EditValue = appointmentType == AppointmentType.Personal ? true : false;
				HandleValueChanged();
				SetDataSourceForDataGridView();
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Opens a follow-up when its button cell is clicked; clicks in other columns are ignored.
		/// </summary>
		private void HandleBacktemplateHoverDataGridViewCellClick(object sender, RowCellClickEventArgs args) {
			try {
				if (args.Column != gridColumnButton2)
					return;

				var appointment = gridViewFollowUps.GetRow(args.RowHandle) as Appointment;

				// Only Editable opens the entry for editing; every other state opens it read-only.
				// The cell's button look, by contrast, treats unknown states as editable.
				var editRepositoryItem = appointment.EditState == EntryEditState.Editable;
	
				// The trace names the plain view item for every non-editable entry, even when the
				// row shows the error variant.
				Logger.TraceUserPressed(this, editRepositoryItem ? repositoryItemButtonEdit : repositoryItemButtonEditShow);
				// The request carries the record id, the campaign id, the edit flag and
				// Service.Appointment.
				newCallController.RequireNewCallEdit(new NewCallEditRequestData(appointment.ToGoId, appointment.CampaignId,editRepositoryItem, Service.Appointment));
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Same flow as the follow-ups click handler, but for the appointments grid's button
		/// column.
		/// </summary>
		private void HandleAppointmentsHoverDataGridViewCellClick(object sender, RowCellClickEventArgs args) {
			try {
				if (args.Column != gridColumnEdit)
					return;

				var appointment = gridViewAppointments.GetRow(args.RowHandle) as Appointment;

				var editRepositoryItem = appointment.EditState == EntryEditState.Editable;

				Logger.TraceUserPressed(this, editRepositoryItem ? repositoryItemButtonEdit : repositoryItemButtonEditShow);
				// The appointments grid sends Service.Appointment as well, so both tabs make
				// identical requests.
				newCallController.RequireNewCallEdit(new NewCallEditRequestData(appointment.ToGoId, appointment.CampaignId, editRepositoryItem, Service.Appointment));
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Write-only. A null value only detaches the handlers from the previous controller.
		/// </summary>
		private AppointmentController AppointmentController {
			set {
				// Handlers are removed from the previous controller so it does not keep updating
				// this form.
				if (appointmentController != null) {
					appointmentController.AgentsAppointmentsChanged -= HandleAppointmentControllerAgentsAppointmentsChanged;
					appointmentController.FeaturesChanged -= HandleFeaturesChanged;
				}
				appointmentController = value;
				if (appointmentController == null)
					return;
				// Controller events are raised on this form's thread through SynchronizingObject.
				// The handlers still check InvokeRequired as a fallback.
				appointmentController.SynchronizingObject = this;
				// The grids are bound and the features are applied from the controller's current
				// state before the handlers are attached.
				SetDataSourceForDataGridView();
				SetFeature();
				appointmentController.AgentsAppointmentsChanged += HandleAppointmentControllerAgentsAppointmentsChanged;
				appointmentController.FeaturesChanged += HandleFeaturesChanged;
			}
		}

		/// <summary>
		/// Brings the follow-up tab and the campaign columns in line with both controllers' flags.
		/// It runs from both setters, from FeaturesChanged and on every data change. Repeated calls
		/// are harmless because it checks the tab count and column membership first.
		/// </summary>
		private void SetFeature() {
			try {
				// The body runs only on the UI thread; other threads marshal the call and return.
				if (InvokeRequired) {
					Invoke(new System.Action(SetFeature));
					return;
				}

				// Tab count 1 means the follow-up tab is currently removed; it is added or removed
				// to match HasAppointment.
				if (appointmentController != null && (appointmentController.HasAppointment && xtraTabControl.TabPages.Count == 1)) {
					xtraTabControl.TabPages.Add(tabPageFollowUp);
					labelPersonalWv.Visibility = labelPersonalWvCount.Visibility =labelGlobalWv.Visibility=labelGlobalWvCount.Visibility = BarItemVisibility.Always;
				} else if (appointmentController != null && xtraTabControl.TabPages.Count > 1 && !appointmentController.HasAppointment) {
					xtraTabControl.TabPages.Remove(tabPageFollowUp);
					labelPersonalWv.Visibility = labelPersonalWvCount.Visibility = labelGlobalWv.Visibility = labelGlobalWvCount.Visibility = BarItemVisibility.Never;
				} 

				if (newCallController != null && !newCallController.CampaignNamesVisible) {
					// Campaign columns are taken out of the grids entirely, not just hidden, and
					// they are added back only if missing so they never appear twice.
					gridViewAppointments.Columns.Remove(gridColumnCampaignName);
					gridViewFollowUps.Columns.Remove(gridColumnCampaignName2);
				} else {
					if (!gridViewAppointments.Columns.Contains(gridColumnCampaignName))
						gridViewAppointments.Columns.Add(gridColumnCampaignName);
					if (!gridViewFollowUps.Columns.Contains(gridColumnCampaignName2))
						gridViewFollowUps.Columns.Add(gridColumnCampaignName2);
				}
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Binds both grids to the personal or the global lists of the controller according to
		/// appointmentType. Non-UI callers are marshalled, and errors are logged.
		/// </summary>
		private void SetDataSourceForDataGridView() {
			if (InvokeRequired) {
				Invoke(new System.Action(SetDataSourceForDataGridView));
			} else {
				try {
					appointmentsHoverDataGridView.DataSource = appointmentType == AppointmentType.Personal ? appointmentController.PersonalAppointments : appointmentController.GlobalAppointments;

					backtemplateHoverDataGridView.DataSource = appointmentType == AppointmentType.Personal ? appointmentController.PersonalBacktemplate : appointmentController.GlobalBacktemplate;
				} catch (Exception exception) {
					Logger.ErrorException(exception, null);
				}
			}
		}
		/// <summary>
		/// SetFeature marshals itself, so this can be called from any thread.
		/// </summary>
		private void HandleFeaturesChanged(object sender, EventArgs args) {
			SetFeature();

		}

		/// <summary>
		/// Runs when the controller's lists change. The two flags in the event args are not read.
		/// </summary>
		private void HandleAppointmentControllerAgentsAppointmentsChanged(object sender, BoolBoolEventArgs args) {
			try {
				if (InvokeRequired)
					Invoke(new StandardAction<BoolBoolEventArgs>(HandleAppointmentControllerAgentsAppointmentsChanged), sender, args);
				else {

					// Both grids are rebound, even though only the visible tab was queried.
					appointmentsHoverDataGridView.DataSource = appointmentType == AppointmentType.Personal ? appointmentController.PersonalAppointments : appointmentController.GlobalAppointments;
					backtemplateHoverDataGridView.DataSource = appointmentType == AppointmentType.Personal ? appointmentController.PersonalBacktemplate : appointmentController.GlobalBacktemplate;
					// The status label shows the local time of the last update.
					statusLabel.Caption = DateTime.Now.ToLongTimeString();
					// Column visibility is reset on every data change, in addition to the
					// add/remove done in SetFeature.
					gridColumnCampaignName.Visible =gridColumnCampaignName2.Visible= newCallController.CampaignNamesVisible;

					// All four counters are updated whichever type the toggle selects. Invariant
					// formatting of an int gives plain digits with no group separators.
					labelPersonalDateCount.Caption = appointmentController.NumberOfPersonalAppointments.ToString(CultureInfo.InvariantCulture);
					labelGlobalDateCount.Caption = appointmentController.NumberOfGlobalAppointments.ToString(CultureInfo.InvariantCulture);
					labelPersonalWvCount.Caption = appointmentController.NumberOfPersonalBacktemplate.ToString(CultureInfo.InvariantCulture);
					labelGlobalWvCount.Caption = appointmentController.NumberOfGlobalBacktemplate.ToString(CultureInfo.InvariantCulture);

					SetFeature();

				}
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Write-only. It moves the Changed and WrapUpReceived handlers from the old controller to
		/// the new one.
		/// </summary>
		private NewCallController NewCallController {
			set {
				if (newCallController != null) {
					newCallController.Changed -= HandleNewCallControllerChanged;
					newCallController.WrapUpReceived -= HandleWrapUpReceived;
				}
				newCallController = value;
				if (newCallController == null)
					return;
				gridColumnCampaignName.Visible = gridColumnCampaignName2.Visible = newCallController.CampaignNamesVisible;
				newCallController.Changed += HandleNewCallControllerChanged;
				newCallController.WrapUpReceived += HandleWrapUpReceived;
				// When this runs in the constructor, appointmentController is still null, so only
				// the campaign column part of SetFeature takes effect.
				SetFeature();
			}
		}

		/// <summary>
		/// Reached only through the data binding that the constructor adds by name, so renaming it
		/// requires changing that binding string.
		/// </summary>
		[UsedImplicitly]
		public bool AbleToRefreshAgentsAppointments {
			get {
				// This reads and writes the enabled state of the whole top toolbar, including
				// refresh and all range buttons. It is the target of the data binding.
				return bar2.GetBarControl().Enabled;
			}
			set {
				bar2.GetBarControl().Enabled = value;
			}
		}

		/// <summary>
		/// Public switch that limits column customisation; it changes both the header menu and
		/// quick-hide.
		/// </summary>
		public bool ColumnSelectionPermitted {
			get {
				return columnSelectionPermitted;
			}
			set {
				columnSelectionPermitted = value;
				// The constructor sets the field directly, so the grids' quick-hide option only
				// follows this property once it is assigned through the setter.
				gridViewAppointments.OptionsCustomization.AllowQuickHideColumns=value;
				gridViewFollowUps.OptionsCustomization.AllowQuickHideColumns = value;
			}
		}

		/// <summary>
		/// Re-queries the visible tab with the current range.
		/// </summary>
		private void RefreshToolStripButtonItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			HandleValueChanged();
		}

		/// <summary>
		/// Makes the five range items act as a radio group and re-queries. Example: with Today
		/// checked the user checks Week. checkedItem becomes Week, and clearing Today raises an
		/// uncheck that the guard ignores, so one query runs. When the current item is unchecked,
		/// its re-check raises this handler again, so that case queries twice.
		/// </summary>
		private void SelectedTimeSpanCheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			try {
				// CheckedChanged fires for both checking and unchecking. An uncheck of any item
				// other than the current selection is ignored, so the code that clears the other
				// items does not start another query. An uncheck of the current item re-checks it,
				// so one range always stays selected.
				if (!((BarCheckItem)e.Item).Checked && checkedItem != e.Item)
					return;

				checkedItem = (BarCheckItem)e.Item;
				Logger.TraceUserPressed(this, checkedItem);

				if (e.Item == toolStripDateRadioButtonTimeSpan) {
					toolStripDateRadioButtonTimeSpan.Checked = true;
					toolStripDateRadioButtonCurrentMonth.Checked = false;
					toolStripDateRadioButtonCurrentWeek.Checked = false;
					toolStripRadioButtonAll.Checked = false;
					toolStripDateRadioButtonToday.Checked = false;
				} else if (e.Item == toolStripRadioButtonAll) {
					toolStripRadioButtonAll.Checked = true;
					toolStripDateRadioButtonTimeSpan.Checked = false;
					toolStripDateRadioButtonCurrentMonth.Checked = false;
					toolStripDateRadioButtonCurrentWeek.Checked = false;
					toolStripDateRadioButtonToday.Checked = false;
				} else if (e.Item == toolStripDateRadioButtonCurrentMonth) {
					toolStripDateRadioButtonCurrentMonth.Checked = true;
					toolStripDateRadioButtonTimeSpan.Checked = false;
					toolStripDateRadioButtonCurrentWeek.Checked = false;
					toolStripRadioButtonAll.Checked = false;
					toolStripDateRadioButtonToday.Checked = false;
				} else if (e.Item == toolStripDateRadioButtonCurrentWeek) {
					toolStripDateRadioButtonCurrentWeek.Checked = true;
					toolStripDateRadioButtonTimeSpan.Checked = false;
					toolStripDateRadioButtonCurrentMonth.Checked = false;
					toolStripRadioButtonAll.Checked = false;
					toolStripDateRadioButtonToday.Checked = false;
				} else {
					toolStripDateRadioButtonToday.Checked = true;
					toolStripDateRadioButtonTimeSpan.Checked = false;
					toolStripRadioButtonAll.Checked = false;
					toolStripDateRadioButtonCurrentMonth.Checked = false;
					toolStripDateRadioButtonCurrentWeek.Checked = false;
				}

				// The date pickers and the "until" label show only for the custom range.
				toolStripDateTimePickerStart.Visibility=toolStripLabelUntil.Visibility = toolStripDateTimePickerEnd.Visibility = toolStripDateRadioButtonTimeSpan.Checked ? BarItemVisibility.Always : BarItemVisibility.Never;

				HandleValueChanged();
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Clamps the start date and re-queries. Example for the order check: start 20.05 with end
		/// 15.05 passes the cap and is then set to the end value, 15.05. A cleared picker makes the
		/// cast fail; that is logged and no query runs.
		/// </summary>
		private void ToolStripDateTimePickerStartValueChanged(object sender, EventArgs e) {
			try {
				// Values are only checked and queried while the custom range is selected;
				// otherwise the pickers are hidden and do not drive the query.
				if (!toolStripDateRadioButtonTimeSpan.Checked)
					return;

				// The custom range is capped at three months. Moving start earlier pulls it up to
				// end minus three months, so start 01.01 with end 15.05 becomes 15.02. The cap
				// check comes before the order check, so the order check always sees a span within
				// the limit.
				if (((DateTime)toolStripDateTimePickerEnd.EditValue).Date.AddMonths(-3) > ((DateTime)toolStripDateTimePickerStart.EditValue).Date)
					toolStripDateTimePickerStart.EditValue=((DateTime)toolStripDateTimePickerEnd.EditValue).Date.AddMonths(-3);

				if (((DateTime)toolStripDateTimePickerStart.EditValue).Date > ((DateTime)toolStripDateTimePickerEnd.EditValue).Date)
					toolStripDateTimePickerStart.EditValue=toolStripDateTimePickerEnd.EditValue;

				HandleValueChanged();
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Clamps the end date and re-queries. Example: start 01.01 with end 15.05 is capped to
		/// 01.04. An end before start is moved up to start.
		/// </summary>
		private void ToolStripDateTimePickerEndValueChanged(object sender, EventArgs e) {
			try {
				if (!toolStripDateRadioButtonTimeSpan.Checked)
					return;

				// This mirrors the start handler: end is capped at start plus three months, then
				// it is held at or after start. Setting EditValue here raises this handler again,
				// but the second pass changes nothing.
				if (((DateTime)toolStripDateTimePickerStart.EditValue).Date.AddMonths(3) < ((DateTime)toolStripDateTimePickerEnd.EditValue).Date)
					toolStripDateTimePickerEnd.EditValue=((DateTime)toolStripDateTimePickerStart.EditValue).Date.AddMonths(3);

				if (((DateTime)toolStripDateTimePickerEnd.EditValue).Date < ((DateTime)toolStripDateTimePickerStart.EditValue).Date)
					toolStripDateTimePickerEnd.EditValue=toolStripDateTimePickerStart.EditValue;

				HandleValueChanged();
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Works out the range from the checked item, in the order custom, all, month, week, today,
		/// and queries the visible tab. Example for the current month on 17 March: 1 March 00:00 to
		/// 31 March 23:59:59.
		/// </summary>
		private void HandleValueChanged() {
			try {
				if (toolStripDateRadioButtonTimeSpan.Checked) {
					start = (DateTime)toolStripDateTimePickerStart.EditValue;
					stop = (DateTime)toolStripDateTimePickerEnd.EditValue;
				} else if (toolStripRadioButtonAll.Checked) {
					// MinValue and MaxValue pass through GetMidnight and GetLatestTime without
					// going out of range, since both keep the year, month and day.
					start = DateTime.MinValue;
					stop = DateTime.MaxValue;
				} else if (toolStripDateRadioButtonCurrentMonth.Checked) {
					start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1, 0, 0, 0, 0);
					// Last second of the month. The query below widens it to 23:59:59 on the last
					// day anyway.
					stop = start.AddMonths(1).AddSeconds(-1);
				} else if (toolStripDateRadioButtonCurrentWeek.Checked) {
					var week = DateTime.Today;
					// Gives the Monday of the current week. Sunday (DayOfWeek 0) counts as 7, so
					// on a Sunday the start is six days back, not one day ahead. For Wednesday
					// 10th, 3 - 1 = 2 days back gives Monday 8th.
					start = week.AddDays(-1 * ((week.DayOfWeek < DayOfWeek.Monday ? 7 : (int)week.DayOfWeek) - 1));
					// Seven days after Monday minus one second gives Sunday 23:59:59.
					stop = start.AddDays(7).AddSeconds(-1);
				} else {
					// Today only; GetLatestTime turns stop into the end of the day.
					start = DateTime.Today; stop = DateTime.Today;
				}

				// Only the visible tab is queried. The other tab's list is refreshed when it
				// becomes selected, because the tab change calls this method.
				if (xtraTabControl.SelectedTabPage == tabPageAppointment)
					appointmentController.InquiryAgentsAppointments(GetMidnight(start), GetLatestTime(stop));
				else if (xtraTabControl.SelectedTabPage == tabPageFollowUp)
					appointmentController.InquiryAgentsBacktemplate(GetMidnight(start), GetLatestTime(stop));
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Builds a new value at 00:00. The result's Kind is Unspecified even when the input is
		/// DateTime.Today, which is Local.
		/// </summary>
		private static DateTime GetMidnight(DateTime dateTime) {
			return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0, 0);
		}

		private static DateTime GetLatestTime(DateTime dateTime) {
			// The last argument is milliseconds, so the end is 23:59:59.059, not the final
			// millisecond of the day.
			return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 23, 59, 59, 59);
		}

		/// <summary>
		/// Queries the newly shown tab first, then shows only the counters that belong to it.
		/// </summary>
		private void XtraTabControlSelectedPageChanged(object sender, TabPageChangedEventArgs e) {
			try {
				HandleValueChanged();
				if (e.Page == tabPageAppointment) {
					labelGlobalDate.Visibility = labelGlobalDateCount.Visibility = BarItemVisibility.Always;
					labelPersonalDate.Visibility = labelPersonalDateCount.Visibility = BarItemVisibility.Always;

					labelGlobalWv.Visibility = labelGlobalWvCount.Visibility = labelPersonalWv.Visibility = labelPersonalWvCount.Visibility = BarItemVisibility.Never;
				} else if (e.Page == tabPageFollowUp) {
					labelGlobalDate.Visibility = labelGlobalDateCount.Visibility = BarItemVisibility.Never;
					labelPersonalDate.Visibility = labelPersonalDateCount.Visibility = BarItemVisibility.Never;

					labelGlobalWv.Visibility = labelGlobalWvCount.Visibility = labelPersonalWv.Visibility = labelPersonalWvCount.Visibility = BarItemVisibility.Always;
				}
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Switches between personal (on) and global (off) entries. A sender that is not a
		/// ToggleSwitch only gets the colour reset.
		/// </summary>
		private void RepositoryItemToggleSwitchEditValueChanged(object sender, EventArgs e) {
			try {
				// The back colour is set again on every toggle because the toggle's appearance
				// otherwise does not keep it.
				repositoryItemToggleSwitch.Appearance.BackColor = Color.FromArgb(210, 217, 222);
				repositoryItemToggleSwitch.Appearance.Options.UseBackColor = true;
				var item = sender as ToggleSwitch;
				if (item == null)
					return;

				Logger.TraceUserPressed(this, item);
				SetAppointmentType(item.IsOn ? AppointmentType.Personal : AppointmentType.Global);
			} catch (Exception exception) {
				Logger.ErrorException(exception, null);
			}
		}

		/// <summary>
		/// Disposes the components container, which owns the items created with it, before the base
		/// class disposes the form and its controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls inside BeginInit/SuspendLayout and wires the handlers for tab
		/// changes, refresh, the range items, both pickers and the toggle. The data columns bind by
		/// FieldName to Appointment properties, and the date columns use the "g" format. The button
		/// columns have no FieldName. The captions set here are replaced by resource strings in the
		/// constructor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAgentsAppointments));
			appointmentBindingSource = new System.Windows.Forms.BindingSource(components);
			backtemplateBindingSource = new System.Windows.Forms.BindingSource(components);
			xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
			tabPageAppointment = new DevExpress.XtraTab.XtraTabPage();
			appointmentsHoverDataGridView = new DevExpress.XtraGrid.GridControl();
			gridViewAppointments = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumnNextCall = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnOriginalAppointment = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnContactPerson = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnResultComment = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnCustomerNr = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnCampaignName = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnEdit = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemButtonEditShowError = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			barManager = new DevExpress.XtraBars.BarManager(components);
			bar2 = new DevExpress.XtraBars.Bar();
			refreshToolStripButton = new DevExpress.XtraBars.BarButtonItem();
			barStaticItemGlobal = new DevExpress.XtraBars.BarStaticItem();
			barEditItem1 = new DevExpress.XtraBars.BarEditItem();
			repositoryItemToggleSwitch = new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();
			barStaticItemPersonal = new DevExpress.XtraBars.BarStaticItem();
			toolStripDateRadioButtonToday = new DevExpress.XtraBars.BarCheckItem();
			toolStripDateRadioButtonCurrentWeek = new DevExpress.XtraBars.BarCheckItem();
			toolStripDateRadioButtonCurrentMonth = new DevExpress.XtraBars.BarCheckItem();
			toolStripRadioButtonAll = new DevExpress.XtraBars.BarCheckItem();
			toolStripDateRadioButtonTimeSpan = new DevExpress.XtraBars.BarCheckItem();
			toolStripDateTimePickerStart = new DevExpress.XtraBars.BarEditItem();
			repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			toolStripLabelUntil = new DevExpress.XtraBars.BarStaticItem();
			toolStripDateTimePickerEnd = new DevExpress.XtraBars.BarEditItem();
			repositoryItemDateEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			statusLabel = new DevExpress.XtraBars.BarStaticItem();
			bar3 = new DevExpress.XtraBars.Bar();
			labelGlobalDate = new DevExpress.XtraBars.BarStaticItem();
			labelGlobalDateCount = new DevExpress.XtraBars.BarStaticItem();
			labelPersonalDate = new DevExpress.XtraBars.BarStaticItem();
			labelPersonalDateCount = new DevExpress.XtraBars.BarStaticItem();
			labelGlobalWv = new DevExpress.XtraBars.BarStaticItem();
			labelGlobalWvCount = new DevExpress.XtraBars.BarStaticItem();
			labelPersonalWv = new DevExpress.XtraBars.BarStaticItem();
			labelPersonalWvCount = new DevExpress.XtraBars.BarStaticItem();
			barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			repositoryItemButtonEditShow = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			tabPageFollowUp = new DevExpress.XtraTab.XtraTabPage();
			backtemplateHoverDataGridView = new DevExpress.XtraGrid.GridControl();
			gridViewFollowUps = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumnNextCall2 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnOriginalAppointment2 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnContactPerson2 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnResultComment2 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnCustomerNr2 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnCampaignName2 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumnButton2 = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
			defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(components);
			((System.ComponentModel.ISupportInitialize)(appointmentBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(backtemplateBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xtraTabControl)).BeginInit();
			xtraTabControl.SuspendLayout();
			tabPageAppointment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(appointmentsHoverDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridViewAppointments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEditShowError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemToggleSwitch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit3.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEditShow)).BeginInit();
			tabPageFollowUp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(backtemplateHoverDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridViewFollowUps)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit2)).BeginInit();
			SuspendLayout();
			// 
			// appointmentBindingSource
			// 
			appointmentBindingSource.DataSource = typeof(AgentClient.Core.Dialer.Appointment.Appointment);
			// 
			// backtemplateBindingSource
			// 
			backtemplateBindingSource.DataSource = typeof(AgentClient.Core.Dialer.Appointment.Appointment);
			// 
			// xtraTabControl
			// 
			xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			xtraTabControl.Location = new System.Drawing.Point(0, 55);
			xtraTabControl.Name = "xtraTabControl";
			xtraTabControl.SelectedTabPage = tabPageAppointment;
			xtraTabControl.Size = new System.Drawing.Size(727, 284);
			xtraTabControl.TabIndex = 13;
			xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            tabPageAppointment,
            tabPageFollowUp});
			xtraTabControl.SelectedPageChanged += XtraTabControlSelectedPageChanged;

			// 
			// tabPageAppointment
			// 
			tabPageAppointment.Controls.Add(appointmentsHoverDataGridView);
			tabPageAppointment.Name = "tabPageAppointment";
			tabPageAppointment.Size = new System.Drawing.Size(721, 256);
			tabPageAppointment.Text = "Termin";
			// 
			// appointmentsHoverDataGridView
			// 
			appointmentsHoverDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
			appointmentsHoverDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			appointmentsHoverDataGridView.Location = new System.Drawing.Point(0, 0);
			appointmentsHoverDataGridView.MainView = gridViewAppointments;
			appointmentsHoverDataGridView.MenuManager = barManager;
			appointmentsHoverDataGridView.Name = "appointmentsHoverDataGridView";
			appointmentsHoverDataGridView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemButtonEdit,
            repositoryItemButtonEditShow,
            repositoryItemButtonEditShowError});
			appointmentsHoverDataGridView.Size = new System.Drawing.Size(721, 256);
			appointmentsHoverDataGridView.TabIndex = 0;
			appointmentsHoverDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridViewAppointments});
			// 
			// gridViewAppointments
			// 
			gridViewAppointments.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(255, 255, 120);
			gridViewAppointments.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			gridViewAppointments.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 210);
			gridViewAppointments.Appearance.EvenRow.Options.UseBackColor = true;
			gridViewAppointments.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 130);
			gridViewAppointments.Appearance.FocusedRow.Options.UseBackColor = true;
			gridViewAppointments.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(238, 245, 250);
			gridViewAppointments.Appearance.GroupRow.Options.UseBackColor = true;
			gridViewAppointments.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 130);
			gridViewAppointments.Appearance.HideSelectionRow.Options.UseBackColor = true;
			gridViewAppointments.Appearance.OddRow.BackColor = System.Drawing.Color.White;
			gridViewAppointments.Appearance.OddRow.Options.UseBackColor = true;
			gridViewAppointments.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 130);
			gridViewAppointments.Appearance.SelectedRow.Options.UseBackColor = true;
			gridViewAppointments.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            gridColumnNextCall,
            gridColumnOriginalAppointment,
            gridColumnContactPerson,
            gridColumnResultComment,
            gridColumnCustomerNr,
            gridColumnCampaignName,
            gridColumnEdit});
			gridViewAppointments.GridControl = appointmentsHoverDataGridView;
			gridViewAppointments.Name = "gridViewAppointments";
			// 
			// gridColumnNextCall
			// 
			gridColumnNextCall.Caption = "NextCall";
			gridColumnNextCall.DisplayFormat.FormatString = "g";
			gridColumnNextCall.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			gridColumnNextCall.FieldName = "NextCall";
			gridColumnNextCall.Name = "gridColumnNextCall";
			gridColumnNextCall.Visible = true;
			gridColumnNextCall.VisibleIndex = 0;
			// 
			// gridColumnOriginalAppointment
			// 
			gridColumnOriginalAppointment.Caption = "OriginalAppointment";
			gridColumnOriginalAppointment.DisplayFormat.FormatString = "g";
			gridColumnOriginalAppointment.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			gridColumnOriginalAppointment.FieldName = "OriginalAppointment";
			gridColumnOriginalAppointment.Name = "gridColumnOriginalAppointment";
			gridColumnOriginalAppointment.Visible = true;
			gridColumnOriginalAppointment.VisibleIndex = 1;
			// 
			// gridColumnContactPerson
			// 
			gridColumnContactPerson.Caption = "ContactPerson";
			gridColumnContactPerson.FieldName = "ContactPerson";
			gridColumnContactPerson.Name = "gridColumnContactPerson";
			gridColumnContactPerson.Visible = true;
			gridColumnContactPerson.VisibleIndex = 2;
			// 
			// gridColumnResultComment
			// 
			gridColumnResultComment.Caption = "ResultComment";
			gridColumnResultComment.FieldName = "ResultComment";
			gridColumnResultComment.Name = "gridColumnResultComment";
			gridColumnResultComment.Visible = true;
			gridColumnResultComment.VisibleIndex = 3;
			//
			// gridColumnCustomerNr
			//
			gridColumnCustomerNr.Caption = "CustomerNr";
			gridColumnCustomerNr.FieldName = "CustomerNr";
			gridColumnCustomerNr.Name = "gridColumnCustomerNr";
			gridColumnCustomerNr.Visible = true;
			gridColumnCustomerNr.VisibleIndex = 4;
			// 
			// gridColumnCampaignName
			// 
			gridColumnCampaignName.Caption = "CampaignName";
			gridColumnCampaignName.FieldName = "CampaignName";
			gridColumnCampaignName.Name = "gridColumnCampaignName";
			gridColumnCampaignName.Visible = true;
			gridColumnCampaignName.VisibleIndex = 5;
			// 
			// gridColumnEdit
			// 
			gridColumnEdit.Caption = "Button";
			gridColumnEdit.ColumnEdit = repositoryItemButtonEditShowError;
			gridColumnEdit.MaxWidth = 100;
			gridColumnEdit.MinWidth = 100;
			gridColumnEdit.Name = "gridColumnEdit";
			gridColumnEdit.Visible = true;
			gridColumnEdit.VisibleIndex = 6;
			gridColumnEdit.Width = 100;
			// 
			// repositoryItemButtonEditShowError
			// 
			repositoryItemButtonEditShowError.AutoHeight = false;
			repositoryItemButtonEditShowError.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Anzeigen", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Sie befinden sich nicht in der erfordelichen Gruppe, um diesen Termin zu bearbeiten.", null, null, true)});
			repositoryItemButtonEditShowError.Name = "repositoryItemButtonEditShowError";
			repositoryItemButtonEditShowError.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// barManager
			// 
			barManager.AllowCustomization = false;
			barManager.AllowMoveBarOnToolbar = false;
			barManager.AllowQuickCustomization = false;
			barManager.AllowShowToolbarsPopup = false;
			barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            bar2,
            bar3});
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.Form = this;
			barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            labelPersonalDate,
            labelPersonalDateCount,
            labelGlobalDateCount,
            labelGlobalDate,
            refreshToolStripButton,
            toolStripDateRadioButtonToday,
            toolStripDateRadioButtonCurrentWeek,
            toolStripDateRadioButtonCurrentMonth,
            toolStripRadioButtonAll,
            toolStripDateRadioButtonTimeSpan,
            toolStripDateTimePickerStart,
            toolStripLabelUntil,
            toolStripDateTimePickerEnd,
            statusLabel,
            labelPersonalWv,
            labelPersonalWvCount,
            labelGlobalWv,
            labelGlobalWvCount,
			barEditItem1,
			barStaticItemPersonal,
			barStaticItemGlobal});
			barManager.MainMenu = bar2;
			barManager.MaxItemId = 34;
			barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemDateEdit2,
            repositoryItemDateEdit3,
            repositoryItemToggleSwitch});
			barManager.StatusBar = bar3;
			// 
			// bar2
			// 
			bar2.BarName = "Hauptmenü";
			bar2.DockCol = 0;
			bar2.DockRow = 0;
			bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, refreshToolStripButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barStaticItemGlobal, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barEditItem1, DevExpress.XtraBars.BarItemPaintStyle.Standard),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barStaticItemPersonal, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, toolStripDateRadioButtonToday, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Caption),
			new DevExpress.XtraBars.LinkPersistInfo(toolStripDateRadioButtonCurrentWeek),
			new DevExpress.XtraBars.LinkPersistInfo(toolStripDateRadioButtonCurrentMonth),
			new DevExpress.XtraBars.LinkPersistInfo(toolStripRadioButtonAll),
			new DevExpress.XtraBars.LinkPersistInfo(toolStripDateRadioButtonTimeSpan, true),
			new DevExpress.XtraBars.LinkPersistInfo(toolStripDateTimePickerStart),
			new DevExpress.XtraBars.LinkPersistInfo(toolStripLabelUntil),
			new DevExpress.XtraBars.LinkPersistInfo(toolStripDateTimePickerEnd),
			new DevExpress.XtraBars.LinkPersistInfo(statusLabel)});
			bar2.OptionsBar.AllowQuickCustomization = false;
			bar2.OptionsBar.DrawDragBorder = false;
			bar2.OptionsBar.MultiLine = true;
			bar2.OptionsBar.UseWholeRow = true;
			bar2.Text = "Hauptmenü";
			// 
			// refreshToolStripButton
			// 
			refreshToolStripButton.Caption = "Aktualisieren";
			refreshToolStripButton.Glyph = global::AgentClient.App.Properties.Resources.refresh_18x18;
			refreshToolStripButton.Id = 5;
			refreshToolStripButton.LargeGlyph = global::AgentClient.App.Properties.Resources.refresh_18x18;
			refreshToolStripButton.Name = "refreshToolStripButton";
			refreshToolStripButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(RefreshToolStripButtonItemClick);
			//
			// barStaticItemGlobal
			//
			barStaticItemGlobal.Caption = "Global";
			barStaticItemGlobal.Glyph = AgentClient.App.Properties.Resources.globe_Size18;
			barStaticItemGlobal.Id = 33;
			barStaticItemGlobal.Name = "barStaticItemGlobal";
			barStaticItemGlobal.TextAlignment = System.Drawing.StringAlignment.Near;
			//
			// barEditItem1
			//
			barEditItem1.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			barEditItem1.Edit = repositoryItemToggleSwitch;
			barEditItem1.Id = 31;
			barEditItem1.Name = "barEditItem1";
			// 
			// repositoryItemToggleSwitch
			// 
			repositoryItemToggleSwitch.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			repositoryItemToggleSwitch.Appearance.BackColor = System.Drawing.Color.FromArgb(210, 217, 222);
			repositoryItemToggleSwitch.Appearance.Options.UseBackColor = true;
			repositoryItemToggleSwitch.AutoHeight = false;
			repositoryItemToggleSwitch.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
			repositoryItemToggleSwitch.Name = "repositoryItemToggleSwitch";
			repositoryItemToggleSwitch.OffText = "";
			repositoryItemToggleSwitch.OnText = "";
			repositoryItemToggleSwitch.ShowText = false;
			repositoryItemToggleSwitch.EditValueChanged += new System.EventHandler(RepositoryItemToggleSwitchEditValueChanged);
			//
			// barStaticItemPersonal
			//
			barStaticItemPersonal.Caption = "Persönlich";
			barStaticItemPersonal.Glyph = AgentClient.App.Properties.Resources.user_18x18;
			barStaticItemPersonal.Id = 32;
			barStaticItemPersonal.Name = "barStaticItemPersonal";
			barStaticItemPersonal.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// toolStripDateRadioButtonToday
			// 
			toolStripDateRadioButtonToday.Caption = "Heute";
			toolStripDateRadioButtonToday.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			toolStripDateRadioButtonToday.Id = 11;
			toolStripDateRadioButtonToday.Name = "toolStripDateRadioButtonToday";
			toolStripDateRadioButtonToday.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(SelectedTimeSpanCheckedChanged);
			// 
			// toolStripDateRadioButtonCurrentWeek
			// 
			toolStripDateRadioButtonCurrentWeek.Caption = "Aktuelle Woche";
			toolStripDateRadioButtonCurrentWeek.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			toolStripDateRadioButtonCurrentWeek.Id = 12;
			toolStripDateRadioButtonCurrentWeek.Name = "toolStripDateRadioButtonCurrentWeek";
			toolStripDateRadioButtonCurrentWeek.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(SelectedTimeSpanCheckedChanged);
			// 
			// toolStripDateRadioButtonCurrentMonth
			// 
			toolStripDateRadioButtonCurrentMonth.Caption = "Aktueller Monat";
			toolStripDateRadioButtonCurrentMonth.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			toolStripDateRadioButtonCurrentMonth.Id = 13;
			toolStripDateRadioButtonCurrentMonth.Name = "toolStripDateRadioButtonCurrentMonth";
			toolStripDateRadioButtonCurrentMonth.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(SelectedTimeSpanCheckedChanged);
			// 
			// toolStripRadioButtonAll
			// 
			toolStripRadioButtonAll.Caption = "Alle";
			toolStripRadioButtonAll.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			toolStripRadioButtonAll.Id = 14;
			toolStripRadioButtonAll.Name = "toolStripRadioButtonAll";
			toolStripRadioButtonAll.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(SelectedTimeSpanCheckedChanged);
			// 
			// toolStripDateRadioButtonTimeSpan
			// 
			toolStripDateRadioButtonTimeSpan.Caption = "Zeitraum";
			toolStripDateRadioButtonTimeSpan.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			toolStripDateRadioButtonTimeSpan.Id = 15;
			toolStripDateRadioButtonTimeSpan.Name = "toolStripDateRadioButtonTimeSpan";
			toolStripDateRadioButtonTimeSpan.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(SelectedTimeSpanCheckedChanged);
			// 
			// toolStripDateTimePickerStart
			// 
			toolStripDateTimePickerStart.Caption = "barEditItem1";
			toolStripDateTimePickerStart.Edit = repositoryItemDateEdit2;
			toolStripDateTimePickerStart.Id = 16;
			toolStripDateTimePickerStart.Name = "toolStripDateTimePickerStart";
			toolStripDateTimePickerStart.Width = 100;
			toolStripDateTimePickerStart.EditValueChanged += ToolStripDateTimePickerStartValueChanged;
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
			// toolStripLabelUntil
			// 
			toolStripLabelUntil.Caption = "bis";
			toolStripLabelUntil.Id = 17;
			toolStripLabelUntil.Name = "toolStripLabelUntil";
			toolStripLabelUntil.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// toolStripDateTimePickerEnd
			// 
			toolStripDateTimePickerEnd.Caption = "barEditItem2";
			toolStripDateTimePickerEnd.Edit = repositoryItemDateEdit3;
			toolStripDateTimePickerEnd.Id = 18;
			toolStripDateTimePickerEnd.Name = "toolStripDateTimePickerEnd";
			toolStripDateTimePickerEnd.Width = 100;
			toolStripDateTimePickerEnd.EditValueChanged += ToolStripDateTimePickerEndValueChanged;
			// 
			// repositoryItemDateEdit3
			// 
			repositoryItemDateEdit3.AutoHeight = false;
			repositoryItemDateEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			repositoryItemDateEdit3.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			repositoryItemDateEdit3.Name = "repositoryItemDateEdit3";
			// 
			// statusLabel
			// 
			statusLabel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			statusLabel.Caption = "Status";
			statusLabel.Id = 24;
			statusLabel.Name = "statusLabel";
			statusLabel.RightIndent = 5;
			statusLabel.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// bar3
			// 
			bar3.BarName = "Statusleiste";
			bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			bar3.DockCol = 0;
			bar3.DockRow = 0;
			bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(labelGlobalDate),
            new DevExpress.XtraBars.LinkPersistInfo(labelGlobalDateCount),
            new DevExpress.XtraBars.LinkPersistInfo(labelPersonalDate),
            new DevExpress.XtraBars.LinkPersistInfo(labelPersonalDateCount),
            new DevExpress.XtraBars.LinkPersistInfo(labelGlobalWv),
            new DevExpress.XtraBars.LinkPersistInfo(labelGlobalWvCount),
            new DevExpress.XtraBars.LinkPersistInfo(labelPersonalWv),
            new DevExpress.XtraBars.LinkPersistInfo(labelPersonalWvCount)});
			bar3.OptionsBar.AllowQuickCustomization = false;
			bar3.OptionsBar.DrawDragBorder = false;
			bar3.OptionsBar.UseWholeRow = true;
			bar3.Text = "Statusleiste";
			// 
			// labelGlobalDate
			// 
			labelGlobalDate.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			labelGlobalDate.Caption = "Globale Termine:";
			labelGlobalDate.Id = 4;
			labelGlobalDate.Name = "labelGlobalDate";
			labelGlobalDate.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// labelGlobalDateCount
			// 
			labelGlobalDateCount.Caption = "0";
			labelGlobalDateCount.Id = 3;
			labelGlobalDateCount.Name = "labelGlobalDateCount";
			labelGlobalDateCount.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// labelPersonalDate
			// 
			labelPersonalDate.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			labelPersonalDate.Caption = "Persönliche Termine:";
			labelPersonalDate.Id = 0;
			labelPersonalDate.Name = "labelPersonalDate";
			labelPersonalDate.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// labelPersonalDateCount
			// 
			labelPersonalDateCount.Caption = "0";
			labelPersonalDateCount.Id = 1;
			labelPersonalDateCount.Name = "labelPersonalDateCount";
			labelPersonalDateCount.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// labelGlobalWv
			// 
			labelGlobalWv.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			labelGlobalWv.Caption = "Globale Wiedervorlagen:";
			labelGlobalWv.Id = 27;
			labelGlobalWv.Name = "labelGlobalWv";
			labelGlobalWv.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// labelGlobalWvCount
			// 
			labelGlobalWvCount.Caption = "0";
			labelGlobalWvCount.Id = 29;
			labelGlobalWvCount.Name = "labelGlobalWvCount";
			labelGlobalWvCount.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// labelPersonalWv
			// 
			labelPersonalWv.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			labelPersonalWv.Caption = "Persönliche Wiedervorlagen:";
			labelPersonalWv.Id = 25;
			labelPersonalWv.Name = "labelPersonalWv";
			labelPersonalWv.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// labelPersonalWvCount
			// 
			labelPersonalWvCount.Caption = "0";
			labelPersonalWvCount.Id = 26;
			labelPersonalWvCount.Name = "labelPersonalWvCount";
			labelPersonalWvCount.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			barDockControlTop.Location = new System.Drawing.Point(0, 0);
			barDockControlTop.Size = new System.Drawing.Size(727, 55);
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			barDockControlBottom.Location = new System.Drawing.Point(0, 339);
			barDockControlBottom.Size = new System.Drawing.Size(727, 25);
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			barDockControlLeft.Location = new System.Drawing.Point(0, 55);
			barDockControlLeft.Size = new System.Drawing.Size(0, 284);
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			barDockControlRight.Location = new System.Drawing.Point(727, 55);
			barDockControlRight.Size = new System.Drawing.Size(0, 284);
			// 
			// repositoryItemButtonEdit
			// 
			repositoryItemButtonEdit.AutoHeight = false;
			repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Bearbeiten", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
			repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
			repositoryItemButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemButtonEditShow
			// 
			repositoryItemButtonEditShow.AutoHeight = false;
			repositoryItemButtonEditShow.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Anzeigen", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", null, null, true)});
			repositoryItemButtonEditShow.Name = "repositoryItemButtonEditShow";
			repositoryItemButtonEditShow.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// tabPageFollowUp
			// 
			tabPageFollowUp.Controls.Add(backtemplateHoverDataGridView);
			tabPageFollowUp.Name = "tabPageFollowUp";
			tabPageFollowUp.Size = new System.Drawing.Size(721, 256);
			tabPageFollowUp.Text = "Wiedervorlage";
			// 
			// backtemplateHoverDataGridView
			// 
			backtemplateHoverDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
			backtemplateHoverDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			backtemplateHoverDataGridView.Location = new System.Drawing.Point(0, 0);
			backtemplateHoverDataGridView.MainView = gridViewFollowUps;
			backtemplateHoverDataGridView.MenuManager = barManager;
			backtemplateHoverDataGridView.Name = "backtemplateHoverDataGridView";
			backtemplateHoverDataGridView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			repositoryItemButtonEdit2});
			backtemplateHoverDataGridView.Size = new System.Drawing.Size(721, 256);
			backtemplateHoverDataGridView.TabIndex = 0;
			backtemplateHoverDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			gridViewFollowUps});
			// 
			// gridViewFollowUps
			// 
			gridViewFollowUps.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(255, 255, 120);
			gridViewFollowUps.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			gridViewFollowUps.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 210);
			gridViewFollowUps.Appearance.EvenRow.Options.UseBackColor = true;
			gridViewFollowUps.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 130);
			gridViewFollowUps.Appearance.FocusedRow.Options.UseBackColor = true;
			gridViewFollowUps.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(238, 245, 250);
			gridViewFollowUps.Appearance.GroupRow.Options.UseBackColor = true;
			gridViewFollowUps.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 130);
			gridViewFollowUps.Appearance.HideSelectionRow.Options.UseBackColor = true;
			gridViewFollowUps.Appearance.OddRow.BackColor = System.Drawing.Color.White;
			gridViewFollowUps.Appearance.OddRow.Options.UseBackColor = true;
			gridViewFollowUps.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 130);
			gridViewFollowUps.Appearance.SelectedRow.Options.UseBackColor = true;
			gridViewFollowUps.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			gridColumnNextCall2,
			gridColumnOriginalAppointment2,
			gridColumnContactPerson2,
			gridColumnResultComment2,
			gridColumnCustomerNr2,
			gridColumnCampaignName2,
			gridColumnButton2});
			gridViewFollowUps.GridControl = backtemplateHoverDataGridView;
			gridViewFollowUps.Name = "gridViewFollowUps";
			// 
			// gridColumnNextCall2
			// 
			gridColumnNextCall2.Caption = "NextCall";
			gridColumnNextCall2.DisplayFormat.FormatString = "g";
			gridColumnNextCall2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			gridColumnNextCall2.FieldName = "NextCall";
			gridColumnNextCall2.Name = "gridColumnNextCall2";
			gridColumnNextCall2.Visible = true;
			gridColumnNextCall2.VisibleIndex = 0;
			// 
			// gridColumnOriginalAppointment2
			// 
			gridColumnOriginalAppointment2.Caption = "OriginalAppointment";
			gridColumnOriginalAppointment2.DisplayFormat.FormatString = "g";
			gridColumnOriginalAppointment2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			gridColumnOriginalAppointment2.FieldName = "OriginalAppointment";
			gridColumnOriginalAppointment2.Name = "gridColumnOriginalAppointment2";
			gridColumnOriginalAppointment2.Visible = true;
			gridColumnOriginalAppointment2.VisibleIndex = 1;
			// 
			// gridColumnContactPerson2
			// 
			gridColumnContactPerson2.Caption = "ContactPerson";
			gridColumnContactPerson2.FieldName = "ContactPerson";
			gridColumnContactPerson2.Name = "gridColumnContactPerson2";
			gridColumnContactPerson2.Visible = true;
			gridColumnContactPerson2.VisibleIndex = 2;
			// 
			// gridColumnResultComment2
			// 
			gridColumnResultComment2.Caption = "ResultComment";
			gridColumnResultComment2.FieldName = "ResultComment";
			gridColumnResultComment2.Name = "gridColumnResultComment2";
			gridColumnResultComment2.Visible = true;
			gridColumnResultComment2.VisibleIndex = 3;
			//
			// gridColumnCustomerNr2
			//
			gridColumnCustomerNr2.Caption = "CustomerNr";
			gridColumnCustomerNr2.FieldName = "CustomerNr";
			gridColumnCustomerNr2.Name = "gridColumnCustomerNr2";
			gridColumnCustomerNr2.Visible = true;
			gridColumnCustomerNr2.VisibleIndex = 4;
			// 
			// gridColumnCampaignName2
			// 
			gridColumnCampaignName2.Caption = "CampaignName";
			gridColumnCampaignName2.FieldName = "CampaignName";
			gridColumnCampaignName2.Name = "gridColumnCampaignName2";
			gridColumnCampaignName2.Visible = true;
			gridColumnCampaignName2.VisibleIndex = 5;
			// 
			// gridColumnButton2
			// 
			gridColumnButton2.Caption = "Button";
			gridColumnButton2.ColumnEdit = repositoryItemButtonEdit2;
			gridColumnButton2.MaxWidth = 100;
			gridColumnButton2.MinWidth = 100;
			gridColumnButton2.Name = "gridColumnButton2";
			gridColumnButton2.Visible = true;
			gridColumnButton2.VisibleIndex = 6;
			gridColumnButton2.Width = 100;
			// 
			// repositoryItemButtonEdit2
			// 
			repositoryItemButtonEdit2.AutoHeight = false;
			repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
			// 
			// barStaticItem3
			// 
			barStaticItem3.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			barStaticItem3.Caption = "Globale Termine:";
			barStaticItem3.Id = 2;
			barStaticItem3.Name = "barStaticItem3";
			barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// FormAgentsAppointments
			// 
			defaultLookAndFeel1.LookAndFeel.SkinName = "AgentClient-Skin";
			Appearance.Options.UseFont = true;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(727, 364);
			Controls.Add(xtraTabControl);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			Name = "FormAgentsAppointments";
			Text = "Termin-/WV-übersicht";
			((System.ComponentModel.ISupportInitialize)(appointmentBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(backtemplateBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xtraTabControl)).EndInit();
			xtraTabControl.ResumeLayout(false);
			tabPageAppointment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(appointmentsHoverDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridViewAppointments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEditShowError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemToggleSwitch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit3.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEditShow)).EndInit();
			tabPageFollowUp.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(backtemplateHoverDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridViewFollowUps)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit2)).EndInit();
			ResumeLayout(false);
		}

		private System.Windows.Forms.BindingSource appointmentBindingSource;
		private System.Windows.Forms.BindingSource backtemplateBindingSource;
		private XtraTabControl xtraTabControl;
		private XtraTabPage tabPageAppointment;
		private XtraTabPage tabPageFollowUp;
		private BarManager barManager;
		/// <summary>
		/// Top toolbar. Its whole bar control is enabled or disabled through
		/// AbleToRefreshAgentsAppointments.
		/// </summary>
		private Bar bar2;
		private BarButtonItem refreshToolStripButton;
		/// <summary>
		/// Status bar that holds the counter labels for both tabs.
		/// </summary>
		private Bar bar3;
		private BarStaticItem labelPersonalDate;
		private BarStaticItem labelPersonalDateCount;
		private BarStaticItem labelGlobalDate;
		private BarStaticItem labelGlobalDateCount;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarStaticItem barStaticItem3;
		/// <summary>
		/// Only one of these five range items is checked at a time, kept so by
		/// SelectedTimeSpanCheckedChanged.
		/// </summary>
		private BarCheckItem toolStripDateRadioButtonToday;
		private BarCheckItem toolStripDateRadioButtonCurrentWeek;
		private BarCheckItem toolStripDateRadioButtonCurrentMonth;
		private BarCheckItem toolStripRadioButtonAll;
		private BarCheckItem toolStripDateRadioButtonTimeSpan;
		/// <summary>
		/// EditValue holds a DateTime and is cast directly wherever it is read.
		/// </summary>
		private BarEditItem toolStripDateTimePickerStart;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
		private BarStaticItem toolStripLabelUntil;
		private BarEditItem toolStripDateTimePickerEnd;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit3;
		/// <summary>
		/// Shows the time of the last data change.
		/// </summary>
		private BarStaticItem statusLabel;
		/// <summary>
		/// Also passed to disabledRepositoryItems.Get, together with the repository item it should
		/// disable.
		/// </summary>
		private DevExpress.XtraGrid.GridControl appointmentsHoverDataGridView;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewAppointments;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnNextCall;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnOriginalAppointment;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnContactPerson;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResultComment;
		private DevExpress.XtraGrid.GridControl backtemplateHoverDataGridView;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewFollowUps;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnNextCall2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnOriginalAppointment2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnContactPerson2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResultComment2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCustomerNr;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCustomerNr2;
		/// <summary>
		/// May be taken out of the grid by SetFeature; this field keeps it so it can be added back.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCampaignName;
		/// <summary>
		/// Clicks in this column open the entry from the appointments grid.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCampaignName2;
		/// <summary>
		/// Clicks in this column open the entry from the follow-ups grid.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnButton2;
		/// <summary>
		/// Default editor of the follow-ups button column; rows that are Appointments are given one
		/// of the three items below instead.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
		private BarStaticItem labelPersonalWv;
		private BarStaticItem labelPersonalWvCount;
		private BarStaticItem labelGlobalWv;
		private BarStaticItem labelGlobalWvCount;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditShow;
		/// <summary>
		/// Shown for uneditable entries that are not active for the agent; its button has a
		/// tooltip.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditShowError;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Toggle whose EditValue is true for personal and false for global entries.
		/// </summary>
		private BarEditItem barEditItem1;
		private DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch repositoryItemToggleSwitch;
		private BarStaticItem barStaticItemPersonal;
		private BarStaticItem barStaticItemGlobal;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;

	}
}
