/*
 * Searches a phone directory of standing data entries and shows the hits in a grid, with dial
 * buttons, a number popup and a details view. Init stores the phone book and state controllers,
 * binds MakeCallIsPossible, picks the full or quick search view, registers handlers, applies
 * permissions and clears the fields, and it must run before any toolbar or controller event
 * reaches the control. Search builds SearchCriteria from the toolbar fields, sends it through the
 * controller, keeps the returned tag and disables the fields. HandlePhoneBookResponse accepts only
 * known tags, fills the grid and sets the hit label, and the controller's delete and update events
 * then edit the shared results list by id. Clicking the dial or numbers column pops up the row's
 * numbers to dial through the state controller, and new entries and templates open in one reused
 * details window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.Forms;
using AgentClient.App.Properties;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.EditForm;
using DevExpress.XtraGrid.EditForm.Helpers.Controls;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using AgentClient.Core.Ums;
using DevExpress.XtraEditors;

namespace AgentClient.App.Controls
{
    using Resources = AgentClient.App.Properties.Resources;

    /// <summary>
    /// A drop-down control with the directory toolbar and the result grid. Handlers such as
    /// HandlePermissionsChanged, CheckEnableStateNewButton and HandleNumberClick use the
    /// controllers directly, so Init must have supplied them first.
    /// </summary>
    public class PhoneBookControl : DropDownControl
    {
        /// <summary>
        /// Tags of searches that were sent and not yet answered. Search adds a tag, and
        /// HandlePhoneBookResponse removes it when the matching reply is handled.
        /// </summary>
        private List<string> phoneBookRequests = new List<string>();
        /// <summary>
        /// Set by Init. It is the source of searches, permissions, the preferred directory, contact
        /// history and the entry change events.
        /// </summary>
        private PhoneBookController phoneBookController;
        /// <summary>
        /// Criteria of the latest search, built again on each call to Search.
        /// </summary>
        private SearchCriteria currentCriteria;

        /// <summary>
        /// Entries of the latest reply. In the full view this same list is the grid's data source,
        /// so changes made to it show after RefreshDataSource.
        /// </summary>
        private List<StandingDataEntry> results;

        /// <summary>
        /// Directory that is searched. It starts at the enum's zero value, and each change made
        /// through SetPhoneBookType starts a search.
        /// </summary>
        private PhoneBookType phoneBookType;
        /// <summary>
        /// Row handle under the last right-click, read by the open-as-template item. The starting
        /// value of -1 means that no row has been recorded.
        /// </summary>
        private int lastContextMenuStripNeededRowId = -1;
        /// <summary>
        /// Backing field of MakeCallIsPossible. HandleCustomRowCellEdit reads it for each dial cell
        /// it shows.
        /// </summary>
        private bool makeCallIsPossible;
        /// <summary>
        /// Used to dial numbers, to read the current call number for a new entry, and handed to the
        /// edit form and the details window.
        /// </summary>
        private StateController stateController;
        /// <summary>
        /// True from a click on the type button until a type item is chosen, and read by the host
        /// through DisableDropDownClosing.
        /// </summary>
        private bool disableDropDownClosing;

        /// <summary>
        /// true -> Spezialanzeige für CQT, als NumberList abgeschaltet
        /// </summary>
        private bool isQuickSearch;

        /// <summary>
        /// This controls a window that is opened when the detail view of a 
        /// SDE is opened via the datagrid. The columns in the datagrid are calculated
        /// to small for enduser handling so a new window is opend with all details.
        /// </summary>
        private readonly StandingDataDetailsControl standingDataDetailsControl;

        /// <summary>
        /// Form for detail view on standing data entry.
        /// </summary>
        private FormStandingDataDetails formStandingDataDetails;

        /// <summary>
        /// Designer container for the context menu, tooltip controller and bar manager. It is
        /// disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        #region Control's members
        private TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraGrid.GridControl hoverDataGridView;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem toolStripMenuItemOpenAsTemplate;
        private StatusStrip statusStripForResize;
        private GridView gridView;
        private GridColumn ColumnPhonebookType;
        private GridColumn ColumnLastAndFirstName;
        private GridColumn ColumnAddress;
        private GridColumn ColumnCompanyAddress;
        private GridColumn ColumnDialPhone1;
        private BarManager barManager1;
        private Bar bar2;
        private BarButtonItem buttonClear;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem searchToolStripButton;
        private BarButtonItem newToolStripButton;
        private BarStaticItem hitCountToolStripLabel;
        private BarSubItem typeToolStripSplitButton;
        private BarStaticItem globalToolStripMenuItem;
        private BarStaticItem personalToolStripMenuItem;
        private BarStaticItem combinedToolStripMenuItem;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemButtonEdit buttonEditEnabled;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private GridColumn ColumnCustomerNumber;
        private GridColumn ColumnPhoneNumbers;
        private GridColumn ColumnMailAddresses;
        private BarEditItem textBoxSurName;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private BarEditItem textBoxCompanyName;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private BarEditItem barEditItemAdditionalItem;
        private RepositoryItemComboBox repositoryItemComboBox4;
        private RepositoryItemButtonEdit repositoryItemButtonEdit4;
        private RepositoryItemComboBox repositoryItemComboBox3;
        private BarEditItem barEditItemAdditionalItemContent;
        private RepositoryItemTextEdit repositoryItemTextEdit4;
        private RepositoryItemButtonEdit buttonEditDisabled;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private RepositoryItemButtonEdit repositoryItemButtonEdit3;
        private GridColumn ColumnLastName;
        private GridColumn ColumnFirstName;
        private GridColumn ColumnMailAddress;
        #endregion


        /// <summary>
        /// Raised after the user has picked a directory type from the type menu.
        /// </summary>
        public event EventHandler PhoneBookSelectionClosed;

        /// <summary>
        /// Builds the designer controls, then sets captions, search field prompts and handlers, the
        /// list of additional filters, the grid options and the edit form. Data and controllers
        /// arrive later through Init.
        /// </summary>
        public PhoneBookControl()
        {
            InitializeComponent();
        
            // These captions replace the texts that InitializeComponent applied from resources.
            globalToolStripMenuItem.Caption = Captions.Global;
            personalToolStripMenuItem.Caption = Captions.Persönlich;
            combinedToolStripMenuItem.Caption = Captions.Gesamt;
            newToolStripButton.Caption = Captions.Neuer_Eintrag;
            searchToolStripButton.Caption = Captions.Suchen;
            buttonClear.Caption = Captions.Suche_leeren;
            toolStripMenuItemOpenAsTemplate.Text = Captions.Als_Vorlage_öffnen;
            ColumnPhonebookType.Caption = Captions.Leerzeichen;
            ColumnCustomerNumber.Caption = Captions.CustomerNumber;
            // Combined column captions join the single captions with commas, for example last name
            // and first name as "LastName, FirstName".
            ColumnLastAndFirstName.Caption = string.Format("{0}, {1}", Captions.LastName, Captions.FirstName);
            ColumnAddress.Caption = Captions.Address;
            ColumnCompanyAddress.Caption = string.Format("{0}, {1}, {2}", Captions.Company, Captions.Abteilung, Captions.Ort);
            ColumnMailAddresses.Caption = Captions.E_Mail_Adressen;
            ColumnPhoneNumbers.Caption = Captions.Rufnummern;
            ColumnDialPhone1.Caption = Captions.Leerzeichen;
            ColumnLastName.Caption = Captions.LastName;
            ColumnFirstName.Caption = Captions.FirstName;
            ColumnMailAddress.Caption = Captions.E_Mail;
            
            
            ((RepositoryItemTextEdit)textBoxSurName.Edit).NullValuePrompt = Captions.LastName;
            ((RepositoryItemTextEdit)textBoxSurName.Edit).NullValuePromptShowForEmptyValue = true;
            // All three search fields share the same KeyDown and EditValueChanged handlers, so
            // Return in any of them starts a search.
            textBoxSurName.Edit.KeyDown += HandleTextBoxLastNameKeyDown;
            textBoxSurName.Edit.EditValueChanged += RepositoryItemTextEditEditValueChanged;
            
            ((RepositoryItemTextEdit)textBoxCompanyName.Edit).NullValuePrompt = Captions.Company;
            ((RepositoryItemTextEdit)textBoxCompanyName.Edit).NullValuePromptShowForEmptyValue = true;
            textBoxCompanyName.Edit.KeyDown += HandleTextBoxLastNameKeyDown;
            textBoxCompanyName.Edit.EditValueChanged += RepositoryItemTextEditEditValueChanged;

            ((RepositoryItemTextEdit)barEditItemAdditionalItemContent.Edit).NullValuePromptShowForEmptyValue = true;
            barEditItemAdditionalItemContent.Edit.KeyDown += HandleTextBoxLastNameKeyDown;
            barEditItemAdditionalItemContent.Edit.EditValueChanged += RepositoryItemTextEditEditValueChanged;
            
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.FirstName,          SearchCriteria.SearchCriterion.Vorname));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.Firmenstandort,     SearchCriteria.SearchCriterion.Standort));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.Abteilung,          SearchCriteria.SearchCriterion.Abteilung));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.Kunden_Nr,          SearchCriteria.SearchCriterion.Kundennummer));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.Ort,                SearchCriteria.SearchCriterion.Ort));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.PLZ,                SearchCriteria.SearchCriterion.PLZ));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.Straße,             SearchCriteria.SearchCriterion.Strasse));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.Hausnummer,         SearchCriteria.SearchCriterion.Nummer));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.Bemerkung,          SearchCriteria.SearchCriterion.Bemerkung));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.Telefonnummer + " 1",                SearchCriteria.SearchCriterion.Telefonnummer1));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.Telefonnummer + " 2",                SearchCriteria.SearchCriterion.Telefonnummer2));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.Telefonnummer + " 3",                SearchCriteria.SearchCriterion.Telefonnummer3));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.Telefonnummer + " 4",                SearchCriteria.SearchCriterion.Telefonnummer4));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.E_Mail_Adresse + " 1", SearchCriteria.SearchCriterion.Email1));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.E_Mail_Adresse + " 2", SearchCriteria.SearchCriterion.Email2));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.E_Mail_Adresse + " 3", SearchCriteria.SearchCriterion.Email3));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Items.Add(new PhoneBookFilterCriteria(Captions.E_Mail_Adresse + " 4", SearchCriteria.SearchCriterion.Email4));
            ((RepositoryItemComboBox)barEditItemAdditionalItem.Edit).Sorted = true;

            // The combo box uses its own item instances, so this preselected object is a separate
            // instance with the same caption and criterion.
            barEditItemAdditionalItem.EditValue = new PhoneBookFilterCriteria(Captions.FirstName, SearchCriteria.SearchCriterion.Vorname);
            
            // Only the focused row is highlighted, not the focused cell, and several rows can be
            // selected at once.
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            // The indicator column, the group panel and the group panel and footer menus are
            // turned off.
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.EnableAppearanceOddRow = true;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;

            hoverDataGridView.MainView = gridView;

            // CustomRowCellEdit chooses the dial button template per row, RowCellClick opens the
            // number popup, and the tooltip handler shows the text of the dial cell.
            gridView.CustomRowCellEdit += HandleCustomRowCellEdit;
            gridView.RowCellClick += HoverDataGridViewButtonMouseClick;
            toolTipController1.GetActiveObjectInfo += HandleGetActiveObjectInfo;
            
            // One details control is created here for all rows. Its FormCanClose event reuses
            // HandleVisibleChanged, which closes the edit form while this control is visible.
            standingDataDetailsControl = new StandingDataDetailsControl();
            standingDataDetailsControl.FormCanClose += HandleVisibleChanged;

            // The details control is used as the grid's edit form. Cached binding together with
            // save on row change means changes are written back when the focus moves to another
            // row.
            gridView.OptionsEditForm.CustomEditFormLayout = standingDataDetailsControl;
            gridView.OptionsEditForm.BindingMode = EditFormBindingMode.Cached;
            gridView.OptionsEditForm.ActionOnModifiedRowChange = EditFormModifiedAction.Save;
            gridView.OptionsEditForm.ShowUpdateCancelPanel = DefaultBoolean.False;
            // Cell edits open the details control as an edit form after a click, instead of using
            // in-cell editors. Master-detail views are turned off.
            gridView.OptionsBehavior.EditingMode = GridEditingMode.EditForm;
            gridView.OptionsDetail.EnableMasterViewMode = false;
            gridView.OptionsBehavior.EditorShowMode = EditorShowMode.Click;
            // HandleEditFormShowing fills the details control before it appears, and MouseDown
            // records the row under a right-click for the context menu.
            gridView.EditFormShowing += HandleEditFormShowing;
            gridView.MouseDown += HandleRowClick;
        }

        /// <summary>
        /// reset selected row number
        /// because rowclick not allowed
        /// </summary>
        private void HandleRowClick(object sender, MouseEventArgs e)
        {
            // The row under a right-click is remembered because the context menu acts on it. Left
            // clicks do not change the stored row.
            if (e.Button == MouseButtons.Right)
                lastContextMenuStripNeededRowId = gridView.CalcHitInfo(e.Location).RowHandle;
        }

        /// <summary>
        /// Runs before the edit form appears for a row. If the row is not a StandingDataEntry, the
        /// details control gets a null entry.
        /// </summary>
        private void HandleEditFormShowing(object sender, EditFormShowingEventArgs e)
        {
            // The shared details control is given the row's entry and controllers each time,
            // because one instance serves as the edit form for every row.
            var sfe = gridView.GetRow(e.RowHandle) as StandingDataEntry;

            standingDataDetailsControl.PhoneBookController = phoneBookController;
            standingDataDetailsControl.Entry = sfe;
            standingDataDetailsControl.MakeCall = stateController;
        }

        /// <summary>
        /// Supplies the grid's tooltips. Only cells of the dial column get one, showing the cell's
        /// text, and any failure is logged and leaves the tooltip unset.
        /// </summary>
        private void HandleGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // The tooltip controller can serve other controls as well, and their requests are left
            // untouched here.
            if (e.SelectedControl != hoverDataGridView)
                return;
            try
            {
                ToolTipControlInfo info = null;
                // The view is null when the mouse is not over a grid view, and then no tooltip is
                // given.
                var view = hoverDataGridView.GetViewAt(e.ControlMousePosition) as GridView;
                if (view == null)
                    return;
                GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);
                if (hi.HitTest == GridHitTest.RowCell || hi.HitTest == GridHitTest.RowPreview)
                {
                    if (hi.Column == ColumnDialPhone1)
                    {
                        // The tooltip key combines the hit type and the row handle, so moving to
                        // another row's dial cell shows a new tooltip.
                        object obj = hi.HitTest + hi.RowHandle;
                        // A cell value that is not a string gives a null tooltip text.
                        var text = hi.View.GetRowCellValue(hi.RowHandle, hi.Column) as string;
                        info = new ToolTipControlInfo(obj, text);
                    }
                }
                if (info != null)
                    e.Info = info;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }


        /// <summary>
        /// The grid calls this for every cell it shows. Only cells of the dial column get a
        /// different editor here.
        /// </summary>
        private void HandleCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column != ColumnDialPhone1)
                return;
            // Rows that are not StandingDataEntry objects keep the column's default editor, which
            // is buttonEditEnabled.
            StandingDataEntry sfe = gridView.GetRow(e.RowHandle) as StandingDataEntry;
            if (sfe == null)
                return;
            // The dial button is shown disabled when the row has no phone number or when calls
            // cannot be made at present. Rows that are not entries keep the column's default
            // editor.
            if (!sfe.ContainsAnyPhoneNumber() || !makeCallIsPossible)
            {
               e.RepositoryItem = buttonEditDisabled;
            }
            else
            {
                e.RepositoryItem = buttonEditEnabled;
            }
        }

        /// <summary>
        /// Public handler for a change of the focused row. An entry row is logged by its id and its
        /// contact history requested, and any other row only gives a warning.
        /// </summary>
        public void HandleFocusedRowChanged(object sender, FocusedRowChangedEventArgs args)
        {
            var focusedDataEntry = gridView.GetRow(args.FocusedRowHandle) as StandingDataEntry;
            if (focusedDataEntry != null)
            {
                Logger.TraceM("Eintrag ausgewählt: " + focusedDataEntry.Id);
                DisplayHistoryForEntry(focusedDataEntry);
            }
            else
            {
                Logger.WarnM("Element in Zeile ist nicht vom Type 'StandingDataEntry'.");
            }
        }

        internal void Init(PhoneBookController phoneBookController, StateController stateController, bool isQuickSearch = false)
        {
            // The state controller is stored before the binding is added, because the binding can
            // call MakeCallIsPossible at once.
            this.stateController = stateController;
            // MakeCallIsPossible is bound to the state controller, so its setter runs whenever
            // calling becomes possible or impossible and refreshes the dial buttons.
            DataBindings.Add("MakeCallIsPossible", stateController, "AbleToMakeCall");
            this.phoneBookController = phoneBookController;
            // The list must exist before HandlePermissionsChanged runs, because a search it starts
            // calls ClearResults, and ClearResults clears this list.
            results = new List<StandingDataEntry>();

            this.isQuickSearch = isQuickSearch;
            // The flag is stored first because SetView reads it.
            SetView();

            // This lambda is added on every call to Init and is never removed, so Init is expected
            // to run only once per control.
            searchToolStripButton.ItemClick += (a, c) => Search();
            // Registration needs phoneBookController, which is set above. Otherwise the controller
            // handlers would not be attached.
            RegisterEventHandler();
            // Permissions are applied before the fields are cleared. Setting the directory type
            // here may already start a search, and the reset that follows then clears its results.
            HandlePermissionsChanged();
            // Empties the search fields and any results, including those of a search that the
            // permissions may have started.
            ResetPhonebookEntries();
        }

        /// <summary>
        /// Switches between the full column set and the three quick search columns for last name,
        /// first name and mail address. In quick search the New button is hidden and the grid is
        /// read-only, so no edit form opens.
        /// </summary>
        private void SetView()
        {
            newToolStripButton.Visibility = isQuickSearch ? BarItemVisibility.Never : BarItemVisibility.Always;

            ColumnPhonebookType.Visible = !isQuickSearch;
            ColumnCustomerNumber.Visible = !isQuickSearch;
            ColumnLastAndFirstName.Visible = !isQuickSearch;
            ColumnAddress.Visible = !isQuickSearch;
            ColumnCompanyAddress.Visible = !isQuickSearch;
            ColumnMailAddresses.Visible = !isQuickSearch;
            ColumnPhoneNumbers.Visible = !isQuickSearch;
            ColumnDialPhone1.Visible = !isQuickSearch;

            ColumnLastName.Visible = isQuickSearch;
            ColumnFirstName.Visible = isQuickSearch;
            ColumnMailAddress.Visible = isQuickSearch;

            gridView.OptionsBehavior.Editable = !isQuickSearch;
        }

        /// <summary>
        /// Attaches handlers for the control's visibility, the controller's property change,
        /// delete, update and response events, and the mouse events of the resize grip.
        /// </summary>
        internal void RegisterEventHandler()
        {
            // Handlers are removed first, so calling this more than once never adds the same
            // handler twice.
            DeregisterEventHandler();

            // Writes a debug trace with the class and method name.
            Logger.Debug( "#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 153);
            VisibleChanged += HandleVisibleChanged;

            // Controller handlers are attached only after Init has set a controller.
            if (phoneBookController != null)
            {
                phoneBookController.PropertyChanged += OnPhoneBookControllerOnPropertyChanged;
                phoneBookController.StandingDataEntryDeleted += HandleStandingDataEntryDeleted;
                phoneBookController.StandingDataEntryUpdated += HandleStandingDataEntryUpdated;
                phoneBookController.PhoneBookResponseReceived += HandlePhoneBookResponse;
            }

            if (statusStripForResize == null)
                return;

            // Mouse down starts a resize and suspends layout, mouse move resizes, and mouse up or
            // leaving the grip ends it.
            statusStripForResize.MouseDown += ResizeBegin;
            statusStripForResize.MouseLeave += StatusStripForResizeMouseLeave;
            statusStripForResize.MouseMove += HandleResizeControl;
            statusStripForResize.MouseUp += ResizeEnd;
        }

        /// <summary>
        /// Reverse of RegisterEventHandler. In C# removing a handler that was never added has no
        /// effect, so this can run before any registration, as RegisterEventHandler and Dispose do.
        /// </summary>
        internal void DeregisterEventHandler()
        {
            Logger.Debug( "#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 154);
            VisibleChanged -= HandleVisibleChanged;
            
            if (phoneBookController != null)
            {
                phoneBookController.PropertyChanged -= OnPhoneBookControllerOnPropertyChanged;
                phoneBookController.StandingDataEntryDeleted -= HandleStandingDataEntryDeleted;
                phoneBookController.StandingDataEntryUpdated -= HandleStandingDataEntryUpdated;
                phoneBookController.PhoneBookResponseReceived -= HandlePhoneBookResponse;
            }

            if (statusStripForResize == null)
                return;

            statusStripForResize.MouseDown -= ResizeBegin;
            statusStripForResize.MouseLeave -= StatusStripForResizeMouseLeave;
            statusStripForResize.MouseMove -= HandleResizeControl;
            statusStripForResize.MouseUp -= ResizeEnd;
        }

        /// <summary>
        /// A change to any property of the controller, whatever its name, applies permissions and
        /// the preferred directory again.
        /// </summary>
        private void OnPhoneBookControllerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            HandlePermissionsChanged();
        }

        /// <summary>
        /// Empties the three search fields and the results, as the clear button does.
        /// </summary>
        internal void ResetPhonebookEntries()
        {
            // The event arguments are passed as null because ButtonClearClick does not read them.
            ButtonClearClick(this, null);
        }

        /// <summary>
        /// A change to a controller property also replaces a type chosen by hand. For example, with
        /// Combined chosen and a favoured directory of 1, the type becomes Global and a new search
        /// starts.
        /// </summary>
        private void HandlePermissionsChanged()
        {
            // A favoured directory value of 2 selects the personal directory, and any other value
            // selects the global one.
            SetPhoneBookType(phoneBookController.FavouredDirectory == 2 ? PhoneBookType.Personal : PhoneBookType.Global);
            // Both the personal and the combined directory options are hidden when the private
            // directory is turned off.
            personalToolStripMenuItem.Visibility = combinedToolStripMenuItem.Visibility = phoneBookController.IsPrivateDirectoryEnabled() ? BarItemVisibility.Always : BarItemVisibility.Never;
            CheckEnableStateNewButton();
        }

        /// <summary>
        /// Shows the chosen directory in the caption and glyph of the type button and then searches
        /// with the current field values. The combined directory has no glyph.
        /// </summary>
        private void SetPhoneBookType(PhoneBookType phoneBookType)
        {
            // A search starts only when the type really changes. The New button state is checked
            // again in every case.
            if (this.phoneBookType != phoneBookType)
            {
                this.phoneBookType = phoneBookType;
                // The default branch covers Combined as well as any other value of the enum.
                switch (phoneBookType)
                {
                    case PhoneBookType.Personal:
                        typeToolStripSplitButton.Caption = personalToolStripMenuItem.Caption;
                        typeToolStripSplitButton.Glyph = Resources.user_18x18;
                        Search();
                        break;
                    case PhoneBookType.Global:
                        typeToolStripSplitButton.Caption = globalToolStripMenuItem.Caption;
                        typeToolStripSplitButton.Glyph = Resources.globe_Size18;
                        Search();
                        break;
                    default:
                        typeToolStripSplitButton.Caption = combinedToolStripMenuItem.Caption;
                        typeToolStripSplitButton.Glyph = null;
                        Search();
                        break;
                }
            }
            CheckEnableStateNewButton();
        }

        /// <summary>
        /// For example, with AllowAdd false the button is disabled for Global and Combined and
        /// enabled for Personal.
        /// </summary>
        private void CheckEnableStateNewButton()
        {
            // Agents without the right to add entries can still create entries in their own
            // personal directory.
            newToolStripButton.Enabled = (phoneBookController.AllowAdd || phoneBookType == PhoneBookType.Personal);
        }




        /// <summary>
        /// Handles search replies from the controller, which may arrive on another thread. Invoke
        /// runs this method again on the UI thread and waits until it has finished.
        /// </summary>
        private void HandlePhoneBookResponse(object sender, PhoneBookResponseEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new StandardAction<PhoneBookResponseEventArgs>(HandlePhoneBookResponse),
                            sender, args);
                return;
            }
            else
            {
                // Responses are matched by the tag returned when the search was sent, so a reply
                // to an older search, or to another control sharing the same controller, is
                // ignored here. Each tag is removed once handled, so a second reply with the same
                // tag is dropped too.
                if (!phoneBookRequests.Contains(args.Response.Tag))
                    return;
                phoneBookRequests.Remove(args.Response.Tag);
                // The search fields are disabled while a request is outstanding and only enabled
                // again here, when the matching reply arrives. If no reply ever arrives they stay
                // disabled until the next reply with a known tag.
                SetSearchControlsEnabled(true);
                // The raw entries are kept even in quick search mode, because the delete and
                // update handlers edit this list by id.
                results = args.Response.Entrys;
                // A quick search fills the grid with derived rows, and results keeps the raw
                // entries.
                if (isQuickSearch)
                {
                    // Quick search shows one grid row per usable mail address rather than one per
                    // entry. An entry with three valid addresses gives three rows, and an entry
                    // with none gives no row at all.
                    var emailAdressList = new List<PhoneBookQuickSearchResult>();

                    foreach (var entry in args.Response.Entrys)
                    {
                        // A mail address must be non-empty and must also pass
                        // EmsController.IsMailAddress to give a row.
                        emailAdressList.AddRange(
                            entry.MailAddresses.Addresses.Where(
                                mailAddress => !string.IsNullOrEmpty(mailAddress) && EmsController.IsMailAddress(mailAddress)).Select(
                                    mailAddress => new PhoneBookQuickSearchResult
                                    {
                                        FirstName = entry.FirstName,
                                        LastName = entry.LastName,
                                        EMail = mailAddress
                                    }));
                    }
                    hoverDataGridView.DataSource = emailAdressList;
                }
                else
                    hoverDataGridView.DataSource = results;

                // This flag decides whether the server's count of sent entries or a fixed 100
                // serves as the limit in the label and the message.
                if (GlobalConstantValues.IsAsSupportingNewStammdata)
                {
                    // The server reports how many entries matched as well as how many it sent.
                    // When it sent fewer, the label reads for example "50 von 230 Treffern" and
                    // the agent is asked to narrow the search.
                    if (args.Response.Available > args.Response.Entrys.Count)
                    {
                        // The label is set before the message box, and the message box is modal,
                        // so the count is already visible while it is open. The grid is refreshed
                        // only after it has been closed.
                        hitCountToolStripLabel.Caption = string.Format("{0} von {1} Treffern",
                                                                       args.Response.Entrys.Count, args.Response.Available);
                        XtraMessageBox.Show(this, "Es gibt mehr als " + args.Response.Available + " Treffer, schränken Sie Ihre Suche weiter ein.",
                                                           "Ergebnismenge zu hoch",
                                                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // Captions._0_Treffer is a format string with the count as {0}, for
                        // example 12 when twelve entries matched.
                        hitCountToolStripLabel.Caption = string.Format(Captions._0_Treffer, args.Response.Available);
                    }

                    // The quick search view shows no count, even when the message box above was
                    // shown.
                    if (isQuickSearch)
                    {
                        hitCountToolStripLabel.Caption = string.Empty;
                    }

                    // Logged at info level in this branch and at debug level in the other branch.
                    Logger.Info("HandlePhoneBookResponse {0} entrys, {1} available",
                        args.Response.Entrys.Count, args.Response.Available);
                }
                else
                {
                    // Without the newer standing data support the limit is taken as 100 and is not
                    // reported by the server, so the label reads for example "100 von 230
                    // Treffern".
                    if (args.Response.Available > 100)
                    {
                        hitCountToolStripLabel.Caption = string.Format("100 von {0} Treffern", args.Response.Available);
                        XtraMessageBox.Show(this, "Es gibt mehr als 100 Treffer, schränken Sie Ihre Suche weiter ein.", "Ergebnismenge zu hoch",
                                                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                        hitCountToolStripLabel.Caption = string.Format(Captions._0_Treffer, args.Response.Available);

                    if (isQuickSearch)
                        hitCountToolStripLabel.Caption = string.Empty;


                    Logger.Debug("HandlePhoneBookResponse {0} entrys, {1} available", args.Response.Entrys.Count,
                                 args.Response.Available);
                }
            }
            // This runs on the UI thread only, for every reply whose tag is known.
            hoverDataGridView.RefreshDataSource();
        }

        /// <summary>
        /// Removes a deleted entry from results by id, refreshes the grid and recounts. It is
        /// passed to the UI thread in the same way as the response handler.
        /// </summary>
        private void HandleStandingDataEntryDeleted(object sender, StandingDataEntryEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new StandardAction<StandingDataEntryEventArgs>(HandleStandingDataEntryDeleted), sender, args);
                return;
            }
            // Any exception while editing the list or the grid is logged and not passed back to
            // the controller that raised the event.
            try
            {
                StandingDataEntry updatedEntry = args.Entry;
                // The list is walked backwards so that removing an item does not shift the index
                // of items not yet checked. Every entry with the same id is removed, not only the
                // first one.
                for (int i = results.Count - 1; i >= 0; i--)
                {
                    if (results[i].Id == updatedEntry.Id)
                    {
                        results.RemoveAt(i);
                    }
                }
                // For example, 150 remaining entries give "100 von 150 Treffern", and 12 give the
                // Captions._0_Treffer text with 12.
                hoverDataGridView.RefreshDataSource();
                // The label is rebuilt from the local list after a delete, not from the server's
                // available count. The 100 limit is applied to it whether or not the newer
                // standing data support is on.
                hitCountToolStripLabel.Caption = String.Format((results.Count > 100 ? "100 von {0} Treffern" : Captions._0_Treffer), results.Count);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Puts the updated object in place of every matching entry by id and refreshes the grid.
        /// The label is left as it is, because the count does not change.
        /// </summary>
        private void HandleStandingDataEntryUpdated(object sender, StandingDataEntryEventArgs args)
        {
            try
            {
                // The thread check is inside the try block, so errors raised by the call passed to
                // the UI thread are caught here too.
                if (this.InvokeRequired)
                {
                    this.Invoke(new StandardAction<StandingDataEntryEventArgs>(HandleStandingDataEntryUpdated), sender, args);
                    return;
                }
                StandingDataEntry updatedEntry = args.Entry;
                // Every row with a matching id is replaced by the same updated object, so
                // duplicates of one id end up sharing one instance.
                for (int i = results.Count - 1; i >= 0; i--)
                {
                    if (results[i].Id == updatedEntry.Id)
                    {
                        results[i] = updatedEntry;
                    }
                }
                hoverDataGridView.RefreshDataSource();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

        }

        /// <summary>
        /// Only Return starts a search, and other keys just edit the field.
        /// </summary>
        private void HandleTextBoxLastNameKeyDown(object sender, KeyEventArgs args)
        {
            if (args.KeyCode == Keys.Return)
            {
                Search();
            }
        }

        /// <summary>
        /// Sends a new search with the selected directory and the filled fields. The reply comes
        /// later through HandlePhoneBookResponse.
        /// </summary>
        private void Search()
        {
            try
            {
                if (phoneBookController == null)
                    return;
                // Old results are cleared before the criteria are checked, so an empty search
                // still empties the grid and the hit label.
                ClearResults();

                // The directory type comes from phoneBookType, which SetPhoneBookType keeps up to
                // date.
                currentCriteria = new SearchCriteria(phoneBookType);

                // A field value that is not a string reads as null, and the field is skipped. For
                // example, a last name together with a city chosen in the additional filter gives
                // two criteria.
                if (!string.IsNullOrEmpty(textBoxSurName.EditValue as string))
                {
                    currentCriteria.AddCriteria(SearchCriteria.SearchCriterion.Nachname, textBoxSurName.EditValue as string);
                }
                if (!string.IsNullOrEmpty(textBoxCompanyName.EditValue as string))
                {
                    currentCriteria.AddCriteria(SearchCriteria.SearchCriterion.Firma, textBoxCompanyName.EditValue as string);
                }
                // The additional field only counts when text has been typed and a filter is
                // selected in the combo box next to it.
                if (!string.IsNullOrEmpty(barEditItemAdditionalItemContent.EditValue as string))
                {
                    var filterCriteria = barEditItemAdditionalItem.EditValue as PhoneBookFilterCriteria;
                    if (filterCriteria != null)
                    {
                        currentCriteria.AddCriteria(filterCriteria.InterValue, 
                                                        barEditItemAdditionalItemContent.EditValue as string);
                    }
                }
               
                // If no field has a value, no request is sent and the search controls stay
                // enabled.
                if (currentCriteria.IsEmpty)
                    return;
                // The returned tag is kept so that HandlePhoneBookResponse accepts only replies to
                // searches sent from here.
                phoneBookRequests.Add(phoneBookController.InquirePhoneBookEntries(currentCriteria));
                // The search fields are disabled after the tag is stored, and
                // HandlePhoneBookResponse enables them again when the reply carries this tag.
                hoverDataGridView.Refresh();
                SetSearchControlsEnabled(false);
            }
            catch (Exception ex)
            {
                // If InquirePhoneBookEntries throws, no tag is stored and the fields stay enabled,
                // because the disabling step is never reached.
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Shared handler for value changes in the three search fields.
        /// </summary>
        private void RepositoryItemTextEditEditValueChanged(object sender, EventArgs e)
        {
            // The value is posted on every change so that the bar item's EditValue already holds
            // the typed text when Return starts a search from the KeyDown handler.
            if (barManager1 != null && barManager1.ActiveEditItemLink != null)
                barManager1.ActiveEditItemLink.PostEditor();
        }

        /// <summary>
        /// Empties the results list in place, unbinds the grid and clears the hit label. The list
        /// object stays the same, so later delete and update events still work on it.
        /// </summary>
        private void ClearResults()
        {
            // The method is marshalled because it can be reached from paths that do not run on the
            // UI thread.
            if (this.InvokeRequired)
            {
                // Invoke waits until the method has run on the UI thread.
                Invoke(new Action(ClearResults));
            }
            else
            {
                results.Clear();
                hoverDataGridView.DataSource = null;
                hitCountToolStripLabel.Caption = string.Empty;
            }
        }

        /// <summary>
        /// Handles cell clicks in the full view. In quick search the dial and numbers columns are
        /// hidden, so no popup opens.
        /// </summary>
        private void HoverDataGridViewButtonMouseClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                // Both the dial button column and the phone numbers column open a popup that lists
                // every non-empty number of the row. Clicking a number dials it.
                if (e.Column == ColumnDialPhone1 || e.Column == ColumnPhoneNumbers)
                {
                    // The menu is built anew on each click from the row's numbers, with empty
                    // numbers skipped, so a row without numbers shows an empty menu.
                    GridViewMenu menu = new GridViewMenu(gridView);
                    var entry = gridView.GetRow(e.RowHandle) as StandingDataEntry;
                    foreach (string number in entry.PhoneNumbers.Numbers)
                    {
                        if (!string.IsNullOrEmpty(number))
                            menu.Items.Add(new DXMenuItem(number, HandleNumberClick));
                    }
                    // The menu opens at the click position given by the cell click event.
                    menu.Show(e.Location);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Click handler that each number item in the popup shares.
        /// </summary>
        private void HandleNumberClick(object sender, EventArgs e)
        {
            var item = sender as DXMenuItem;
            if (item == null)
                return;
            // The menu caption is the number itself, so that text is what gets dialled.
            stateController.MakeCall(new CallSetupInformation(new PhoneNumber(item.Caption), ""), true);
        }


        private void ShowEntry(StandingDataEntry entry)
        {
            // A single details window is reused, and a new one is built only after the old one has
            // been disposed. While it is open, new requests to show an entry are ignored, so its
            // content is not replaced.
            if (formStandingDataDetails == null || formStandingDataDetails.IsDisposed)
            {
                // A new window receives both controllers and keeps them for every entry it later
                // shows.
                formStandingDataDetails = new FormStandingDataDetails(phoneBookController, stateController);
            }
            if (formStandingDataDetails.Visible)
                return;

            formStandingDataDetails.Entry = entry;
            // The window is shown without blocking and is owned by the form that contains this
            // control.
            formStandingDataDetails.Show(this.ParentForm);
        }

        /// <summary>
        /// Turns all five search inputs on or off together. Search calls it with false after a
        /// request is sent, and the reply handler calls it with true.
        /// </summary>
        private void SetSearchControlsEnabled(bool value)
        {
            textBoxSurName.Enabled = value;
            textBoxCompanyName.Enabled = value;
            barEditItemAdditionalItemContent.Enabled = value;
            barEditItemAdditionalItem.Enabled = value;
            searchToolStripButton.Enabled = value;
        }


        /// <summary>
        /// Click handler shared by the three type items in the drop-down of the type button.
        /// </summary>
        private void HandleChangeTypeClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == personalToolStripMenuItem)
                SetPhoneBookType(PhoneBookType.Personal);
            else if (e.Item == globalToolStripMenuItem)
                SetPhoneBookType(PhoneBookType.Global);
            else
            {
                // Any item other than the personal or global one selects the combined directory.
                SetPhoneBookType(PhoneBookType.Combined);
            }
            // This flag lets the drop-down close again once a type has been chosen. It was set to
            // true when the type button was clicked.
            disableDropDownClosing = false;
            // Listeners are told about the choice before the menus close.
            if (PhoneBookSelectionClosed != null)
            {
                PhoneBookSelectionClosed(this, System.EventArgs.Empty);
            }
            // Closes every open menu of the bar manager, including the drop-down of the type
            // button.
            typeToolStripSplitButton.Manager.CloseMenus();
        }

        /// <summary>
        /// Opens the details window with a new, unsaved entry.
        /// </summary>
        private void HandleNewToolStripButtonClick(object sender, ItemClickEventArgs e)
        {
            var phoneNumber = string.Empty;
            if (stateController != null)
                phoneNumber = stateController.GetCurrentCallNumber;
            // A new entry starts with the number of the current call, if there is a state
            // controller. It is a personal record only when the personal directory is selected.
            var entry = new StandingDataEntry(phoneNumber) { PersonalRecord = (phoneBookType == PhoneBookType.Personal) };
            ShowEntry(entry);
        }

        /// <summary>
        /// Handler of the context menu item that opens a copy of the right-clicked row as a new
        /// entry.
        /// </summary>
        private void ToolStripMenuItemOpenAsTemplateClick(object sender, EventArgs e)
        {
            try
            {
                // The row handle comes from the last right-click in HandleRowClick. It is negative
                // when the click was not on a data row.
                if (lastContextMenuStripNeededRowId < 0)
                    return;
                var tableEntry = gridView.GetRow(lastContextMenuStripNeededRowId) as StandingDataEntry;
                if (tableEntry == null)
                    return;
                // The entry is cloned and its Id is set to 0, so the details window treats it as a
                // new record and the row shown in the grid is not changed.
                tableEntry = CloneManager.Clone(tableEntry);
                tableEntry.Id = 0;
                ShowEntry(tableEntry);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }


        #region properties

        /// <summary>
        /// The property is reached only through the binding by name that Init adds.
        /// </summary>
        [UsedImplicitly]
        public bool MakeCallIsPossible
        {
            get { return makeCallIsPossible; }
            // The binding calls this when AbleToMakeCall changes. For example, false disables the
            // enabled template, and the following refresh draws every dial cell with the disabled
            // template.
            set
            {
                makeCallIsPossible = value;
                // The enabled template is enabled or disabled as well, because
                // HandleCustomRowCellEdit only picks a template per row when it draws.
                buttonEditEnabled.Enabled = makeCallIsPossible;
                // Refreshing the data source redraws the rows, so HandleCustomRowCellEdit runs
                // again for each dial cell.
                hoverDataGridView.RefreshDataSource();
            }
        }

        /// <summary>
        /// Handles both this control's VisibleChanged event and the details control's FormCanClose
        /// event, and does nothing while this control is hidden.
        /// </summary>
        private void HandleVisibleChanged(object sender, EventArgs args)
        {
            try
            {
                if (!Visible)
                    return;
                Logger.Debug("HandleVisibleChanged");
                // The inline edit form is closed whenever the control becomes visible again, so an
                // edit left open earlier does not come back.
                gridView.HideEditForm();
                if (gridView.IsEditFormVisible && standingDataDetailsControl.ParentForm != null)
                    standingDataDetailsControl.ParentForm.Hide();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// A click on the type button itself only sets the flag, and a type is chosen through its
        /// menu items.
        /// </summary>
        private void TypeToolStripSplitButtonClick(object sender, ItemClickEventArgs e)
        {
            disableDropDownClosing = true;
        }

        /// <summary>
        /// Clears the three text fields and the results, but the selected additional filter stays.
        /// No search is sent.
        /// </summary>
        private void ButtonClearClick(object sender, ItemClickEventArgs e)
        {
            textBoxSurName.EditValue = string.Empty;
            barEditItemAdditionalItemContent.EditValue = string.Empty;
            textBoxCompanyName.EditValue = string.Empty;
            ClearResults();
        }

        /// <summary>
        /// Gives the host the grid's context menu, which holds the open-as-template item.
        /// </summary>
        internal ContextMenuStrip GetContextMenuStrip { get { return contextMenuStrip; } }

        /// <summary>
        /// True while the type menu is open, from the click on the type button until a type is
        /// chosen.
        /// </summary>
        internal bool DisableDropDownClosing{get { return disableDropDownClosing; }}

        /// <summary>
        /// Gives the host the grid view, for example to attach HandleFocusedRowChanged.
        /// </summary>
        public GridView GridView
        {
            get { return gridView; }
        }

        #endregion


        #region resizeControl

        /// <summary>
        /// Sets DockStyle and then docks the resize grip on the same side, making it visible with a
        /// move cursor.
        /// </summary>
        internal void SetGripStyle(DockStyle dockStyle)
        {
            DockStyle = dockStyle;
            statusStripForResize.Visible = true;
            statusStripForResize.AllowItemReorder = true;
            statusStripForResize.Cursor = Cursors.SizeAll;
            statusStripForResize.Dock = dockStyle;
            // The grip is 18 pixels across the side it is docked to.
            if (dockStyle == DockStyle.Right || dockStyle == DockStyle.Left)
                statusStripForResize.Width = 18;
            else
            {
                statusStripForResize.Height = 18;
            }
        }

        /// <summary>
        /// Calls HandleResizeBegin first and then suspends layout of the table panel.
        /// </summary>
        private void ResizeBegin(object sender, MouseEventArgs e)
        {
            HandleResizeBegin(sender, e);
            // Layout is suspended while dragging, and it is resumed both on mouse up and when the
            // mouse leaves the grip, so it is not left suspended.
            tableLayoutPanel3.SuspendLayout();
        }

        /// <summary>
        /// Calls HandleResizeEnd and then resumes layout of the panel and lays it out at once.
        /// </summary>
        private void ResizeEnd(object sender, MouseEventArgs e)
        {
            HandleResizeEnd(sender, e);
            tableLayoutPanel3.ResumeLayout(true);
        }

        /// <summary>
        /// Leaving the grip ends the drag in the same way as releasing the mouse.
        /// </summary>
        private void StatusStripForResizeMouseLeave(object sender, EventArgs e)
        {
            HandleResizeMouseLeave(sender, e);
            tableLayoutPanel3.ResumeLayout(true);
        }

        #endregion

        /// <summary>
        /// Removes the event handlers, disposes the designer components when disposing, and then
        /// lets the base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are removed before disposal, so the controller cannot call back into a
            // disposed control.
            DeregisterEventHandler();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The empty content field shows the ToString() result of the selected filter as its
        /// prompt.
        /// </summary>
        private void BarEditItemAdditionalItemEditValueChanged(object sender, EventArgs e)
        {
            ((RepositoryItemTextEdit)barEditItemAdditionalItemContent.Edit).NullValuePrompt = barEditItemAdditionalItem.EditValue.ToString();
        }

        /// <summary>
        /// Requests contact history for the focused entry. Failures in the controller call are
        /// logged and not passed on.
        /// </summary>
        private void DisplayHistoryForEntry(StandingDataEntry entry)
        {
            if (entry == null)
                return;

            // Contact history is loaded for an entry only when the controller allows history
            // without an active contact. All four numbers and all four addresses are passed, empty
            // ones included.
            if (phoneBookController.isAllowedContacthistoryWithoutContact)
            {
                try
                {
                    var numbers = new[]
                                      {
                                          entry.PhoneNumbers.Number1, entry.PhoneNumbers.Number2, entry.PhoneNumbers.Number3,
                                          entry.PhoneNumbers.Number4
                                      };
                    var mailaddresses = new[]
                                            {
                                                entry.MailAddress1, entry.MailAddress2, entry.MailAddress3, entry.MailAddress4
                                            };
                    // The arrays keep a fixed order, numbers 1 to 4 and addresses 1 to 4.
                    phoneBookController.FillContactHistory(numbers, mailaddresses);
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
        }

        /// <summary>
        /// Handler wired by the designer that hides the Update and Cancel buttons in the popup edit
        /// form. Errors are logged and leave the buttons as they are.
        /// </summary>
        private void gridView_ShowingPopupEditForm(object sender, ShowingPopupEditFormEventArgs e)
        {
            try
            {
                // The search goes two levels deep, from an EditFormContainer to its PanelControl
                // children and then to their SimpleButton children.
                foreach (SimpleButton button in e.EditForm.Controls.OfType<EditFormContainer>()
                             .SelectMany(control => control.Controls.Cast<Control>())
                             .OfType<PanelControl>()
                             .SelectMany(nestedControl => nestedControl.Controls.Cast<Control>())
                             .OfType<SimpleButton>())
                {
                    // The built-in buttons are found by their English text. If the grid were
                    // localized their captions would differ and they would stay visible.
                    if (button.Text == "Update" || button.Text == "Cancel")
                        button.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // A failure only leaves the buttons visible, and the edit form still opens.
                Logger.ErrorException(ex);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer code that creates, configures and lays out the controls. The constructor runs
        /// after it and changes captions and grid options, so some settings made here are replaced.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneBookControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOpenAsTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.hoverDataGridView = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColumnPhonebookType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnCustomerNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnLastAndFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnCompanyAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnMailAddresses = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnPhoneNumbers = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnDialPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonEditEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ColumnLastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnMailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonEditDisabled = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.statusStripForResize = new System.Windows.Forms.StatusStrip();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.typeToolStripSplitButton = new DevExpress.XtraBars.BarSubItem();
            this.globalToolStripMenuItem = new DevExpress.XtraBars.BarStaticItem();
            this.personalToolStripMenuItem = new DevExpress.XtraBars.BarStaticItem();
            this.combinedToolStripMenuItem = new DevExpress.XtraBars.BarStaticItem();
            this.newToolStripButton = new DevExpress.XtraBars.BarButtonItem();
            this.textBoxSurName = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.textBoxCompanyName = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItemAdditionalItemContent = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barEditItemAdditionalItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.searchToolStripButton = new DevExpress.XtraBars.BarButtonItem();
            this.buttonClear = new DevExpress.XtraBars.BarButtonItem();
            this.hitCountToolStripLabel = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemButtonEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.contextMenuStrip.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hoverDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDisabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit3)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpenAsTemplate});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // toolStripMenuItemOpenAsTemplate
            // 
            this.toolStripMenuItemOpenAsTemplate.Name = "toolStripMenuItemOpenAsTemplate";
            resources.ApplyResources(this.toolStripMenuItemOpenAsTemplate, "toolStripMenuItemOpenAsTemplate");
            this.toolStripMenuItemOpenAsTemplate.Click += new System.EventHandler(this.ToolStripMenuItemOpenAsTemplateClick);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.hoverDataGridView, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // hoverDataGridView
            // 
            this.hoverDataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.hoverDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.hoverDataGridView, "hoverDataGridView");
            this.hoverDataGridView.MainView = this.gridView;
            this.hoverDataGridView.Name = "hoverDataGridView";
            this.hoverDataGridView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonEditEnabled,
            this.buttonEditDisabled});
            this.hoverDataGridView.ToolTipController = this.toolTipController1;
            this.hoverDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButton.BackColor")));
            this.gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.EvenRow.BackColor")));
            this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.BackColor")));
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupRow.BackColor")));
            this.gridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor")));
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.OddRow.BackColor")));
            this.gridView.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.BackColor")));
            this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColumnPhonebookType,
            this.ColumnCustomerNumber,
            this.ColumnLastAndFirstName,
            this.ColumnAddress,
            this.ColumnCompanyAddress,
            this.ColumnMailAddresses,
            this.ColumnPhoneNumbers,
            this.ColumnDialPhone1,
            this.ColumnLastName,
            this.ColumnFirstName,
            this.ColumnMailAddress});
            this.gridView.GridControl = this.hoverDataGridView;
            this.gridView.Name = "gridView";
            this.gridView.OptionsEditForm.ShowUpdateCancelPanel = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.ShowingPopupEditForm += new DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventHandler(this.gridView_ShowingPopupEditForm);
            // 
            // ColumnPhonebookType
            // 
            this.ColumnPhonebookType.FieldName = "PersonalRecordImage";
            this.ColumnPhonebookType.MaxWidth = 30;
            this.ColumnPhonebookType.MinWidth = 30;
            this.ColumnPhonebookType.Name = "ColumnPhonebookType";
            resources.ApplyResources(this.ColumnPhonebookType, "ColumnPhonebookType");
            // 
            // ColumnCustomerNumber
            // 
            this.ColumnCustomerNumber.FieldName = "CustomerNumber";
            this.ColumnCustomerNumber.Name = "ColumnCustomerNumber";
            resources.ApplyResources(this.ColumnCustomerNumber, "ColumnCustomerNumber");
            // 
            // ColumnLastAndFirstName
            // 
            this.ColumnLastAndFirstName.FieldName = "NameString";
            this.ColumnLastAndFirstName.Name = "ColumnLastAndFirstName";
            resources.ApplyResources(this.ColumnLastAndFirstName, "ColumnLastAndFirstName");
            // 
            // ColumnAddress
            // 
            this.ColumnAddress.FieldName = "AddressString";
            this.ColumnAddress.Name = "ColumnAddress";
            resources.ApplyResources(this.ColumnAddress, "ColumnAddress");
            // 
            // ColumnCompanyAddress
            // 
            this.ColumnCompanyAddress.FieldName = "CompanyString";
            this.ColumnCompanyAddress.Name = "ColumnCompanyAddress";
            resources.ApplyResources(this.ColumnCompanyAddress, "ColumnCompanyAddress");
            // 
            // ColumnMailAddresses
            // 
            this.ColumnMailAddresses.FieldName = "MailAddresses";
            this.ColumnMailAddresses.Name = "ColumnMailAddresses";
            resources.ApplyResources(this.ColumnMailAddresses, "ColumnMailAddresses");
            // 
            // ColumnPhoneNumbers
            // 
            this.ColumnPhoneNumbers.FieldName = "PhoneNumbers";
            this.ColumnPhoneNumbers.Name = "ColumnPhoneNumbers";
            resources.ApplyResources(this.ColumnPhoneNumbers, "ColumnPhoneNumbers");
            // 
            // ColumnDialPhone1
            // 
            this.ColumnDialPhone1.ColumnEdit = this.buttonEditEnabled;
            this.ColumnDialPhone1.MaxWidth = 75;
            this.ColumnDialPhone1.MinWidth = 30;
            this.ColumnDialPhone1.Name = "ColumnDialPhone1";
            resources.ApplyResources(this.ColumnDialPhone1, "ColumnDialPhone1");
            // 
            // buttonEditEnabled
            // 
            resources.ApplyResources(this.buttonEditEnabled, "buttonEditEnabled");
            this.buttonEditEnabled.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditEnabled.Buttons"))), resources.GetString("buttonEditEnabled.Buttons1"), ((int)(resources.GetObject("buttonEditEnabled.Buttons2"))), ((bool)(resources.GetObject("buttonEditEnabled.Buttons3"))), ((bool)(resources.GetObject("buttonEditEnabled.Buttons4"))), ((bool)(resources.GetObject("buttonEditEnabled.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEditEnabled.Buttons6"))), global::AgentClient.App.Properties.Resources.anrufen_Size18, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("buttonEditEnabled.Buttons7"), resources.GetObject("buttonEditEnabled.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEditEnabled.Buttons9"))), ((bool)(resources.GetObject("buttonEditEnabled.Buttons10"))))});
            this.buttonEditEnabled.Name = "buttonEditEnabled";
            this.buttonEditEnabled.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ColumnLastName
            // 
            resources.ApplyResources(this.ColumnLastName, "ColumnLastName");
            this.ColumnLastName.FieldName = "LastName";
            this.ColumnLastName.Name = "ColumnLastName";
            // 
            // ColumnFirstName
            // 
            resources.ApplyResources(this.ColumnFirstName, "ColumnFirstName");
            this.ColumnFirstName.FieldName = "FirstName";
            this.ColumnFirstName.Name = "ColumnFirstName";
            // 
            // ColumnMailAddress
            // 
            resources.ApplyResources(this.ColumnMailAddress, "ColumnMailAddress");
            this.ColumnMailAddress.FieldName = "EMail";
            this.ColumnMailAddress.Name = "ColumnMailAddress";
            // 
            // buttonEditDisabled
            // 
            resources.ApplyResources(this.buttonEditDisabled, "buttonEditDisabled");
            this.buttonEditDisabled.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditDisabled.Buttons"))), resources.GetString("buttonEditDisabled.Buttons1"), ((int)(resources.GetObject("buttonEditDisabled.Buttons2"))), ((bool)(resources.GetObject("buttonEditDisabled.Buttons3"))), ((bool)(resources.GetObject("buttonEditDisabled.Buttons4"))), ((bool)(resources.GetObject("buttonEditDisabled.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEditDisabled.Buttons6"))), global::AgentClient.App.Properties.Resources.anrufen_Size18, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("buttonEditDisabled.Buttons7"), resources.GetObject("buttonEditDisabled.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("buttonEditDisabled.Buttons9"))), ((bool)(resources.GetObject("buttonEditDisabled.Buttons10"))))});
            this.buttonEditDisabled.Name = "buttonEditDisabled";
            this.buttonEditDisabled.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // statusStripForResize
            // 
            resources.ApplyResources(this.statusStripForResize, "statusStripForResize");
            this.statusStripForResize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(217)))), ((int)(((byte)(222)))));
            this.statusStripForResize.Name = "statusStripForResize";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonClear,
            this.searchToolStripButton,
            this.newToolStripButton,
            this.hitCountToolStripLabel,
            this.typeToolStripSplitButton,
            this.globalToolStripMenuItem,
            this.personalToolStripMenuItem,
            this.combinedToolStripMenuItem,
            this.textBoxSurName,
            this.textBoxCompanyName,
            this.barEditItemAdditionalItem,
            this.barEditItemAdditionalItemContent});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 22;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.repositoryItemButtonEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.repositoryItemButtonEdit4,
            this.repositoryItemComboBox3,
            this.repositoryItemComboBox4,
            this.repositoryItemTextEdit4});
            // 
            // bar2
            // 
            this.bar2.BarName = "Hauptmenü";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.typeToolStripSplitButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.newToolStripButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.textBoxSurName),
            new DevExpress.XtraBars.LinkPersistInfo(this.textBoxCompanyName),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemAdditionalItemContent),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemAdditionalItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.searchToolStripButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonClear, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.hitCountToolStripLabel)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // typeToolStripSplitButton
            // 
            this.typeToolStripSplitButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.typeToolStripSplitButton, "typeToolStripSplitButton");
            this.typeToolStripSplitButton.Glyph = global::AgentClient.App.Properties.Resources.globe_Size18;
            this.typeToolStripSplitButton.Id = 6;
            this.typeToolStripSplitButton.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.globalToolStripMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.personalToolStripMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.combinedToolStripMenuItem)});
            this.typeToolStripSplitButton.Name = "typeToolStripSplitButton";
            this.typeToolStripSplitButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TypeToolStripSplitButtonClick);
            // 
            // globalToolStripMenuItem
            // 
            resources.ApplyResources(this.globalToolStripMenuItem, "globalToolStripMenuItem");
            this.globalToolStripMenuItem.Id = 7;
            this.globalToolStripMenuItem.Name = "globalToolStripMenuItem";
            this.globalToolStripMenuItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.globalToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleChangeTypeClick);
            // 
            // personalToolStripMenuItem
            // 
            resources.ApplyResources(this.personalToolStripMenuItem, "personalToolStripMenuItem");
            this.personalToolStripMenuItem.Id = 8;
            this.personalToolStripMenuItem.Name = "personalToolStripMenuItem";
            this.personalToolStripMenuItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.personalToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleChangeTypeClick);
            // 
            // combinedToolStripMenuItem
            // 
            resources.ApplyResources(this.combinedToolStripMenuItem, "combinedToolStripMenuItem");
            this.combinedToolStripMenuItem.Id = 9;
            this.combinedToolStripMenuItem.Name = "combinedToolStripMenuItem";
            this.combinedToolStripMenuItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.combinedToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleChangeTypeClick);
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.newToolStripButton, "newToolStripButton");
            this.newToolStripButton.Glyph = global::AgentClient.App.Properties.Resources.add_16x16;
            this.newToolStripButton.Id = 2;
            this.newToolStripButton.LargeGlyph = global::AgentClient.App.Properties.Resources.add_32x32;
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleNewToolStripButtonClick);
            // 
            // textBoxSurName
            // 
            this.textBoxSurName.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.textBoxSurName.Edit = this.repositoryItemTextEdit2;
            this.textBoxSurName.Id = 11;
            this.textBoxSurName.Name = "textBoxSurName";
            resources.ApplyResources(this.textBoxSurName, "textBoxSurName");
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // textBoxCompanyName
            // 
            this.textBoxCompanyName.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.textBoxCompanyName.Edit = this.repositoryItemTextEdit3;
            this.textBoxCompanyName.Id = 12;
            this.textBoxCompanyName.Name = "textBoxCompanyName";
            resources.ApplyResources(this.textBoxCompanyName, "textBoxCompanyName");
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // barEditItemAdditionalItemContent
            // 
            this.barEditItemAdditionalItemContent.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barEditItemAdditionalItemContent.Edit = this.repositoryItemTextEdit4;
            this.barEditItemAdditionalItemContent.Id = 21;
            this.barEditItemAdditionalItemContent.Name = "barEditItemAdditionalItemContent";
            resources.ApplyResources(this.barEditItemAdditionalItemContent, "barEditItemAdditionalItemContent");
            // 
            // repositoryItemTextEdit4
            // 
            resources.ApplyResources(this.repositoryItemTextEdit4, "repositoryItemTextEdit4");
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // barEditItemAdditionalItem
            // 
            this.barEditItemAdditionalItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barEditItemAdditionalItem.Edit = this.repositoryItemComboBox4;
            this.barEditItemAdditionalItem.Id = 20;
            this.barEditItemAdditionalItem.Name = "barEditItemAdditionalItem";
            resources.ApplyResources(this.barEditItemAdditionalItem, "barEditItemAdditionalItem");
            this.barEditItemAdditionalItem.EditValueChanged += new System.EventHandler(this.BarEditItemAdditionalItemEditValueChanged);
            // 
            // repositoryItemComboBox4
            // 
            resources.ApplyResources(this.repositoryItemComboBox4, "repositoryItemComboBox4");
            this.repositoryItemComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox4.Buttons"))))});
            this.repositoryItemComboBox4.DropDownRows = 13;
            this.repositoryItemComboBox4.Name = "repositoryItemComboBox4";
            this.repositoryItemComboBox4.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // searchToolStripButton
            // 
            this.searchToolStripButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.searchToolStripButton, "searchToolStripButton");
            this.searchToolStripButton.Glyph = ((System.Drawing.Image)(resources.GetObject("searchToolStripButton.Glyph")));
            this.searchToolStripButton.Id = 1;
            this.searchToolStripButton.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("searchToolStripButton.LargeGlyph")));
            this.searchToolStripButton.Name = "searchToolStripButton";
            // 
            // buttonClear
            // 
            this.buttonClear.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Glyph = ((System.Drawing.Image)(resources.GetObject("buttonClear.Glyph")));
            this.buttonClear.Id = 0;
            this.buttonClear.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("buttonClear.LargeGlyph")));
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ButtonClearClick);
            // 
            // hitCountToolStripLabel
            // 
            this.hitCountToolStripLabel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.hitCountToolStripLabel.Id = 5;
            this.hitCountToolStripLabel.Name = "hitCountToolStripLabel";
            this.hitCountToolStripLabel.TextAlignment = System.Drawing.StringAlignment.Near;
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
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemComboBox2
            // 
            resources.ApplyResources(this.repositoryItemComboBox2, "repositoryItemComboBox2");
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox2.Buttons"))))});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // repositoryItemButtonEdit4
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit4, "repositoryItemButtonEdit4");
            this.repositoryItemButtonEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit4.Buttons"))))});
            this.repositoryItemButtonEdit4.Name = "repositoryItemButtonEdit4";
            this.repositoryItemButtonEdit4.ReadOnly = true;
            this.repositoryItemButtonEdit4.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox3
            // 
            resources.ApplyResources(this.repositoryItemComboBox3, "repositoryItemComboBox3");
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox3.Buttons"))))});
            this.repositoryItemComboBox3.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            // 
            // repositoryItemButtonEdit2
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit2, "repositoryItemButtonEdit2");
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit2.Buttons"))), resources.GetString("repositoryItemButtonEdit2.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit2.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit2.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit2.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit2.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit2.Buttons6"))), global::AgentClient.App.Properties.Resources.anrufen_Size18, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("repositoryItemButtonEdit2.Buttons7"), resources.GetObject("repositoryItemButtonEdit2.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit2.Buttons9"))), ((bool)(resources.GetObject("repositoryItemButtonEdit2.Buttons10"))))});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            this.repositoryItemButtonEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemButtonEdit3
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit3, "repositoryItemButtonEdit3");
            this.repositoryItemButtonEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit3.Buttons"))), resources.GetString("repositoryItemButtonEdit3.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit3.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit3.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit3.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit3.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit3.Buttons6"))), global::AgentClient.App.Properties.Resources.anrufen_Size18, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("repositoryItemButtonEdit3.Buttons7"), resources.GetObject("repositoryItemButtonEdit3.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit3.Buttons9"))), ((bool)(resources.GetObject("repositoryItemButtonEdit3.Buttons10"))))});
            this.repositoryItemButtonEdit3.Name = "repositoryItemButtonEdit3";
            this.repositoryItemButtonEdit3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // PhoneBookControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(217)))), ((int)(((byte)(222)))));
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.statusStripForResize);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.Name = "PhoneBookControl";
            this.contextMenuStrip.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hoverDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
