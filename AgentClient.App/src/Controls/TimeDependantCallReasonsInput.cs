/*
 * Lets an agent split a call or a UMS message into consecutive time slices and give each slice a
 * reason from a tree plus free-text fields defined by the current group config. Init hands over
 * the controllers and subscribes to call, message, state and config events. Each new call or
 * message resets the working list and rebuilds the grid columns and the reason tree from the
 * matching group config. The add button appends a slice and closes the previous slice's duration;
 * cell edits write back into the list by row index. Save closes the last slice, passes the list to
 * the StateController and freezes the rows. The qualifyingNonVoice flag decides whether add and
 * save act on a message or on a call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AgentClient.App.DataGridViewExtensions;
using AgentClient.App.ToolStrips;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Grid row i always stands for entry i of timeDependantCallReasons. The add, remove and cell
    /// handlers rely on this and address both by the same index, so any code that adds or removes
    /// one must do the same to the other.
    /// </summary>
    public class TimeDependantCallReasonsInput : UserControl, ICallReason
    {
        
        #region constructor
        /// <summary>
        /// Sets captions and creates empty collections. The handlers registered here cover only the
        /// button, the grid and Disposed, because the controllers stay null until Init sets them.
        /// </summary>
        public TimeDependantCallReasonsInput()
        {
            InitializeComponent();
            buttonSafe.Text = Captions.Speichern;
            buttonAddReason.Text = Captions.Grund_hinzufügen;
            callReason.HeaderText = Captions.Grund_Detailgrund;
            timeDependantCallReasons = new List<TimeDependantCallReason>();
            callReasonTextFields = new Dictionary<int, string>();

            forbiddenCharReplacer = new ForbiddenCharReplacer();
            // EditingControlTextChanged runs DeleteForbiddenChars on every edit, so text fields
            // keep only what Allow09, AllowAzLowercase and AllowAzUppercase permit.
            forbiddenCharReplacer.Allow09();
            forbiddenCharReplacer.AllowAzLowercase();
            forbiddenCharReplacer.AllowAzUppercase();

            RegisterEventHandler();
            // With no state controller yet, every branch of both enable rules fails, so the
            // control starts with Save and Add disabled.
            ValidateButtonStatus();
        }
        #endregion

        #region private fields
        private IAcdCallDispatcher callDispatcher;
        private StateController stateController;
        private ConfigController configController;
        private GroupConfig currentGroupConfig;
        /// <summary>
        /// Working list of slices in time order. Each entry's StartTimeSpan and Duration are kept
        /// consistent with its neighbours by the add and remove methods.
        /// </summary>
        private List<TimeDependantCallReason> timeDependantCallReasons;
        /// <summary>
        /// Maps text field ids to header captions. Each key becomes the Name and Tag of an extra
        /// grid column, and the map is passed to every new TimeDependantCallReason.
        /// </summary>
        private Dictionary<int, string> callReasonTextFields;
        /// <summary>
        /// The text box of the cell being edited, kept so HandleCellEndEdit can detach the
        /// TextChanged handler attached to it.
        /// </summary>
        private DataGridViewTextBoxEditingControl editingControl;
        private readonly ForbiddenCharReplacer forbiddenCharReplacer;
        /// <summary>
        /// Together with lastUmsStartTime, identifies the last UMS message seen. If the same id
        /// arrives again, its saved rows and processing start time are restored.
        /// </summary>
        private int lastMessageId;
        private DateTime lastUmsStartTime;
        private Call currentCall;
        private UmsInboundMessage currentMessage;
        /// <summary>
        /// True while reasons belong to a UMS message rather than a call. Inbound messages and call
        /// release set it; HandleCall and HandleReleaseMessage clear it.
        /// </summary>
        private bool qualifyingNonVoice;
        #endregion

        #region Event-Subscribing
        /// <summary>
        /// Deregisters first, so repeated calls (constructor, then Init) do not attach any handler
        /// twice; removing a handler that was never attached does nothing.
        /// </summary>
        public void RegisterEventHandler()
        {
            DeregisterEventHandler();

            Logger.DebugM("");

            if (buttonSafe != null)
            {
                buttonSafe.Click += HandleButtonSafeClick;
            }

            if (dataGridViewCallReason != null)
            {
                dataGridViewCallReason.CellValueChanged += HandleCellValueChanged;
                dataGridViewCallReason.CellEndEdit += HandleCellEndEdit;
                dataGridViewCallReason.DataError += HandleDataGridViewDataError;
            }

            Disposed += HandleDisposed;

            if (stateController != null)
            {
                stateController.Changed += HandleStateControllerChanged;
                if (stateController.EmsController != null)
                {
                    stateController.EmsController.InboundMessage += HandleInboundMessage;
                    stateController.EmsController.ReleaseMessage += HandleReleaseMessage;
                }
            }

            if (configController != null)
            {
                configController.GroupConfigChanged += HandleGroupConfigChanged;
            }

            if (callDispatcher != null)
            {
                callDispatcher.InboundCall += HandleCall;
                callDispatcher.OutboundCall += HandleCall;
                callDispatcher.CallReleased += HandleCallReleased;
            }
        }

        /// <summary>
        /// Mirrors RegisterEventHandler exactly. Controllers that are null at the time of the call
        /// are skipped, so their events stay as they are.
        /// </summary>
        public void DeregisterEventHandler()
        {
            Logger.DebugM("");

            if (buttonSafe != null)
            {
                buttonSafe.Click -= HandleButtonSafeClick;
            }

            if (dataGridViewCallReason != null)
            {
                dataGridViewCallReason.CellValueChanged -= HandleCellValueChanged;
                dataGridViewCallReason.CellEndEdit -= HandleCellEndEdit;
                dataGridViewCallReason.DataError -= HandleDataGridViewDataError;
            }

            Disposed -= HandleDisposed;

            if (stateController != null)
            {
                stateController.Changed -= HandleStateControllerChanged;
                if (stateController.EmsController != null)
                {
                    stateController.EmsController.InboundMessage -= HandleInboundMessage;
                    stateController.EmsController.ReleaseMessage -= HandleReleaseMessage;
                }
            }

            if (configController != null)
            {
                configController.GroupConfigChanged -= HandleGroupConfigChanged;
            }

            if (callDispatcher != null)
            {
                callDispatcher.InboundCall -= HandleCall;
                callDispatcher.OutboundCall -= HandleCall;
                callDispatcher.CallReleased -= HandleCallReleased;
            }
        }
        #endregion

        #region Init
        /// <summary>
        /// The order matters. The StateController setter rebinds Enabled; configController must be
        /// set before CallDispatcher, because that setter may run HandleCall at once, and
        /// HandleCall looks up the group config through configController.
        /// </summary>
        public void Init(IAcdCallDispatcher callDispatcher, StateController stateController, ConfigController configController)
        {
            StateController = stateController;
            this.configController = configController;
            CallDispatcher = callDispatcher;
            RegisterEventHandler();
        }

        /// <summary>
        /// sets access to StateController
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private StateController StateController
        {
            set
            {
                // Before switching controllers, the old controller's EMS handlers and the grid's
                // Enabled binding are removed, so no stale controller keeps driving this control.
                if (stateController != null)
                {
                    dataGridViewCallReason.DataBindings.Clear();
                    if (stateController.EmsController != null)
                    {
                        stateController.EmsController.InboundMessage -= HandleInboundMessage;
                        stateController.EmsController.ReleaseMessage -= HandleReleaseMessage;
                    }
                }

                stateController = value;

                if (stateController != null)
                {
                    // im Fehlerfall soll Agent den Eintrag eventuell nachtragen können. 
                    dataGridViewCallReason.DataBindings.Add("Enabled", stateController, "AbleToSetCallOrUmsReasons");
                    toolStripCallReason.DataBindings.Add("Enabled", stateController, "AbleToSetCallOrUmsReasons");
                    // The new controller's AbleToSet flags decide the buttons, so they are
                    // re-evaluated at once.
                    ValidateButtonStatus();
                }
            }
        }

        private void HandleStateControllerChanged(object sender, EventArgs args)
        {
            // Any state change can alter the AbleToSet flags or the current state value that the
            // enable rules read.
            ValidateButtonStatus();
        }      

        /// <summary>
        /// Sets IAcdCallDispatcher interface
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private IAcdCallDispatcher CallDispatcher
        {
            set
            {
                callDispatcher = value;
                // If a call is already in progress when the dispatcher is set, it is prepared at
                // once instead of waiting for the next call event. Setting null, as HandleDisposed
                // does, skips this.
                if (callDispatcher?.CurrentCall != null)
                {
                    HandleCall(callDispatcher.CurrentCall);
                }
            }
        }

        /// <summary>
        /// Event handler for config changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void HandleGroupConfigChanged(object sender, AcdGroupConfigEventArgs args)
        {
            var config = args.Config;
            Logger.DebugM(" integerValue={0}, Topicality={1}", config.GroupId, config.Topicality);
            // A config change rebuilds the text columns and the reason tree, then reloads any
            // saved slices into the grid.
            SetCurrentConfig(config);
        }

        /// <summary>
        /// Event handler for inbound and outbound calls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void HandleCall(object sender, CallHandlerEventArgs args)
        {
            HandleCall(args.Call);
        }

        /// <summary>
        /// Set or update call reason entries for ums message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleInboundMessage(object sender, UmsInboundHandlerEventArgs e)
        {
            try
            {
                Logger.DebugM("qualifyingNonVoice:{0}", qualifyingNonVoice);
                // Switches to message mode and starts an empty working list before any config or
                // saved data is loaded.
                this.qualifyingNonVoice = true;
                timeDependantCallReasons = new List<TimeDependantCallReason>();

                currentMessage = stateController.EmsController.CurrentMessage;
                // A message that is not new clears the grid, the current call and the config
                // through CleanUp. A new message keeps what is shown.
                if (!currentMessage.IsNewMessage)
                {
                    CleanUp();
                }

                // Besides setting columns and tree, SetCurrentConfig also runs
                // FillDataGridViewWithValues.
                SetCurrentConfig(configController.GetGroupConfig(currentMessage.GroupId));

                // Returning to the same message reloads its saved slices and restores the
                // processing start time that HandleReleaseMessage kept. MinValue means no time was
                // kept.
                if (currentMessage.UmsMessageId == lastMessageId)
                {
                    FillDataGridViewWithValues();
                    if (lastUmsStartTime != DateTime.MinValue)
                    {
                        currentMessage.StartDataSetProcessingTime = lastUmsStartTime;
                    }
                }
                else
                {
                    // A different message replaces the remembered id and discards the old start
                    // time.
                    lastMessageId = currentMessage.UmsMessageId;
                    lastUmsStartTime = DateTime.MinValue;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException("TimeDependantCallReasonsInput.HandleInboundMessage", ex);
            }
        }

        private void HandleReleaseMessage(object sender, UmsInboundHandlerEventArgs e)
        {
            Logger.DebugM("qualifyingNonVoice:{0}", qualifyingNonVoice);

            // Keeps the message's processing start time for a later return to the same id, and
            // leaves message mode.
            if (currentMessage != null)
            {
                lastUmsStartTime = currentMessage.StartDataSetProcessingTime;
                qualifyingNonVoice = false;
            }

            // Only when no call is in progress are the grid and the saved slices cleared. During a
            // call, the rows belong to the call and stay.
            if (currentCall == null)
            {
                CleanUp();
                stateController.SavedTimeDependantCallReasons.Clear();
            }
        }

        /// <summary>
        /// Prepares UI components for display of call reasons at the beginning of a new call
        /// </summary>
        internal void HandleCall()
        {
            try
            {
                // Re-prepares the control for whatever call the dispatcher currently holds;
                // without a dispatcher it does nothing.
                if (callDispatcher != null) HandleCall(callDispatcher.CurrentCall);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Prepares UI components for display of call reasons at the beginning of a new call
        /// </summary>
        private void HandleCall(Call call)
        {
            try
            {
                // Off the UI thread, the method calls itself again through Invoke, so all grid and
                // button access happens on the thread that owns the control.
                if (InvokeRequired)
                {
                    Invoke(new Action<Call>(HandleCall), call);
                    return;
                }

                Logger.DebugM("qualifyingNonVoice:{0}", qualifyingNonVoice);
                // If the agent was qualifying a message when this call arrives, its slices are
                // handed to the StateController before the list is replaced, so they can be shown
                // again later.
                if (qualifyingNonVoice)
                {
                    stateController.SavedTimeDependantCallReasons = timeDependantCallReasons;
                }
                qualifyingNonVoice = false;

                timeDependantCallReasons = new List<TimeDependantCallReason>();

                // CleanUp also sets currentCall and currentGroupConfig to null, so the new call is
                // stored only afterwards, at the end of this method.
                CleanUp();

                if (configController != null && call != null)
                {
                    // Loads the call's group config, which rebuilds columns and tree and refills
                    // any saved slices. With no call or no config controller, the grid keeps only
                    // the reason column.
                    SetCurrentConfig(configController.GetGroupConfig(call));
                }
                else
                {
                    Logger.WarnM("ConfigController or call is NULL");
                }

                // Must come after CleanUp and SetCurrentConfig; CleanUp would otherwise reset it
                // to null.
                this.currentCall = call;
                ValidateButtonStatus();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void SetCallReasonTextFields(GroupConfig config)
        {
            try
            {
                // A null config keeps the previous field map, and the columns are still rebuilt
                // from it.
                if (config == null)
                {
                    Logger.DebugM("missing config");
                }
                else
                {
                    Logger.DebugM("CallReasonTextFields count: {0}",
                        config.CallReasonTextFields.Count);
                    // The same dictionary instance means the columns already match, so they are
                    // not rebuilt; rebuilding would drop any text typed into them.
                    if (callReasonTextFields == config.CallReasonTextFields) return;
                    callReasonTextFields = config.CallReasonTextFields;
                }
                // Column 0 is the reason tree column from the designer; only the text columns
                // after it are removed.
                while (dataGridViewCallReason.Columns.Count > 1) //no remove first column!
                {
                    dataGridViewCallReason.Columns.RemoveAt(dataGridViewCallReason.Columns.Count - 1);
                }

                if (callReasonTextFields != null)
                {
                    // Each field becomes a text column whose Name is the key in invariant culture
                    // and whose Tag is the int key. For example, key 12 gives Name "12" and Tag
                    // 12. FillDataGridViewWithValues reads the Name, and EditingControlTextChanged
                    // reads the Tag.
                    foreach (
                        var column in
                            callReasonTextFields.Select(
                                pair => new DataGridViewTextBoxColumn {
                                    HeaderText = pair.Value,
                                    Name = pair.Key.ToString(CultureInfo.InvariantCulture),
                                    Tag = pair.Key,
                                    AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader
                                }))
                    {
                        dataGridViewCallReason.Columns.Add(column);
                    }
                }
                // With EditOnEnter, editing starts as soon as a cell gets focus, which raises
                // EditingControlShowing and attaches the text filter.
                dataGridViewCallReason.EditMode = DataGridViewEditMode.EditOnEnter;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Load call reason entries into UI
        /// </summary>
        private void FillDataGridViewWithValues()
        {
            Logger.DebugM("savedcallreason count: {0}", stateController.SavedTimeDependantCallReasons.Count);
            // With nothing saved, the grid is left exactly as it is.
            if (stateController.SavedTimeDependantCallReasons.Count == 0) return;
            dataGridViewCallReason.Rows.Clear();
            // Creates one empty row per saved slice. The saved list then becomes the working list,
            // so later edits and adds change it.
            dataGridViewCallReason.Rows.Add(stateController.SavedTimeDependantCallReasons.Count);

            var rownumber = 0;
            timeDependantCallReasons = stateController.SavedTimeDependantCallReasons;
            foreach (var reason in timeDependantCallReasons)
            {
                // Column 0 holds the slice's TreeCallReason object, the same type
                // HandleCellValueChanged casts back from the cell.
                dataGridViewCallReason.Rows[rownumber].Cells[callReason.Name].Value = reason.CallReason;

                var count = dataGridViewCallReason.Columns.Count;
                // Each text column's Name is parsed back to its int key. A key the slice does not
                // hold leaves that cell empty. For example, with columns "callReason", "3" and "7"
                // and a slice holding only key 7, only column "7" is filled.
                for (var i = 1; i < count; i++)
                {
                    var searchKey = dataGridViewCallReason.Columns[i].Name;
                    if (reason.CallReasonTextFields.ContainsKey(Convert.ToInt32(searchKey)))
                    {
                        dataGridViewCallReason.Rows[rownumber].Cells[searchKey].Value = reason.CallReasonTextFields[Convert.ToInt32(searchKey)];
                    }
                }
                rownumber++;
            }
        }
        #endregion

        #region Tree Infrastructure

        private void SetCurrentConfig(GroupConfig groupConfig)
        {
            try
            {
                // Stays empty when the config is null or CallReasonsEnabled is false, which leaves
                // the dropdown with no nodes.
                var treeNodesKnots = new List<TreeNode>();

                currentGroupConfig = groupConfig;
                if (currentGroupConfig != null)
                {
                    Logger.DebugM("integerValue={0}, Topicality={1}", currentGroupConfig.GroupId, currentGroupConfig.Topicality);
                    SetCallReasonTextFields(currentGroupConfig);
                    if (currentGroupConfig.CallReasonsEnabled)
                    {
                        AddKnotsToCallReasonTree(treeNodesKnots);
                    }
                }

                AddCallReasonTreeToDgv(treeNodesKnots);
                // Runs even when the config is null, so saved slices still reappear in the grid.
                FillDataGridViewWithValues();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void AddKnotsToCallReasonTree(ICollection<TreeNode> treeNodesKnots)
        {
            try
            {
                Logger.DebugM("");

                // Each pair gives a top-level reason id and a list of sub-reason ids; the tree is
                // built from these.
                var treeCallReasons = configController.GetTreeCallReasons;

                foreach (var treeCallReason in treeCallReasons)
                {
                    // A top-level id missing from the group's CallReasons is skipped together with
                    // all of its sub-reasons.
                    if(!currentGroupConfig.CallReasons.ContainsKey(treeCallReason.Key))
                    {
                        continue;
                    }

                    var treeNodesLeaves = new List<TreeNode>();
                    AddLeavesToCallReasonTree(treeCallReason, treeNodesLeaves);

                    // The node's Tag holds the group's own reason object, and the text is its
                    // Description.
                    var treeNode = new TreeNode(currentGroupConfig.CallReasons[treeCallReason.Key].Description, treeNodesLeaves.ToArray())
                    {
                        Tag = currentGroupConfig.CallReasons[treeCallReason.Key]
                    };
                    treeNodesKnots.Add(treeNode);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException("TimeDependantCallReasonsInput.AddKnotsToCallReasonTree", ex);
            }
        }

        private void AddLeavesToCallReasonTree(KeyValuePair<int, List<int>> treeCallReason, ICollection<TreeNode> treeNodesLeaves)
        {
            try
            {
                // Sub-reason ids missing from the group's CallReasons are skipped, so a top-level
                // node may end up with no children.
                foreach (var subReason in treeCallReason.Value)
                {
                    if (!currentGroupConfig.CallReasons.ContainsKey(subReason))
                    {
                        continue;
                    }
                    var treeNode = new TreeNode(currentGroupConfig.CallReasons[subReason].Description)
                    {
                        Tag = currentGroupConfig.CallReasons[subReason]
                    };
                    treeNodesLeaves.Add(treeNode);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException("TimeDependantCallReasonsInput.AddLeavesToCallReasonTree", ex);
            }
        }

        private void AddCallReasonTreeToDgv(IEnumerable<TreeNode> treeNodesKnots)
        {
            try
            {
                Logger.DebugM("");
                var column = (DataGridViewTreeDropDownColumn)dataGridViewCallReason.Columns[callReason.Name];

                if (column == null) return;
                // A new collection replaces the old one each time, so nodes from a previous group
                // do not remain.
                column.TreeNodeCollection = new List<TreeNode>();
                column.TreeNodeCollection.AddRange(treeNodesKnots);
            }
            catch (Exception ex)
            {
                Logger.ErrorException("TimeDependantCallReasonsInput.AddCallReasonTreeToDgv", ex);
            }
        }
        #endregion

        #region button functions

        /// <summary>
        /// An overload with event-handler shape, so the enable check can be attached to events such
        /// as the call's Disconnected.
        /// </summary>
        private void ValidateButtonStatus(object sender, EventArgs e) { ValidateButtonStatus(); }

        private bool IsCompleteSaved
        {
            // True when every row is ReadOnly, which FrezeEntrys sets after a save. An empty grid
            // also counts as true, because All over no rows is true.
            get { return (dataGridViewCallReason != null && dataGridViewCallReason.Rows.Cast<DataGridViewRow>().All(row => row.ReadOnly)); }
        }

        private void ValidateButtonStatus()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(ValidateButtonStatus));
                return;
            }

            try
            {
                // Becomes false as soon as any slice reports IsComplete false; Save needs every
                // slice complete.
                bool isNotEmpty = true;
                foreach (var reason in timeDependantCallReasons)
                {
                    if (!reason.IsComplete())
                    {
                        isNotEmpty = false;
                    }
                }

                // Save is enabled in two cases. For a call: call reasons are allowed, a call is
                // present, at least one slice exists, all slices are complete and not every row is
                // frozen. For a message: UMS reasons are allowed, at least one slice exists and
                // all are complete.
                buttonSafe.Enabled = ((stateController != null && stateController.AbleToSetCallReasons &&
                                        isNotEmpty && currentCall != null && timeDependantCallReasons.Count > 0 && !IsCompleteSaved) ||
                                       (stateController != null && stateController.AbleToSetUmsReasons &&
                                        isNotEmpty && timeDependantCallReasons.Count > 0));

                // Add is enabled in three cases: call reasons are allowed with a call present and
                // the state is neither Unknown nor CallRelease; or no slice exists yet and a call
                // is present; or UMS reasons are allowed.
                buttonAddReason.Enabled = ((stateController != null && stateController.AbleToSetCallReasons &&
                                            currentCall != null && stateController.GetCurrentState().Value != ExtendedStateValues.Unknown
                                            && stateController.GetCurrentState().Value != ExtendedStateValues.CallRelease) ||
                                           (stateController != null && timeDependantCallReasons.Count == 0 && currentCall != null) ||
                                           (stateController != null && stateController.AbleToSetUmsReasons));

            }
            catch
            {
                // Any exception while evaluating, such as from GetCurrentState, disables both
                // buttons.
                buttonSafe.Enabled = false;
                buttonAddReason.Enabled = false;
            }
        }

        /// <summary>
        /// freeze text and do safe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void HandleButtonSafeClick(object sender, EventArgs args)
        {
            try
            {
                Logger.DebugM("qualifyingNonVoice: {0}", qualifyingNonVoice);

                // In message mode, the last slice runs until now. For example, a start of 10:00:00
                // and a save at 10:02:15 give 135 seconds.
                if (qualifyingNonVoice)
                {
                    if(timeDependantCallReasons.Count > 0)
                    {
                        timeDependantCallReasons[timeDependantCallReasons.Count - 1].Duration = (DateTime.Now - timeDependantCallReasons[timeDependantCallReasons.Count - 1].StartTimeSpan).TotalSeconds;
                    }
                    SafeUmsReason();
                }
                else
                {
                    if (timeDependantCallReasons.Count > 0)
                    {
                        // A disconnected call ends the last slice at DisconnectedAt, so a save
                        // made later does not add the after-call time.
                        DateTime end =  this.currentCall.IsDisconnected ? this.currentCall.DisconnectedAt : DateTime.Now;
                        timeDependantCallReasons[timeDependantCallReasons.Count - 1].Duration = (end - timeDependantCallReasons[timeDependantCallReasons.Count - 1].StartTimeSpan).TotalSeconds;
                    }
                    SafeCallReason();
                }
                // Rows are frozen after either path. For a call, IsCompleteSaved then turns true
                // and Save is disabled.
                FrezeEntrys();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Saves the reasons of the ums message and signals the successful save
        /// </summary>
        private void SafeUmsReason()
        {
            try
            {
                Logger.DebugM("");
                // The light turns green and ButtonSafeClick is raised only if SetUmsReasons
                // returns without throwing.
                stateController.SetUmsReasons(timeDependantCallReasons);
                signalLightStatus.LightColor = SignalLightColor.Green;
                ButtonSafeClick?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Saves the reasons of the call and signals the successful save
        /// </summary>
        private void SafeCallReason()
        {
            try
            {
                Logger.DebugM("");
                // Same as SafeUmsReason, except the slices go to SetCallReasons.
                stateController.SetCallReasons(timeDependantCallReasons);
                signalLightStatus.LightColor = SignalLightColor.Green;
                ButtonSafeClick?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Cleans the datagridview if a call is ended
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleCallReleased(object sender, CallHandlerEventArgs e)
        {
            Logger.DebugM("qualifyingNonVoice: {0}", qualifyingNonVoice);
            // After release, Add and Save go through the message path. CleanUp also drops
            // currentCall, so the call enable rules no longer apply.
            this.qualifyingNonVoice = true;
            CleanUp();
        }
        #endregion

        #region FreezeEntries (ButtonSafe_onClick)
        /// <summary>
        /// Cleanes the current datagridview
        /// </summary>
        private void CleanUp()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(CleanUp));
                    return;
                }

                // Returns the view to idle: no config, no call, an empty grid and a grey light.
                // The working list is left alone; HandleCall and HandleInboundMessage replace it
                // themselves.
                currentGroupConfig = null;
                // Detaches the enable check from the call being dropped before the reference is
                // cleared.
                if (currentCall != null) currentCall.Disconnected -= ValidateButtonStatus;
                currentCall = null;
                buttonSafe.Enabled = false;
                dataGridViewCallReason.Rows.Clear();
                signalLightStatus.LightColor = SignalLightColor.Grey;
                ValidateButtonStatus();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Freeze all rows of the datagridview
        /// </summary>
        private void FrezeEntrys()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(FrezeEntrys));
                    return;
                }

                // Read-only rows can no longer be edited, and RemoveCallReason refuses them.
                foreach (DataGridViewRow row in dataGridViewCallReason.Rows)
                {
                    row.ReadOnly = true;
                }
                dataGridViewCallReason.Refresh();
                ValidateButtonStatus();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// cleanup after dispose
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void HandleDisposed(object sender, EventArgs args)
        {
            // Setting the properties to null runs their setters. StateController unhooks EMS
            // events and clears the grid binding; the null CallDispatcher skips HandleCall.
            StateController = null;
            configController = null;
            CallDispatcher = null;
            DeregisterEventHandler();
        }
        #endregion

        #region CallReason and UmsReasons
        /// <summary>
        /// Check which type of call reason to add
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonAddCallReasonClick(object sender, EventArgs e)
        {
            try
            {
                // The mode decides whether the new slice is timed from the message or from the
                // call.
                if (qualifyingNonVoice)
                {
                    Logger.Debug("TimeDependantCallReasonInput.ButtonAddCallReasonClick -> UMS");
                    AddUmsReason();
                }
                else
                {
                    Logger.Debug("TimeDependantCallReasonInput.ButtonAddCallReasonClick -> Call");
                    AddCallReason();
                }
                // The grid row is added after the list entry, so row i stays paired with entry i;
                // the Add methods do not touch the grid.
                dataGridViewCallReason.Rows.Add(1);
                ValidateButtonStatus();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Add new call reason for a call
        /// </summary>
        private void AddCallReason()
        {
            try
            {
                // With no call, the control falls back to message mode. HandleInboundMessage does
                // not use its args, so null is accepted. It loads the current message and a fresh
                // list, and then a UMS slice is added.
                if(this.currentCall == null)
                {
                    HandleInboundMessage(this, null);
                    AddUmsReason();
                    return;
                }
                
                DateTime newStartTime;
                // The first entry is anchored to the connect time, so no part of the call is left
                // without a reason. After disconnect, later entries start at the disconnect time.
                if (timeDependantCallReasons.Count == 0)
                {
                    newStartTime = currentCall.ConnectedAt;
                }
                else if (currentCall.IsDisconnected)
                {
                    newStartTime = currentCall.DisconnectedAt;
                }
                else
                {
                    newStartTime = DateTime.Now;
                }

                // The previous slice closes one second before the new start. For example, starts
                // of 10:00:00 and 10:01:30 give 90 − 1 = 89 seconds.
                if (timeDependantCallReasons.Count > 0)
                {
                    timeDependantCallReasons[timeDependantCallReasons.Count - 1].Duration = (newStartTime - timeDependantCallReasons[timeDependantCallReasons.Count - 1].StartTimeSpan).TotalSeconds - 1;
                    timeDependantCallReasons.Add(new TimeDependantCallReason(newStartTime, callReasonTextFields));
                }
                else
                {                    
                    // The first slice gets an initial duration of DisconnectedAt minus its start.
                    // For example, connected 10:00:00 and disconnected 10:05:00 give 300 seconds.
                    timeDependantCallReasons.Add(new TimeDependantCallReason(newStartTime, callReasonTextFields, (currentCall.DisconnectedAt - newStartTime).TotalSeconds));
                }
                // Handing over the list lets HandleInboundMessage and SetCurrentConfig show these
                // slices again.
                stateController.SavedTimeDependantCallReasons = timeDependantCallReasons;
            }
            catch (Exception ex)
            {
                Logger.ErrorException("TimeDependantCallReasonInput.AddCallReason", ex);
            }
        }

        /// <summary>
        /// correcting the call reason durations if we remove one
        /// </summary>
        /// <param name="index"></param>
        private void RemoveCallReason(int index)
        {
            try
            {
                if (dataGridViewCallReason.RowCount < index) return;
                // A row already saved and frozen cannot be removed.
                if (dataGridViewCallReason.Rows[index].ReadOnly) return;
                // direkt löschen, wenn nur ein eintrag da ist
                if (index == 0)
                {
                    // The first slice passes its time and its start to the next slice. A single
                    // remaining slice is removed with no transfer.
                    if(timeDependantCallReasons.Count > 1)
                    {
                        timeDependantCallReasons[index + 1].Duration += timeDependantCallReasons[index].Duration;
                        timeDependantCallReasons[index + 1].StartTimeSpan = timeDependantCallReasons[index].StartTimeSpan;
                    }
                }
                else if(index == timeDependantCallReasons.Count - 1)
                {
                    // The last slice passes its time to the previous one. For example, durations
                    // 30, 60, 90 become 30, 150 after removing the last, and the previous start
                    // stays the same.
                    timeDependantCallReasons[index - 1].Duration += timeDependantCallReasons[index].Duration;
                }
                else if(index < timeDependantCallReasons.Count - 1)
                {
                    // Removing a middle entry gives its time to the following entry. Example:
                    // durations 30, 60, 90; removing the middle entry leaves 30, 150. The
                    // following entry takes over the removed entry's start.
                    timeDependantCallReasons[index + 1].Duration += timeDependantCallReasons[index].Duration;
                    timeDependantCallReasons[index + 1].StartTimeSpan = timeDependantCallReasons[index].StartTimeSpan;
                }
                else
                {
                    // An index past the end of the list removes nothing.
                    return;
                }

                // The list entry and the grid row at the same index are removed together, keeping
                // them paired.
                timeDependantCallReasons.RemoveAt(index);
                dataGridViewCallReason.Rows.RemoveAt(index);
                stateController.SavedTimeDependantCallReasons = timeDependantCallReasons;
                ValidateButtonStatus();
            }
            catch (Exception ex)
            {
                Logger.ErrorException("TimeDependantCallReasonInput.RemoveCallReason", ex);
            }
        }

        /// <summary>
        /// Add new call reason for a ums message
        /// </summary>
        private void AddUmsReason()
        {
            try
            {
                // Same one-second rule as AddCallReason, but the new slice always starts now and
                // gets no initial duration.
                DateTime newStartTime = DateTime.Now;

                if (this.timeDependantCallReasons.Count > 0)
                {
                    timeDependantCallReasons[timeDependantCallReasons.Count - 1].Duration = (newStartTime - timeDependantCallReasons[timeDependantCallReasons.Count - 1].StartTimeSpan).TotalSeconds - 1;
                }
                timeDependantCallReasons.Add(new TimeDependantCallReason(newStartTime, callReasonTextFields));
                stateController.SavedTimeDependantCallReasons = timeDependantCallReasons;
            }
            catch (Exception ex)
            {
                Logger.ErrorException("TimeDependantCallReasonInput.AddUmsReason", ex);
            }
        }
        #endregion

        #region Datagridview Handeler

        private void HandleCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<object, DataGridViewCellEventArgs>(HandleCellValueChanged), sender, e);
                    return;
                }

                // Only the reason column is stored here; text columns are stored as they are
                // typed, in EditingControlTextChanged.
                if (dataGridViewCallReason.Columns[e.ColumnIndex].Name != callReason.Name) return;
                
                // The cell's value is the TreeCallReason picked in the dropdown, and it is copied
                // into the slice of the same row.
                timeDependantCallReasons[e.RowIndex].CallReason = (TreeCallReason)(dataGridViewCallReason.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                ValidateButtonStatus();

            }
            catch (Exception ex)
            {
                Logger.ErrorException("TimeDependantCallReasonInput.HandleCellValueChanged", ex);
            }
        }

        private void HandleDataGridViewDataError(object sender, DataGridViewDataErrorEventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, DataGridViewDataErrorEventArgs>(HandleDataGridViewDataError), sender,
                    args);
                return;
            }

            Logger.ErrorException(args.Exception);
            // Logs the grid's data error and sets Cancel on it; with this handler attached, the
            // grid does not show its own error dialog.
            args.Cancel = true;
        }

        private void DataGridViewCallReasonEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<object, DataGridViewEditingControlShowingEventArgs>(DataGridViewCallReasonEditingControlShowing), sender, e);
                    return;
                }

                // The editor's TextChanged is attached here and detached in HandleCellEndEdit, so
                // an editor the grid reuses does not collect duplicate handlers.
                editingControl = (DataGridViewTextBoxEditingControl)e.Control;

                if (editingControl != null) editingControl.TextChanged += EditingControlTextChanged;
            }
            catch (Exception ex)
            {
                Logger.ErrorException("TimeDependantCallReasonInput.DataGridViewCallReasonEditingControlShowing", ex);
            }
        }

        private void EditingControlTextChanged(object sender, EventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<object, EventArgs>(EditingControlTextChanged), sender, e);
                    return;
                }

                var textBox = sender as TextBox;

                if (textBox != null)
                {
                    // Removes characters the replacer does not allow, then writes the cleaned text
                    // into the current row's slice under the field id held in the column's Tag.
                    TextBoxHelper.ReplaceText(textBox, forbiddenCharReplacer.DeleteForbiddenChars(textBox.Text));

                    // save the call reason text in the time dependant call reason
                    timeDependantCallReasons[dataGridViewCallReason.CurrentCell.RowIndex].SetGroupField(
                        (int)dataGridViewCallReason.Columns[dataGridViewCallReason.CurrentCell.ColumnIndex].Tag, textBox.Text);
                }

                ValidateButtonStatus();
            }
            catch (Exception ex)
            {
                Logger.ErrorException("TimeDependantCallReasonInput.EditingControlTextChanged", ex);
            }
        }

        private void HandleCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<object, DataGridViewCellEventArgs>(HandleCellEndEdit), sender, e);
                    return;
                }

                // Detaching here pairs with the attach in
                // DataGridViewCallReasonEditingControlShowing.
                if (editingControl != null) editingControl.TextChanged -= EditingControlTextChanged;
                editingControl = null;
            }
            catch (Exception ex)
            {
                Logger.ErrorException("TimeDependantCallReasonInput.HandleCellEndEdit", ex);
            }
        }
        
        #endregion
       
        #region public method
        internal void SetBackColor(Color backColor)
        {
            // Changes only this control's own BackColor.
            BackColor = backColor;
        }
        #endregion

        #region more

        /// <summary>
        /// Raised after the slices were handed to the StateController without an exception.
        /// </summary>
        public event EventHandler ButtonSafeClick;
        #endregion
        /// <summary>
        /// Handles right mouse clicks on cells to allow entry deletion by the agent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right-clicking a cell removes the slice in that row, as long as the row is not
            // frozen.
            if (e.Button == MouseButtons.Right)
            {
                RemoveCallReason(e.RowIndex);
            }
        }

        #region designer
        /// <summary>
        /// These designer fields are created in InitializeComponent before the constructor does
        /// anything else, and every handler depends on them.
        /// </summary>
        private ClientDataGridView dataGridViewCallReason;
        private ToolStripButton buttonSafe;
        private LedToolStripLabel signalLightStatus;
        private TableLayoutPanel tableLayoutPanel;
        private ToolStripButton buttonAddReason;
        private ToolStripEx toolStripCallReason;
        private DataGridViewTreeDropDownColumn callReason;
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer components; the Disposed event separately triggers HandleDisposed
        /// to release the controllers.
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
        /// Lays out the grid above the toolstrip. AllowUserToAddRows is false, so rows appear only
        /// through the add button or FillDataGridViewWithValues. The grid starts with the single
        /// tree column that SetCallReasonTextFields always keeps.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TimeDependantCallReasonsInput));
            var alternatingRowsCellStyle = new DataGridViewCellStyle();
            var rowsCellStyle = new DataGridViewCellStyle();
            var callReasonCellStyle = new DataGridViewCellStyle();
            tableLayoutPanel = new TableLayoutPanel();
            dataGridViewCallReason = new ClientDataGridView();
            callReason = new DataGridViewTreeDropDownColumn();
            toolStripCallReason = new ToolStripEx();
            signalLightStatus = new LedToolStripLabel();
            buttonSafe = new ToolStripButton();
            buttonAddReason = new ToolStripButton();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)dataGridViewCallReason).BeginInit();
            toolStripCallReason.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(dataGridViewCallReason, 0, 0);
            tableLayoutPanel.Controls.Add(toolStripCallReason, 0, 1);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // dataGridViewCallReason
            // 
            resources.ApplyResources(dataGridViewCallReason, "dataGridViewCallReason");
            dataGridViewCallReason.AllowUserToAddRows = false;
            dataGridViewCallReason.AllowUserToDeleteRows = false;
            dataGridViewCallReason.AllowUserToResizeRows = false;
            dataGridViewCallReason.AlternatingRowsCellStyleBackColor = Properties.Settings.Default.AlternatingRowCellStyleBackColor;
            dataGridViewCallReason.AlternatingRowsCellStyleForeColor = Properties.Settings.Default.AlternatingRowCellStyleForeColor;
            dataGridViewCallReason.AlternatingRowsCellStyleSelectionBackColor = Properties.Settings.Default.AlternatingRowCellStyleSelectionBackColor;
            alternatingRowsCellStyle.BackColor = Color.WhiteSmoke;
            alternatingRowsCellStyle.ForeColor = Color.Black;
            alternatingRowsCellStyle.SelectionBackColor = Color.FromArgb(255, 238, 174);
            alternatingRowsCellStyle.SelectionForeColor = Color.Black;
            dataGridViewCallReason.AlternatingRowsDefaultCellStyle = alternatingRowsCellStyle;
            dataGridViewCallReason.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCallReason.BackgroundColor = Color.White;
            dataGridViewCallReason.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCallReason.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCallReason.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCallReason.Columns.AddRange(new DataGridViewColumn[] { callReason });
            tableLayoutPanel.SetColumnSpan(dataGridViewCallReason, 3);
            dataGridViewCallReason.Decorator = null;
            resources.ApplyResources(dataGridViewCallReason, "dataGridViewCallReason");
            dataGridViewCallReason.DrawCellsWithNullValue = false;
            dataGridViewCallReason.GridColor = Properties.Settings.Default.GridViewGridColor;
            dataGridViewCallReason.MinimumSize = new Size(200, 0);
            dataGridViewCallReason.MultiSelect = false;
            dataGridViewCallReason.Name = "dataGridViewCallReason";
            dataGridViewCallReason.RowHeadersVisible = false;
            dataGridViewCallReason.RowsCellStyleBackColor = Properties.Settings.Default.RowCellStyleBackColor;
            dataGridViewCallReason.RowsCellStyleForeColor = Properties.Settings.Default.RowCellStyleForeColor;
            dataGridViewCallReason.RowsCellStyleSelectionBackColor = Properties.Settings.Default.RowCellStyleSelectionBackColor;
            dataGridViewCallReason.RowsCellStyleSelectionForeColor = Properties.Settings.Default.AlternatingRowCellStyleSelectionForeColor;
            rowsCellStyle.BackColor = Color.White;
            rowsCellStyle.ForeColor = Color.Black;
            rowsCellStyle.SelectionBackColor = Color.FromArgb(255, 247, 218);
            rowsCellStyle.SelectionForeColor = Color.Black;
            dataGridViewCallReason.RowsDefaultCellStyle = rowsCellStyle;
            dataGridViewCallReason.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewCallReason.ShowEditingIcon = false;
            dataGridViewCallReason.ShowRowErrors = false;
            dataGridViewCallReason.CellMouseClick += HandleCellMouseClick;
            dataGridViewCallReason.EditingControlShowing += DataGridViewCallReasonEditingControlShowing;
            // 
            // callReason
            // 
            callReason.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            callReasonCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            callReason.DefaultCellStyle = callReasonCellStyle;
            resources.ApplyResources(callReason, "callReason");
            callReason.Name = "callReason";
            callReason.ReadOnly = true;
            // 
            // toolStripCallReason
            // 
            toolStripCallReason.BackColor = Color.Transparent;
            resources.ApplyResources(toolStripCallReason, "toolStripCallReason");
            toolStripCallReason.ClickThrough = true;
            tableLayoutPanel.SetColumnSpan(toolStripCallReason, 3);
            toolStripCallReason.GripStyle = ToolStripGripStyle.Hidden;
            toolStripCallReason.Items.AddRange(new ToolStripItem[] { signalLightStatus, buttonSafe, buttonAddReason });
            toolStripCallReason.Name = "toolStripCallReason";
            toolStripCallReason.RenderMode = ToolStripRenderMode.System;
            // 
            // signalLightStatus
            // 
            signalLightStatus.Alignment = ToolStripItemAlignment.Right;
            signalLightStatus.BackColor = Color.Transparent;
            signalLightStatus.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(signalLightStatus, "signalLightStatus");
            signalLightStatus.LightColor = SignalLightColor.Grey;
            signalLightStatus.LightStyle = SignalLightStyle.Embedded31;
            signalLightStatus.Margin = new Padding(0);
            signalLightStatus.Name = "signalLightStatus";
            // 
            // buttonSafe
            // 
            buttonSafe.Alignment = ToolStripItemAlignment.Right;
            buttonSafe.BackColor = Color.Transparent;
            resources.ApplyResources(buttonSafe, "buttonSafe");
            buttonSafe.ForeColor = Color.Black;
            buttonSafe.Image = Properties.Resources.check_green_24x24;
            buttonSafe.Margin = new Padding(6, 0, 3, 0);
            buttonSafe.Name = "buttonSafe";
            // 
            // buttonAddReason
            // 
            buttonAddReason.Image = Properties.Resources.Plus_Size28;
            resources.ApplyResources(buttonAddReason, "buttonAddReason");
            buttonAddReason.Margin = new Padding(3, 0, 0, 0);
            buttonAddReason.Name = "buttonAddReason";
            buttonAddReason.Click += ButtonAddCallReasonClick;
            // 
            // TimeDependantCallReasonsInput
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Properties.Settings.Default.FormBackColor;
            Controls.Add(tableLayoutPanel);
            ForeColor = Color.Black;
            Name = "TimeDependantCallReasonsInput";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)dataGridViewCallReason).EndInit();
            toolStripCallReason.ResumeLayout(false);
            toolStripCallReason.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
