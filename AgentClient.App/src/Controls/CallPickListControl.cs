/*
 * Shows the contacts an agent can pick in a DevExpress grid inside a drop-down control, and lets
 * the agent pick one or search the whole stock of transactions. Init binds the control to a
 * session's ContactPickingController and EmsController. It then builds the functional field
 * columns and the field picker, decides whether group filtering is available, and subscribes to
 * controller and grid events. Live refreshes arrive through DataRefreshed, are marshalled onto the
 * UI thread, optionally filtered by channel and bound to the grid. Each binding raises
 * DataSourceChanged, which may request functional field contents for newly shown transactions and
 * fills empty From, To and Subject values. In stock search mode live requerying stops and the grid
 * is bound to QueryFilteredTransactions results instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AgentClient.App.DataGridViewExtensions;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.ContactPicking;
using AgentClient.Core.Annotations;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Ums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// A grid of pickable contacts with two toolbars. bar2 holds the stock search toggle, the auto
    /// refresh toggle, the hit count and the time stamp. bar1 holds the functional field picker,
    /// the channel combo, the group filter, the search text and the search buttons. Most state
    /// below only takes effect after Init, because pickingController and emsController stay null
    /// until then.
    /// </summary>
    internal class CallPickListControl : DropDownControl
    {
        #region fields
        /// <summary>
        /// Source of pickable items, pick permissions and group names; assigned in Init and null
        /// before it, which is why several handlers check it.
        /// </summary>
        private ContactPickingController pickingController;
        /// <summary>
        /// Supplies functional field definitions, per-transaction field values and the stock
        /// search; assigned in Init.
        /// </summary>
        private EmsController emsController;

        // easy to fetch fixed fields
        private const string FixedFieldUuid_From = "17ca194c-2484-11e5-a806-00145e316b2e";
        /// <summary>
        /// Together with FixedFieldUuid_From, these uuids are always part of the request built by
        /// BuildFunctionalFieldList. They never become grid columns and appear in the field picker
        /// under localized captions.
        /// </summary>
        private const string FixedFieldUuid_To = "27ca194c-2484-11e5-a806-00145e316b2e";
        private const string FixedFieldUuid_Subject = "37ca194c-2484-11e5-a806-00145e316b2e";

        [UsedImplicitly]
        private readonly DataGridViewClipBoardHelper clipBoardHelper;

        /// <summary>
        /// Contains the access to processed record informations
        /// </summary>
        private List<PickAbleItem> currentPickAbleItems = new List<PickAbleItem>();

        /// <summary>
        /// Channel choices for barEditItemChannelSearch. The selected channel is recognized by
        /// comparing the bar item's EditValue with each item's Description, so the localized
        /// captions also serve as keys. The number passed to each constructor is an index into the
        /// image list filled in the constructor.
        /// </summary>
        private readonly ImageComboBoxItem comboBoxItemAll,
                                comboBoxItemMail,comboBoxItemFax,comboBoxItemSms,
                                comboBoxItemDataSet,comboBoxItemChat,comboBoxItemWhatsApp,
                                comboBoxItemCall,comboBoxItemVoiceMail,comboBoxItemFtp,
                                comboBoxItemDocument;

        /// <summary>
        /// Mirror the controller's pick permissions; only the AbleToPickCall and AbleToPickEmail
        /// setters write them, so a button's enabled state changes only on a real transition.
        /// </summary>
        private bool ableToPickCall;
        private bool ableToPickEmail;
        /// <summary>
        /// Last string sent to QueryFunctionalFieldContents, shaped "T:ids;F:uuids". An identical
        /// request is not sent again unless forceFetch is set, and HandleRefresh resets this to
        /// empty so the next request goes out.
        /// </summary>
        private string lastRequestData = string.Empty;
        /// <summary>
        /// The F: part of the previous request. When the visible functional field columns change,
        /// this no longer matches, and the transaction cache is dropped so every shown transaction
        /// is fetched with the new field set.
        /// </summary>
        private string lastFieldsFetched = string.Empty;
        /// <summary>
        /// contains the tranactionsuuid of all loaded functionalfieldentries
        /// </summary>
        private readonly List<string> lastFetchedList = new List<string>();
        /// <summary>
        /// toggle in case we got functionalfields for all 0 transactions
        /// </summary>
        private bool forceFetch = false;
        /// <summary>
        /// List containing all available functional fields
        /// </summary>
        private FunctionalFieldsSet functionalFieldSet;

        /// <summary>
        /// name of the column to created for every single functional field, will be attached with number
        /// </summary>
        private const string FunctionalFieldColumnName = "columnFunctionalField";
        #endregion

        #region Properties
        /// <summary>
        /// True while the stock search toggle is checked, meaning the grid shows
        /// QueryFilteredTransactions results rather than live pickable items.
        /// </summary>
        public bool IsBestandssucheActive
        {
            get { return barCheckBestandssuche.Checked; }
        }
        #endregion

        #region Constant and readonly Fields

        private string gridViewSearchText = string.Empty;
        #endregion

        /// <summary>
        /// Set in SetupContactFilter from whether the controller reports any allowed group names.
        /// When true, the group filter is shown, all eleven channels are offered and the channel
        /// goes to the server. When false, only all, mail, dataset, chat and WhatsApp are offered
        /// and the cached items are filtered locally. It also decides whether GroupListUpdated is
        /// subscribed and unsubscribed.
        /// </summary>
        private bool isAsSupportingGroupFilter = true;

        #region constructors, destructors and overrides
        // Konstruktor für den Designer
        internal CallPickListControl()
        {
            // InitializeComponent creates every designer field, and all statements below depend on
            // it having run first.
            InitializeComponent();
            clipBoardHelper = new DataGridViewClipBoardHelper(gridView);

            toolStripButtonRefresh.Caption = Captions.autom__Aktualisierung;

            columnPicktypImage.Caption = Captions.Leerzeichen;
            columnPicktypImage.OptionsFilter.AllowFilter = false;
            columnDisplayReceivedTime.Caption = Captions.Since + " / " + Captions.bis;
            columnDisplayReceivedTime.OptionsFilter.AllowFilter = false;
            columnAgentName.Caption = Captions.User;
            columnGroupName.Caption = Captions.Gruppe;
            columnTo.Caption = Captions.Eingang;
            columnFrom.Caption = Captions.From;
            columnSubject.Caption = Captions.Subject;
            columnSubject.OptionsFilter.AllowFilter = false;
            columnPickButton.Caption = Captions.Anruf_holen;
            columnPickButton.OptionsFilter.AllowFilter = false;

            barCheckBestandssuche.Caption = Captions.SucheImGesamtBestand;
            barButtonSuchen.Caption = Captions.Suchen;
            barButtonSucheLeeren.Caption = Captions.Leeren;

            // The grid's own find panel stays hidden; the toolbar text box drives FindFilterText
            // instead, see HandleEditKeyUp.
            gridView.OptionsFind.AllowFindPanel = false;
            gridView.OptionsFind.AlwaysVisible = false;

            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            // Cells are not editable. Clicks on the pick button column are handled through
            // RowCellClick in OnRowCellClick.
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsView.RowAutoHeight = true;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = true;
            gridView.OptionsDetail.EnableMasterViewMode = false;
            gridView.OptionsFilter.AllowFilterEditor = false;
            

            // CustomRowCellEdit is wired here rather than in RegisterEventHandler, so it survives
            // Deregister and Register cycles and is removed only in Dispose.
            gridView.CustomRowCellEdit += HandleCustomRowCellEdit;
            gridView.PopupMenuShowing += GridViewOnPopupMenuShowing;

            ((RepositoryItemTextEdit)TextboxSuchtext.Edit).NullValuePrompt = Captions.Suchtext_eingeben;
            // Return in the search box starts a search, and every key release copies the text into
            // the grid's find filter.
            TextboxSuchtext.Edit.KeyDown += HandleEditKeyDown;
            TextboxSuchtext.Edit.KeyUp += HandleEditKeyUp;
            ((RepositoryItemTextEdit)comboboxFunctionalField.Edit).NullValuePrompt = Captions.Funktionsfeld_auswählen;
            repositoryComboBoxFunctionalField.TextEditStyle = TextEditStyles.HideTextEditor;

            // The initial toolbar layout follows the stock search toggle: the channel combo is
            // shown when it is off, the functional field picker when it is on.
            barEditItemChannelSearch.Visibility = barCheckBestandssuche.Checked ? BarItemVisibility.Never : BarItemVisibility.Always;
            comboboxFunctionalField.Visibility = barCheckBestandssuche.Checked ? BarItemVisibility.Always : BarItemVisibility.Never;
            bar1.Visible = true;

            // Columns[1] is columnDisplayReceivedTime by the designer's AddRange order. Sorting
            // and grouping use ReceivedTimeSortValue instead of the DisplayReceivedTime values.
            gridView.Columns[1].FieldNameSortGroup = "ReceivedTimeSortValue";

            // Any channel change runs startSearch, which either asks the controller for that
            // channel or re-filters the cached items.
            barEditItemChannelSearch.EditValueChanged += HandleSearchChannelChanged;

            // The order of images here defines indices 0 to 9 used by the combo items below, so
            // inserting an image shifts every later index.
            var imageList = new ImageList {
                                ImageSize = new Size(30,24)
            };
            imageList.Images.Add(Properties.Resources.email_wire);
            imageList.Images.Add(Properties.Resources.vorgang_wire);
            imageList.Images.Add(Properties.Resources.chat_wire);
            imageList.Images.Add(Properties.Resources.whatsapp_wire);
            imageList.Images.Add(Properties.Resources.phone_wire);
            imageList.Images.Add(Properties.Resources.document_wire);
            imageList.Images.Add(Properties.Resources.sms_wire);
            imageList.Images.Add(Properties.Resources.fax_wire);
            imageList.Images.Add(Properties.Resources.voicemail_wire);
            imageList.Images.Add(Properties.Resources.ftp_wire);
            imageComboBoxChannel.SmallImages = imageList;
            imageComboBoxChannel.LargeImages = imageList;

            // comboBoxItemAll carries no image. Which of these items are actually offered is
            // decided later in SetupContactFilter.
            comboBoxItemAll = new ImageComboBoxItem(Captions.Alle_Kanäle);
            comboBoxItemMail = new ImageComboBoxItem(Captions.E_Mail,0);
            comboBoxItemDataSet = new ImageComboBoxItem(Captions.Vorgang, 1);
            comboBoxItemChat = new ImageComboBoxItem(Captions.Chat, 2);
            comboBoxItemWhatsApp = new ImageComboBoxItem(Captions.WhatsApp, 3);
            comboBoxItemCall = new ImageComboBoxItem(Captions.Anruf, 4);
            comboBoxItemDocument = new ImageComboBoxItem(Captions.Dokument, 5);
            comboBoxItemSms = new ImageComboBoxItem(Captions.SMS, 6);
            comboBoxItemFax = new ImageComboBoxItem(Captions.Fax, 7);
            comboBoxItemVoiceMail = new ImageComboBoxItem(Captions.Sprachnachricht, 8);
            comboBoxItemFtp = new ImageComboBoxItem(Captions.FTP, 9);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Preselects all channels, so EditValue holds a description when startSearch and the
            // refresh handler compare it with the combo items.
            barEditItemChannelSearch.EditValue = comboBoxItemAll.Description;
            gridView.FindFilterText = string.Empty;
        }

        /// <summary>
        /// Cuts column header menus down to best fit, filtering, MRU filter, clearing sort or
        /// filter, and the column customization form; every other entry in such a menu is hidden.
        /// Menus of other kinds are left unchanged.
        /// </summary>
        private void GridViewOnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            var gridMenu = e.Menu as GridViewColumnMenu;
            if(gridMenu == null)
                return;
            foreach(var item in gridMenu.Items)
            {
                var menuItem = item as DXMenuItem;
                if (menuItem == null)
                    continue;
                // A column menu item's Tag holds its GridStringId, which identifies the entry
                // regardless of the localized caption.
                switch((GridStringId)menuItem.Tag)
                {
                    case GridStringId.MenuColumnBestFit:
                    case GridStringId.MenuColumnBestFitAllColumns:
                    case GridStringId.MenuColumnFilter:
                    case GridStringId.MenuColumnClearFilter:
                    case GridStringId.MenuColumnMRU:
                    case GridStringId.MenuColumnClearSorting:
                    case GridStringId.MenuColumnShowColumnCustomizationForm:
                        menuItem.Visible = true;
                        break;
                    default:
                        menuItem.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Switches between live and stock mode. With true, the controller's requery stops and the
        /// grid is emptied so live items are not mixed with search results. With false, requerying
        /// starts again.
        /// </summary>
        private void setupSearch(bool searchActivated)
        {
            if (searchActivated)
            {
                pickingController.StopRequery();
                gridView.GridControl.DataSource = null;
                gridView.RefreshData();
                
            }
            else
            {
                pickingController.StartRequery();
            }
        }

        /// <summary>
        /// Chooses the button editor per row. Call and Dokument rows get the call button and all
        /// other PickAbleItem rows the mail button, so each button's enabled state follows
        /// AbleToPickCall or AbleToPickEmail. Rows that are not PickAbleItem keep the column's
        /// default editor.
        /// </summary>
        private void HandleCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column != columnPickButton)
                return;
            var info = gridView.GetRow(e.RowHandle) as PickAbleItem;
            if (info == null)
                return;
            if(info.Picktyp == PickTyp.Call || info.Picktyp == PickTyp.Dokument)
            {
                e.RepositoryItem = repositoryItemButtonEditCall;
            }
            else
            {
                e.RepositoryItem = repositoryItemButtonEditMail;
            }
        }
        #region UI equipment handler

        /// <summary>
        /// Channel combo change; startSearch decides between a controller query and a local
        /// re-filter.
        /// </summary>
        private void HandleSearchChannelChanged(object sender, EventArgs e)
        {
            startSearch();
        }

        /// <summary>
        /// The checked combo reports its selection as one comma separated string. For example,
        /// "Sales, Support" becomes ["Sales", "Support"] after splitting and trimming leading
        /// blanks. An empty selection resets EditValue to null, so the all-groups prompt shows, and
        /// an empty list is passed to QueryPickableItems. startSearch then also requests the
        /// current channel.
        /// </summary>
        private void HandleComboboxGroupEditValueChanged(object sender, EventArgs e)
        {
            List<string> GroupNamesToQuery = new List<string>();
            var edit = sender as CheckedComboBoxEdit;

            if (edit != null)
            {
                var names = edit.EditValue?.ToString();
                if (string.IsNullOrEmpty(names))
                {
                    checkedComboboxGroups.EditValue = null;
                }
                else
                {
                    List<string> EditValueStrings = names.Split(',').ToList();
                    foreach (string str in EditValueStrings)
                    {
                        GroupNamesToQuery.Add(str.TrimStart(' '));
                    }
                }
                if (pickingController != null)
                {
                    pickingController.QueryPickableItems(GroupNamesToQuery);
                }
            }
            startSearch();
        }

        /// <summary>
        /// Write-only. It returns early when the value is unchanged; otherwise it enables or
        /// disables the shared call button editor, which affects every Call and Dokument row at
        /// once.
        /// </summary>
        private bool AbleToPickCall
        {
            set
            {
                if (ableToPickCall == value)
                    return;
                ableToPickCall = value;
                repositoryItemButtonEditCall.Enabled = ableToPickCall;
            }
        }

        /// <summary>
        /// Same pattern as AbleToPickCall, for the mail button shared by all other rows.
        /// </summary>
        private bool AbleToPickEmail
        {
            set
            {
                if (ableToPickEmail == value)
                    return;
                ableToPickEmail = value;
                repositoryItemButtonEditMail.Enabled = ableToPickEmail;
            }
        }

        /// <summary>
        /// Exposes the grid view; this class also goes through it when adding functional field and
        /// follow-up columns and when migrating layouts.
        /// </summary>
        public GridView GridView => gridView;

        #endregion

        #endregion

        #region private methods

        #region event registration

        /// <summary>
        /// Binds the control to a session. SetupContactFilter must run before RegisterEventHandler,
        /// because isAsSupportingGroupFilter decides whether GroupListUpdated is subscribed.
        /// </summary>
        internal void Init(AcdSession acdSession)
        {
            // Both controllers are stored first, because SetupContactFilter, the column builders
            // and RegisterEventHandler all read them.
            pickingController = acdSession.ContactPickingController;
            emsController = acdSession.EmsController;
            // The controller gets this control as SynchronizingObject; the handlers below still
            // check InvokeRequired themselves before touching the grid.
            pickingController.SynchronizingObject = this;
            callPickListView.DataSource = null;
            // Initial pick permissions; later changes arrive through AbleToPickCallChanged and
            // AbleToPickUmsChanged.
            AbleToPickCall = pickingController.AbleToPickCall;
            AbleToPickEmail = pickingController.AbleToPickUms;
            // Turns auto refresh on. Its CheckedChanged handler,
            // HandleToolStripButtonRefreshClick, starts or stops requerying from the new state.
            toolStripButtonRefresh.Checked = true;

            SetupContactFilter();
            // AddFunctionalFieldColumns must run before AddFunctionalFieldsComboBox. It loads
            // functionalFieldSet, which the picker builder iterates, and it takes column captions
            // from field names before the picker builder renames the three fixed fields.
            if (emsController.HasFunctionalFields())
            {
                AddFunctionalFieldColumns(emsController);
                AddFunctionalFieldsComboBox(emsController);
            }

            AddFollowUpColumns();

            // Subscription comes last, after isAsSupportingGroupFilter and the columns are in
            // place.
            RegisterEventHandler();

            
        }

        /// <summary>
        /// Ereignis-Handler abonnieren
        /// </summary>
        internal void RegisterEventHandler()
        {
            try
            {
                // Unsubscribing first makes repeated calls leave each handler attached once
                // instead of twice.
                DeregisterEventHandler();
                Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 153);
                if (pickingController != null)
                {
                    pickingController.DataRefreshed += HandlePickingControllerDataRefreshed;
                    pickingController.CallPickedByOtherAgent += HandleCallPickedByOtherAgent;
                    pickingController.PickEmailSuccessfulResponse += OnPickEmailSuccessfulResponse;
                    pickingController.AbleToPickCallChanged += HandleAbleToPickCallChanged;
                    pickingController.AbleToPickUmsChanged += HandleAbleToPickMailChanged;
                    // GroupListUpdated only matters while the group filter combo is in use.
                    if (isAsSupportingGroupFilter)
                        pickingController.GroupListUpdated += HandleGroupListUpdated;
                }
                if(gridView != null)
                {
                    gridView.RowCellClick += OnRowCellClick;
                    gridView.CustomUnboundColumnData += HandleCustomUnboundColumnData;
                    // DataSourceChanged is the hook for fetching functional field contents after
                    // every rebinding, both from live refreshes and from stock searches.
                    gridView.GridControl.DataSourceChanged += HandleDataSourceChanged;
                }

                if (statusStripForResize != null)
                {
                    statusStripForResize.MouseDown += HandleResizeBegin;
                    statusStripForResize.MouseLeave += HandleResizeMouseLeave;
                    statusStripForResize.MouseMove += HandleResizeControl;
                    statusStripForResize.MouseUp += HandleResizeEnd;
                }
                if(emsController != null)
                {
                    // A refresh notice from the EMS side clears the functional field caches
                    // through HandleRefresh.
                    emsController.StartRefresh += HandleRefresh;
                }

                // These toolbar handlers are attached only here, so before Init the search buttons
                // and the stock search toggle do nothing beyond their own UI.
                comboboxFunctionalField.EditValueChanged += HandleComboBoxEditValueChanged;
                barButtonSuchen.ItemClick += HandleBarButtonSuchenClicked;
                barButtonSucheLeeren.ItemClick += HandleBarButtonSucheLeerenClicked;
                barCheckBestandssuche.CheckedChanged += HandleBarCheckBestandssucheCheckedChanged;
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// nehme Kontakt mit dem Server auf um die Gruppennamen abzufragen, falls das nicht funktioniert oder der Agent sich abmeldet wird das Kontaktauswahl-Panel deaktiviert
        /// </summary>
        private void SetupContactFilter()
        {
            // Without a controller the flag keeps its default true, so the full channel list and
            // the group combo are still set up.
            if(pickingController != null)
            {
                isAsSupportingGroupFilter = FillGroupNameList();
            }
            else
            {
                Logger.WarnM("pickingController ist NULL!");
            }

            if(isAsSupportingGroupFilter)
            {
                // wenn nicht deaktiviert ==> wir verhedern für den fall das HandleComboboxGroupEditValueChanged aufgerufen wird, eine Nulldereferenz
                checkedComboboxGroups.Edit.EditValueChanged -= HandleComboboxGroupEditValueChanged;
                checkedComboboxGroups.Visibility = BarItemVisibility.Always;
                checkedComboboxGroups.Edit.EditValueChanged += HandleComboboxGroupEditValueChanged;

                repositoryItemCheckedComboBoxGroups.SelectAllItemCaption = Captions.Alle_Gruppen;
                repositoryItemCheckedComboBoxGroups.NullValuePrompt = Captions.Alle_Gruppen;
                repositoryItemCheckedComboBoxGroups.ShowButtons = false;
                repositoryItemCheckedComboBoxGroups.ShowPopupCloseButton = false;
                repositoryItemCheckedComboBoxGroups.PopupSizeable = false;

                // The full channel list in display order. DropDownRows equals the item count,
                // eleven, so the list opens without scrolling.
                imageComboBoxChannel.Items.Clear();
                imageComboBoxChannel.Items.Add(comboBoxItemAll);
                imageComboBoxChannel.Items.Add(comboBoxItemCall);
                imageComboBoxChannel.Items.Add(comboBoxItemMail);
                imageComboBoxChannel.Items.Add(comboBoxItemDataSet);
                imageComboBoxChannel.Items.Add(comboBoxItemChat);
                imageComboBoxChannel.Items.Add(comboBoxItemWhatsApp);
                imageComboBoxChannel.Items.Add(comboBoxItemFax);
                imageComboBoxChannel.Items.Add(comboBoxItemSms);
                imageComboBoxChannel.Items.Add(comboBoxItemVoiceMail);
                imageComboBoxChannel.Items.Add(comboBoxItemDocument);
                imageComboBoxChannel.Items.Add(comboBoxItemFtp);
                imageComboBoxChannel.DropDownRows = imageComboBoxChannel.Items.Count;
            }
            else
            {
                // Without group support, only the channels that
                // HandlePickingControllerDataRefreshed can map to an EmsChannelSimpleType are
                // offered: all, mail, dataset, chat and WhatsApp.
                checkedComboboxGroups.Visibility = BarItemVisibility.Never;
                imageComboBoxChannel.Items.Clear();
                imageComboBoxChannel.Items.Add(comboBoxItemAll);
                imageComboBoxChannel.Items.Add(comboBoxItemMail);
                imageComboBoxChannel.Items.Add(comboBoxItemDataSet);
                imageComboBoxChannel.Items.Add(comboBoxItemChat);
                imageComboBoxChannel.Items.Add(comboBoxItemWhatsApp);
            }
        }
        /// <summary>
        /// Refills the group items when the controller reports a new list. The return value is
        /// ignored, so the group combo's visibility and the channel list stay as SetupContactFilter
        /// set them.
        /// </summary>
        private void HandleGroupListUpdated(object sender , EventArgs e)
        {
            FillGroupNameList();
        }
        /// <summary>
        /// Returns true only for a non-null, non-empty list. A null list leaves the current items
        /// untouched, and an empty list clears them. Names are sorted in place before being added,
        /// so the combo lists them alphabetically.
        /// </summary>
        private bool FillGroupNameList()
        {
            List<string> groupNames = pickingController.AllowedFilterGroupNames;
            bool tmpIsAsSupported = groupNames != null && groupNames.Count > 0;
            // alle üppegen Namen löschen
            if (groupNames != null)
            {
                repositoryItemCheckedComboBoxGroups.Items.Clear();
                groupNames.Sort();
                foreach (string groupName in groupNames)
                {
                    repositoryItemCheckedComboBoxGroups.Items.Add(groupName);
                }
            }
            return tmpIsAsSupported;
        }
        /// <summary>
        /// Clicks outside columnPickButton are ignored. The clicked row goes to PickContactItem,
        /// and any exception from it is logged rather than shown.
        /// </summary>
        private void OnRowCellClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                if(e.Column != columnPickButton)
                    return;
                var info = gridView.GetRow(e.RowHandle) as PickAbleItem;
                pickingController.PickContactItem(info);
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Ereignis-Handler deabonnieren
        /// </summary>
        internal void DeregisterEventHandler()
        {
            try
            {
                Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 154);
                // Mirrors RegisterEventHandler. Removing a handler that was never added has no
                // effect on a .NET event, which is what lets RegisterEventHandler call this first.
                if (pickingController != null)
                {
                    pickingController.DataRefreshed -= HandlePickingControllerDataRefreshed;
                    pickingController.CallPickedByOtherAgent -= HandleCallPickedByOtherAgent;
                    pickingController.PickEmailSuccessfulResponse -= OnPickEmailSuccessfulResponse;
                    pickingController.AbleToPickCallChanged -= HandleAbleToPickCallChanged;
                    pickingController.AbleToPickUmsChanged -= HandleAbleToPickMailChanged;
                    if (isAsSupportingGroupFilter)
                        pickingController.GroupListUpdated -= HandleGroupListUpdated;
                }
                if(gridView != null)
                {
                    gridView.RowCellClick -= OnRowCellClick;
                    gridView.CustomUnboundColumnData -= HandleCustomUnboundColumnData;
                    // This is guarded separately because Dispose also calls this method.
                    if(gridView.GridControl != null)
                        gridView.GridControl.DataSourceChanged -= HandleDataSourceChanged;
                }


                if (statusStripForResize != null)
                {
                    statusStripForResize.MouseDown -= HandleResizeBegin;
                    statusStripForResize.MouseLeave -= HandleResizeMouseLeave;
                    statusStripForResize.MouseMove -= HandleResizeControl;
                    statusStripForResize.MouseUp -= HandleResizeEnd;
                    
                }
                if(emsController != null)
                {
                    emsController.StartRefresh -= HandleRefresh;
                }

                comboboxFunctionalField.EditValueChanged -= HandleComboBoxEditValueChanged;
                barButtonSuchen.ItemClick -= HandleBarButtonSuchenClicked;
                barButtonSucheLeeren.ItemClick -= HandleBarButtonSucheLeerenClicked;
                barCheckBestandssuche.CheckedChanged -= HandleBarCheckBestandssucheCheckedChanged;
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// If called off the UI thread, the method re-enters itself through Invoke. On the UI
        /// thread it reads the current flag from the controller rather than from the event args.
        /// </summary>
        private void HandleAbleToPickCallChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
                Invoke(new StandardAction<PickAbleContactResponseEventArgs>(HandleAbleToPickCallChanged), sender, e);
            else if(pickingController != null)
                AbleToPickCall = pickingController.AbleToPickCall;
        }

        /// <summary>
        /// Der Server hat eine Refresh-Nachricht geschickt, bevor die Nachrichten erneut angefordert werden, muß bei Softphone
        /// Regeleinstellung Refresh aktiv:
        /// der lastFetchedList gelöscht werden, damit zum refresh die Funktionsfelder neu gelesen werden
        /// </summary>
        private void HandleRefresh(object sender, EventArgs args)
        {
            // Emptying both caches makes the next DataSourceChanged treat every transaction as new
            // and the request string as different, so all values are fetched again.
            lastFetchedList.Clear();
            lastRequestData = string.Empty;

            if(emsController.HasFunctionalFields())
            {
                AddColumnsNamesToFieldSet();
            }
        }

        /// <summary>
        /// Same pattern as HandleAbleToPickCallChanged, for the mail permission.
        /// </summary>
        private void HandleAbleToPickMailChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
                Invoke(new StandardAction<PickAbleContactResponseEventArgs>(HandleAbleToPickMailChanged), sender, e);
            else if (pickingController != null)
                AbleToPickEmail = pickingController.AbleToPickUms;
        }

        /// <summary>
        /// Die ACD-Anwendungen informiert darüber dass ein Kontakt geholt wurde
        /// </summary>
        internal void StartRequery()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            // Also reached from HandleToolStripButtonRefreshClick when the auto refresh toggle is
            // switched on.
            pickingController.StartRequery();
        }

        /// <summary>
        /// Die ACD-Anwendung hat einen Kontakt bearbeitet und wird entsperrt
        /// </summary>
        internal void StopRequery()
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            // Also reached from HandleToolStripButtonRefreshClick when the auto refresh toggle is
            // switched off.
            pickingController.StopRequery();
        }
        #endregion

        private void AddColumnsNamesToFieldSet()
        {
        }

        /// <summary>
        /// Builds one hidden, read-only, unbound string column per functional field. Name carries
        /// the field uuid and Tag the running position, which MigrateGridViewSettings uses to map
        /// older layouts. index counts every field, so the skipped fixed fields leave gaps. For
        /// example, fields [From, Priority] give Priority the tag columnFunctionalField1.
        /// </summary>
        private void AddFunctionalFieldColumns(EmsController emsController)
        {
            functionalFieldSet = emsController.GetFunctionalFields();
            int index = 0;
            // erstelle für den GridView die Spalten

            foreach (FunctionalField field in functionalFieldSet)
            {
                string fieldName = field.Name;
                var col = new GridColumn
                              {
                                  Caption = fieldName,
                                  FieldName = fieldName,
                                  MinWidth = 10,
                                  Name = FunctionalFieldColumnName + field.Uuid,
                                  Visible = false,
                                  VisibleIndex = -1,
                                  Width = 57,
                                  UnboundType = UnboundColumnType.String,
                                  OptionsColumn = { AllowEdit = false }, // änderungen nicht erlaubt
                                  Tag = FunctionalFieldColumnName + index
                              };
                // ColumnName is set even for the three fixed fields that get no column;
                // HandleCustomUnboundColumnData matches grid columns against it to find the field.
                field.ColumnName = col.Name;
                // wenn die Spalte nicht zu den fixen Spalten gehört dann anzeigen
                if (!field.Uuid.Equals(FixedFieldUuid_From) &&
                    !field.Uuid.Equals(FixedFieldUuid_To) &&
                    !field.Uuid.Equals(FixedFieldUuid_Subject))
                {
                    GridView.Columns.Add(col);
                }

                index++;
            }
            
        }

        /// <summary>
        /// ersetzt im gespeicherten GridView-Layout die über den Index benannten Spalten der Funktionsfelder durch die aktuellen Spaltennamen
        /// </summary>
        public string MigrateGridViewSettings(string original)
        {
            // Works on the serialized layout text, and replaces only if some Name property holds
            // the prefix followed by digits. For each functional field column, a Name property
            // holding columnFunctionalField3 is rewritten to hold the uuid-based column name.
            // Including the closing tag in both strings keeps columnFunctionalField1 from matching
            // inside columnFunctionalField10.
            string prefixProperty = "<property name=\"Name\">";
            string postfixProperty = "</property>";
            string regexStr = prefixProperty + FunctionalFieldColumnName + @"\d+" + postfixProperty;
            string manipulatedString = original;
            if (Regex.Match(original, regexStr).Success)
            { 
                foreach (GridColumn gridColumn in GridView.Columns)
                {
                    // Designer columns and the follow-up columns do not contain the prefix, so
                    // only functional field columns are rewritten.
                    if (gridColumn.Name.Contains(FunctionalFieldColumnName))
                    {
                        // Tag is an object and enters the string through its text form, which
                        // AddFunctionalFieldColumns set to the prefix plus the index.
                        string speicherAusLayout = prefixProperty + gridColumn.Tag + postfixProperty;
                        string haengeEin = prefixProperty + gridColumn.Name + postfixProperty;
                        manipulatedString = manipulatedString.Replace(speicherAusLayout, haengeEin);
                    }
                }
            }
            return manipulatedString;
        }

        /// <summary>
        /// Adds two hidden columns bound to FollowUpDateTimeString and FollowUpUserName. They
        /// appear only when the user shows them, for example through the column customization form
        /// kept in the header menu.
        /// </summary>
        private void AddFollowUpColumns()
        {
            var columnWvDatum = new GridColumn();
            var columnWvUser = new GridColumn();

            columnWvDatum.Name = "columnWvDatum";
            columnWvDatum.Caption = Captions.WV_Datum;
            columnWvDatum.Visible = false;
            columnWvDatum.FieldName = "FollowUpDateTimeString";
   
            columnWvUser.Name = "columnWvUser";
            columnWvUser.Caption = Captions.WV_User;
            columnWvUser.Visible = false;
            columnWvUser.FieldName = "FollowUpUserName";

            GridView.Columns.Add(columnWvUser);
            GridView.Columns.Add(columnWvDatum);
        }

        /// <summary>
        /// Fills the stock search field picker with every field in functionalFieldSet, including
        /// the three fixed ones. The fixed fields' Name is replaced by the From, Eingang and
        /// Subject captions. The rename changes the FunctionalField objects themselves, so it has
        /// to happen after the columns took their captions.
        /// </summary>
        private void AddFunctionalFieldsComboBox(EmsController emsController)
        {
            repositoryComboBoxFunctionalField.Items.Clear();
            foreach (FunctionalField field in functionalFieldSet)
            {
                // ändern des Uuid-Namen in Normalen Text da wir diese in unserer Datenbank nicht haben
                if (field.Uuid.Equals(FixedFieldUuid_From))
                {
                    field.Name = Captions.From;
                }
                if (field.Uuid.Equals(FixedFieldUuid_To))
                {
                    field.Name = Captions.Eingang;
                }
                if (field.Uuid.Equals(FixedFieldUuid_Subject))
                {
                    field.Name = Captions.Subject;
                }
                repositoryComboBoxFunctionalField.Items.Add(field);
            }
        }

        /// <summary>
        /// Supplies values for the unbound functional field columns, serving only PickAbleEmail
        /// rows and get requests. The column is matched to its field through ColumnName, and the
        /// value is read from emsController by email uuid and field uuid. Other rows and unmatched
        /// columns leave e.Value unset.
        /// </summary>
        private void HandleCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            try
            {

                var emailEntry = e.Row as PickAbleEmail;
                if(emailEntry != null)
                {
                    string curEmailUuid = emailEntry.Uuid;
                    if(e.IsGetData)
                    {
                        foreach(FunctionalField field in functionalFieldSet)
                        {
                            if(field.ColumnName.Equals(e.Column.Name))
                            {
                                e.Value = emsController.GetFunctionalFieldValue(curEmailUuid, field.Uuid);
                                return;
                            }
                        }
                    }
                }
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Aktualisiert den Inhalt des Call-Pick-Control
        /// </summary>
        private void HandlePickingControllerDataRefreshed(object sender, PickAbleContactResponseEventArgs args)
        {
            try
            {
                // Controller events may arrive off the UI thread. In that case the handler
                // re-posts itself with Invoke and returns, so the code below runs on the UI
                // thread.
                if(InvokeRequired)
                {
                    Logger.Debug("{0} InvokeRequired", Logger.GetMyFullName());
                    Invoke(new StandardAction<PickAbleContactResponseEventArgs>(HandlePickingControllerDataRefreshed), sender, args);
                    return;
                }
                if (args.PickAbleItems.Count > 0)
                {
                    Logger.Debug("{0} number of calls: {1}", Logger.GetMyFullName(), args.PickAbleItems.Count);
                }
                // Items are cached before the state check, so StartNormalSearch can replay the
                // latest list even when this refresh skips rebinding.
                currentPickAbleItems = args.PickAbleItems;

                // While the grid is not in its normal state, for example during column sizing,
                // rebinding is skipped; a later refresh or search binds the cached list.
                if(gridView.State != GridState.Normal)
                    return;

                // Selection and scroll position are captured before rebinding so they can be
                // restored afterwards.
                int[] selectedRows = gridView.GetSelectedRows();
                int oldTopRowIndex = gridView.TopRowIndex;

                // Zero means no channel filter. It stays zero for the all-channels item and for
                // any item without a mapping below.
                EmsChannelSimpleType searchChannelType = 0;
                List<PickAbleItem> gridSource=null;
                
                gridSource = currentPickAbleItems;
                

                if (barEditItemChannelSearch.EditValue != null)
                {
                    if (barEditItemChannelSearch.EditValue.Equals(comboBoxItemMail.Description))
                        searchChannelType = EmsChannelSimpleType.mail;
                    if (barEditItemChannelSearch.EditValue.Equals(comboBoxItemDataSet.Description))
                        searchChannelType = EmsChannelSimpleType.dataset;
                    if (barEditItemChannelSearch.EditValue.Equals(comboBoxItemChat.Description))
                        searchChannelType = EmsChannelSimpleType.chat;
                    if (barEditItemChannelSearch.EditValue.Equals(comboBoxItemWhatsApp.Description))
                        searchChannelType = EmsChannelSimpleType.whatsapp;
                }
                // The local filter applies only without group support; with group support,
                // startSearch already sent the channel to the controller. It keeps only
                // PickAbleEmail items, so other item kinds disappear whenever a channel is chosen.
                // For mail, items whose UmsChannel equals 2 are also kept, whatever their sub
                // channel.
                if (searchChannelType != 0 && !isAsSupportingGroupFilter)
                {
                    List<PickAbleEmail> newList = new List<PickAbleEmail>();
                    foreach (var item in gridSource)
                    {
                        if (item is PickAbleEmail)
                            newList.Add(item as PickAbleEmail);
                    }
                    if(searchChannelType == EmsChannelSimpleType.mail)
                        newList = newList.Where(x => x.UmsSubChannel == searchChannelType || x.UmsChannel == 2).ToList();
                    else
                        newList = newList.Where(x => x.UmsSubChannel == searchChannelType).ToList();  
                    callPickListView.DataSource = newList;
                }
                else
                    callPickListView.DataSource = gridSource;

                // The old scroll position is restored only if the new list is longer than it. For
                // example, oldTopRowIndex 12 with 10 rows is not restored. With several saved
                // selected rows, the handle at index 1 of the saved array is selected; with
                // exactly one, that row is selected.
                if (gridView.RowCount > oldTopRowIndex)
                {
                    gridView.TopRowIndex = oldTopRowIndex;
                    if (selectedRows.Count() > 1)
                        gridView.SelectRow(selectedRows[1]);
                    if (selectedRows.Count() == 1)
                        gridView.SelectRow(selectedRows[0]);
                }
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Anzeige das ein Kontakt von einem anderen Agenten übernommen wurde
        /// </summary>
        private void HandleCallPickedByOtherAgent(object sender, StringEventArgs args)
        {
            // Shows a modal information box naming the other agent from args.StringValue between
            // two localized fragments; the UI thread waits until it is confirmed.
            try
            {
                if(InvokeRequired)
                {
                    Logger.Debug("{0}.{1} InvokeRequired", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                    Invoke(new StandardAction<StringEventArgs>(HandleCallPickedByOtherAgent), sender, args);
                    return;
                }
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                XtraMessageBox.Show(this, Captions.Der_Anruf_wurde_von + args.StringValue + Captions.geholt, Captions.Kontakt_bereits_geholt, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }
        /// <summary>
        /// Only logs the reported outcome; neither the grid nor the buttons change here.
        /// </summary>
        private void OnPickEmailSuccessfulResponse(object sender, BoolEventArgs args)
        {
            try
            {
                if(InvokeRequired)
                {
                    Logger.Debug("{0}.{1} InvokeRequired",
                                 MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                    Invoke(new StandardAction<BoolEventArgs>(OnPickEmailSuccessfulResponse), sender, args);
                    return;
                }

                Logger.Trace("{0}.{1} Successfull: {2}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                             MethodBase.GetCurrentMethod().Name, args.BoolValue);
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Wired as CheckedChanged in InitializeComponent. It reads the new Checked state and
        /// starts requerying when switched on, or stops it when switched off.
        /// </summary>
        private void HandleToolStripButtonRefreshClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, toolStripButtonRefresh);
                if(toolStripButtonRefresh.Checked)
                {
                    StartRequery();
                }
                else
                {
                    StopRequery();
                }
            }
            catch(Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Switches the toolbars between live and stock search. When checked, the channel combo,
        /// group filter and auto refresh toggle are hidden and the field picker is shown; requery
        /// stops, the grid is emptied, and startSearch runs a stock search, which clears the grid
        /// again if no field is chosen. When unchecked, the reverse happens and requery restarts.
        /// SuspendLayout and ResumeLayout batch the visibility changes.
        /// </summary>
        private void HandleBarCheckBestandssucheCheckedChanged(object sender, ItemClickEventArgs e)
        {
            SuspendLayout();


            barEditItemChannelSearch.Visibility = barCheckBestandssuche.Checked ? BarItemVisibility.Never : BarItemVisibility.Always;
            checkedComboboxGroups.Visibility = barCheckBestandssuche.Checked ? BarItemVisibility.Never : BarItemVisibility.Always;
            comboboxFunctionalField.Visibility = barCheckBestandssuche.Checked ? BarItemVisibility.Always : BarItemVisibility.Never;
            
            setupSearch(barCheckBestandssuche.Checked);
            if (barCheckBestandssuche.Checked)
            {
                toolStripButtonRefresh.Visibility = BarItemVisibility.Never;
                startSearch();
                // Clearing FindFilterText in both branches removes any row filter left from typing
                // in the search box.
                gridView.FindFilterText = string.Empty;
            }
            else
            {
                toolStripButtonRefresh.Visibility = BarItemVisibility.Always;
                gridView.FindFilterText = string.Empty;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Return runs startSearch. In live mode it re-queries or re-filters by channel; in stock
        /// mode it queries with the chosen field and text.
        /// </summary>
        private void HandleEditKeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                startSearch();
            }
        }

        /// <summary>
        /// Copies the box's text into FindFilterText on every key release, filtering the rows
        /// already shown without a server call; a null EditValue passes null.
        /// </summary>
        private void HandleEditKeyUp(object sender, KeyEventArgs e)
        {
            var edit = sender as TextEdit;
            if (edit != null) gridView.FindFilterText = edit.EditValue?.ToString();
        }

        /// <summary>
        /// Re-enables the search button whenever the functional field choice changes.
        /// </summary>
        private void HandleComboBoxEditValueChanged(object sender, EventArgs e)
        {
            barButtonSuchen.Enabled = true;
        }

        /// <summary>
        /// Empties both inputs, the find filter and the grid; the grid stays empty until a later
        /// refresh or search binds items again.
        /// </summary>
        private void HandleBarButtonSucheLeerenClicked(object sender, ItemClickEventArgs e)
        {
            TextboxSuchtext.EditValue = null;
            comboboxFunctionalField.EditValue = null;
            gridView.FindFilterText = string.Empty;
            gridView.GridControl.DataSource = null;
            gridView.RefreshData();
        }

        /// <summary>
        /// The button is disabled only while startSearch runs, and enabled again directly after it
        /// returns.
        /// </summary>
        private void HandleBarButtonSuchenClicked(object sender, ItemClickEventArgs e)
        {
            barButtonSuchen.Enabled = false;
            startSearch();
            barButtonSuchen.Enabled = true;
        }
        /// <summary>
        /// führt je nach aktivierung der Bestandssuche eine normale Suche oder eine Suche im gesamten Bestand aus
        /// </summary>
        private void startSearch()
        {
            if (barCheckBestandssuche.Checked)
            {
                StartBestandsSuche();
            }
            else
            {
                // With group support, the selected channel goes to the controller as a
                // ContactPickingChannel. The chain of ifs compares EditValue with each item's
                // Description and falls back to ChannelAll, which also covers the all-channels
                // item. Without group support, the cached items are re-filtered locally.
                if(isAsSupportingGroupFilter)
                {
                    var item = barEditItemChannelSearch.EditValue;
                    ContactPickingChannel channel = ContactPickingChannel.ChannelAll;
                    if(item.Equals(comboBoxItemCall.Description))
                        channel = ContactPickingChannel.Call;
                    if(item.Equals(comboBoxItemMail.Description))
                        channel = ContactPickingChannel.Mail;
                    if(item.Equals(comboBoxItemFax.Description))
                        channel = ContactPickingChannel.Fax;
                    if(item.Equals(comboBoxItemVoiceMail.Description))
                        channel = ContactPickingChannel.VoiceMail;
                    if(item.Equals(comboBoxItemFtp.Description))
                        channel = ContactPickingChannel.FTP;
                    if(item.Equals(comboBoxItemDocument.Description))
                        channel = ContactPickingChannel.Document;
                    if(item.Equals(comboBoxItemSms.Description))
                        channel = ContactPickingChannel.SMS;
                    if(item.Equals(comboBoxItemDataSet.Description))
                        channel = ContactPickingChannel.Dataset;
                    if(item.Equals(comboBoxItemChat.Description))
                        channel = ContactPickingChannel.Chat;
                    if(item.Equals(comboBoxItemWhatsApp.Description))
                        channel = ContactPickingChannel.WhatsApp;

                    pickingController?.QueryPickableItems(channel);
                }
                else
                {
                    StartNormalSearch();
                }
                
            }
        }

        /// <summary>
        /// Replays the last list from the controller through HandlePickingControllerDataRefreshed
        /// with the current time, reapplying the channel filter without contacting the server.
        /// </summary>
        private void StartNormalSearch()
        {
            HandlePickingControllerDataRefreshed(this, new PickAbleContactResponseEventArgs(currentPickAbleItems, DateTime.Now));
        }

        /// <summary>
        /// The chosen field must be a FunctionalField. With none chosen, the cast yields null and
        /// reading Uuid throws NullReferenceException. That exception is swallowed, so
        /// searchFieldUuid stays empty and the grid is cleared; other exceptions are logged at info
        /// level.
        /// </summary>
        private void StartBestandsSuche()
        {
            string searchFieldUuid = string.Empty;
            string searchText = string.Empty;
            List<PickAbleEmail> TransactionList = new List<PickAbleEmail>();

            try
            {
                searchFieldUuid = ((FunctionalField)comboboxFunctionalField.EditValue).Uuid;
                searchText = TextboxSuchtext.EditValue?.ToString();
                // When a bar editor is active, its current value replaces the text taken from
                // TextboxSuchtext.
                if (barManager1.ActiveEditor != null)
                {
                    searchText = barManager1.ActiveEditor.EditValue?.ToString();
                }
            }
            catch (System.NullReferenceException)
            {
            }
            catch (Exception ex)
            {
                Logger.Info(ex.Message);
            }   

            if (!string.IsNullOrEmpty(searchFieldUuid))
            { 
                // Empty text is replaced by "*", so choosing only a field still sends a query,
                // with the fixed third argument 100.
                if (string.IsNullOrEmpty(searchText))
                {
                    searchText = "*";
                }
                TransactionList = emsController.QueryFilteredTransactions(searchFieldUuid, searchText, 100);
                // Binding raises DataSourceChanged, which requests functional field values for the
                // transactions found.
                gridView.GridControl.DataSource = TransactionList;
            }
            else
            {
                gridView.GridControl.DataSource = null;
            }
        }

        private void HandleDataSourceChanged(object sender, EventArgs args)
        {
            // Runs after every rebinding, live or stock. The hit count and time stamp are updated
            // first. The time shown is now minus the controller's AgentDiffTimeSpan, converted by
            // AcdSession into the user's time.
            hitCountToolStripLabel.Caption = string.Format(Captions._0_Treffer, gridView.RowCount);
            toolStripLabelTimeStamp.Caption = AcdSession.GetUserTimeFromLocalTime(DateTime.Now - pickingController.AgentDiffTimeSpan).ToLongTimeString();

            string transactionIdsToFetch;

            // A change in the visible functional field columns empties the transaction cache, so
            // all shown transactions are requested again with the new field list. Clone on a
            // string returns the same instance.
            string functionalFieldsToFetch = BuildFunctionalFieldList();
            if (!functionalFieldsToFetch.Equals(lastFieldsFetched))
            {
                lastFetchedList.Clear();
                lastFieldsFetched = (string)functionalFieldsToFetch.Clone();
            }

            // BuildTransactionList also updates lastFetchedList and forceFetch. It must therefore
            // run after the cache reset above and before forceFetch is read.
            transactionIdsToFetch = BuildTransactionList();

            
            // The field list always holds at least the three fixed uuids, so only an empty
            // transaction list suppresses the request. For example, new transactions a and b with
            // one visible field x give "T:a,b;F:<From>,<To>,<Subject>,x". That string is sent with
            // the row count unless it equals the previous request and forceFetch is false.
            if(!transactionIdsToFetch.Equals(string.Empty) && !functionalFieldsToFetch.Equals(string.Empty))
            {
                string tmpData = transactionIdsToFetch + ";" + functionalFieldsToFetch;
                if(!tmpData.Equals(lastRequestData) || forceFetch)
                {
                    emsController.QueryFunctionalFieldContents(tmpData, gridView.RowCount);
                    lastRequestData = tmpData;
                }
                
            }
            // Fills empty From, To and Subject values from the fixed fields, then refreshes so
            // both these and the unbound columns are redrawn.
            manipulateDataSource();
            gridView.RefreshData();
        }

        private void manipulateDataSource()
        {
            // Walks row handles 0 to RowCount minus 1. For email rows, From, To and Subject are
            // set only where empty, so values already on the item win over functional field
            // values. The item objects themselves change, so the values stay on them for later
            // bindings of the same objects.
            for(int i = 0; i < gridView.RowCount; i++)
            {
                var tmpItem = gridView.GetRow(i) as PickAbleEmail;
                if(tmpItem != null)
                {
                    string from = emsController.GetFunctionalFieldValue(tmpItem.Uuid, FixedFieldUuid_From);
                    string to = emsController.GetFunctionalFieldValue(tmpItem.Uuid, FixedFieldUuid_To);
                    string subject = emsController.GetFunctionalFieldValue(tmpItem.Uuid, FixedFieldUuid_Subject);

                    if(string.IsNullOrEmpty(tmpItem.From))
                    {
                        tmpItem.From = from;
                    }
                    if(string.IsNullOrEmpty(tmpItem.To))
                    {
                        tmpItem.To = to;
                    }
                    if(string.IsNullOrEmpty(tmpItem.Subject))
                    {
                        tmpItem.Subject = subject;
                    }
                }
            }
        }

        private string BuildTransactionList()
        {
            string transactionString = string.Empty;
            var newTransctionsList = new List<string>();
            // Collects the uuids of shown emails whose sub channel is dataset and whose UmsChannel
            // is the Transaction inbound channel; rows with UmsChannel -1 are skipped first.
            for(int i = 0; i < gridView.RowCount; i++)
            {
                var tmpPickAbleItem = gridView.GetRow(i) as PickAbleEmail;
                if(tmpPickAbleItem != null)
                {
                    if(tmpPickAbleItem.UmsChannel == -1)
                        continue;
                    if(tmpPickAbleItem.UmsSubChannel==EmsChannelSimpleType.dataset && tmpPickAbleItem.UmsChannel==(int)UmsInboundChannels.Transaction)
                    {
                        // Vorgang abarbeiten
                        newTransctionsList.Add(tmpPickAbleItem.Uuid);
                    }
                }
            }

            // löschen der nicht mehr benötigten Funktionsfeld-Abfragen
            for(int i = lastFetchedList.Count - 1; i >= 0; i--)
            {
                // Drops cache entries for transactions no longer shown. The loop runs backwards so
                // RemoveAt does not skip the following entry.
                int index = newTransctionsList.FindIndex(s => s.Equals(lastFetchedList[i]));
                if(index < 0)
                {
                    lastFetchedList.RemoveAt(i);
                }
            }

            // suche nach wiederholt angezeigten Transaktionen 
            forceFetch = false;
            // Cached transactions for which emsController no longer has values are removed and set
            // forceFetch, so they are requested even if the request string turns out unchanged.
            for(int i = lastFetchedList.Count - 1; i >= 0; i--)
            {
                if(!emsController.HasFunctionalFields(lastFetchedList[i]))
                {
                    forceFetch = true;
                    lastFetchedList.RemoveAt(i);
                }

            }

            // Removes already cached transactions from the new list. For example, with shown A, B
            // and C and cache [A, D], D was dropped above. A stays if its values are still
            // present, so B and C remain, the result is "T:B,C" and the cache becomes [A, B, C].
            // An empty result means nothing new to fetch.
            for(int i = newTransctionsList.Count - 1; i >= 0; i--)
            {
                int index = lastFetchedList.FindIndex(s => s.Equals(newTransctionsList[i]));
                if(index >= 0)
                {
                    // gefunden ==> löschen
                    newTransctionsList.RemoveAt(i);
                }
            }

            // wenn mindestens 1 ==> infos holen
            if(newTransctionsList.Count > 0)
            {
                transactionString = "T:";
                foreach(string s in newTransctionsList)
                {
                    lastFetchedList.Add(s);
                    transactionString = transactionString + s + ",";
                }
                transactionString = transactionString.TrimEnd(',');
            }

            return transactionString;
        }

        private string BuildFunctionalFieldList()
        {
            // Produces "F:" followed by the three fixed uuids and then the uuid of each visible
            // column that emsController maps to a functional field, comma separated, with the
            // trailing comma trimmed. Columns mapped to null are skipped. Hidden functional
            // columns are not requested, so showing one changes the list and triggers a full
            // refetch in HandleDataSourceChanged.
            string list = "F:";
            string userList = string.Empty;
            // build from userselection
            foreach(GridColumn gridColumn in gridView.Columns)
            {
                if(gridColumn.Visible)
                {
                    string fieldUuid = emsController.GetFunctionalFieldUuid(gridColumn.Name);
                    if(fieldUuid != null)
                    {
                        userList = userList + fieldUuid + ",";
                    }
                }
            }
            
            // build from mandatory
            list = list + FixedFieldUuid_From + ",";
            list = list + FixedFieldUuid_To + ",";
            list = list + FixedFieldUuid_Subject + ",";
            list = list + userList;

            return list.TrimEnd(',');
        }

        internal void SetGripStyle(DockStyle dockStyle)
        {
            try
            {
                // Docks the whole control and shows the grip strip on the same side. The strip is
                // 18 pixels thick: as width for left or right docking, as height otherwise. It
                // starts hidden in the designer and appears only once this is called.
                DockStyle = dockStyle;

                statusStripForResize.Visible = true;
                statusStripForResize.AllowItemReorder = true;
                statusStripForResize.Cursor = Cursors.SizeAll;
                statusStripForResize.Dock = dockStyle;
                if(dockStyle == DockStyle.Right || dockStyle == DockStyle.Left)
                    statusStripForResize.Width = 18;
                else
                {
                    statusStripForResize.Height = 18;
                }
            }
            catch(Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // CustomRowCellEdit is not covered by DeregisterEventHandler, because the constructor
            // subscribes it, so it is removed here. The remaining handlers are removed whether
            // disposing is true or false.
            if(gridView != null)
                gridView.CustomRowCellEdit -= HandleCustomRowCellEdit;
            DeregisterEventHandler();
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Owns the look-and-feel and the bar manager created in InitializeComponent, and is
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl callPickListView;
        private System.Windows.Forms.StatusStrip statusStripForResize;
        /// <summary>
        /// Main view of callPickListView. Most of its behavior options are set in the constructor
        /// rather than in InitializeComponent.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnPicktypImage;
        private DevExpress.XtraGrid.Columns.GridColumn columnDisplayReceivedTime;
        private DevExpress.XtraGrid.Columns.GridColumn columnAgentName;
        private DevExpress.XtraGrid.Columns.GridColumn columnGroupName;
        private DevExpress.XtraGrid.Columns.GridColumn columnTo;
        private DevExpress.XtraGrid.Columns.GridColumn columnFrom;
        private DevExpress.XtraGrid.Columns.GridColumn columnPickButton;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarCheckItem toolStripButtonRefresh;
        private DevExpress.XtraBars.BarStaticItem hitCountToolStripLabel;
        private DevExpress.XtraBars.BarStaticItem toolStripLabelTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn columnSubject;
        /// <summary>
        /// Both pick button editors start disabled in InitializeComponent and are enabled only
        /// through AbleToPickCall and AbleToPickEmail.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditMail;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditCall;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarEditItem comboboxFunctionalField;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryComboBoxFunctionalField;
        private DevExpress.XtraBars.BarEditItem TextboxSuchtext;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonSuchen;
        private DevExpress.XtraBars.BarButtonItem barButtonSucheLeeren;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        /// <summary>
        /// Stock search toggle. Its CheckedChanged handler is attached in RegisterEventHandler, so
        /// before Init toggling it changes only the check mark.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem barCheckBestandssuche;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        /// <summary>
        /// Editor behind barEditItemChannelSearch; SetupContactFilter decides which channel items
        /// it holds.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageComboBoxChannel;
        private DevExpress.XtraBars.BarEditItem barEditItemChannelSearch;
        private DevExpress.XtraBars.BarEditItem barEditItemGroups;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxGroups;
        /// <summary>
        /// Group filter item. Its editor's EditValueChanged is attached in SetupContactFilter, and
        /// its entries come from FillGroupNameList.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem checkedComboboxGroups;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxGroups;

        /// <summary>
        /// Builds the layout: bar2 on the first dock row, bar1 on the second, the grid filling the
        /// rest and the grip strip hidden. Only toolStripButtonRefresh gets a handler here; other
        /// toolbar and grid events are attached in the constructor, SetupContactFilter and
        /// RegisterEventHandler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.statusStripForResize = new System.Windows.Forms.StatusStrip();
            this.callPickListView = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnPicktypImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnDisplayReceivedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnAgentName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnGroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnSubject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPickButton = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditCall = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEditMail = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barCheckBestandssuche = new DevExpress.XtraBars.BarCheckItem();
            this.toolStripButtonRefresh = new DevExpress.XtraBars.BarCheckItem();
            this.hitCountToolStripLabel = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripLabelTimeStamp = new DevExpress.XtraBars.BarStaticItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.comboboxFunctionalField = new DevExpress.XtraBars.BarEditItem();
            this.repositoryComboBoxFunctionalField = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditItemChannelSearch = new DevExpress.XtraBars.BarEditItem();
            this.imageComboBoxChannel = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.checkedComboboxGroups = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckedComboBoxGroups = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.TextboxSuchtext = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonSuchen = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSucheLeeren = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barEditItemGroups = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBoxGroups = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.callPickListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryComboBoxFunctionalField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStripForResize
            // 
            this.statusStripForResize.AutoSize = false;
            this.statusStripForResize.BackColor = System.Drawing.Color.FromArgb(211, 217, 222);
            this.statusStripForResize.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStripForResize.Location = new System.Drawing.Point(0, 457);
            this.statusStripForResize.Name = "statusStripForResize";
            this.statusStripForResize.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStripForResize.Size = new System.Drawing.Size(965, 22);
            this.statusStripForResize.TabIndex = 9;
            this.statusStripForResize.Text = "statusStrip1";
            this.statusStripForResize.Visible = false;
            // 
            // callPickListView
            // 
            this.callPickListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.callPickListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callPickListView.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.callPickListView.Location = new System.Drawing.Point(0, 83);
            this.callPickListView.MainView = this.gridView;
            this.callPickListView.Margin = new System.Windows.Forms.Padding(4);
            this.callPickListView.Name = "callPickListView";
            this.callPickListView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditCall,
            this.repositoryItemButtonEditMail});
            this.callPickListView.Size = new System.Drawing.Size(965, 396);
            this.callPickListView.TabIndex = 2;
            this.callPickListView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(255, 255, 120);
            this.gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 210);
            this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 130);
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(238, 245, 250);
            this.gridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 130);
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.gridView.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 130);
            this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnPicktypImage,
            this.columnDisplayReceivedTime,
            this.columnAgentName,
            this.columnGroupName,
            this.columnTo,
            this.columnFrom,
            this.columnSubject,
            this.columnPickButton});
            this.gridView.GridControl = this.callPickListView;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            // 
            // columnPicktypImage
            // 
            this.columnPicktypImage.Caption = "PicktypImage";
            this.columnPicktypImage.FieldName = "PicktypImage";
            this.columnPicktypImage.MaxWidth = 28;
            this.columnPicktypImage.MinWidth = 28;
            this.columnPicktypImage.Name = "columnPicktypImage";
            this.columnPicktypImage.Visible = true;
            this.columnPicktypImage.VisibleIndex = 0;
            this.columnPicktypImage.Width = 28;
            // 
            // columnDisplayReceivedTime
            // 
            this.columnDisplayReceivedTime.Caption = "DisplayReceivedTime";
            this.columnDisplayReceivedTime.FieldName = "DisplayReceivedTime";
            this.columnDisplayReceivedTime.MinWidth = 100;
            this.columnDisplayReceivedTime.Name = "columnDisplayReceivedTime";
            this.columnDisplayReceivedTime.Visible = true;
            this.columnDisplayReceivedTime.VisibleIndex = 1;
            this.columnDisplayReceivedTime.Width = 100;
            // 
            // columnAgentName
            // 
            this.columnAgentName.Caption = "AgentName";
            this.columnAgentName.FieldName = "AgentName";
            this.columnAgentName.MinWidth = 10;
            this.columnAgentName.Name = "columnAgentName";
            this.columnAgentName.Visible = true;
            this.columnAgentName.VisibleIndex = 4;
            this.columnAgentName.Width = 57;
            // 
            // columnGroupName
            // 
            this.columnGroupName.Caption = "GroupName";
            this.columnGroupName.FieldName = "GroupName";
            this.columnGroupName.MinWidth = 10;
            this.columnGroupName.Name = "columnGroupName";
            this.columnGroupName.Visible = true;
            this.columnGroupName.VisibleIndex = 5;
            this.columnGroupName.Width = 57;
            // 
            // columnTo
            // 
            this.columnTo.Caption = "To";
            this.columnTo.FieldName = "To";
            this.columnTo.MinWidth = 10;
            this.columnTo.Name = "columnTo";
            this.columnTo.Visible = true;
            this.columnTo.VisibleIndex = 3;
            this.columnTo.Width = 57;
            // 
            // columnFrom
            // 
            this.columnFrom.Caption = "From";
            this.columnFrom.FieldName = "From";
            this.columnFrom.MinWidth = 10;
            this.columnFrom.Name = "columnFrom";
            this.columnFrom.Visible = true;
            this.columnFrom.VisibleIndex = 2;
            this.columnFrom.Width = 57;
            // 
            // columnSubject
            // 
            this.columnSubject.Caption = "Subject";
            this.columnSubject.FieldName = "Subject";
            this.columnSubject.MinWidth = 10;
            this.columnSubject.Name = "columnSubject";
            this.columnSubject.Visible = true;
            this.columnSubject.VisibleIndex = 6;
            this.columnSubject.Width = 100;
            // 
            // columnPickButton
            // 
            this.columnPickButton.ColumnEdit = this.repositoryItemButtonEditCall;
            this.columnPickButton.MaxWidth = 75;
            this.columnPickButton.MinWidth = 75;
            this.columnPickButton.Name = "columnPickButton";
            this.columnPickButton.Visible = true;
            this.columnPickButton.VisibleIndex = 7;
            // 
            // repositoryItemButtonEditCall
            // 
            this.repositoryItemButtonEditCall.AutoHeight = false;
            this.repositoryItemButtonEditCall.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::AgentClient.App.Properties.Resources.anruf_holen_Size18, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.repositoryItemButtonEditCall.Name = "repositoryItemButtonEditCall";
            this.repositoryItemButtonEditCall.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditCall.Enabled = false;
            // 
            // repositoryItemButtonEditMail
            // 
            this.repositoryItemButtonEditMail.AutoHeight = false;
            this.repositoryItemButtonEditMail.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::AgentClient.App.Properties.Resources.email_senden_Size18, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.repositoryItemButtonEditMail.Name = "repositoryItemButtonEditMail";
            this.repositoryItemButtonEditMail.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditMail.Enabled = false;
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "AgentClient-Skin";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.toolStripButtonRefresh,
            this.hitCountToolStripLabel,
            this.toolStripLabelTimeStamp,
            this.comboboxFunctionalField,
            this.TextboxSuchtext,
            this.barButtonSuchen,
            this.barButtonSucheLeeren,
            this.barStaticItem1,
            this.barCheckBestandssuche,
            this.barEditItemChannelSearch,
            this.barEditItemGroups,
            this.checkedComboboxGroups});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 23;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryComboBoxFunctionalField,
            this.repositoryItemTextEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemComboBox2,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit4,
            this.imageComboBoxChannel,
            this.repositoryItemComboBoxGroups,
            this.repositoryItemCheckedComboBoxGroups});
            // 
            // bar2
            // 
            this.bar2.BarName = "Hauptmenü";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckBestandssuche),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolStripButtonRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.hitCountToolStripLabel),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolStripLabelTimeStamp, true)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Hauptmenü";
            // 
            // barCheckBestandssuche
            // 
            this.barCheckBestandssuche.Caption = "Bestandssuche";
            this.barCheckBestandssuche.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckBestandssuche.Id = 9;
            this.barCheckBestandssuche.Name = "barCheckBestandssuche";
            // 
            // toolStripButtonRefresh
            // 
            this.toolStripButtonRefresh.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripButtonRefresh.Caption = "autom. Aktualisierung";
            this.toolStripButtonRefresh.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.toolStripButtonRefresh.Id = 0;
            this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
            this.toolStripButtonRefresh.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleToolStripButtonRefreshClick);
            // 
            // hitCountToolStripLabel
            // 
            this.hitCountToolStripLabel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.hitCountToolStripLabel.Caption = "0 Treffer";
            this.hitCountToolStripLabel.Id = 1;
            this.hitCountToolStripLabel.Name = "hitCountToolStripLabel";
            this.hitCountToolStripLabel.RightIndent = 5;
            this.hitCountToolStripLabel.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // toolStripLabelTimeStamp
            // 
            this.toolStripLabelTimeStamp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripLabelTimeStamp.Caption = "00:00:00";
            this.toolStripLabelTimeStamp.Id = 2;
            this.toolStripLabelTimeStamp.LeftIndent = 5;
            this.toolStripLabelTimeStamp.Name = "toolStripLabelTimeStamp";
            this.toolStripLabelTimeStamp.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bar1
            // 
            this.bar1.BarItemHorzIndent = 7;
            this.bar1.BarName = "Custom 3";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.comboboxFunctionalField),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemChannelSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkedComboboxGroups),
            new DevExpress.XtraBars.LinkPersistInfo(this.TextboxSuchtext),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSuchen),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSucheLeeren),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 3";
            // 
            // comboboxFunctionalField
            // 
            this.comboboxFunctionalField.Edit = this.repositoryComboBoxFunctionalField;
            this.comboboxFunctionalField.Id = 3;
            this.comboboxFunctionalField.Name = "comboboxFunctionalField";
            this.comboboxFunctionalField.Width = 160;
            // 
            // repositoryComboBoxFunctionalField
            // 
            this.repositoryComboBoxFunctionalField.AutoHeight = false;
            this.repositoryComboBoxFunctionalField.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryComboBoxFunctionalField.Name = "repositoryComboBoxFunctionalField";
            // 
            // barEditItemChannelSearch
            // 
            this.barEditItemChannelSearch.Edit = this.imageComboBoxChannel;
            this.barEditItemChannelSearch.Id = 19;
            this.barEditItemChannelSearch.Name = "barEditItemChannelSearch";
            this.barEditItemChannelSearch.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barEditItemChannelSearch.Width = 160;
            // 
            // imageComboBoxChannel
            // 
            this.imageComboBoxChannel.AutoHeight = false;
            this.imageComboBoxChannel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageComboBoxChannel.Name = "imageComboBoxChannel";
            // 
            // checkedComboboxGroups
            // 
            this.checkedComboboxGroups.Edit = this.repositoryItemCheckedComboBoxGroups;
            this.checkedComboboxGroups.Id = 21;
            this.checkedComboboxGroups.Name = "checkedComboboxGroups";
            this.checkedComboboxGroups.Width = 160;
            // 
            // repositoryItemCheckedComboBoxGroups
            // 
            this.repositoryItemCheckedComboBoxGroups.AutoHeight = false;
            this.repositoryItemCheckedComboBoxGroups.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxGroups.Name = "repositoryItemCheckedComboBoxGroups";
            // 
            // TextboxSuchtext
            // 
            this.TextboxSuchtext.Edit = this.repositoryItemTextEdit1;
            this.TextboxSuchtext.Id = 4;
            this.TextboxSuchtext.Name = "TextboxSuchtext";
            this.TextboxSuchtext.Width = 160;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barButtonSuchen
            // 
            this.barButtonSuchen.Caption = "Suchen";
            this.barButtonSuchen.Id = 5;
            this.barButtonSuchen.Name = "barButtonSuchen";
            // 
            // barButtonSucheLeeren
            // 
            this.barButtonSucheLeeren.Caption = "Leeren";
            this.barButtonSucheLeeren.Id = 6;
            this.barButtonSucheLeeren.Name = "barButtonSucheLeeren";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Id = 8;
            this.barStaticItem1.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 21F);
            this.barStaticItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlTop.Size = new System.Drawing.Size(965, 83);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 479);
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlBottom.Size = new System.Drawing.Size(965, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 83);
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 396);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(965, 83);
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 396);
            // 
            // barEditItemGroups
            // 
            this.barEditItemGroups.Caption = "GroupBox";
            this.barEditItemGroups.Edit = this.repositoryItemComboBoxGroups;
            this.barEditItemGroups.Id = 20;
            this.barEditItemGroups.Name = "barEditItemGroups";
            this.barEditItemGroups.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barEditItemGroups.Width = 160;
            // 
            // repositoryItemComboBoxGroups
            // 
            this.repositoryItemComboBoxGroups.AutoHeight = false;
            this.repositoryItemComboBoxGroups.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxGroups.Name = "repositoryItemComboBoxGroups";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Items.AddRange(new object[] {
            "Alle",
            "Call",
            "Chat",
            "Mail"});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // CallPickListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(470, 0);
            this.Controls.Add(this.statusStripForResize);
            this.Controls.Add(this.callPickListView);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CallPickListControl";
            this.Size = new System.Drawing.Size(965, 479);
            ((System.ComponentModel.ISupportInitialize)(this.callPickListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryComboBoxFunctionalField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
