/*
 * Shows contact history entries in a DevExpress grid with expandable detail rows, a toolbar with a
 * settings pop-up, an auto-reply toggle and a hit count. The constructor sets up columns and
 * subscribes to the settings pop-up's four change events, which store flags and call
 * PerformLayoutForGridView. Init must run next: it stores the controller, subscribes
 * UpdateDataSource to the controller's change event and loads the entries the controller already
 * holds. UpdateDataSource moves to the UI thread, replaces the grid's list and reapplies grouping
 * and expansion from the stored flags. Detail views get their captions and visibility per parent
 * row status in HandleMasterRowGetLevelDefaultView.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.DataGridViewExtensions;
using AgentClient.App.Forms;
using AgentClient.App.Properties;
using AgentClient.App.Resources;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallHistory;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using DevExpress.Utils.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AgentClient.App.Controls;

internal partial class AcdCallHistoryControl : DropDownControl
{
    #region Members
    /// <summary>
    /// Created in Init, not in the constructor, so GetContextMenuStrip returns null before Init.
    /// </summary>
    private DataGridViewClipBoardHelper dataGridViewClipBoardHelper;
    /// <summary>
    /// Grouping by date range on the status time column; set only through the settings pop-up
    /// event.
    /// </summary>
    private bool showGroupTimeScale;
    /// <summary>
    /// Whether the date-range group rows are opened each time the layout is reapplied.
    /// </summary>
    private bool expandGroupTimeScales;
    /// <summary>
    /// Whether the first rows in view order have their detail rows opened on each layout pass.
    /// </summary>
    private bool expandLastContacts;
    /// <summary>
    /// How many top rows PerformLayoutForGridView expands when expandLastContacts is true.
    /// </summary>
    private int expandLastContactsCount;
    /// <summary>
    /// Null until Init; supplies the entries and opens work items for the show-document button.
    /// </summary>
    private ContactHistoryController contactHistoryController;
    /// <summary>
    /// Owns the four grid settings; the wrapper properties below read and write it directly, while
    /// the fields above only change through its events.
    /// </summary>
    private FormContactHistorySettings settingsControl;
    #endregion
    #region Constructors
    internal AcdCallHistoryControl()
    {
        InitializeComponent();
        // Created before any handler is attached, so the pop-up exists for the toolbar button and
        // the wrapper properties from the start.
        settingsControl = new FormContactHistorySettings();
        settingsControl.ExpandGroupTimeScalesChanged += HandleExpandGroupTimeScalesChanged;
        settingsControl.GroupTimeScalesChanged += HandleGroupTimeScalesChanged;
        settingsControl.ExpandLastContactsChanged += HandleExpandLastContactsChanged;
        settingsControl.ExpandLastContactsCountChanged += HandleExpandLastContactsCountChanged;

        // The settings pop-up opens as the drop-down of the settings button and needs this
        // control's bar manager to be shown.
        barButtonItemSettings.DropDownControl = settingsControl.PopupControlContainer;
        // The pop-up container uses this control's bar manager to be shown.
        settingsControl.PopupControlContainer.Manager = barManager;

        barButtonItemSettings.Caption = Captions.Settings;
        barCheckItemShowAutoReplies.Caption = Captions.Autoreplies_anzeigen;

        // The first button's caption comes from resources. It is replaced with the localized text
        // only while it still holds the designer text; otherwise a warning is logged and the
        // caption is kept.
        var button = repositoryItemButtonEdit1.Buttons[0];
        if (button.Caption.Equals("Anzeigen"))
        {
            button.Caption = Captions.Anzeigen;
        }
        else
        {
            Logger.WarnM("Button 'Anzeigen' should be the only one!");
        }

        // A blank header keeps the 32-pixel image column narrow; the customization caption still
        // names the column in the column chooser.
        gridColumnHasAttachments.Caption = Captions.Leerzeichen;
        // The paperclip image replaces the header text, so the column is named only in the column
        // chooser.
        gridColumnHasAttachments.CustomizationCaption = Captions.Anhänge;
        // Unlike the other image columns, this one keeps its header filter.
        gridColumnHasAttachments.OptionsFilter.AllowFilter = true;
        gridColumnHasAttachments.MaxWidth = 32;
        gridColumnHasAttachments.MinWidth = 32;
        gridColumnHasAttachments.Image = Properties.Resources.paperclip_18x18;

        gridColumnCallStatusImage.Caption = Captions.Leerzeichen;
        gridColumnCallStatusImage.CustomizationCaption = Captions.Typ;
        gridColumnCallStatusImage.OptionsFilter.AllowFilter = false;
        gridColumnCallStatusImage.MaxWidth = 30;
        // Fixed width: equal MinWidth and MaxWidth stop both the user and BestFit from resizing
        // the column.
        gridColumnCallStatusImage.MinWidth = 30;

        gridColumnCallStatusImageInOut.Caption = Captions.Leerzeichen;
        gridColumnCallStatusImageInOut.OptionsFilter.AllowFilter = false;
        gridColumnCallStatusImageInOut.MaxWidth = 28;
        gridColumnCallStatusImageInOut.MinWidth = 28;

        gridColumnHistoryType.Caption = Captions.Kanal;
        gridColumnHistoryType.MinWidth = 50;

        gridColumnShowDocument.MinWidth = 70;

        columnStatusTime.Caption = Captions.Date;
        columnStatusTime.MinWidth = 100;

        gridColumnGroupName.Caption = Captions.Gruppe;
        gridColumnGroupName.MinWidth = 100;

        gridColumnCallComment.Caption = Captions.Bemerkung_Betreff;

        gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
        // Several rows can be selected at once.
        gridView.OptionsSelection.MultiSelect = true;
        gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        // Cells are read-only, so a click on the show-document button arrives through RowCellClick
        // rather than through an editor.
        gridView.OptionsBehavior.Editable = false;
        gridView.OptionsView.RowAutoHeight = true;
        gridView.OptionsView.ShowIndicator = false; // Nummerierungsspalte entfernen
        gridView.OptionsView.ShowGroupPanel = false;
        gridView.OptionsMenu.EnableGroupPanelMenu = false;
        gridView.OptionsMenu.EnableFooterMenu = false;
        // Allows rows to open detail views, which ExpandMasterRow and
        // HandleMasterRowGetLevelDefaultView depend on.
        gridView.OptionsDetail.EnableMasterViewMode = true;
        gridView.OptionsFilter.AllowFilterEditor = false;
        gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never; // nur der Button Autoreply ist zum Filtern zuständig (andere sollen unterbunden werden)

        // Newest contacts come first by default.
        columnStatusTime.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;

        // Handlers for detail set-up, per-row editors, button clicks and the column menu.
        gridView.MasterRowGetLevelDefaultView += HandleMasterRowGetLevelDefaultView;
        gridView.CustomRowCellEdit += HandleCustomRowCellEdit;
        gridView.RowCellClick += HandleColumnDialButtonButtonClicked;
        gridView.PopupMenuShowing += GridViewOnPopupMenuShowing;

        // The data source is still null here, so this call returns at once and only the stored
        // defaults remain.
        PerformLayoutForGridView();
        // GridLocalizer.Active is static, so this localizer applies to every XtraGrid in the
        // process, not only this one.
        GridLocalizer.Active = new DevExpressGridLocalizer();

    }

    #endregion
    #region Methods
    /// <summary>
    /// Runs on every cell click in the main view but acts only on the show-document column. A row
    /// that is not a CallHistoryEntry gives null and is ignored. Any exception, including one
    /// thrown while opening the work item, is logged and not passed on.
    /// </summary>
    private void HandleColumnDialButtonButtonClicked(object sender, RowCellClickEventArgs e)
    {
        try
        {
            // Equals compares the column objects, so renaming the column's caption or field does
            // not affect this test.
            if (!Equals(e.Column, gridColumnShowDocument)) return;
            var row = gridView.GetRow(e.RowHandle) as CallHistoryEntry;
            if (row != null)
            {
                // True only for AcdEmail, UmsEmail, UmsSms and UmsChat; every other status leaves
                // the click without effect. This must match the test in HandleCustomRowCellEdit,
                // so a row opens a work item only where the button is drawn.
                if (!(row.CallStatus != AcdCallStatus.MailInbound &&
                    row.CallStatus != AcdCallStatus.MailOutbound &&
                    row.CallStatus != AcdCallStatus.SmsInbound) ||
                    row.CallStatus == AcdCallStatus.Chat)

                {
                    // Example: a row with status SmsInbound opens its work item, while
                    // ConnectedInbound does nothing.
                    contactHistoryController.ShowWorkitemFromHistoryEntry(row);
                }
            }
        }
        catch (Exception ex)
        {
            Logger.ErrorException(ex);
        }
    }

    /// <summary>
    /// Called for each cell the view draws, so it runs once per visible row of the show-document
    /// column and must stay cheap.
    /// </summary>
    private void HandleCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        if (!Equals(e.Column, gridColumnShowDocument)) return;
        var row = gridView.GetRow(e.RowHandle) as CallHistoryEntry;
        if (row == null) return;
        // Columns.Remove takes the attachments column out of the whole view, not only this row;
        // nothing in this control adds it back, so it stays gone for later data too.
        if (row.CallOrMail.Equals("Mail") && row.AttachmentImage == null)
        {
            gridView.Columns.Remove(gridColumnHasAttachments);
        }
        // Same status test as the click handler. The button editor is drawn only for these four
        // statuses; all other rows get no editor, so the cell stays empty.
        if (!(row.CallStatus != AcdCallStatus.MailInbound &&
            row.CallStatus != AcdCallStatus.MailOutbound && 
            row.CallStatus != AcdCallStatus.SmsInbound) ||
            row.CallStatus == AcdCallStatus.Chat)
        {
            // Example: status MailOutbound gets the button editor; status Whatsapp gets null.
            e.RepositoryItem = repositoryItemButtonEdit1;
        }
        else
        {
            e.RepositoryItem = null;
        }
    }

    /// <summary>
    /// Called when a detail view is created for an expanded master row. Every column of the new
    /// view is visited once; captions, order and visibility follow the parent row's status.
    /// Example: a MailInbound parent shows ServiceNumberName first as the inbound column,
    /// PhoneNumber captioned as an e-mail address and hides ConnectedTime. A ConnectedOutbound
    /// parent hides ServiceNumberName, captions PhoneNumber as a phone number and shows the
    /// duration.
    /// </summary>
    private void HandleMasterRowGetLevelDefaultView(object sender, MasterRowGetLevelDefaultViewEventArgs e)
    {
        // The detail view is null or not a GridView when no detail exists; then nothing is
        // changed.
        var detailView = gridView.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
        if (detailView == null) return;
        // The parent row can be null here; the ServiceNumberName and PhoneNumber branches check
        // for that.
        var parentRow = gridView.GetRow(e.RowHandle) as CallHistoryEntry;

        // A caption height of zero removes the detail view's caption strip.
        detailView.ViewCaptionHeight = 0;
        detailView.OptionsDetail.EnableMasterViewMode = false; // verbietet Weiterverarbeitung Konversation (kann bei neuer Konversation nochmal passieren)
        detailView.OptionsFilter.AllowFilterEditor = false;

        // Columns are matched by field name, so these strings must equal the property names of the
        // detail rows.
        foreach (GridColumn column in detailView.Columns)
        {
            if (column.FieldName.Equals("ConfigController")) // Spalte ausblenden, aber nicht von der Datenquelle entfernen
            {
                column.Visible = false;
            }
            if (column.FieldName.Equals("ServiceNumberName"))
            {
                if (parentRow != null)
                {
                    switch (parentRow.CallStatus)
                    {
                        case AcdCallStatus.ConnectedInbound:
                        case AcdCallStatus.AcdPickup:
                        case AcdCallStatus.MailInbound:
                        case AcdCallStatus.Whatsapp:
                        case AcdCallStatus.UmsReceiver:
                            // Inbound contact types show the number they came in on as the first
                            // column. Statuses not listed in either group leave the column's
                            // visibility as it was.
                            column.Caption = Captions.Eingang;
                            column.Visible = true;
                            column.VisibleIndex = 0;
                            break;
                        case AcdCallStatus.ConnectedOutbound:
                        case AcdCallStatus.AcdCbRinging:
                        case AcdCallStatus.MailOutbound:
                        case AcdCallStatus.AcdCallFromMemo:
                        case AcdCallStatus.UmsOutbound:
                        case AcdCallStatus.FacebookInbound:
                        case AcdCallStatus.FacebookOutbound:
                        case AcdCallStatus.UmsFolder:
                        case AcdCallStatus.UmsFolderIn:
                        case AcdCallStatus.UmsSender:
                        case AcdCallStatus.TwitterInbound:
                        case AcdCallStatus.TwitterOutbound:
                            column.Visible = false;
                            break;
                    }
                }
            }
            if (column.FieldName.Equals("PhoneNumber"))
            {
                // The order is set before the caption switch and applies for every parent status.
                column.VisibleIndex = 1;
                if (parentRow != null)
                {
                    switch (parentRow.CallStatus)
                    {
                        case AcdCallStatus.ConnectedInbound:
                        case AcdCallStatus.AcdPickup:
                        case AcdCallStatus.ConnectedOutbound:
                        case AcdCallStatus.AcdCbRinging:
                        case AcdCallStatus.UmsOutbound:
                        case AcdCallStatus.UmsReceiver:
                        case AcdCallStatus.UmsSender:
                        case AcdCallStatus.Whatsapp:
                            column.Caption = Captions.Rufnummer;
                            break;
                        case AcdCallStatus.AcdCallFromMemo:
                            column.Caption = Captions.Vorgangsnr_;
                            break;
                        case AcdCallStatus.MailInbound:
                        case AcdCallStatus.MailOutbound:
                            column.Caption = Captions.E_Mail_Adresse;
                            break;
                        case AcdCallStatus.FacebookInbound:
                        case AcdCallStatus.FacebookOutbound:
                            column.Caption = Captions.Facebook_Account;
                            break;
                        case AcdCallStatus.TwitterInbound:
                        case AcdCallStatus.TwitterOutbound:
                            column.Caption = Captions.Twitter_Account;
                            break;
                        case AcdCallStatus.UmsFolder:
                        case AcdCallStatus.UmsFolderIn:
                            column.Caption = Captions.Address;
                            break;
                    }
                }
            }
            if (column.FieldName.Equals("ConnectedTime"))
            {
                // The caption joins two resource strings, the duration text and its unit suffix.
                column.Caption = Captions.Duration + Captions._s_;
                // The index is set before the status switch, so a later Visible = false still
                // hides the column.
                column.VisibleIndex = 2;
                switch (parentRow.CallStatus)
                {
                    case AcdCallStatus.ConnectedInbound:
                    case AcdCallStatus.ConnectedOutbound:
                        column.Visible = true;
                        break;
                    case AcdCallStatus.AcdPickup:
                    case AcdCallStatus.AcdCbRinging:
                    case AcdCallStatus.MailInbound:
                    case AcdCallStatus.AcdCallFromMemo:
                    case AcdCallStatus.UmsOutbound:
                    case AcdCallStatus.MailOutbound:
                    case AcdCallStatus.Whatsapp:
                    case AcdCallStatus.UmsFolder:
                    case AcdCallStatus.UmsFolderIn:
                    case AcdCallStatus.UmsSender:
                    case AcdCallStatus.UmsReceiver:
                    case AcdCallStatus.FacebookInbound:
                    case AcdCallStatus.FacebookOutbound:
                    case AcdCallStatus.TwitterInbound:
                    case AcdCallStatus.TwitterOutbound:
                        column.Visible = false;
                        break;
                }
            }
            if (column.FieldName.Equals("AgentName"))
            {
                // Agent name and call codes keep the same caption and position for all statuses.
                column.Caption = Captions.User;
                column.VisibleIndex = 3;
            }
            if (column.FieldName.Equals("DisplayCallCodes"))
            {
                column.Caption = Captions.Anrufgründe;
                column.VisibleIndex = 4;
            }

            if (column.FieldName.Equals("CostCenterName"))
            {
                column.Caption = Captions.CostCenter;
                column.VisibleIndex = 4;
            }

            // Detail columns are never filterable, in line with the single auto-reply filter on
            // the main view.
            column.OptionsFilter.AllowFilter = false;
        }
        // Widths are fitted after captions and visibility are set, so they match the new captions.
        detailView.BestFitColumns();

    }

    /// <summary>
    /// Each of the four settings handlers stores its value in a field and then reruns the full
    /// layout.
    /// </summary>
    private void HandleExpandLastContactsCountChanged(object sender, IntegerEventArgs e)
    {
        expandLastContactsCount = e.IntegerValue;
        // Every settings change reapplies the whole layout, not only the value that changed.
        PerformLayoutForGridView();
    }

    private void HandleExpandLastContactsChanged(object sender, BoolEventArgs e)
    {
        expandLastContacts = e.BoolValue;
        PerformLayoutForGridView();
    }

    /// <summary>
    /// Only column header menus are trimmed; other menu types fail the cast and are shown
    /// unchanged.
    /// </summary>
    private void GridViewOnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        var menu = e.Menu as GridViewColumnMenu;
        if (menu == null)
            return;
        // remove not needed elements
        foreach (var item1 in menu.Items)
        {
            // Entries that are not DXMenuItem, such as separators of another type, are skipped.
            var item = item1 as DevExpress.Utils.Menu.DXMenuItem;
            if (item == null)
            {
                continue;
            }
            // Only the footer summary items, column customization and best fit stay in the column
            // menu. Sorting, grouping and filter entries are hidden.
            switch ((GridStringId)item.Tag)
            {
                case GridStringId.MenuFooterSum:
                case GridStringId.MenuFooterMin:
                case GridStringId.MenuFooterMax:
                case GridStringId.MenuFooterCount:
                case GridStringId.MenuFooterCountDistinct:
                case GridStringId.MenuColumnColumnCustomization:
                case GridStringId.MenuColumnBestFit:
                    item.Visible = true;
                    break;
                default:
                    item.Visible = false;
                    break;
            }
        }
    }

    private void HandleGroupTimeScalesChanged(object sender, BoolEventArgs e)
    {
        showGroupTimeScale = e.BoolValue;
        PerformLayoutForGridView();
    }

    private void HandleExpandGroupTimeScalesChanged(object sender, BoolEventArgs e)
    {
        expandGroupTimeScales = e.BoolValue;
        PerformLayoutForGridView();
    }

    /// <summary>
    /// Applies the stored settings in a fixed order: grouping first, then detail expansion, then
    /// group expansion, then scroll back to the top. Grouping changes the row handles, so it has to
    /// come before rows are expanded by handle.
    /// </summary>
    private void PerformLayoutForGridView()
    {
        // Until Init sets a data source, settings changes only store their flags. They take effect
        // on the next UpdateDataSource, which calls this method again.
        if (callHistoryView.DataSource == null) return;

        if (showGroupTimeScale)
        {
            // Groups by StatusTime in DevExpress date ranges (today, yesterday and so on), and the
            // header switches to the period caption.
            columnStatusTime.GroupIndex = 0;
            columnStatusTime.Caption = Captions.Zeitraum;
            // DateRange grouping puts rows into period groups instead of one group per exact
            // timestamp.
            columnStatusTime.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DateRange;
        }
        else
        {
            // GroupIndex -1 removes the grouping. The newest-first order from the constructor is
            // set again for the flat list.
            columnStatusTime.GroupIndex = -1;
            columnStatusTime.Caption = Captions.Date;
            columnStatusTime.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
        }

        if (expandLastContacts)
        {
            // Row handles 0 to count-1 are the first data rows in view order. With the descending
            // date sort these are the newest contacts, for example a count of 3 opens handles 0, 1
            // and 2. A count of zero or less expands nothing.
            for (int i = 0; i < expandLastContactsCount; i++)
            {
                // Scrolling the row into view first lets its detail view be created when it opens.
                gridView.MakeRowVisible(i);
                gridView.ExpandMasterRow(i);
            }
        }

        if (expandGroupTimeScales)
        {
            // Opens group rows at the status time column's group level; the false argument means
            // deeper levels keep their current state.
            gridView.SetGroupLevelExpanded(columnStatusTime.GroupIndex, true, false);
        }

        // Die Anzeige wird immer am Anfang gehalten, es findet kein Scrollen statt
        gridView.TopRowIndex = 0;
    }

    /// <summary>
    /// Must run on the UI thread, once the control exists. The order matters: the controller is
    /// stored before RegisterEventHandler so the change event is subscribed, and the initial load
    /// comes last so the grid shows the entries already held. Exceptions are logged and swallowed,
    /// so a failure leaves the grid empty without telling the caller.
    /// </summary>
    internal void Init(ContactHistoryController contactHistoryController)
    {
        // Logs the declaring type and method name through reflection.
        Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

        try
        {
            // The component must be initialized in the main form thread
            // because it implements ContextMenuStrip.
            dataGridViewClipBoardHelper = new DataGridViewClipBoardHelper(gridView);

            // Replaces any earlier controller; RegisterEventHandler below unsubscribes through
            // this field, so the old controller's handler is not removed.
            this.contactHistoryController = contactHistoryController;
            // The controller gets this control as its synchronizing object before its change event
            // is subscribed.
            this.contactHistoryController.SynchronizingObject = this;

            // Subscribes the controller event and the resize strip's mouse events.
            RegisterEventHandler();

            if (contactHistoryController != null)
            {
                // Fills the grid with the entries the controller already holds, so it is not empty
                // until the first change event.
                UpdateDataSource(this, new UmsInboundController.CallHistoryEntryEventArgs(contactHistoryController.HistoryEntries));
            }
        }
        catch (Exception ex)
        {
            Logger.ErrorException(ex);
        }
    }

    /// <summary>
    /// Can be called again at any time; each call leaves exactly one subscription per handler.
    /// </summary>
    internal void RegisterEventHandler()
    {
        try
        {
            // Removing the handlers first keeps repeated calls from attaching them twice, since
            // each += adds another subscription.
            DeregisterEventHandler();

            // The number in the message only tags this log entry.
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 153);

            if (contactHistoryController != null)
            {
                contactHistoryController.CallHistoryChanged += UpdateDataSource;
            }

            statusStripForResize.MouseDown += HandleResizeBegin;
            statusStripForResize.MouseLeave += HandleResizeMouseLeave;
            statusStripForResize.MouseMove += HandleResizeControl;
            statusStripForResize.MouseUp += HandleResizeEnd;
        }
        catch (Exception ex)
        {
            Logger.ErrorException(ex);
        }
    }

    /// <summary>
    /// Removing a handler that was never added does nothing in C#, so this can run before any
    /// registration and more than once.
    /// </summary>
    internal void DeregisterEventHandler()
    {
        Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 154);
        try
        {
            if (contactHistoryController != null)
            {
                contactHistoryController.CallHistoryChanged -= UpdateDataSource;
            }
            statusStripForResize.MouseDown -= HandleResizeBegin;
            statusStripForResize.MouseLeave -= HandleResizeMouseLeave;
            statusStripForResize.MouseMove -= HandleResizeControl;
            statusStripForResize.MouseUp -= HandleResizeEnd;
        }
        catch (Exception ex)
        {
            Logger.ErrorException(ex);
        }
    }

    /// <summary>
    /// Handles both the controller's change event and the first load from Init. It sets the list,
    /// reapplies the layout and updates the hit count; errors are logged and not rethrown.
    /// </summary>
    private void UpdateDataSource(object sender, UmsInboundController.CallHistoryEntryEventArgs args)
    {
        try
        {
            // Controller events can arrive on another thread. Invoke runs this method again on the
            // UI thread and waits for it, and the return stops the rest from running a second time
            // on the calling thread.
            if (InvokeRequired)
            {
                Logger.Debug("{0}.{1} InvokeRequired", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                // Invoke blocks the raising thread until the UI thread has finished the update.
                Invoke(new StandardAction<UmsInboundController.CallHistoryEntryEventArgs>(UpdateDataSource), sender, args);
                return;
            }
            // The list is only replaced while the grid is in its normal state, so an update
            // arriving during an edit, drag or resize keeps the old rows. The layout and the
            // counter below are still refreshed from the new arguments.
            if (gridView.State == GridState.Normal)
            {
                // Es muss grundsätzlich bei jedem Eintrag
                // die gesamte Tabelle neu (in einem update) gesetzt werden.
                // Ansonsten bekommt Telefonat1 alle Kontakte im Dialog,
                // Telefonat2 bekommt dann wieder Telefonat1 und nicht die
                // die eigene Kontaktliste zugewiesen.
                // Vermutlich ist dies ein Problem beim Setzen der Kinderliste
                callHistoryView.DataSource = args.CallHistoryEntrys;
                // Forces the view to re-read the list even when the same list object is set again.
                callHistoryView.RefreshDataSource();
            }
            // Runs after the list is set, because the layout method returns early while the data
            // source is null.
            PerformLayoutForGridView();
            // A null list shows 0 hits. The number counts every entry in the list, including rows
            // hidden by the auto-reply filter.
            barStaticItemCount.Caption = string.Format(Captions._0_Treffer, (args.CallHistoryEntrys == null ? 0 : args.CallHistoryEntrys.Count));
        }
        catch (Exception ex)
        {
            Logger.ErrorException(ex);
        }
    }
        #endregion
        #region Assessors

    /// <summary>
    /// Exposes the clipboard helper's menu so a host can attach it.
    /// </summary>
    internal ContextMenuStrip GetContextMenuStrip
    {
        // Null until Init has created the clipboard helper.
        get { return dataGridViewClipBoardHelper?.Menu; }
    }

    /// <summary>
    /// Gives callers direct access to the main view, for example to save or restore its layout.
    /// </summary>
    public GridView GridView => gridView;

    /// <summary>
    /// Reads and writes the toolbar check box; the setter also applies or clears the grid filter to
    /// match.
    /// </summary>
    public bool ShowAutoReplies
    {
        get => barCheckItemShowAutoReplies.Checked;
        set
        {
            barCheckItemShowAutoReplies.Checked = value;
            if (value == false)
            {
                // Auto-replies are hidden through a non-column filter on the AutoReply field. The
                // filter panel stays hidden so the user cannot clear this filter by hand.
                gridView.ActiveFilter.NonColumnFilter = "[AutoReply] = 'false'";
                gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            }
            else
            {
                // Clearing drops the whole active filter, including any column filter the user set
                // on the attachments column.
                gridView.ActiveFilter.Clear();
            }
        }
    }

    /// <summary>
    /// These four wrappers forward to the settings pop-up; the grid reacts only when the pop-up
    /// raises its change events.
    /// </summary>
    internal bool GroupInTimeline
    {
        get => settingsControl.GroupInTimeline;
        set => settingsControl.GroupInTimeline = value;
    }

    internal bool GroupInTimelineExpand
    {
        get => settingsControl.GroupInTimelineExpand;
        set => settingsControl.GroupInTimelineExpand = value;
    }

    internal bool LastContactExpand
    {
        get => settingsControl.LastContactExpand;
        set => settingsControl.LastContactExpand = value;
    }

    internal int LastContactCount
    {
        get => settingsControl.LastContactCount;
        set => settingsControl.LastContactCount = value;
    }
    #endregion

    /// <summary>
    /// Docks this control to the given side and shows the resize strip along the same side, with a
    /// move cursor.
    /// </summary>
    internal void SetGripStyle(DockStyle dockStyle)
    {
        DockStyle = dockStyle;
        statusStripForResize.Visible = true;
        statusStripForResize.AllowItemReorder = true;
        statusStripForResize.Cursor = Cursors.SizeAll;
        statusStripForResize.Dock = dockStyle;
        // Side docks take an 18-pixel wide grip; top and bottom docks take an 18-pixel high grip.
        if (dockStyle == DockStyle.Right || dockStyle == DockStyle.Left)
            statusStripForResize.Width = 18;
        else
        {
            statusStripForResize.Height = 18;
        }
    }

    #region IDisposable Support
    /// <summary>
    /// Unhooks controller, resize, grid and settings pop-up handlers, then disposes designer
    /// components when called from Dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Handlers are removed before the components are disposed, so no event reaches a control
        // that is being torn down.
        DeregisterEventHandler();
        //Object-Disposal          
        gridView.CustomRowCellEdit -= HandleCustomRowCellEdit;
        gridView.MasterRowGetLevelDefaultView -= HandleMasterRowGetLevelDefaultView;
        gridView.RowCellClick -= HandleColumnDialButtonButtonClicked;

        settingsControl.ExpandGroupTimeScalesChanged -= HandleExpandGroupTimeScalesChanged;
        settingsControl.ExpandLastContactsChanged -= HandleExpandLastContactsChanged;
        settingsControl.ExpandLastContactsCountChanged -= HandleExpandLastContactsCountChanged;
        settingsControl.GroupTimeScalesChanged -= HandleGroupTimeScalesChanged;


        // Components are disposed only on an explicit Dispose, not when finalizing.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// Raised by the toolbar check box; the item's Checked value is already updated when this runs.
    /// </summary>
    private void BarCheckItemShowAutoRepliesCheckedChanged(object sender, ItemClickEventArgs e)
    {
        // This goes through the property so the filter always follows the check box.
        ShowAutoReplies = barCheckItemShowAutoReplies.Checked;
    }

    /// <summary>
    /// Opens the settings pop-up below the toolbar button that was clicked.
    /// </summary>
    private void BarButtonItemSettingsItemClick(object sender, ItemClickEventArgs e)
    {
        // The link is cast directly, so this handler expects a BarButtonItemLink.
        var link = (BarButtonItemLink)e.Link;
        // Clicking while the pop-up is already open does not show it a second time.
        if (!link.Opened)
        {
            link.ShowPopup();
        }
    }
}

#region Designer
partial class AcdCallHistoryControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcdCallHistoryControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.callHistoryView = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnStatusTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnHasAttachments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCallStatusImageInOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCallStatusImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnHistoryType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCallComment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.gridColumnShowDocument = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.statusStripForResize = new System.Windows.Forms.StatusStrip();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barButtonItemSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItemShowAutoReplies = new DevExpress.XtraBars.BarCheckItem();
            this.barStaticItemCount = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.callHistoryView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // callHistoryView
            // 
            this.callHistoryView.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.callHistoryView, "callHistoryView");
            this.callHistoryView.MainView = this.gridView;
            this.callHistoryView.Name = "callHistoryView";
            this.callHistoryView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
            this.repositoryItemMemoEdit1});
            this.callHistoryView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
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
            this.columnStatusTime,
            this.gridColumnHasAttachments,
            this.gridColumnCallStatusImageInOut,
            this.gridColumnCallStatusImage,
            this.gridColumnHistoryType,
            this.gridColumnGroupName,
            this.gridColumnCallComment,
            this.gridColumnShowDocument});
            this.gridView.GridControl = this.callHistoryView;
            this.gridView.Name = "gridView";
            this.gridView.OptionsFilter.AllowFilterEditor = false;
            this.gridView.OptionsFind.AlwaysVisible = true;
            this.gridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            // 
            // columnStatusTime
            // 
            resources.ApplyResources(this.columnStatusTime, "columnStatusTime");
            this.columnStatusTime.DisplayFormat.FormatString = "g";
            this.columnStatusTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.columnStatusTime.FieldName = "StatusTime";
            this.columnStatusTime.Name = "columnStatusTime";
            // 
            // gridColumnCallStatusImageInOut
            // 
            resources.ApplyResources(this.gridColumnCallStatusImageInOut, "gridColumnCallStatusImageInOut");
            this.gridColumnCallStatusImageInOut.FieldName = "CallStatusImageInOut";
            this.gridColumnCallStatusImageInOut.Name = "gridColumnCallStatusImageInOut";
            // 
            // gridColumnHasAttachments
            //             
            this.gridColumnHasAttachments.FieldName = "AttachmentImage";
            this.gridColumnHasAttachments.MaxWidth = 30;
            this.gridColumnHasAttachments.MinWidth = 30;
            this.gridColumnHasAttachments.Name = "gridColumnHasAttachments";
            resources.ApplyResources(this.gridColumnHasAttachments, "ColumnHasAttachments");
            // 
            // gridColumnCallStatusImage
            // 
            resources.ApplyResources(this.gridColumnCallStatusImage, "gridColumnCallStatusImage");
            this.gridColumnCallStatusImage.FieldName = "CallStatusImage";
            this.gridColumnCallStatusImage.Name = "gridColumnCallStatusImage";
            // 
            // gridColumnHistoryType
            // 
            resources.ApplyResources(this.gridColumnHistoryType, "gridColumnHistoryType");
            this.gridColumnHistoryType.FieldName = "HistoryType";
            this.gridColumnHistoryType.Name = "gridColumnHistoryType";
            // 
            // gridColumnGroupName
            // 
            resources.ApplyResources(this.gridColumnGroupName, "gridColumnGroupName");
            this.gridColumnGroupName.FieldName = "GroupName";
            this.gridColumnGroupName.Name = "gridColumnGroupName";
            // 
            // gridColumnCallComment
            // 
            resources.ApplyResources(this.gridColumnCallComment, "gridColumnCallComment");
            this.gridColumnCallComment.ColumnEdit = this.repositoryItemMemoEdit1;
            this.gridColumnCallComment.FieldName = "CallComment";
            this.gridColumnCallComment.Name = "gridColumnCallComment";
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // gridColumnShowDocument
            // 
            this.gridColumnShowDocument.Name = "gridColumnShowDocument";
            resources.ApplyResources(this.gridColumnShowDocument, "gridColumnShowDocument");
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons"))), resources.GetString("repositoryItemButtonEdit1.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit1.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit1.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEdit1.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("repositoryItemButtonEdit1.Buttons8"), resources.GetObject("repositoryItemButtonEdit1.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit1.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonEdit1.Buttons11"))))});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.callHistoryView, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // statusStripForResize
            // 
            resources.ApplyResources(this.statusStripForResize, "statusStripForResize");
            this.statusStripForResize.Name = "statusStripForResize";
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager.CloseButtonAffectAllTabs = false;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItemCount,
            this.barCheckItemShowAutoReplies,
            this.barButtonItemSettings});
            this.barManager.MainMenu = this.bar2;
            this.barManager.MaxItemId = 3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Hauptmenü";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemSettings, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemShowAutoReplies),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemCount)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barButtonItemSettings
            // 
            this.barButtonItemSettings.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItemSettings, "barButtonItemSettings");
            this.barButtonItemSettings.Glyph = global::AgentClient.App.Properties.Resources.customizegrid_16x16;
            this.barButtonItemSettings.Id = 2;
            this.barButtonItemSettings.Name = "barButtonItemSettings";
            this.barButtonItemSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemSettingsItemClick);
            // 
            // barCheckItemShowAutoReplies
            // 
            resources.ApplyResources(this.barCheckItemShowAutoReplies, "barCheckItemShowAutoReplies");
            this.barCheckItemShowAutoReplies.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemShowAutoReplies.Id = 1;
            this.barCheckItemShowAutoReplies.Name = "barCheckItemShowAutoReplies";
            this.barCheckItemShowAutoReplies.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BarCheckItemShowAutoRepliesCheckedChanged);
            // 
            // barStaticItemCount
            // 
            this.barStaticItemCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barStaticItemCount, "barStaticItemCount");
            this.barStaticItemCount.Id = 0;
            this.barStaticItemCount.Name = "barStaticItemCount";
            this.barStaticItemCount.TextAlignment = System.Drawing.StringAlignment.Near;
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
            // barButtonItem1
            // 
            this.barButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barButtonItem1.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.barButtonItem1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Glyph = global::AgentClient.App.Properties.Resources.customizegrid_16x16;
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.LargeGlyph = global::AgentClient.App.Properties.Resources.customizegrid_16x16;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barButtonItem2.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.barButtonItem2.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Glyph = global::AgentClient.App.Properties.Resources.customizegrid_16x16;
            this.barButtonItem2.Id = 0;
            this.barButtonItem2.LargeGlyph = global::AgentClient.App.Properties.Resources.customizegrid_16x16;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // AcdCallHistoryControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.statusStripForResize);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(600, 200);
            this.Name = "AcdCallHistoryControl";
            ((System.ComponentModel.ISupportInitialize)(this.callHistoryView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion
    /// <summary>
    /// Grid control whose DataSource is set in UpdateDataSource; a null DataSource tells
    /// PerformLayoutForGridView the data is not loaded yet.
    /// </summary>
    private DevExpress.XtraGrid.GridControl callHistoryView;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.StatusStrip statusStripForResize;
    /// <summary>
    /// Main view of the grid; detail views for expanded rows are created from it at run time.
    /// </summary>
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    /// <summary>
    /// Button editor assigned per row to the show-document cells in HandleCustomRowCellEdit.
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
    /// <summary>
    /// Can be removed from the view at run time by HandleCustomRowCellEdit.
    /// </summary>
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnHasAttachments;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCallStatusImage;
    /// <summary>
    /// Sorted by date, newest first, and grouped by date range when the time-scale setting is on.
    /// </summary>
    private DevExpress.XtraGrid.Columns.GridColumn columnStatusTime;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnGroupName;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCallComment;
    private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnHistoryType;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCallStatusImageInOut;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnShowDocument;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.Bar bar2;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraBars.BarButtonItem barButtonItem2;
    /// <summary>
    /// Shows the hit count written by UpdateDataSource.
    /// </summary>
    private DevExpress.XtraBars.BarStaticItem barStaticItemCount;
    /// <summary>
    /// Its check state drives the auto-reply filter through ShowAutoReplies.
    /// </summary>
    private DevExpress.XtraBars.BarCheckItem barCheckItemShowAutoReplies;
    /// <summary>
    /// Check-style toolbar button whose drop-down is the settings pop-up.
    /// </summary>
    private DevExpress.XtraBars.BarButtonItem barButtonItemSettings;
}
#endregion
