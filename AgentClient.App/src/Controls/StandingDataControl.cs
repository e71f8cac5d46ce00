/*
 * Shows, in a grid inside a dockable drop-down, the standing-data entries that belong to the
 * current call, with a toolbar button for adding an entry and a label reporting the hit count.
 * Init stores the call dispatcher, phone book controller, call maker and EMS controller,
 * subscribes to their events, and then either loads a call that is already active or shows the
 * no-call state. Call and contact-data events replace the bound list and the current phone number.
 * Phone book add, update and delete events patch that same list in place and refresh the grid.
 * Call release or a release message clears everything, and every event handler first marshals onto
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.DataGridViewExtensions;
using AgentClient.Core;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Ums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Resources;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.EditForm.Helpers.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace AgentClient.App.Controls
{
    internal partial class StandingDataControl : DropDownControl
    {
        /// <summary>
        /// Attaches a clipboard context menu to the grid view; the menu is exposed through
        /// GetContextMenuStrip.
        /// </summary>
        private readonly DataGridViewClipBoardHelper dataGridViewClipBoardHelper;
        /// <summary>
        /// One instance is reused as the grid's custom edit-form layout, and HandleEditFormShowing
        /// reloads it for whichever row is being opened.
        /// </summary>
        private readonly StandingDataDetailsControl standingDataDetailsControl;
        private IAcdCallDispatcher callDispatcher;
        private IMakeCall makeCall;
        private PhoneBookController phoneBookController;
        /// <summary>
        /// Number of the current call; empty means there is no call, which makes
        /// HandleStandingDataEntryAdded ignore additions. It is also prefilled into entries created
        /// with the new button.
        /// </summary>
        private string phoneNumber = string.Empty;
        /// <summary>
        /// Bound directly as the grid's data source and null when there is no call. The phone book
        /// handlers mutate this very list and then call RefreshDataSource, so it must remain the
        /// object the grid is bound to.
        /// </summary>
        private List<StandingDataEntry> standingDataEntrys;
        private EmsController emsController;
        private IContainer components = null;

        internal StandingDataControl()
        {
            // Must run first, because every statement below uses controls that InitializeComponent
            // creates.
            InitializeComponent();
           
            dataGridViewClipBoardHelper = new DataGridViewClipBoardHelper(gridView);

            //
            // Texte holen
            //
            this.newToolStripButton.Caption = Captions.Neuer_Eintrag;

            // Set after InitializeComponent, so these resource captions take precedence over any
            // caption applied there.
            this.columnPhoneNumber.Caption = Captions.Rufnummer;
            this.columnMailAddresses.Caption = Captions.E_Mail_Adressen;
            this.columnAddress.Caption = Captions.Address;
            this.columnCompany.Caption = Captions.Company;
            this.columnName.Caption = Captions.Name;
            this.columnCustomerNumber.Caption = Captions.CustomerNumber;
            this.columnHistoryEntryColumn.Caption = Captions.Typ;

            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;

            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowGroupPanel = false;

            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
           
            // Edit-form setup: direct binding writes edits straight into the row object, and a
            // modified row is saved when focus moves to another row. The update/cancel panel stays
            // hidden because the details control closes the form itself through FormCanClose.
            standingDataDetailsControl = new StandingDataDetailsControl();
            standingDataDetailsControl.FormCanClose += HandleVisibleChanged;
            gridView.OptionsEditForm.CustomEditFormLayout = standingDataDetailsControl;
            gridView.OptionsEditForm.BindingMode = EditFormBindingMode.Direct;
            gridView.OptionsEditForm.ActionOnModifiedRowChange = EditFormModifiedAction.Save;
            gridView.OptionsEditForm.ShowUpdateCancelPanel = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsBehavior.EditingMode = GridEditingMode.EditForm;
            gridView.OptionsDetail.EnableMasterViewMode = false;
            gridView.EditFormShowing += HandleEditFormShowing;
        }

        /// <summary>
        /// Runs each time a row's edit form is about to open. A row that is not a StandingDataEntry
        /// yields a null Entry. The controller and call maker are read at this moment, so they are
        /// still null if a row is opened before Init. Rows opened from the grid are never marked as
        /// personally changeable.
        /// </summary>
        private void HandleEditFormShowing(object sender, EditFormShowingEventArgs e)
        {
            var entry = gridView.GetRow(e.RowHandle) as StandingDataEntry;
            standingDataDetailsControl.PhoneBookController = phoneBookController;
            standingDataDetailsControl.PersonallyChangeAble = false;
            standingDataDetailsControl.MakeCall = makeCall;
            standingDataDetailsControl.Entry = entry;
        }

        /// <summary>
        /// Wired to the shared details control's FormCanClose event rather than to a visibility
        /// event; it closes the grid's edit form.
        /// </summary>
        private void HandleVisibleChanged(object sender, EventArgs e)
        {
            gridView.CloseEditForm();
        }

        /// <summary>
        /// Every parameter must be non-null: RegisterEventHandler dereferences them without checks,
        /// and CheckEnableStateNewButton reads the phone book controller.
        /// </summary>
        internal void Init(IAcdCallDispatcher callDispatcher, PhoneBookController phoneBookController, IMakeCall makeCall, EmsController emsController)
        {
            this.phoneBookController = phoneBookController;
            this.callDispatcher = callDispatcher;
            this.makeCall = makeCall;
            this.emsController = emsController;
            RegisterEventHandler();

            // A call that is already in progress is loaded as though it had just arrived;
            // otherwise the control shows the no-call state.
            if(callDispatcher.CurrentCall != null)
            {
                HandleNewCall(this, new CallHandlerEventArgs(callDispatcher.CurrentCall, callDispatcher.CurrentGroup));
            }
            else
            {
                CleanUp();
            }
        }

        internal void RegisterEventHandler()
        {
            // Unsubscribes first so that calling Init again does not attach every handler twice.
            DeregisterEventHandler();
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 153);

            // The flag selects the source of entries: ContactDataResponse in one mode, or inbound
            // and outbound call events in the other. DeregisterEventHandler tests the same flag,
            // so if it changed between the two calls the wrong events would be detached.
            if (GlobalConstantValues.IsAsSupportingNewStammdata)
            {
                callDispatcher.ContactDataResponse += HandleNewCall;
            }
            else
            {
                callDispatcher.InboundCall += HandleNewCall;
                callDispatcher.OutboundCall += HandleNewCall;
            }
            callDispatcher.CallReleased += CallReleasedDispatcherCallReleased;
            emsController.ReleaseMessage += ReleaseMessage;
            emsController.StandingDataReceived += HandleStandingDataReceived;

            phoneBookController.StandingDataEntryDeleted += HandleStandingDataEntryDeleted;
            phoneBookController.StandingDataEntryUpdated += HandleStandingDataEntryUpdated;
            phoneBookController.StandingDataEntryAdded += HandleStandingDataEntryAdded;
            // The status strip serves as a resize grip, and its mouse events drive the resize
            // handlers.
            statusStripForResize.MouseDown += HandleResizeBegin;
            statusStripForResize.MouseLeave += HandleResizeMouseLeave;
            statusStripForResize.MouseMove += HandleResizeControl;
            statusStripForResize.MouseUp += HandleResizeEnd;
        }

        /// <summary>
        /// The null checks let this run from Dispose even if Init never ran. The status-strip
        /// handlers are removed unconditionally.
        /// </summary>
        internal void DeregisterEventHandler()
        {
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, 154);
            if (callDispatcher != null)
            {
                if (GlobalConstantValues.IsAsSupportingNewStammdata)
                {
                    callDispatcher.ContactDataResponse -= HandleNewCall;
                }
                else
                {
                    callDispatcher.InboundCall -= HandleNewCall;
                    callDispatcher.OutboundCall -= HandleNewCall;
                }
                callDispatcher.CallReleased -= CallReleasedDispatcherCallReleased;
            }

            if (emsController != null)
            {
                emsController.ReleaseMessage -= ReleaseMessage;
                emsController.StandingDataReceived -= HandleStandingDataReceived;
            }

            if (phoneBookController != null)
            {
                phoneBookController.StandingDataEntryDeleted -= HandleStandingDataEntryDeleted;
                phoneBookController.StandingDataEntryUpdated -= HandleStandingDataEntryUpdated;
                phoneBookController.StandingDataEntryAdded -= HandleStandingDataEntryAdded;
            }

            statusStripForResize.MouseDown -= HandleResizeBegin;
            statusStripForResize.MouseLeave -= HandleResizeMouseLeave;
            statusStripForResize.MouseMove -= HandleResizeControl;
            statusStripForResize.MouseUp -= HandleResizeEnd;
        }

        /// <summary>
        /// Replaces the list with at most one entry. An entry whose Number1 is "123" gives a list
        /// of one and the found caption formatted with 1 and "123". A null entry gives an empty
        /// list and NoPhoneNumberSent, because the number is then empty.
        /// </summary>
        private void HandleStandingDataReceived(object sender, StandingDataEntryEventArgs args)
        {
            // Events may arrive on a worker thread. The handler re-invokes itself synchronously on
            // the UI thread and returns, so its body runs exactly once, on that thread.
            if (InvokeRequired)
            {
                Invoke(new System.Action<object, StandingDataEntryEventArgs>(HandleStandingDataReceived), sender, args);
                return;
            }
            standingDataEntrys = args.Entry == null ? new List<StandingDataEntry>() : new List<StandingDataEntry> { args.Entry };
            phoneNumber = args.Entry != null ? args.Entry.PhoneNumbers.Number1 : String.Empty;
            standingDataGridView.DataSource = standingDataEntrys;

            if (standingDataEntrys.Count > 0)
            {
                hitCountToolStripLabel.Caption = string.Format(Captions._0_Entrys_Found_For_1, standingDataEntrys.Count, phoneNumber);
            }
            else
            {
                hitCountToolStripLabel.Caption = phoneNumber.Length > 0 ? string.Format(Captions.No_Entrys_Found_For_0, phoneNumber) : Captions.NoPhoneNumberSent;
            }
            CheckEnableStateNewButton();
        }

        /// <summary>
        /// Takes the number and the entry list from the call's party information and binds that
        /// list directly, so later adds and deletes modify the call's own list.
        /// </summary>
        private void HandleNewCall(object sender, CallHandlerEventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action<object, CallHandlerEventArgs>(HandleNewCall), sender, args);
                return;
            }

            AcdCallPartyInformation callPartyInformation = args.Call.CallPartyInformation;
            phoneNumber = callPartyInformation.Phonenumber;
            standingDataEntrys = callPartyInformation.StandingDataEntrys;
            standingDataGridView.DataSource = standingDataEntrys;
            // In this mode the logged count is always 0 and the caption always uses the no-entries
            // text, whatever list was just bound.
            if (GlobalConstantValues.IsAsSupportingNewStammdata)
            {
                Logger.InfoM("StandingDataControl.HandleNewCall StandingData count: {0}", 0);
                hitCountToolStripLabel.Caption = phoneNumber.Length > 0 ? string.Format(Captions.No_Entrys_Found_For_0, phoneNumber) : Captions.NoPhoneNumberSent;
            }
            else
            {
                Logger.InfoM("StandingDataControl.HandleNewCall StandingData count: {0}", standingDataEntrys.Count);

                // Two entries for number N give the found caption formatted with 2 and N. Zero
                // entries with an empty number give NoPhoneNumberSent.
                if (standingDataEntrys.Count > 0)
                {
                    hitCountToolStripLabel.Caption = string.Format(Captions._0_Entrys_Found_For_1, standingDataEntrys.Count, phoneNumber);
                }
                else
                    hitCountToolStripLabel.Caption = phoneNumber.Length > 0 ? string.Format(Captions.No_Entrys_Found_For_0, phoneNumber) : Captions.NoPhoneNumberSent;
            }

            CheckEnableStateNewButton();
        }

        private void CallReleasedDispatcherCallReleased(object sender, CallHandlerEventArgs args)
        {
            CleanUp();
        }

        private void ReleaseMessage(object sender, UmsInboundHandlerEventArgs e)
        {
            CleanUp();
        }

        /// <summary>
        /// Both release handlers funnel into this reset. Nulling the list makes the phone book add,
        /// update and delete handlers skip their list changes, and emptying the number also blocks
        /// additions.
        /// </summary>
        private void CleanUp()
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(CleanUp));                
                return;
            }
            standingDataEntrys = null;
            standingDataGridView.DataSource = null;
            hitCountToolStripLabel.Caption = Captions.NoCall;            
            phoneNumber = string.Empty;

            CheckEnableStateNewButton();
        }

        private void HandleStandingDataEntryAdded(object sender, StandingDataEntryEventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action<object, StandingDataEntryEventArgs>(HandleStandingDataEntryAdded), sender, args);
                return;
            }
            // Only entries that contain the current call's number are added, so the grid keeps
            // showing matches for the current caller only.
            if ((standingDataEntrys == null) || (phoneNumber == string.Empty)) return;
            if (!args.Entry.ContainsPhoneNumber(phoneNumber)) return;
            Logger.Debug("FormStandingData.HandleStandingDataEntryAdded");
            // A plain List raises no change notifications, so the grid has to be refreshed
            // explicitly after the append.
            standingDataEntrys.Add(args.Entry);
            standingDataGridView.RefreshDataSource();
        }

        private void HandleStandingDataEntryUpdated(object sender, StandingDataEntryEventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action<object, StandingDataEntryEventArgs>(HandleStandingDataEntryUpdated), sender, args);
                return;
            }
            // Failures, such as a null entry, are logged instead of being propagated back to the
            // code that raised the event.
            try
            {
                if (UpdateStandingDataEntry(args.Entry))
                {
                    Logger.Debug("FormStandingData.HandleStandingDataEntryUpdated");
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Replaces every non-null entry whose Id matches and returns whether any did; the grid is
        /// refreshed even when none matched. For example, the list [A(1), B(2), C(1)] updated with
        /// Id 1 ends as [U, B, U] and returns true.
        /// </summary>
        private bool UpdateStandingDataEntry(StandingDataEntry updatedEntry)
        {
            bool result = false;

            if (standingDataEntrys == null) return false;

            for (int index = standingDataEntrys.Count - 1; index >= 0; index--)
            {
                StandingDataEntry entry = standingDataEntrys[index];

                if (entry == null)
                {
                    continue;
                }

                if (entry.Id != updatedEntry.Id) continue;
                standingDataEntrys[index] = updatedEntry;
                result = true;
            }
            standingDataGridView.RefreshDataSource();
            return result;
        }

        /// <summary>
        /// Remove drops only the first element equal to the deleted entry, as decided by
        /// StandingDataEntry's Equals, and does nothing if there is no match. The marshalled call
        /// uses the StandardAction delegate type.
        /// </summary>
        private void HandleStandingDataEntryDeleted(object sender, StandingDataEntryEventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new StandardAction<StandingDataEntryEventArgs>(HandleStandingDataEntryDeleted), sender, args);
                return;
            }
            try
            {
                if (standingDataEntrys != null)
                    standingDataEntrys.Remove(args.Entry);
                standingDataGridView.RefreshDataSource();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Depends only on the phone book controller's permissions, not on whether a call is
        /// active.
        /// </summary>
        private void CheckEnableStateNewButton()
        {
            newToolStripButton.Enabled = phoneBookController.AllowAdd || phoneBookController.IsPrivateDirectoryEnabled();
        }

        /// <summary>
        /// The new entry is prefilled with the current number, which is empty when there is no
        /// call, and is marked as a personal record when the private directory is enabled.
        /// </summary>
        private void HandleNewToolStripButtonClick(object sender, ItemClickEventArgs e)
        {
            var entry = new StandingDataEntry(phoneNumber) { PersonalRecord = phoneBookController.IsPrivateDirectoryEnabled() };
            ShowEntry(entry);
        }

        /// <summary>
        /// Opens a non-modal window, fixed at 500 by 220 and owned by this control, holding its own
        /// details control. HandleFormCanClose closes the window when that control signals.
        /// </summary>
        private void ShowEntry(StandingDataEntry entry)
        {
            var form = new XtraForm();
            var stammDatenDetailsControl1 = new StandingDataDetailsControl(entry, phoneBookController, makeCall);
            form.Controls.Add(stammDatenDetailsControl1);
            stammDatenDetailsControl1.Dock = DockStyle.Fill;
            stammDatenDetailsControl1.FormCanClose += HandleFormCanClose;
            form.MinimumSize = new System.Drawing.Size(500, 220);
            form.MaximumSize = new System.Drawing.Size(500, 220);
            form.ShowInTaskbar = true;
            form.MaximizeBox = false;

            form.Text = Captions.Stammdaten_hinzufügen;
            form.ShowIcon = false;
            form.Show(this);
        }

        /// <summary>
        /// The sender must be a details control whose ParentForm is the window created in
        /// ShowEntry. Unsubscribing before Close stops the handler from keeping a reference to the
        /// closed control.
        /// </summary>
        private void HandleFormCanClose(object sender, EventArgs e)
        {
            try
            {
                var control = sender as StandingDataDetailsControl;
                if (control == null) return;
                control.FormCanClose -= HandleFormCanClose;
                control.ParentForm.Close();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }            
        }

        internal GridView GridView
        {
            get { return gridView; }
        }

        /// <summary>
        /// Null only if the clipboard helper is missing; after construction it always exists.
        /// </summary>
        internal ContextMenuStrip GetContextMenuStrip
        {
            get { return dataGridViewClipBoardHelper?.Menu; }
        }

        /// <summary>
        /// Shows the status strip as a resize grip docked on the same side as the control. It is 18
        /// pixels thick across the docking axis: width for Left or Right, height otherwise.
        /// </summary>
        internal void SetGripStyle(DockStyle dockStyle)
        {
            DockStyle = dockStyle;
            statusStripForResize.Visible = true;
            statusStripForResize.AllowItemReorder = true;
            statusStripForResize.Cursor = Cursors.SizeAll;
            statusStripForResize.Dock = dockStyle;

            if (dockStyle == DockStyle.Right || dockStyle == DockStyle.Left)
                statusStripForResize.Width = 18;
            else
            {
                statusStripForResize.Height = 18;
            }
        }

        /// <summary>
        /// Deregisters before disposal so that the dispatcher and controllers keep no delegates
        /// pointing at this disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DeregisterEventHandler();
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides the built-in buttons of the popup edit form by walking EditFormContainer, then
        /// PanelControl, then SimpleButton. Exceptions thrown while walking or hiding are logged.
        /// </summary>
        private void gridView_ShowingPopupEditForm(object sender, ShowingPopupEditFormEventArgs e)
        {          
            try
            {   
                var simpleButtonEnumerable = e.EditForm.Controls.OfType<EditFormContainer>()
                    .SelectMany(control => control.Controls.Cast<Control>())
                    .OfType<PanelControl>()
                    .SelectMany(nestedControl => nestedControl.Controls.Cast<Control>())
                    .OfType<SimpleButton>();

                foreach (var button in simpleButtonEnumerable)
                {
                    // Only buttons whose text is exactly "Update" or "Cancel" fall through to be
                    // hidden; any other text continues the loop, and those buttons stay visible.
                    switch (button.Text)
                    {
                        case "Update":
                        case "Cancel":
                            break;
                        default:
                            continue;
                    }
                    button.Visible = false;
                }

            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }
    }
}
