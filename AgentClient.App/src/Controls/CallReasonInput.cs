/*
 * A WinForms user control where an agent records contact reasons for the current call or, when no
 * call is active, for the current UMS inbound message. It offers a grid of reasons with per-reason
 * counts, a comment box and a code entry box. Init connects three sources: the state controller
 * (state, group feature, extended state, save and shortcut events, plus EMS message arrival and
 * release), the config controller (group config changes) and the call dispatcher (inbound,
 * outbound and released calls). A new call or message runs CleanUp and then SetCurrentConfig,
 * which clones the group's reasons into currentCallReasons, counts matching entries in
 * stateController.CallReasons and binds the result to the grid. Grid edits, double-clicks and
 * typed codes then add or remove entries in stateController.CallReasons, and a released call saves
 * them and clears the inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using AgentClient.Core.Acd.ConfigData;

namespace AgentClient.App.Controls
{
    internal class CallReasonInput : UserControl, ICallReason
    {
        /// <summary>
        /// Rows shown in the grid: per-contact clones of the group's configured reasons, plus any
        /// typed codes the group does not define. Each Count is kept in step with the matching
        /// entries in stateController.CallReasons. The list is bound directly as the grid's
        /// DataSource, so count changes appear only after RefreshDataSource.
        /// </summary>
        readonly List<CallReason>        currentCallReasons = new List<CallReason>();
        IAcdCallDispatcher callDispatcher;
        StateController stateController;
        ConfigController configController;
        /// <summary>
        /// Group config whose reasons are loaded. CleanUp sets it to null, and while it is null the
        /// Return key handler ignores typed codes.
        /// </summary>
        GroupConfig currentGroupConfig;
        /// <summary>
        /// Reasons parsed from the code entry box that are waiting for AddReason, which consumes
        /// them and clears the list.
        /// </summary>
        readonly List<CallReason>        lastTextBoxSelectedCodes;
        /// <summary>
        /// Reentrancy guard for HandleTextBoxCodesTextChanged, which assigns the text box's Text
        /// itself and would otherwise be raised again from inside.
        /// </summary>
        bool                  textBoxCodesChanging;
        /// <summary>
        /// The call whose reasons are currently loaded. SetCurrentConfig compares it with the
        /// dispatcher's current call to decide between reloading and redisplaying, and
        /// HandleCallReleased resets it to null.
        /// </summary>
        internal Call         callForReason;
        /// <summary>
        /// The UMS message whose reasons are loaded while no call is held. While it is non-null,
        /// HandleInboundMessage ignores further messages; HandleReleaseMessage clears it.
        /// </summary>
        internal UmsInboundMessage messageForReason;

        DevExpress.XtraEditors.TextEdit textBoxComment;
        DevExpress.XtraEditors.TextEdit textBoxManualInput;
        DevExpress.XtraGrid.GridControl hoverDataGridViewReasons;
        DevExpress.XtraGrid.Views.Grid.GridView gridView;
        DevExpress.XtraGrid.Columns.GridColumn gridColumnReason;
        DevExpress.XtraGrid.Columns.GridColumn gridColumnCount;
        DevExpress.XtraLayout.LayoutControl layoutControl;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItemComment;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItemCodes;
        DevExpress.XtraEditors.PictureEdit simpleButtonHelp;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        DevExpress.Utils.ToolTipController toolTipController;
        /// <summary>
        /// Editor for the Count column. Its MaxValue is 1000000 from the designer and is lowered to
        /// 1 in one-reason mode, and it caps double-click increments on both the spin editor and
        /// the grid cell.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit itemSpinEdit;
        System.ComponentModel.IContainer components = null;

        public event EventHandler ButtonSafeClick;

        /// <summary>
        /// Builds the designer controls, replaces their fixed texts with Captions values and sets
        /// grid view options. The control reacts to calls only after Init has supplied the
        /// controllers.
        /// </summary>
        internal CallReasonInput()
        {
            InitializeComponent();

            layoutControlItemComment.Text = Captions.Comment;
            layoutControlItemCodes.Text = Captions.Code_Eingabe_Trennung_mit;
            gridColumnCount.Caption = Captions.Anzahl;
            gridColumnReason.Caption = Captions.Kontaktgrund;

            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            gridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;

            lastTextBoxSelectedCodes = new List<CallReason>();

            RegisterEventHandler();
            CreateHelpTooltip();
            // Both text boxes refuse the characters listed in OutgoingMessage.badChars.
            SetBadCharFilter(textBoxManualInput);
            SetBadCharFilter(textBoxComment);
        }

        #region EventHandler

        /// <summary>
        /// adds all event handler
        /// </summary>
        public void RegisterEventHandler()
        {
            // Detaching first means a repeated call does not attach the handlers twice, because
            // removing a handler that was never added does nothing.
            DeregisterEventHandler();
            Logger.DebugM();

            hoverDataGridViewReasons.Click += HandleGridClick;
            textBoxManualInput.KeyUp += HandleTextBoxCodesKeyUp;

            // HandleDisposed detaches from the controllers, so they stop calling into a disposed
            // control.
            Disposed += HandleDisposed;
        }

        /// <summary>
        /// On the first paint the grid gets its own BindingContext and its columns are sized to
        /// their content. Later paints skip this step because the context is set by then.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (hoverDataGridViewReasons.BindingContext == null)
            {
                hoverDataGridViewReasons.BindingContext = new BindingContext();
                gridView.BestFitColumns(true);
            }
        }

        /// <summary>
        /// removes all event handler
        /// </summary>
        public void DeregisterEventHandler()
        {
            Logger.DebugM();

            hoverDataGridViewReasons.Click -= HandleGridClick;
            textBoxManualInput.KeyUp -= HandleTextBoxCodesKeyUp;

            Disposed -= HandleDisposed;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Builds the help icon's tooltip from a title, the Captions.Help_Codierung text, a
        /// separator and a second title item. Both texts receive Environment.NewLine as format
        /// argument {0}.
        /// </summary>
        void CreateHelpTooltip()
        {
            var superToolTip = new SuperToolTip();
            var toolTipItem1 = new ToolTipTitleItem();
            var toolTipItem2 = new ToolTipItem();
            var toolTipSeparatorItem = new ToolTipSeparatorItem();
            var toolTipItem3 = new ToolTipTitleItem();

            toolTipItem1.Text = Captions.Codierung;

            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = string.Format(Captions.Help_Codierung, Environment.NewLine);

            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = string.Format(Captions.CallReasonInput_CreateHelpTooltip_, Environment.NewLine);

            superToolTip.Items.Add(toolTipItem1);
            superToolTip.Items.Add(toolTipItem2);
            superToolTip.Items.Add(toolTipSeparatorItem);
            superToolTip.Items.Add(toolTipItem3);

            simpleButtonHelp.SuperTip = superToolTip;
        }

        #endregion

        #region Controller Properties

        /// <summary>
        /// Initialize CallReasonControl
        /// </summary>
        /// <param name="callDispatcher"> aktuelles Call</param>
        /// <param name="stateController">Statemachine</param>
        /// <param name="configController">aktueller Anlagenkonfiguration</param>
        public void Init(IAcdCallDispatcher callDispatcher, StateController stateController, ConfigController configController)
        {
            StateController = stateController;
            ConfigController = configController;
            CallDispatcher = callDispatcher;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        StateController StateController
        {
            set
            {
                if (stateController != null)
                {
                    stateController.Changed -= HandleStateControllerChanged;
                    stateController.SaveCallReasonSucessfullInvoked -= HandleSaveCallReasonSucessfullInvoked;
                    stateController.SetCallReasonsViaShortcutInvoked -= HandleSetCallReasonsViaShortcutInvoked;
                    stateController.GroupFeaturesChanged -= HandleGroupFeaturesChanged;
                    stateController.ExtendedAgentStateChanged -= HandleExtendedStateChanged;
                    textBoxComment.DataBindings.Clear();
                    textBoxManualInput.DataBindings.Clear();
                    if (stateController.EmsController != null)
                    {
                        stateController.EmsController.InboundMessage -= HandleInboundMessage;
                        stateController.EmsController.ReleaseMessage -= HandleReleaseMessage;
                    }
                }

                stateController = value;

                if (stateController != null)
                {
                    // Handlers and bindings are removed again before they are added, so assigning
                    // the same controller twice does not subscribe twice or raise a
                    // duplicate-binding error.
                    stateController.Changed -= HandleStateControllerChanged;
                    stateController.SaveCallReasonSucessfullInvoked -= HandleSaveCallReasonSucessfullInvoked;
                    stateController.SetCallReasonsViaShortcutInvoked -= HandleSetCallReasonsViaShortcutInvoked;
                    stateController.GroupFeaturesChanged -= HandleGroupFeaturesChanged;
                    stateController.ExtendedAgentStateChanged -= HandleExtendedStateChanged;
                    textBoxComment.DataBindings.Clear();
                    textBoxManualInput.DataBindings.Clear();

                    stateController.Changed += HandleStateControllerChanged;
                    stateController.SaveCallReasonSucessfullInvoked += HandleSaveCallReasonSucessfullInvoked;
                    stateController.SetCallReasonsViaShortcutInvoked += HandleSetCallReasonsViaShortcutInvoked;
                    stateController.GroupFeaturesChanged += HandleGroupFeaturesChanged;
                    stateController.ExtendedAgentStateChanged += HandleExtendedStateChanged;
                    // Both boxes are enabled only while AbleToSetCallOrUmsReasons is true. The
                    // comment text is bound two-way to CallReasonsComment and written back on
                    // every keystroke.
                    textBoxComment.DataBindings.Add("Enabled", stateController, "AbleToSetCallOrUmsReasons");
                    textBoxComment.DataBindings.Add("Text", stateController, "CallReasonsComment", true, DataSourceUpdateMode.OnPropertyChanged);
                    textBoxManualInput.DataBindings.Add("Enabled", stateController, "AbleToSetCallOrUmsReasons");
                    // EMS events are hooked only if an EmsController exists at the moment of
                    // assignment. Without one, messages are still picked up through
                    // HandleStateControllerChanged.
                    if (stateController.EmsController != null)
                    {
                        stateController.EmsController.InboundMessage -= HandleInboundMessage;
                        stateController.EmsController.ReleaseMessage -= HandleReleaseMessage;

                        stateController.EmsController.InboundMessage += HandleInboundMessage;
                        stateController.EmsController.ReleaseMessage += HandleReleaseMessage;
                    }
                }
            }
        }

        /// <summary>
        /// After a successful save, the grid selection is cleared and every row's Count is set to
        /// 0. stateController.CallReasons itself is not cleared here.
        /// </summary>
        void HandleSaveCallReasonSucessfullInvoked(object sender, EventArgs e)
        {
            Logger.DebugM();
            gridView.ClearSelection();
            hoverDataGridViewReasons.RefreshDataSource();

            foreach(CallReason callReason in currentCallReasons) {
                callReason.Count = 0;
            }
        }

        /// <summary>
        /// On every state change, loads a call or message that the control does not hold yet. A
        /// call is loaded when call reasons may be set and callForReason is null; a message is
        /// loaded when UMS reasons may be set and messageForReason is null.
        /// </summary>
        void HandleStateControllerChanged(object sender, EventArgs args)
        {
            if (stateController.AbleToSetCallReasons && callForReason == null)
            {
                HandleCall();
            }

            if (stateController.AbleToSetUmsReasons && messageForReason == null)
            {
                HandleInboundMessage(this, new UmsInboundHandlerEventArgs(stateController.CurrentMessage, configController.CurrentGroup));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        ConfigController ConfigController
        {
            set
            {
                if (configController != null)
                {
                    configController.GroupConfigChanged -= HandleGroupConfigChanged;
                }

                configController = value;

                if (configController != null)
                {
                    configController.GroupConfigChanged += HandleGroupConfigChanged;
                    // In one-reason mode, the spin editor caps every count at 1.
                    if (configController.OnlyOneCallReasonForCall)
                    {
                        itemSpinEdit.MaxValue = 1;
                    }
                    HandleGroupConfigChanged(this, new AcdGroupConfigEventArgs(configController.GetCurrentGroupConfig()));
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IAcdCallDispatcher CallDispatcher
        {
            set
            {
                if (callDispatcher != null)
                {
                    callDispatcher.InboundCall -= HandleCall;
                    callDispatcher.OutboundCall -= HandleCall;
                    callDispatcher.CallReleased -= HandleCallReleased;
                }

                callDispatcher = value;
                if (callDispatcher != null)
                {
                    callDispatcher.InboundCall += HandleCall;
                    callDispatcher.OutboundCall += HandleCall;
                    callDispatcher.CallReleased += HandleCallReleased;
                    if (callDispatcher.CurrentCall != null)
                    {
                        HandleCall(callDispatcher.CurrentCall);
                    }
                }
            }
        }

        #endregion

        public GridView GridView {
            get { return gridView; }
        }

        /// <summary>
        /// Applies a changed config only while reasons may be set and the current call's or
        /// message's group id equals the config's. Example: with a call in group 5, a config for
        /// group 7 is ignored and the loaded rows stay.
        /// </summary>
        void HandleGroupConfigChanged(object sender, AcdGroupConfigEventArgs args)
        {
            UmsInboundMessage message = stateController.CurrentMessage;
            Call call = stateController.CurrentCall;
            GroupConfig config = args.Config;
            if (call == null && message == null) return;

            // With a null call, call?.CallInformation.GroupId is null and compares unequal, so the
            // message's group decides the match, and the reverse holds for a null message.
            if (stateController.AbleToSetCallOrUmsReasons && (call?.CallInformation.GroupId == args.Config.GroupId ||
                                                             message?.GroupId == args.Config.GroupId)) 
            {
                Logger.DebugM("integerValue={0}, Topicality={1}", config.GroupId, config.Topicality);

                SetCurrentConfig(config);
            }

           
        }

        /// <summary>
        /// A group feature change re-runs the same matching with the config controller's current
        /// group config.
        /// </summary>
        void HandleGroupFeaturesChanged(object sender, AcdGroupFeaturesEventArgs e)
        {
            HandleGroupConfigChanged(this, new AcdGroupConfigEventArgs(configController.GetCurrentGroupConfig()));
        }

        /// <summary>
        /// Entering the extended state BesprechenMenü saves the collected reasons at once. If none
        /// have been collected, nothing is saved.
        /// </summary>
        void HandleExtendedStateChanged(object sender, ExtendedStateEventArgs e)
        {
            if (e.NewState.Value == ExtendedStateValues.BesprechenMenü)
            {
                if (stateController.CallReasons.Count > 0) {
                    stateController.SaveCallReasons();
                }
            }
        }

        void HandleCall(object sender, CallHandlerEventArgs args)
        {
            HandleCall(args.Call);
        }

        /// <summary>
        /// Public entry point. It marshals to the UI thread with Invoke, loads the dispatcher's
        /// current call and logs any exception instead of throwing it.
        /// </summary>
        public void HandleCall()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(HandleCall));
                return;
            }

            try
            {
                if (callDispatcher != null)
                {
                    HandleCall(callDispatcher.CurrentCall);
                }
            }
            catch (Exception e)
            {
                CrossCutting.Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Clears the previous inputs, then loads the call's group config if call reasons may be
        /// set. Otherwise the control is left empty.
        /// </summary>
        void HandleCall(Call call)
        {
            try
            {
                CleanUp();
                if (configController != null && stateController.AbleToSetCallReasons)
                {
                    SetCurrentConfig(configController.GetGroupConfig(call));
                }
                else
                {
                    Logger.WarnM("ConfigController is NULL");
                }
            }
            catch (Exception ex) {
                CrossCutting.Logger.Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// A message is ignored while a call is active or while another message is loaded.
        /// Otherwise the inputs are cleared and the message's group config is loaded; a null
        /// message only leaves the control cleared.
        /// </summary>
        void HandleInboundMessage(object sender, UmsInboundHandlerEventArgs e)
        {
            try {
                if (stateController.CurrentCall != null) return;
                if (messageForReason != null) return;
                Logger.DebugM();
                CleanUp();

                if (e.Message != null) {
                    SetCurrentConfig(configController.GetGroupConfig(e.Message.GroupId));
                }
            }
            catch (Exception ex) {
                CrossCutting.Logger.Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// When a message ends and no call is active, the collected reasons are cleared without
        /// calling SaveCallReasons. The inputs are emptied and messageForReason is reset, so the
        /// next message can load.
        /// </summary>
        void HandleReleaseMessage(object sender, UmsInboundHandlerEventArgs e)
        {
            if (stateController.CurrentCall != null) return;
            Logger.DebugM();
            stateController.CallReasons.Clear();
            CleanUp();
            messageForReason = null;
        }

        /// <summary>
        /// Marshals to the UI thread and records the config. It then decides whether the contact is
        /// new: new contacts get freshly cloned rows, while the same contact keeps its existing
        /// rows and counts.
        /// </summary>
        void SetCurrentConfig(GroupConfig groupConfig)
        {
            if (InvokeRequired) {
                Invoke(new Action<GroupConfig>(SetCurrentConfig), groupConfig);
                return;
            }
            
            Logger.TraceM();
            currentGroupConfig = groupConfig;
            // A null config, or one with reasons disabled, stops here. Because currentGroupConfig
            // is assigned first, typed codes are still looked up in a config whose reasons are
            // disabled.
            if (currentGroupConfig == null || !currentGroupConfig.CallReasonsEnabled) return;

            if (callDispatcher != null)
            {
                // Same call as before, no message, and either no call at all or an inquiry call:
                // the rows already built belong to this contact, so they are only redisplayed and
                // their counts survive.
                if (callDispatcher.CurrentCall == callForReason && 
                    stateController.CurrentMessage == null && 
                    (callDispatcher.CurrentCall == null || callDispatcher.CurrentCall.IsInquiry))
                {
                    if (currentCallReasons.Count > 0)
                    {
                        UpdateCallreasonDisplay();
                    }
                    return;
                }

                // Any other call becomes the call for reasons, and any association with a message
                // is dropped.
                callForReason = callDispatcher.CurrentCall;
                messageForReason = null;
            }
            // The same message arriving again while no call is held keeps the current rows.
            if (stateController.CurrentMessage != null && (stateController.CurrentMessage == messageForReason && callForReason == null)) return;

            // With no call, the reasons belong to the current message, which may itself be null.
            if (callForReason == null) {
                messageForReason = stateController.CurrentMessage;
            }

            Logger.DebugM("integerValue={0}, Topicality={1}", currentGroupConfig.GroupId, currentGroupConfig.Topicality);

            currentCallReasons.Clear();

            // Counts are set on clones rather than on the config's reason objects. Each clone's
            // count is the number of entries in stateController.CallReasons with the same ItemId.
            // Example: two entries with ItemId 12 give that clone Count 2.
            foreach (CallReason reason in currentGroupConfig.CallReasons.GetList()) {
                CallReason clone = reason.Clone();
                clone.Count = stateController.CallReasons.Count(delegate(CallReason r) { return r.ItemId == clone.ItemId; });
                currentCallReasons.Add(clone);
            }

            UpdateCallreasonDisplay();
        }

        /// <summary>
        /// Rebinds the grid to currentCallReasons, fits the columns and clears the selection inside
        /// a suspended layout, then refreshes so that changed Count values appear.
        /// </summary>
        void UpdateCallreasonDisplay()
        {
            hoverDataGridViewReasons.SuspendLayout();
            hoverDataGridViewReasons.DataSource = currentCallReasons;
            gridView.BestFitColumns(true);
            gridView.ClearSelection();
            hoverDataGridViewReasons.ResumeLayout();
            hoverDataGridViewReasons.RefreshDataSource();
        }

        /// <summary>
        /// Parses the codes the same way as the Return key handler, guarded by textBoxCodesChanging
        /// because assigning Text inside the handler raises TextChanged again.
        /// </summary>
        void HandleTextBoxCodesTextChanged(object sender, EventArgs args)
        {
            try {
                if (textBoxCodesChanging) return;
                textBoxCodesChanging = true;

                lastTextBoxSelectedCodes.Clear();
                try {
                    int cursorPosition = textBoxManualInput.SelectionStart;
                    textBoxManualInput.Text = EraseInvalidChars(textBoxManualInput.Text);
                    textBoxManualInput.SelectionStart = cursorPosition;
                }
                catch (Exception ex) {
                    CrossCutting.Logger.Logger.ErrorException(ex);
                }
                if (textBoxManualInput.Text.Length > 0) {
                    string[] selectedIds = textBoxManualInput.Text.Split('*');

                    foreach (string textBoxSelectedCode in selectedIds) {
                        CallReason codeItem = currentGroupConfig.CallReasons[textBoxSelectedCode] ?? new CallReason(textBoxSelectedCode);

                        lastTextBoxSelectedCodes.Add(codeItem);
                    }

                    AddReason();
                }
            }
            finally {
                textBoxCodesChanging = false;
            }
        }

        void HandleTextBoxCodesKeyUp(object sender, KeyEventArgs e)
        {
            // Codes are applied only when Return is pressed, not on every key, and only while a
            // group's reasons are loaded to look them up in.
            if (e.KeyData != Keys.Return || currentGroupConfig == null) return;

            // The input is reduced to digits and '*' before parsing, and the caret position is
            // restored after the Text assignment. Example: '12a*7' becomes '12*7'.
            lastTextBoxSelectedCodes.Clear();
            try {
                int cursorPosition = textBoxManualInput.SelectionStart;
                textBoxManualInput.Text = EraseInvalidChars(textBoxManualInput.Text);
                textBoxManualInput.SelectionStart = cursorPosition;
            }
            catch (Exception ex) {
                CrossCutting.Logger.Logger.ErrorException(ex);
            }

            if (textBoxManualInput.Text.Length > 0) {
                // Codes are separated by '*' and each is looked up in the group's reasons; an
                // unknown code becomes a new CallReason built from its text. Example: '12*7' gives
                // two entries, and the empty piece in '12**7' is looked up like any other code.
                string[] selectedIds = textBoxManualInput.Text.Split('*');

                foreach (string textBoxSelectedCode in selectedIds) {
                    CallReason codeItem = currentGroupConfig.CallReasons[textBoxSelectedCode] ?? new CallReason(textBoxSelectedCode);

                    lastTextBoxSelectedCodes.Add(codeItem);
                }

                AddReason();
            }
        }

        void HandleGridClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Merges pending typed codes into the rows and into stateController.CallReasons, pushes
        /// them with SetCallReasons and refreshes the grid. Rows are matched by Name. A matched
        /// row's count rises unless one-reason mode is on and it is already counted; an unmatched
        /// code becomes a new row with Count 1. Example: with one-reason mode off, entering '12'
        /// twice gives Count 2 and two entries.
        /// </summary>
        void AddReason()
        {
            if (lastTextBoxSelectedCodes.Count > 0) {
                foreach (CallReason item in lastTextBoxSelectedCodes) {
                    if (currentCallReasons.Exists(x => x.Name == item.Name)) {
                        CallReason reasonResult = currentCallReasons.First(x => x.Name == item.Name);
                        if (reasonResult.Count <= 0 || !configController.OnlyOneCallReasonForCall) {
                            reasonResult.Count++;
                        }
                    }
                    else {
                        item.Count = 1;
                        currentCallReasons.Add(item);
                    }
                    // In one-reason mode, the reason is added only if stateController.CallReasons
                    // does not already contain it.
                    if (!configController.OnlyOneCallReasonForCall || !stateController.CallReasons.Contains(item)) {
                        stateController.CallReasons.Add(item);
                    }
                }
                lastTextBoxSelectedCodes.Clear();
            }
            stateController.SetCallReasons();
            hoverDataGridViewReasons.RefreshDataSource();

            // In the BesprechenMenü state, every change is saved immediately.
            if (stateController.GetCurrentState().Value == ExtendedStateValues.BesprechenMenü)
            {
                stateController.SaveCallReasons();
            }
        }

        /// <summary>
        /// For each selected row with a Count above 0, lowers the count by one and calls Remove
        /// with the row's object on stateController.CallReasons, then pushes and refreshes. Rows
        /// already at 0 are skipped.
        /// </summary>
        void RemoveReason()
        {
            foreach (int currentReasonIndex in gridView.GetSelectedRows()) {
                CallReason currentReason =
                    gridView.GetRow(currentReasonIndex) as
                    CallReason;
                if (currentReason == null) {
                    continue;
                }
                if (currentCallReasons[currentCallReasons.IndexOf(currentReason)].Count > 0) {
                    currentCallReasons[currentCallReasons.IndexOf(currentReason)].Count--;
                    stateController.CallReasons.Remove(currentReason);
                }
            }

            stateController.SetCallReasons();
            hoverDataGridViewReasons.RefreshDataSource();
        }

        /// <summary>
        /// Keeps only characters that char.IsNumber accepts and '*', so letters, spaces and other
        /// separators disappear. Empty input gives an empty string.
        /// </summary>
        static string EraseInvalidChars(IEnumerable<char> codes)
        {
            var result = new StringBuilder();
            foreach (char item in codes)
                if ((char.IsNumber(item) || item == '*'))
                    result.Append(item);
            return result.ToString();
        }

        /// <summary>
        /// Locates the row whose Code field equals the given reason and selects it. Lookup errors
        /// are logged, not thrown.
        /// </summary>
        void SetCodeSelect(CallReason code)
        {
            try {
                int rowHandle = gridView.LocateByValue("Code", code);
                gridView.SelectRow(rowHandle);
            }
            catch (Exception ex) {
                CrossCutting.Logger.Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Only the first reason from a shortcut is selected in the grid, and no counts change
        /// here. An empty list does nothing.
        /// </summary>
        void HandleSetCallReasonsViaShortcutInvoked(object sender, CallReasonEventArgs args)
        {
            Logger.DebugM();

            if (args.CallReasons.Count == 0) return;
            CallReason reason = args.CallReasons[0];
            SetCodeSelect(reason);
        }

        #region EventHandler methods 

        /// <summary>
        /// The reasons are saved before CleanUp runs, because CleanUp empties
        /// stateController.CallReasonsComment. Forgetting callForReason afterwards lets the next
        /// call load fresh rows.
        /// </summary>
        void HandleCallReleased(object sender, CallHandlerEventArgs e)
        {
            
            Logger.DebugM("{0}", InvokeRequired);
            stateController.SaveCallReasons();
            CleanUp();
            callForReason = null;
        }

        /// <summary>
        /// Marshals to the UI thread, then drops the loaded group config, unbinds the grid and
        /// empties the comment, pending codes and code box. currentCallReasons and
        /// stateController.CallReasons are left unchanged.
        /// </summary>
        void CleanUp()
        {
            try {
                if (InvokeRequired) {
                    Invoke(new Action(CleanUp));
                    return;
                }
                Logger.DebugM();
                currentGroupConfig = null;
                hoverDataGridViewReasons.DataSource = null;
                textBoxComment.Text = string.Empty;
                stateController.CallReasonsComment = string.Empty;
                lastTextBoxSelectedCodes.Clear();
                textBoxManualInput.Text = string.Empty;
            }
            catch (Exception ex) {
                CrossCutting.Logger.Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Assigning null to each controller property runs that setter's detach path, which unhooks
        /// every event subscribed in Init.
        /// </summary>
        void HandleDisposed(object sender, EventArgs args)
        {
            StateController = null;
            ConfigController = null;
            CallDispatcher = null;
        }

        #endregion

        #region Methods


        internal void SetBackColor(Color backColor)
        {
            BackColor = backColor;
        }

        /// <summary>
        /// Double-clicking the spin editor raises its value by one, but never above the editor's
        /// MaxValue.
        /// </summary>
        void HandleSpinEditDoubleClicked(object sender, EventArgs e)
        {
            if (sender is SpinEdit spinEdit)
            {
                if (spinEdit.Value < spinEdit.Properties.MaxValue) spinEdit.Value++;
            }
        }

        /// <summary>
        /// Attached to RowCellClick, but it acts only on a click count above 1 in the column with
        /// AbsoluteIndex 1, which is gridColumnReason. A left double-click adds one, up to the spin
        /// editor's MaxValue, and appends the row to stateController.CallReasons; a right
        /// double-click subtracts one and removes it. It does not call SetCallReasons or save.
        /// </summary>
        void HandleCellDoubleClicked(object sender, RowCellClickEventArgs e)
        {
            if (e.Clicks <= 1 || e.Column.AbsoluteIndex != 1) return;
            var reason = gridView.GetRow(e.RowHandle) as CallReason;
            switch (e.Button)
            {
                case System.Windows.Forms.MouseButtons.Left:
                    if (reason.Count < itemSpinEdit.MaxValue)
                    {
                        reason.Count++;
                        stateController.CallReasons.Add(reason);
                    }
                    break;
                case System.Windows.Forms.MouseButtons.Right:
                    if (reason.Count > 0)
                    {
                        reason.Count--;
                        stateController.CallReasons.Remove(reason);
                    }
                    break;
            }
            hoverDataGridViewReasons.RefreshDataSource();
        }

        /// <summary>
        /// Brings the number of entries for the row's reason in stateController.CallReasons to the
        /// value being entered. It adds the row object, or removes matches on ItemId and Name,
        /// until the count fits. Example: one entry and value 3 adds two more; value 0 removes the
        /// one.
        /// </summary>
        void HandleCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            var value = 0;
            // An empty or unparsable value counts as 0, which removes all entries for that reason.
            int.TryParse(e.Value?.ToString(), out value);
            var tempCallReason = gridView.GetRow(e.RowHandle) as CallReason;
            if (tempCallReason == null) 
                return;

            // One-reason mode caps the target value at 1.
            if (configController.OnlyOneCallReasonForCall)
            {
                if (value > 1)
                {
                    value = 1;
                }
            }

            // currentCount matches on ItemId alone, while the loops match on both ItemId and Name.
            // In one-reason mode, entries are added only when none exist yet.
            int currentCount = stateController.CallReasons.Count(reason => reason.ItemId == tempCallReason.ItemId);
            if (currentCount <= 0 || !configController.OnlyOneCallReasonForCall)
            {
                while (value > stateController.CallReasons.Count(x => x.ItemId == tempCallReason.ItemId && x.Name == tempCallReason.Name))
                {
                    stateController.CallReasons.Add(tempCallReason);
                }
            }

            // Entries are removed only if some existed before this edit.
            if (currentCount > 0)
            {
                while (value < stateController.CallReasons.Count(x => x.ItemId == tempCallReason.ItemId && x.Name == tempCallReason.Name))
                {
                    var reason = stateController.CallReasons.First(x => x.ItemId == tempCallReason.ItemId && x.Name == tempCallReason.Name);
                    stateController.CallReasons.Remove(reason);
                }
            }

            // Pushes the new list to the state controller. In the BesprechenMenü state, the change
            // is also saved at once.
            stateController.SetCallReasons();
            
            if (stateController.GetCurrentState().Value == ExtendedStateValues.BesprechenMenü)
            {
                stateController.SaveCallReasons();
            }
        }

        /// <summary>
        /// Joins every string in OutgoingMessage.badChars into one regex character class and sets a
        /// mask that accepts any run of characters outside that class, so the editor refuses those
        /// characters as they are typed.
        /// </summary>
        void SetBadCharFilter(TextEdit textEdit)
        {
            string codes = "";
            foreach (String code in Core.Communication.OutgoingMessage.badChars)
            {
               codes += code;
            }
            textEdit.Properties.Mask.MaskType = MaskType.RegEx;
            textEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            textEdit.Properties.Mask.EditMask = "[^" + codes + "]*";
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer's component container, then the base control. Detaching from the
        /// controllers happens in HandleDisposed through the Disposed event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with the comment box and help icon on top, the reason grid in the middle
        /// with a Count spin column and a read-only DisplayDescription column, and the code box at
        /// the bottom. It also subscribes the grid's CellValueChanging and RowCellClick events and
        /// the spin editor's DoubleClick, which RegisterEventHandler does not manage.
        /// </summary>
        void InitializeComponent()
        {
            this.textBoxComment = new DevExpress.XtraEditors.TextEdit();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonHelp = new DevExpress.XtraEditors.PictureEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController();
            this.textBoxManualInput = new DevExpress.XtraEditors.TextEdit();
            this.hoverDataGridViewReasons = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnReason = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemComment = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCodes = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.simpleButtonHelp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxManualInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoverDataGridViewReasons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new System.Drawing.Point(63, 5);
            this.textBoxComment.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(218, 20);
            this.textBoxComment.StyleController = this.layoutControl;
            this.textBoxComment.TabIndex = 0;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.simpleButtonHelp);
            this.layoutControl.Controls.Add(this.textBoxComment);
            this.layoutControl.Controls.Add(this.textBoxManualInput);
            this.layoutControl.Controls.Add(this.hoverDataGridViewReasons);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup1;
            this.layoutControl.Size = new System.Drawing.Size(306, 318);
            this.layoutControl.TabIndex = 5;
            this.layoutControl.Text = "layoutControl1";
            // 
            // simpleButtonHelp
            // 
            this.simpleButtonHelp.EditValue = Properties.Resources.Information_8x18;
            this.simpleButtonHelp.Location = new System.Drawing.Point(286, 2);
            this.simpleButtonHelp.Margin = new System.Windows.Forms.Padding(0);
            this.simpleButtonHelp.MaximumSize = new System.Drawing.Size(12, 22);
            this.simpleButtonHelp.MinimumSize = new System.Drawing.Size(12, 22);
            this.simpleButtonHelp.Name = "simpleButtonHelp";
            this.simpleButtonHelp.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.simpleButtonHelp.Properties.Appearance.Options.UseBackColor = true;
            this.simpleButtonHelp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.simpleButtonHelp.Properties.ShowMenu = false;
            this.simpleButtonHelp.Size = new System.Drawing.Size(12, 22);
            this.simpleButtonHelp.StyleController = this.layoutControl;
            this.simpleButtonHelp.TabIndex = 4;
            this.simpleButtonHelp.ToolTipController = this.toolTipController;
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 60000;
            // 
            // textBoxManualInput
            // 
            this.textBoxManualInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxManualInput.Location = new System.Drawing.Point(160, 293);
            this.textBoxManualInput.Name = "textBoxManualInput";
            this.textBoxManualInput.Size = new System.Drawing.Size(141, 20);
            this.textBoxManualInput.StyleController = this.layoutControl;
            this.textBoxManualInput.TabIndex = 2;
            // 
            // hoverDataGridViewReasons
            // 
            this.hoverDataGridViewReasons.Cursor = System.Windows.Forms.Cursors.Default;
            this.hoverDataGridViewReasons.EmbeddedNavigator.TextStringFormat = "Datensatz {0} von {1}";
            this.hoverDataGridViewReasons.Location = new System.Drawing.Point(0, 30);
            this.hoverDataGridViewReasons.MainView = this.gridView;
            this.hoverDataGridViewReasons.Margin = new System.Windows.Forms.Padding(0, 2, 0, 5);
            this.hoverDataGridViewReasons.Name = "hoverDataGridViewReasons";
            this.hoverDataGridViewReasons.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.itemSpinEdit});
            this.hoverDataGridViewReasons.Size = new System.Drawing.Size(306, 258);
            this.hoverDataGridViewReasons.TabIndex = 1;
            this.hoverDataGridViewReasons.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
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
            this.gridColumnCount,
            this.gridColumnReason});
            this.gridView.GridControl = this.hoverDataGridViewReasons;
            this.gridView.Name = "gridView";
            this.gridView.OptionsFind.FindNullPrompt = "Bitte Suchtext hier eingeben...";
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.HandleCellValueChanging);
            this.gridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.HandleCellDoubleClicked);
            // 
            // gridColumnCount
            // 
            this.gridColumnCount.Caption = "Anzahl";
            this.gridColumnCount.ColumnEdit = this.itemSpinEdit;
            this.gridColumnCount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnCount.FieldName = "Count";
            this.gridColumnCount.Name = "gridColumnCount";
            this.gridColumnCount.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridColumnCount.Visible = true;
            this.gridColumnCount.VisibleIndex = 0;
            // 
            // itemSpinEdit
            // 
            this.itemSpinEdit.AutoHeight = false;
            this.itemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.itemSpinEdit.DisplayFormat.FormatString = "D";
            this.itemSpinEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemSpinEdit.EditFormat.FormatString = "D";
            this.itemSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemSpinEdit.IsFloatValue = false;
            this.itemSpinEdit.Mask.EditMask = "D";
            this.itemSpinEdit.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.itemSpinEdit.Name = "itemSpinEdit";
            this.itemSpinEdit.DoubleClick += new System.EventHandler(this.HandleSpinEditDoubleClicked);
            // 
            // gridColumnReason
            // 
            this.gridColumnReason.Caption = "Kontaktgrund";
            this.gridColumnReason.FieldName = "DisplayDescription";
            this.gridColumnReason.Name = "gridColumnReason";
            this.gridColumnReason.OptionsColumn.AllowEdit = false;
            this.gridColumnReason.OptionsColumn.ReadOnly = true;
            this.gridColumnReason.Visible = true;
            this.gridColumnReason.VisibleIndex = 1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItemComment,
            this.layoutControlItemCodes,
            this.layoutControlItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(306, 318);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.hoverDataGridViewReasons;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(306, 258);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemComment
            // 
            this.layoutControlItemComment.Control = this.textBoxComment;
            this.layoutControlItemComment.CustomizationFormText = "Bemerkung";
            this.layoutControlItemComment.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemComment.Name = "layoutControlItemComment";
            this.layoutControlItemComment.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemComment.Size = new System.Drawing.Size(286, 30);
            this.layoutControlItemComment.Text = "Bemerkung";
            this.layoutControlItemComment.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemComment.TextSize = new System.Drawing.Size(53, 13);
            this.layoutControlItemComment.TextToControlDistance = 5;
            // 
            // layoutControlItemCodes
            // 
            this.layoutControlItemCodes.Control = this.textBoxManualInput;
            this.layoutControlItemCodes.CustomizationFormText = "Code-Eingabe (Codes mit * trennen)";
            this.layoutControlItemCodes.Location = new System.Drawing.Point(0, 288);
            this.layoutControlItemCodes.Name = "layoutControlItemCodes";
            this.layoutControlItemCodes.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemCodes.Size = new System.Drawing.Size(306, 30);
            this.layoutControlItemCodes.Text = "Code-Eingabe (Trennung mit *)";
            this.layoutControlItemCodes.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemCodes.TextSize = new System.Drawing.Size(150, 13);
            this.layoutControlItemCodes.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.simpleButtonHelp;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Image = Properties.Resources.Information_8x18;
            this.layoutControlItem4.Location = new System.Drawing.Point(286, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem4.Size = new System.Drawing.Size(20, 30);
            this.layoutControlItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // CallReasonInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.layoutControl);
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "CallReasonInput";
            this.Size = new System.Drawing.Size(306, 318);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.simpleButtonHelp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxManualInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hoverDataGridViewReasons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
