/*
 * Lets an agent search dialer records by phone number, customer number, last name, first name,
 * city, postcode and campaign, shows the hits in a grid, and opens a chosen hit through the
 * NewCallController for editing or viewing. The toolbar boxes feed CreateFilter, and SearchToGo
 * hands that filter to the controller. The WaitForRequest flag then locks the toolbar until
 * HandleToGoResponseHandler rebinds the grid or HandleSearchToGoFailed clears it. The controller's
 * events are attached in the NewCallController setter and are marshalled onto the UI thread before
 * any control is touched. ValidateAbleToSearch runs after every text change and every
 * WaitForRequest change, so the buttons follow both the filled boxes and the pending request.
 */
namespace AgentClient.App.Forms
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using AgentClient.Core.Acd.StandingData;
	using AgentClient.Core.CustomEventArgs;
	using AgentClient.Core.Dialer.CampaignBlocking;
	using AgentClient.Core.Dialer.ToGo;
	using AgentClient.Core.Enums;
	using AgentClient.CrossCutting;
	using AgentClient.CrossCutting.Logger;
	using AgentClient.Core.Resources;
	using DevExpress.LookAndFeel;
	using DevExpress.Utils;
	using DevExpress.XtraBars;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;

	/// <summary>
	/// Only the internal constructor is reachable from outside; it chains to the private one, which
	/// builds the controls, and then wires up the controller and service.
	/// </summary>
	internal class FormToGoSearch : FormSettings
	{
		/// <summary>
		/// Holds the current hit list. Each search response replaces it, and ClearResult empties it
		/// in place.
		/// </summary>
		private List<SearchToGoEntry> searchToGoEntrys = new List<SearchToGoEntry>();
		/// <summary>
		/// Set only through the NewCallController property so its events get attached; most
		/// handlers and ValidateAbleToSearch dereference it.
		/// </summary>
		private NewCallController newCallController;
		/// <summary>
		/// Passed with every edit request and every new data set. An Inbound value is also one of
		/// the conditions for showing the extended search button.
		/// </summary>
		private readonly Service service;
		/// <summary>
		/// True from the moment a search is sent until its response or failure arrives. It gates
		/// the search buttons and stops HandleEditToGoFailed from starting a second search.
		/// </summary>
		private bool waitForRequest;
		/// <summary>
		/// Mirrors the check box and is copied into each filter.
		/// </summary>
		private bool searchAllPhoneNumbers;
		/// <summary>
		/// Goes into every filter as it is, so when no caller sets it the filter carries an empty
		/// string rather than null.
		/// </summary>
		private string acdEntranceNumber = string.Empty;
		/// <summary>
		/// Hands out disabled copies of the shared button editors for rows that the controller
		/// reports as in use.
		/// </summary>
		private readonly Controls.DisabledRepositoryItems disabledRepositoryItems = new Controls.DisabledRepositoryItems();

		private FormToGoSearch()
		{
			Logger.Debug(Logger.GetMyFullName());
			InitializeComponent();
			
			// Each of the six boxes gets the same setup: a prompt while it is empty, a search on
			// Return, and a button revalidation after every edit.
			textBoxPhoneNumber.Edit.NullValuePrompt = Captions.Rufnummer;
			textBoxPhoneNumber.Edit.NullValuePromptShowForEmptyValue = true;
			textBoxPhoneNumber.Edit.KeyDown += HandleKeyDown;
			textBoxPhoneNumber.Edit.EditValueChanged += HandleTextBoxEditValueChanged;

			textBoxCustomerNumber.Edit.NullValuePrompt = Captions.Kunden_Nr;
			textBoxCustomerNumber.Edit.NullValuePromptShowForEmptyValue = true;
			textBoxCustomerNumber.Edit.KeyDown += HandleKeyDown;
			textBoxCustomerNumber.Edit.EditValueChanged += HandleTextBoxEditValueChanged;

			textBoxNachname.Edit.NullValuePrompt = Captions.LastName;
			textBoxNachname.Edit.NullValuePromptShowForEmptyValue = true;
			textBoxNachname.Edit.KeyDown += HandleKeyDown;
			textBoxNachname.Edit.EditValueChanged += HandleTextBoxEditValueChanged;

			textBoxVorname.Edit.NullValuePrompt = Captions.FirstName;
			textBoxVorname.Edit.NullValuePromptShowForEmptyValue = true;
			textBoxVorname.Edit.KeyDown += HandleKeyDown;
			textBoxVorname.Edit.EditValueChanged += HandleTextBoxEditValueChanged;

			textBoxOrt.Edit.NullValuePrompt = Captions.Ort;
			textBoxOrt.Edit.NullValuePromptShowForEmptyValue = true;
			textBoxOrt.Edit.KeyDown += HandleKeyDown;
			textBoxOrt.Edit.EditValueChanged += HandleTextBoxEditValueChanged;

			textBoxPlz.Edit.NullValuePrompt = Captions.PLZ;
			textBoxPlz.Edit.NullValuePromptShowForEmptyValue = true;
			textBoxPlz.Edit.KeyDown += HandleKeyDown;
			textBoxPlz.Edit.EditValueChanged += HandleTextBoxEditValueChanged;
			
			// These resource captions overwrite the texts set in InitializeComponent, so changes
			// to displayed text belong here.
			Text = Captions.Datensatzsuche;
			buttonNewDataset.Caption = Captions.Neuer_Datensatz;
			// The campaign box shows no caption; its editor shows the "[Alle]" null text instead.
			comboBoxCampaign.Caption = null;
			checkBoxSearchAllPhoneNumbers.Caption = Captions.in_allen_Ruf_Nr__suchen;
			buttonSearch.Caption = Captions.Suchen;
			buttonExtendedSearch.Caption = Captions.Erweiterte_Suche;
			IsCampaignActiveGridColumn.Caption = Captions.Kampagne_aktiv;
			customerNumberColumn.Caption = Captions.Kunden_Nr;
			customerCompanyName.Caption = Captions.Company;
			NameStringColumn.Caption = string.Format("{0}, {1}", Captions.LastName, Captions.FirstName);
			addressDataColumn.Caption = Captions.Address;
			joinedPhoneNumbersColumn.Caption = Captions.Rufnummern;
			lastCallTimeColumn.Caption = Captions.Letzte_Anwahl;
			// Min and max width are both 120, so this column cannot be resized and BestFitColumns
			// leaves its width unchanged.
			lastCallTimeColumn.OptionsColumn.AllowSize = false;
			toGoStateColumn.Caption = Captions.Letzter_Status;
			campaignNameColumn.Caption = Captions.Kampagne;
			columnEdit.Caption = Captions.Leerzeichen;
			// Buttons[0] is the single glyph button added to each editor in InitializeComponent.
			repositoryItemButtonEdit.Buttons[0].Caption = Captions.Bearbeiten;
			repositoryItemButtonShow.Buttons[0].Caption = Captions.Anzeigen;

			repositoryItemLookUpEditCampaign.NullValuePrompt = Captions.Kampagne;

			// GridView options
			gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
			gridView.OptionsSelection.MultiSelect = true;
			gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
			// Because the grid is read-only, the button column never enters edit mode, so its
			// clicks reach HandleHoverDataGridViewCellClick through RowCellClick.
			gridView.OptionsBehavior.Editable = false;
			gridView.OptionsView.ShowIndicator = false;
			gridView.OptionsView.ShowGroupPanel = false;
			gridView.OptionsMenu.EnableGroupPanelMenu = false;
			gridView.OptionsMenu.EnableFooterMenu = false;

			// Hands the view to the inherited GridView property.
			GridView = gridView;
			// Despite its name, this handler picks the editor for each cell; it does not draw
			// anything.
			gridView.CustomRowCellEdit += GridView1CustomDrawCell;
			gridView.RowCellClick += HandleHoverDataGridViewCellClick;

			// Hides the entrance label until a caller sets a number.
			AcdEntranceNumber = string.Empty;
			// This is attached last, so the constructor's own setup does not run the campaign
			// mapping.
			comboBoxCampaign.EditValueChanged += HandleComboBoxCampaignValueChanged;
		}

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

		internal FormToGoSearch(NewCallController newCallController, Service service) : this()
		{
			this.service = service;
			// Setting the property rather than the field attaches the controller's four events.
			NewCallController = newCallController;
			if (newCallController.CampaignNamesVisible)
			{
				List<CampaignInformation> items = new List<CampaignInformation>();
				// The first entry, with campaign id 0 and an empty name, lets the user pick "no
				// campaign"; choosing it is turned back into null by
				// HandleComboBoxCampaignValueChanged, so the search then spans all campaigns.
				items.Add(new CampaignInformation(new Core.Communication.DataItems(string.Empty, 0, false)));
				items.AddRange(newCallController.CampaignInformations);
				// UpdateInProgress brackets the data-source change and ResetGroupRows, the same as
				// every grid rebind in this form.
				UpdateInProgress = true;
				repositoryItemLookUpEditCampaign.DataSource = items;
				ResetGroupRows();
				UpdateInProgress = false;
				// With CampaignId as ValueMember, the editor's EditValue is a boxed int, which is
				// what SelectedCampaignFilter and HandleComboBoxCampaignValueChanged cast to.
				repositoryItemLookUpEditCampaign.DisplayMember = "CampaignName";
				repositoryItemLookUpEditCampaign.ValueMember = "CampaignId";
				// Delete in the drop-down resets the selection to all campaigns.
				repositoryItemLookUpEditCampaign.KeyDown += OnComboBoxCampaignOnKeyDown;
				repositoryItemLookUpEditCampaign.Columns.Add(new LookUpColumnInfo("CampaignName"));
				// Sorting by name ascending places the empty "no campaign" entry at the top.
				repositoryItemLookUpEditCampaign.Columns["CampaignName"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				repositoryItemLookUpEditCampaign.ShowHeader = false;
				repositoryItemLookUpEditCampaign.ShowFooter = false;
				// The drop-down shows at most 15 rows, e.g. 20 campaigns plus the empty entry
				// gives 15.
				repositoryItemLookUpEditCampaign.DropDownRows = items.Count > 15 ? 15 : items.Count;
				// Starts with no campaign selected, which shows "[Alle]".
				comboBoxCampaign.EditValue = null;
				campaignNameColumn.Visible = true;
			}
			else
			{
				// Without visible campaign names, the filter stays at 0 and the campaign column is
				// hidden.
				comboBoxCampaign.Enabled = false;
				campaignNameColumn.Visible = false;
			}

			// When the feature is off, the check box is hidden and unchecked, so the filter keeps
			// sending false.
			checkBoxSearchAllPhoneNumbers.Visibility = newCallController.SearchAllPhoneNumbersFeatured ? BarItemVisibility.Always : BarItemVisibility.Never;

			// Sets the initial state of the search buttons; both start disabled because all boxes
			// are empty.
			ValidateAbleToSearch();
		}

		/// <summary>
		/// Setting the value to null equals choosing the empty entry: the filter sends campaign 0.
		/// </summary>
		private void OnComboBoxCampaignOnKeyDown(object sender, KeyEventArgs args)
		{
			if (args.KeyCode == Keys.Delete)
				comboBoxCampaign.EditValue = null;
		}

		/// <summary>
		/// Opens the clicked record through the controller, either editable or read-only.
		/// </summary>
		private void HandleHoverDataGridViewCellClick(object sender, RowCellClickEventArgs args)
		{
			try
			{
				// Clicks outside the button column are ignored.
				if (args.Column != columnEdit) return;
				// Group rows have no data object, so GetRow returns null for them and their clicks
				// fall through.
				SearchToGoEntry entry = gridView.GetRow(args.RowHandle) as SearchToGoEntry;
				if (entry != null)
				{
					// A record already open through the controller is not opened a second time;
					// GridView1CustomDrawCell also disables its button.
					if (newCallController.CurrentlyInUse(entry.Id)) return;
					
					// Logging:
					Logger.TraceUserPressed(this, (bool)args.CellValue ? repositoryItemButtonEdit : repositoryItemButtonShow);
					Logger.InfoM("Entry: {0}", entry);
					
					// Editing needs all three: the customer configuration allows it, the entry is
					// editable and it has not been dialled; otherwise the record opens read-only.
					bool modifyable = newCallController.CustomerConfig.ToGoDataEditable && entry.Editable && entry.ToGoState != ToGoState.Dialed;
					// Any refusal comes back asynchronously through the EditToGoFailed event, not
					// from this call.
					newCallController.RequireNewCallEdit(new NewCallEditRequestData(entry.Id, entry.CampaignId, modifyable, service));
				}
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		/// <summary>
		/// Chooses the show or edit button for each cell of the button column.
		/// </summary>
		private void GridView1CustomDrawCell(object sender, CustomRowCellEditEventArgs args)
		{
			try
			{
				// All other columns keep their default editor.
				if (args.Column != columnEdit) return;
				SearchToGoEntry entry = gridView.GetRow(args.RowHandle) as SearchToGoEntry;
				if (entry != null)
				{
					// Must match the modifyable rule in HandleHoverDataGridViewCellClick minus the
					// customer setting, so a read-only entry shows "show" instead of "edit".
					if (!entry.Editable || entry.ToGoState == ToGoState.Dialed)
					{
						args.RepositoryItem = repositoryItemButtonShow;
					}
					else
					{
						args.RepositoryItem = repositoryItemButtonEdit;
					}
					// Runs on every cell-editor request, so the button follows the controller's
					// in-use state after each refresh. A row in use gets a disabled copy of the
					// shared editor, so the other rows keep theirs.
					if (newCallController.CurrentlyInUse(entry.Id))
					{
						// For example, a row with an editable, undialled entry that is open
						// elsewhere gets a disabled copy of the edit button.
						args.RepositoryItem = disabledRepositoryItems.Get(args.RepositoryItem, hoverDataGridView);
					}
				}
				
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		/// <summary>
		/// Write-only. Setting it to null would throw on the first += after the assignment.
		/// </summary>
		private NewCallController NewCallController
		{
			set
			{
				if (newCallController != null)
				{
					newCallController.EditToGoFailed -= HandleEditToGoFailed;
					newCallController.SearchToGoFailed -= HandleSearchToGoFailed;
					// Handlers are detached from a previous controller so it cannot keep updating
					// this form.
					newCallController.Changed -= HandleNewCallControllerChanged;
					newCallController.WrapUpReceived -= HandleWrapUpReceived;
				}
				newCallController = value;
				newCallController.EditToGoFailed += HandleEditToGoFailed;
				newCallController.SearchToGoFailed += HandleSearchToGoFailed;
				newCallController.Changed += HandleNewCallControllerChanged;
				newCallController.WrapUpReceived += HandleWrapUpReceived;
			}
		}

		/// <summary>
		/// Shows a message for the known refusal codes and then refreshes the list.
		/// </summary>
		private void HandleEditToGoFailed(object sender, GeneralResponseEventArgs args)
		{
			try
			{
				// Controller events can arrive off the UI thread; the handler re-enters itself on
				// the UI thread before touching controls.
				if (InvokeRequired)
				{
					// Invoke blocks until the UI thread has run the handler, and the arguments
					// travel as an object array.
					Invoke(new StandardAction<GeneralResponseEventArgs>(HandleEditToGoFailed), new[] { sender, args });
					return;
				}
				Logger.Warn("{0} ResponseCode: {1}", Logger.GetMyFullName(), args.GeneralResponse.Code);
				// Codes other than the three listed show no message but still go on to refresh.
				switch (args.GeneralResponse.Code)
				{
					case ResponseCode.NotOwner:
						XtraMessageBox.Show(this, Captions.Sie_besitzen_keine_Berechtigung_für_diese_Funktion, Captions.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
					case ResponseCode.ToGoNotFound:
						XtraMessageBox.Show(this, Captions.Der_Datensatz_wurde_nicht_gefunden, Captions.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
					case ResponseCode.ToGoInUseByOtherUser:
						XtraMessageBox.Show(this, Captions.Der_Datensatz_wird_bereits_von_einem_anderen_User_bearbeitet, Captions.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
				}
				// A failed edit refreshes the hit list so the grid shows the record's current
				// state, unless a search is already pending.
				if (!waitForRequest)
				{
					// The refresh uses the boxes' current text. If they are empty by now,
					// SearchToGo returns without sending anything.
					SearchToGo(false);
				}
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		/// <summary>
		/// Unlocks the form after a failed search and tells the user when the query was aborted for
		/// taking too long.
		/// </summary>
		private void HandleSearchToGoFailed(object sender, GeneralResponseEventArgs args)
		{
			try
			{
				if (InvokeRequired)
				{
					Invoke(new StandardAction<GeneralResponseEventArgs>(HandleSearchToGoFailed), new[] { sender, args });
					return;
				}
				Logger.Warn("{0}, ResponseCode: {1}", Logger.GetMyFullName(), args.GeneralResponse.Code);
				// Only the aborted query gets a message; other codes are only logged.
				if (args.GeneralResponse.Code == ResponseCode.ToGoQueryAborted)
				{
					XtraMessageBox.Show(this, Captions.Die_Datensatzsuche_dauert_zu_lange_grenzen_Sie_Ihre_Suchkriterien_weiter_ein, Captions.Datensatzsuche_abgebrochen, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// Clears the wait flag for every failure code, not only the aborted query, so the
				// form never stays locked.
				WaitForRequest = false;
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void HandleSearchToolStripButtonClick(object sender, ItemClickEventArgs args)
		{
			try
			{
				// The two toolbar buttons share this handler and differ only in the extendedSearch
				// flag.
				if (args.Item == buttonSearch) SearchToGo(false);
				else if (args.Item == buttonExtendedSearch) SearchToGo(extendedSearch: true);
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		/// <summary>
		/// Every call in this form passes only the first argument, so searchAlsoInNewDataSets is
		/// always true.
		/// </summary>
		internal void SearchToGo(bool extendedSearch, bool searchAlsoInNewDataSets = true)
		{
			Logger.Debug("FormToGoSearch.SearchToGo");
			// Builds the filter from the boxes' current values, which
			// HandleTextBoxEditValueChanged keeps posted.
			SearchToGoFilter filter = CreateFilter(searchAlsoInNewDataSets);
			// With no criteria entered the request is never sent and WaitForRequest stays
			// unchanged, so Return in an empty box does nothing.
			if (filter.IsEmpty) return;
			// Set before the request so the toolbar and search buttons are disabled until
			// HandleToGoResponseHandler or HandleSearchToGoFailed clears it.
			WaitForRequest = true;
			// The response comes back through HandleToGoResponseHandler and failures through the
			// SearchToGoFailed event.
			newCallController.SearchToGo(filter, extendedSearch, HandleToGoResponseHandler);
		}

		/// <summary>
		/// Write-only. Each assignment also recomputes the button state.
		/// </summary>
		private bool WaitForRequest
		{
			set
			{
				try
				{
					waitForRequest = value;
					// The whole toolbar is disabled while a search runs, not just the search
					// buttons, so filter fields cannot change mid-request.
					bar2.GetBarControl().Enabled = !waitForRequest;
				}
				catch (NullReferenceException exception)
				{
					// Only a NullReferenceException from the toolbar lookup is caught here; any
					// other exception propagates after the finally block runs.
					Logger.ErrorException(exception);
				}
				finally
				{
					// Runs even when the toolbar lookup throws, so button state always follows
					// waitForRequest.
					ValidateAbleToSearch();
				}
			}
		}

		/// <summary>
		/// Shows the hit count, unlocks the form and binds the new hits to the grid.
		/// </summary>
		private void HandleToGoResponseHandler(object sender, SearchToGoEventArgs args)
		{
			try
			{
				// The response callback may run off the UI thread; marshal before touching the
				// grid.
				if (InvokeRequired)
				{
					Invoke(new StandardAction<SearchToGoEventArgs>(HandleToGoResponseHandler), new[] { sender, args });
					return;
				}
				// For example, a response with 7 entries puts 7 into the hit count caption.
				int count = args.SearchToGoResult.SearchToGoEntrys.Count;
				Logger.Debug("FormToGoSearch.HandleToGoResponseHandler integerValue={0}", count);
				hitCountToolStripLabel.Caption = string.Format(Captions._0_Treffer, count);
				// Reset before the grid is rebound so the search buttons are re-enabled even if
				// binding below throws.
				WaitForRequest = false;
				searchToGoEntrys.Clear();
				// The list is replaced by the one from the response, not filled; the Clear above
				// empties the previous list, which the grid may still be bound to until the next
				// line rebinds it.
				searchToGoEntrys = args.SearchToGoResult.SearchToGoEntrys;
				// UpdateInProgress brackets the rebind and ResetGroupRows, which are inherited
				// from FormSettings; the same pattern is used wherever the data source changes.
				UpdateInProgress = true;
				hoverDataGridView.DataSource = searchToGoEntrys;
				ResetGroupRows();
				UpdateInProgress = false;
				// The view has GroupCount 1 and sorts on IsCampaignActive, so hits are grouped by
				// campaign-active state; groups are expanded so every hit is visible.
				gridView.ExpandAllGroups();
				// Sizes columns to their contents; the button and last-call columns keep their
				// fixed min and max widths.
				gridView.BestFitColumns();
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		/// <summary>
		/// Called on controller changes so in-use and state values shown in the grid and button
		/// cells are redrawn.
		/// </summary>
		private void HandleNewCallControllerChanged(object sender, EventArgs e)
		{
			UpdateInProgress = true;
			// Re-reads the same list, which makes the grid ask GridView1CustomDrawCell again for
			// the in-use state of each row.
			hoverDataGridView.RefreshDataSource();
			ResetGroupRows();
			UpdateInProgress = false;
		}

		/// <summary>
		/// After a wrap-up, the last search is repeated so the list reflects the new call state.
		/// </summary>
		private void HandleWrapUpReceived(object sender, EventArgs e)
		{
			// Unlike the other handlers this one has no try/catch, so a failure in SearchToGo
			// propagates to the caller.
			if (InvokeRequired)
			{
				// After Invoke returns, nothing more runs on the calling thread; the search itself
				// happens in the else branch on the UI thread.
				Invoke(new StandardAction<EventArgs>(HandleWrapUpReceived), new[] { sender, e });
			}
			else SearchToGo(false);
		}

		/// <summary>
		/// Empty boxes give null fields; campaign 0 means all campaigns.
		/// </summary>
		private SearchToGoFilter CreateFilter(bool searchAlsoInNewDataSets)
		{
			// For example, with only the postcode box holding "12345" and no campaign chosen,
			// every other text field is null, CampaignId is 0 and AcdEntranceNumber is the stored
			// string.
			return new SearchToGoFilter
					   {
						   CampaignId = SelectedCampaignFilter,
						   CustomerNumber = textBoxCustomerNumber.EditValue as string,
						   AcdEntranceNumber = acdEntranceNumber,
						   ToGoPhoneNumber = textBoxPhoneNumber.EditValue as string,
						   LastName = textBoxNachname.EditValue as string,
						   FirstName = textBoxVorname.EditValue as string,
						   City = textBoxOrt.EditValue as string,
						   ZipCode = textBoxPlz.EditValue as string,
						   SearchAlsoInNewDataSets = searchAlsoInNewDataSets,
						   SearchAllPhoneNumbers = searchAllPhoneNumbers
					   };
		}

		/// <summary>
		/// Resets part of the filter and empties the hit list. It starts no search.
		/// </summary>
		internal void Clear()
		{
			ClearFilter();
			ClearResult();
		}

		/// <summary>
		/// Only phone number, customer number and campaign are reset; name, city and postcode boxes
		/// keep their text.
		/// </summary>
		private void ClearFilter()
		{
			// Setting these values in code does not go through HandleTextBoxEditValueChanged, so
			// the buttons are not revalidated here.
			textBoxPhoneNumber.EditValue = null;
			textBoxCustomerNumber.EditValue = null;
			comboBoxCampaign.EditValue = null;
		}

		/// <summary>
		/// Empties the bound list in place; the grid is not told to refresh here.
		/// </summary>
		private void ClearResult()
		{
			searchToGoEntrys.Clear();
		}

		private int SelectedCampaignFilter
		{
			get
			{
				// 0 is the value that means all campaigns.
				var selectedCampaignFilter = 0;
				if (comboBoxCampaign.EditValue != null)
				{
					// EditValue holds the lookup's ValueMember, CampaignId, as a boxed int; null
					// (no selection, or the reset empty entry) yields 0.
					selectedCampaignFilter = (int)comboBoxCampaign.EditValue;
				}
				return selectedCampaignFilter;
			}
		}

		/// <summary>
		/// Write-only. The label is shown only when the number is non-empty.
		/// </summary>
		internal string AcdEntranceNumber
		{
			set
			{
				acdEntranceNumber = value;
				if (!string.IsNullOrEmpty(acdEntranceNumber))
				{
					labelEntrance.Caption = acdEntranceNumber;
					labelEntrance.Visibility = BarItemVisibility.Always;
				}
				else
				{
					labelEntrance.Caption = string.Empty;
					labelEntrance.Visibility = BarItemVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Write-only, and it only fills the box; callers must call SearchToGo to run a search.
		/// </summary>
		internal string PhoneNumber
		{
			set
			{
				textBoxPhoneNumber.EditValue = value;
			}
		}

		/// <summary>
		/// Runs whenever the campaign value changes, including the change it makes itself to null,
		/// which the outer check then stops.
		/// </summary>
		private void HandleComboBoxCampaignValueChanged(object sender, EventArgs eventArgs)
		{
			// this results in searching for all campaigns (null)
			if (comboBoxCampaign.EditValue != null)
			{
				// Id 0 is the empty entry added in the constructor; mapping it to null shows the
				// "[Alle]" null text, and SelectedCampaignFilter then sends 0 in the filter.
				if ((int)comboBoxCampaign.EditValue == 0)
				{
					comboBoxCampaign.EditValue = null;
				}
			}
		}

		/// <summary>
		/// Relies on HandleTextBoxEditValueChanged having already posted the typed text, so
		/// CreateFilter sees it.
		/// </summary>
		private void HandleKeyDown(object sender, KeyEventArgs args)
		{
			if (args.KeyCode == Keys.Return)
			{
				SearchToGo(false);
			}
		}

		/// <summary>
		/// Opens the add dialog prefilled with the current campaign filter and phone box. The
		/// controller adds a data set only when the dialog returns Yes.
		/// </summary>
		private void HandleNewToolStripButtonClick(object sender, ItemClickEventArgs args)
		{
			try
			{
				Logger.TraceUserPressed(this, buttonNewDataset);
				using (FormAddToGo formAddToGo = new FormAddToGo(newCallController.CampaignInformations, SelectedCampaignFilter, textBoxPhoneNumber.EditValue as string))
				{
					// The using block disposes the dialog, but its chosen values are read before
					// that happens.
					if (formAddToGo.ShowDialog(this) == DialogResult.Yes)
						newCallController.AddNewDataSet(formAddToGo.SelectedCampaignId, formAddToGo.PhoneNumber, service);
				}
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void HandleTextBoxEditValueChanged(object sender, EventArgs args)
		{
			// Commits the editor's text into the bar item's EditValue right away so
			// ValidateAbleToSearch sees the typed value, not the last committed one.
			barManager1.ActiveEditItemLink.PostEditor();
			// Runs after PostEditor, so a box that has just been emptied counts as empty.
			ValidateAbleToSearch();
		}

		/// <summary>
		/// Enables both search buttons only when some box has text and no request is pending, and
		/// sets the extended button's visibility.
		/// </summary>
		private void ValidateAbleToSearch()
		{
			// At least one text box must be non-empty; the campaign and the all-numbers check box
			// alone do not enable a search.
			bool enabled = !string.IsNullOrEmpty(textBoxPhoneNumber.EditValue as string)
				|| !string.IsNullOrEmpty(textBoxCustomerNumber.EditValue as string)
				|| !string.IsNullOrEmpty(textBoxNachname.EditValue as string)
				|| !string.IsNullOrEmpty(textBoxVorname.EditValue as string)
				|| !string.IsNullOrEmpty(textBoxOrt.EditValue as string)
				|| !string.IsNullOrEmpty(textBoxPlz.EditValue as string);
			// For example, with a postcode typed while a search is pending, enabled is true but
			// both buttons stay disabled.
			buttonSearch.Enabled = enabled && !waitForRequest;
			buttonExtendedSearch.Enabled = enabled && !waitForRequest;

			// Extended search is offered only for inbound service with labelled-campaign search
			// enabled in the controller.
			if (service == Service.Inbound && newCallController.ToGoSearchInLabelledCampaigns)
				buttonExtendedSearch.Visibility = BarItemVisibility.Always;
			else
			{
				// When hidden, the extended button's Enabled state is still set above but has no
				// effect.
				buttonExtendedSearch.Visibility = BarItemVisibility.Never;
			}
		}

		/// <summary>
		/// Copies the check state into the field that CreateFilter reads.
		/// </summary>
		private void CheckBoxSearchAllPhoneNumbersCheckedChanged(object sender, ItemClickEventArgs e)
		{
			// Read only when the next filter is built; changing it does not rerun a search.
			searchAllPhoneNumbers = checkBoxSearchAllPhoneNumbers.Checked;
		}

		/// <summary>
		/// Disposing the container also disposes the bar manager and the look-and-feel component
		/// created with it.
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
		/// Designer setup. It creates the toolbar, the grid grouped by IsCampaignActive, and the
		/// button column, which starts with the show editor; most captions set here are replaced in
		/// the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormToGoSearch));
			tableLayoutPanelBody = new TableLayoutPanel();
			hoverDataGridView = new GridControl();
			gridView = new GridView();
			IsCampaignActiveGridColumn = new GridColumn();
			lastCallTimeColumn = new GridColumn();
			customerNumberColumn = new GridColumn();
			NameStringColumn = new GridColumn();
			addressDataColumn = new GridColumn();
			joinedPhoneNumbersColumn = new GridColumn();
			toGoStateColumn = new GridColumn();
			campaignNameColumn = new GridColumn();
			columnEdit = new GridColumn();
			repositoryItemButtonShow = new RepositoryItemButtonEdit();
			repositoryItemButtonEdit = new RepositoryItemButtonEdit();
			barManager1 = new BarManager(components);
			bar2 = new Bar();
			labelEntrance = new BarStaticItem();
			buttonNewDataset = new BarButtonItem();
			textBoxPhoneNumber = new BarEditItem();
			repositoryItemTextEdit1 = new RepositoryItemTextEdit();
			textBoxCustomerNumber = new BarEditItem();
			repositoryItemTextEdit2 = new RepositoryItemTextEdit();
			textBoxNachname = new BarEditItem();
			repositoryItemTextEditNachname = new RepositoryItemTextEdit();
			textBoxVorname = new BarEditItem();
			repositoryItemTextEditVorname = new RepositoryItemTextEdit();
			textBoxOrt = new BarEditItem();
			repositoryItemTextEditOrt = new RepositoryItemTextEdit();
			textBoxPlz = new BarEditItem();
			repositoryItemTextEditPlz = new RepositoryItemTextEdit();
			comboBoxCampaign = new BarEditItem();
			repositoryItemLookUpEditCampaign = new RepositoryItemLookUpEdit();
			checkBoxSearchAllPhoneNumbers = new BarCheckItem();
			buttonSearch = new BarButtonItem();
			buttonExtendedSearch = new BarButtonItem();
			hitCountToolStripLabel = new BarStaticItem();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			repositoryItemTextEdit3 = new RepositoryItemTextEdit();
			defaultLookAndFeel1 = new DefaultLookAndFeel(components);
			customerCompanyName = new GridColumn();
			tableLayoutPanelBody.SuspendLayout();
			((ISupportInitialize)hoverDataGridView).BeginInit();
			((ISupportInitialize)gridView).BeginInit();
			((ISupportInitialize)repositoryItemButtonShow).BeginInit();
			((ISupportInitialize)repositoryItemButtonEdit).BeginInit();
			((ISupportInitialize)barManager1).BeginInit();
			((ISupportInitialize)repositoryItemTextEdit1).BeginInit();
			((ISupportInitialize)repositoryItemTextEdit2).BeginInit();
			((ISupportInitialize)repositoryItemLookUpEditCampaign).BeginInit();
			((ISupportInitialize)repositoryItemTextEdit3).BeginInit();
			SuspendLayout();
			// 
			// tableLayoutPanelBody
			// 
			tableLayoutPanelBody.AutoScroll = true;
			tableLayoutPanelBody.AutoSize = true;
			tableLayoutPanelBody.ColumnCount = 1;
			tableLayoutPanelBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelBody.Controls.Add(hoverDataGridView, 0, 0);
			tableLayoutPanelBody.Dock = DockStyle.Fill;
			tableLayoutPanelBody.Location = new Point(0, 50);
			tableLayoutPanelBody.Margin = new Padding(0);
			tableLayoutPanelBody.Name = "tableLayoutPanelBody";
			tableLayoutPanelBody.RowCount = 2;
			tableLayoutPanelBody.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelBody.RowStyles.Add(new RowStyle());
			tableLayoutPanelBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanelBody.Size = new Size(1049, 262);
			tableLayoutPanelBody.TabIndex = 6;
			// 
			// hoverDataGridView
			// 
			hoverDataGridView.Cursor = Cursors.Default;
			hoverDataGridView.Dock = DockStyle.Fill;
			hoverDataGridView.Location = new Point(0, 0);
			hoverDataGridView.MainView = gridView;
			hoverDataGridView.Margin = new Padding(0);
			hoverDataGridView.MinimumSize = new Size(500, 0);
			hoverDataGridView.Name = "hoverDataGridView";
			hoverDataGridView.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemButtonEdit, repositoryItemButtonShow });
			hoverDataGridView.Size = new Size(1049, 262);
			hoverDataGridView.TabIndex = 0;
			hoverDataGridView.ViewCollection.AddRange(new BaseView[] { gridView });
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
			gridView.Columns.AddRange(new GridColumn[]
				{
					IsCampaignActiveGridColumn,
					lastCallTimeColumn,
					customerNumberColumn,
					customerCompanyName,
					NameStringColumn,
					addressDataColumn,
					joinedPhoneNumbersColumn,
					toGoStateColumn,
					campaignNameColumn,
					columnEdit
				});
			gridView.GridControl = hoverDataGridView;
			gridView.GroupCount = 1;
			gridView.Name = "gridView";
			gridView.OptionsView.EnableAppearanceEvenRow = true;
			gridView.OptionsView.EnableAppearanceOddRow = true;
			gridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(IsCampaignActiveGridColumn, DevExpress.Data.ColumnSortOrder.Ascending) });
			// 
			// IsCampaignActiveGridColumn
			// 
			IsCampaignActiveGridColumn.Caption = "IsCampaignActive";
			IsCampaignActiveGridColumn.FieldName = "IsCampaignActive";
			IsCampaignActiveGridColumn.Name = "IsCampaignActiveGridColumn";
			IsCampaignActiveGridColumn.Visible = true;
			IsCampaignActiveGridColumn.VisibleIndex = 0;
			// 
			// lastCallTimeColumn
			// 
			lastCallTimeColumn.Caption = "LastCallTime";
			lastCallTimeColumn.DisplayFormat.FormatString = "g";
			lastCallTimeColumn.DisplayFormat.FormatType = FormatType.DateTime;
			lastCallTimeColumn.FieldName = "LastCallTime";
			lastCallTimeColumn.MaxWidth = 120;
			lastCallTimeColumn.MinWidth = 120;
			lastCallTimeColumn.Name = "lastCallTimeColumn";
			lastCallTimeColumn.Visible = true;
			lastCallTimeColumn.VisibleIndex = 0;
			lastCallTimeColumn.Width = 141;
			// 
			// customerNumberColumn
			// 
			customerNumberColumn.Caption = "CustomerNumber";
			customerNumberColumn.FieldName = "CustomerNumber";
			customerNumberColumn.Name = "customerNumberColumn";
			customerNumberColumn.Visible = true;
			customerNumberColumn.VisibleIndex = 1;
			// 
			// NameStringColumn
			// 
			NameStringColumn.Caption = "NameString";
			NameStringColumn.FieldName = "NameString";
			NameStringColumn.Name = "NameStringColumn";
			NameStringColumn.Visible = true;
			NameStringColumn.VisibleIndex = 2;
			// 
			// addressDataColumn
			// 
			addressDataColumn.Caption = "AddressString";
			addressDataColumn.FieldName = "AddressString";
			addressDataColumn.Name = "addressDataColumn";
			addressDataColumn.Visible = true;
			addressDataColumn.VisibleIndex = 4;
			// 
			// joinedPhoneNumbersColumn
			// 
			joinedPhoneNumbersColumn.Caption = "JoinedPhoneNumbers";
			joinedPhoneNumbersColumn.FieldName = "JoinedPhoneNumbers";
			joinedPhoneNumbersColumn.Name = "joinedPhoneNumbersColumn";
			joinedPhoneNumbersColumn.Visible = true;
			joinedPhoneNumbersColumn.VisibleIndex = 5;
			// 
			// toGoStateColumn
			// 
			toGoStateColumn.Caption = "DisplayableToGoState";
			toGoStateColumn.FieldName = "DisplayableToGoState";
			toGoStateColumn.Name = "toGoStateColumn";
			toGoStateColumn.Visible = true;
			toGoStateColumn.VisibleIndex = 6;
			// 
			// campaignNameColumn
			// 
			campaignNameColumn.Caption = "CampaignName";
			campaignNameColumn.FieldName = "CampaignName";
			campaignNameColumn.Name = "campaignNameColumn";
			campaignNameColumn.Visible = true;
			campaignNameColumn.VisibleIndex = 7;
			// 
			// columnEdit
			// 
			columnEdit.Caption = "Editable";
			columnEdit.ColumnEdit = repositoryItemButtonShow;
			columnEdit.FieldName = "Editable";
			columnEdit.MaxWidth = 100;
			columnEdit.MinWidth = 100;
			columnEdit.Name = "columnEdit";
			columnEdit.Visible = true;
			columnEdit.VisibleIndex = 8;
			columnEdit.Width = 100;
			// 
			// repositoryItemButtonShow
			// 
			repositoryItemButtonShow.AutoHeight = false;
			repositoryItemButtonShow.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Glyph) });
			repositoryItemButtonShow.Name = "repositoryItemButtonShow";
			repositoryItemButtonShow.TextEditStyle = TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemButtonEdit
			// 
			repositoryItemButtonEdit.AutoHeight = false;
			repositoryItemButtonEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Glyph) });
			repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
			repositoryItemButtonEdit.TextEditStyle = TextEditStyles.DisableTextEditor;
			// 
			// barManager1
			// 
			barManager1.AllowCustomization = false;
			barManager1.AllowMoveBarOnToolbar = false;
			barManager1.AllowQuickCustomization = false;
			barManager1.Bars.AddRange(new Bar[] { bar2 });
			barManager1.CloseButtonAffectAllTabs = false;
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Items.AddRange(new BarItem[]
				{
					buttonNewDataset,
					labelEntrance,
					textBoxPhoneNumber,
					textBoxCustomerNumber,
					textBoxNachname,
					textBoxVorname,
					textBoxOrt,
					textBoxPlz,
					comboBoxCampaign,
					checkBoxSearchAllPhoneNumbers,
					buttonSearch,
					buttonExtendedSearch,
					hitCountToolStripLabel
				});
			barManager1.MainMenu = bar2;
			barManager1.MaxItemId = 12;
			barManager1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemTextEdit1, repositoryItemTextEdit2, repositoryItemTextEdit3, repositoryItemLookUpEditCampaign });
			// 
			// bar2
			// 
			bar2.BarName = "Hauptmenü";
			bar2.DockCol = 0;
			bar2.DockRow = 0;
			bar2.DockStyle = BarDockStyle.Top;
			bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[]
				{
					new LinkPersistInfo(BarLinkUserDefines.PaintStyle, labelEntrance, BarItemPaintStyle.CaptionGlyph),
					new LinkPersistInfo(BarLinkUserDefines.PaintStyle, buttonNewDataset, BarItemPaintStyle.CaptionGlyph),
					new LinkPersistInfo(textBoxPhoneNumber),
					new LinkPersistInfo(textBoxCustomerNumber),
					new LinkPersistInfo(textBoxNachname),
					new LinkPersistInfo(textBoxVorname),
					new LinkPersistInfo(textBoxOrt),
					new LinkPersistInfo(textBoxPlz),
					new LinkPersistInfo(BarLinkUserDefines.PaintStyle, comboBoxCampaign, BarItemPaintStyle.CaptionGlyph),
					new LinkPersistInfo(BarLinkUserDefines.PaintStyle, checkBoxSearchAllPhoneNumbers, BarItemPaintStyle.CaptionGlyph),
					new LinkPersistInfo(BarLinkUserDefines.PaintStyle, buttonSearch, BarItemPaintStyle.CaptionGlyph),
					new LinkPersistInfo(BarLinkUserDefines.PaintStyle, buttonExtendedSearch, BarItemPaintStyle.CaptionGlyph),
					new LinkPersistInfo(hitCountToolStripLabel)
				});
			bar2.OptionsBar.AllowQuickCustomization = false;
			bar2.OptionsBar.DrawDragBorder = false;
			bar2.OptionsBar.MultiLine = true;
			bar2.OptionsBar.UseWholeRow = true;
			bar2.Text = "Hauptmenü";
			// 
			// labelEntrance
			// 
			labelEntrance.Caption = "-";
			labelEntrance.Glyph = Properties.Resources.add_24x24;
			labelEntrance.Id = 1;
			labelEntrance.Name = "labelEntrance";
			labelEntrance.TextAlignment = StringAlignment.Near;
			// 
			// buttonNewDataset
			// 
			buttonNewDataset.Border = BorderStyles.Default;
			buttonNewDataset.Caption = "Neuer Eintrag";
			buttonNewDataset.Glyph = Properties.Resources.add_16x16;
			buttonNewDataset.Id = 0;
			buttonNewDataset.Name = "buttonNewDataset";
			buttonNewDataset.ItemClick += HandleNewToolStripButtonClick;
			// 
			// textBoxPhoneNumber
			// 
			textBoxPhoneNumber.Edit = repositoryItemTextEdit1;
			textBoxPhoneNumber.Id = 2;
			textBoxPhoneNumber.Name = "textBoxPhoneNumber";
			textBoxPhoneNumber.Width = 80;
			// 
			// repositoryItemTextEdit1
			// 
			repositoryItemTextEdit1.AutoHeight = false;
			repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// textBoxCustomerNumber
			// 
			textBoxCustomerNumber.Edit = repositoryItemTextEdit2;
			textBoxCustomerNumber.Id = 3;
			textBoxCustomerNumber.Name = "textBoxCustomerNumber";
			textBoxCustomerNumber.Width = 80;
			// 
			// repositoryItemTextEdit2
			// 
			repositoryItemTextEdit2.AutoHeight = false;
			repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
			// 
			// textBoxNachname
			// 
			textBoxNachname.Edit = repositoryItemTextEditNachname;
			textBoxNachname.Id = 4;
			textBoxNachname.Name = "textBoxNachname";
			textBoxNachname.Width = 80;
			// 
			// repositoryItemTextEditNachname
			// 
			repositoryItemTextEditNachname.AutoHeight = false;
			repositoryItemTextEditNachname.Name = "repositoryItemTextEditNachname";
			// 
			// textBoxVorname
			// 
			textBoxVorname.Edit = repositoryItemTextEditVorname;
			textBoxVorname.Id = 5;
			textBoxVorname.Name = "textBoxVorname";
			textBoxVorname.Width = 80;
			// 
			// repositoryItemTextEditVorname
			// 
			repositoryItemTextEditVorname.AutoHeight = false;
			repositoryItemTextEditVorname.Name = "repositoryItemTextEditVorname";
			// 
			// textBoxOrt
			// 
			textBoxOrt.Edit = repositoryItemTextEditOrt;
			textBoxOrt.Id = 6;
			textBoxOrt.Name = "textBoxOrt";
			textBoxOrt.Width = 80;
			// 
			// repositoryItemTextEditOrt
			// 
			repositoryItemTextEditOrt.AutoHeight = false;
			repositoryItemTextEditOrt.Name = "repositoryItemTextEditOrt";
			// 
			// textBoxPlz
			// 
			textBoxPlz.Edit = repositoryItemTextEditPlz;
			textBoxPlz.Id = 7;
			textBoxPlz.Name = "textBoxPlz";
			textBoxPlz.Width = 80;
			// 
			// repositoryItemTextEditPlz
			// 
			repositoryItemTextEditPlz.AutoHeight = false;
			repositoryItemTextEditPlz.Name = "repositoryItemTextEditPlz";
			// 
			// comboBoxCampaign
			// 
			comboBoxCampaign.Caption = null;
			comboBoxCampaign.Edit = repositoryItemLookUpEditCampaign;
			comboBoxCampaign.Id = 8;
			comboBoxCampaign.Name = "comboBoxCampaign";
			comboBoxCampaign.Width = 100;
			// 
			// repositoryItemLookUpEditCampaign
			// 
			repositoryItemLookUpEditCampaign.AutoHeight = false;
			repositoryItemLookUpEditCampaign.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			repositoryItemLookUpEditCampaign.Name = "repositoryItemLookUpEditCampaign";
			repositoryItemLookUpEditCampaign.NullText = "[Alle]";
			// 
			// checkBoxSearchAllPhoneNumbers
			// 
			checkBoxSearchAllPhoneNumbers.Caption = "in allen Ruf-Nr. suchen";
			checkBoxSearchAllPhoneNumbers.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
			checkBoxSearchAllPhoneNumbers.Id = 9;
			checkBoxSearchAllPhoneNumbers.Name = "checkBoxSearchAllPhoneNumbers";
			checkBoxSearchAllPhoneNumbers.CheckedChanged += CheckBoxSearchAllPhoneNumbersCheckedChanged;
			// 
			// buttonSearch
			// 
			buttonSearch.Caption = "Suchen";
			buttonSearch.Glyph = Properties.Resources.find_16x16;
			buttonSearch.Id = 10;
			buttonSearch.LargeGlyph = Properties.Resources.find_32x32;
			buttonSearch.Name = "buttonSearch";
			buttonSearch.ItemClick += HandleSearchToolStripButtonClick;
			// 
			// buttonExtendedSearch
			// 
			buttonExtendedSearch.Border = BorderStyles.Default;
			buttonExtendedSearch.Caption = "Erweiterte Suche";
			buttonExtendedSearch.Glyph = Properties.Resources.find_16x16;
			buttonExtendedSearch.Id = 11;
			buttonExtendedSearch.Name = "buttonExtendedSearch";
			buttonExtendedSearch.ItemClick += HandleSearchToolStripButtonClick;
			// 
			// hitCountToolStripLabel
			// 
			hitCountToolStripLabel.Alignment = BarItemLinkAlignment.Right;
			hitCountToolStripLabel.Caption = "-";
			hitCountToolStripLabel.Id = 12;
			hitCountToolStripLabel.Name = "hitCountToolStripLabel";
			hitCountToolStripLabel.TextAlignment = StringAlignment.Near;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Size = new Size(1049, 50);
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new Point(0, 312);
			barDockControlBottom.Size = new Size(1049, 0);
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new Point(0, 50);
			barDockControlLeft.Size = new Size(0, 262);
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new Point(1049, 50);
			barDockControlRight.Size = new Size(0, 262);
			// 
			// repositoryItemTextEdit3
			// 
			repositoryItemTextEdit3.AutoHeight = false;
			repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
			// 
			// defaultLookAndFeel1
			// 
			defaultLookAndFeel1.LookAndFeel.SkinName = "AgentClient-Skin";
			// 
			// customerCompanyName
			// 
			customerCompanyName.Caption = "gridColumn1";
			customerCompanyName.FieldName = "CompanyName";
			customerCompanyName.Name = "customerCompanyName";
			customerCompanyName.Visible = true;
			customerCompanyName.VisibleIndex = 3;
			// 
			// FormToGoSearch
			// 
			Appearance.Options.UseFont = true;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoScroll = true;
			AutoScrollMinSize = new Size(670, 230);
			ClientSize = new Size(1049, 312);
			Controls.Add(tableLayoutPanelBody);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Font = new Font("Microsoft Sans Serif", 8.25F);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "FormToGoSearch";
			StartPosition = FormStartPosition.Manual;
			Text = "Datensatzsuche";
			tableLayoutPanelBody.ResumeLayout(false);
			((ISupportInitialize)hoverDataGridView).EndInit();
			((ISupportInitialize)gridView).EndInit();
			((ISupportInitialize)repositoryItemButtonShow).EndInit();
			((ISupportInitialize)repositoryItemButtonEdit).EndInit();
			((ISupportInitialize)barManager1).EndInit();
			((ISupportInitialize)repositoryItemTextEdit1).EndInit();
			((ISupportInitialize)repositoryItemTextEdit2).EndInit();
			((ISupportInitialize)repositoryItemLookUpEditCampaign).EndInit();
			((ISupportInitialize)repositoryItemTextEdit3).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Owns the bar manager and the look-and-feel component so Dispose can release them.
		/// </summary>
		private IContainer components = null;
		private TableLayoutPanel tableLayoutPanelBody;
		/// <summary>
		/// Rebound on every search response, and passed to the disabled-editor helper as the owning
		/// grid.
		/// </summary>
		private GridControl hoverDataGridView;
		private GridView gridView;
		private GridColumn toGoStateColumn;
		private GridColumn NameStringColumn;
		private GridColumn joinedPhoneNumbersColumn;
		private GridColumn customerNumberColumn;
		private GridColumn addressDataColumn;
		private GridColumn lastCallTimeColumn;
		private GridColumn campaignNameColumn;
		/// <summary>
		/// Bound to the Editable field; its cell editor is swapped per row by
		/// GridView1CustomDrawCell.
		/// </summary>
		private GridColumn columnEdit;
		private GridColumn IsCampaignActiveGridColumn;
		private RepositoryItemButtonEdit repositoryItemButtonEdit;
		private BarManager barManager1;
		/// <summary>
		/// The single toolbar holding every filter box and button. It is disabled as a whole while
		/// a search is pending.
		/// </summary>
		private Bar bar2;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem buttonNewDataset;
		private BarStaticItem labelEntrance;
		private BarEditItem textBoxPhoneNumber;
		private RepositoryItemTextEdit repositoryItemTextEdit1;
		private BarEditItem textBoxCustomerNumber;
		private RepositoryItemTextEdit repositoryItemTextEdit2;
		private BarEditItem textBoxNachname;
		private RepositoryItemTextEdit repositoryItemTextEditNachname;
		private BarEditItem textBoxVorname;
		private RepositoryItemTextEdit repositoryItemTextEditVorname;
		private BarEditItem textBoxOrt;
		private RepositoryItemTextEdit repositoryItemTextEditOrt;
		private BarEditItem textBoxPlz;
		private RepositoryItemTextEdit repositoryItemTextEditPlz;
		private RepositoryItemTextEdit repositoryItemTextEdit3;
		/// <summary>
		/// Its EditValue is either a boxed CampaignId or null, and null means all campaigns.
		/// </summary>
		private BarEditItem comboBoxCampaign;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditCampaign;
		private BarCheckItem checkBoxSearchAllPhoneNumbers;
		private BarButtonItem buttonSearch;
		private BarButtonItem buttonExtendedSearch;
		private BarStaticItem hitCountToolStripLabel;
		private DefaultLookAndFeel defaultLookAndFeel1;
		/// <summary>
		/// The read-only counterpart of repositoryItemButtonEdit, used for non-editable or dialled
		/// entries.
		/// </summary>
		private RepositoryItemButtonEdit repositoryItemButtonShow;
		private GridColumn customerCompanyName;
	}
}
