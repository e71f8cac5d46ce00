/*
 * Shows one guideline as a chain of pages that the agent fills in during a call, with a page
 * overview list, page navigation, save and delete. Init wires either a call dispatcher or one call
 * to the guideline controller, and it must run before the control loads because it creates the
 * lists every other method uses. RegardCall and DisregardCall switch between call mode and preview
 * mode. ShowGuideline starts the chain with the first page, and VerifyCurrentGuidelinePages
 * rebuilds it (following NextPageId in call mode, or every page in preview), then redraws the
 * overview and navigation buttons. Page controls are cached by page id and reused unless newer
 * page data arrives, and SaveGuideline collects the results of the pages in the chain for the
 * controller.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.Controls.GuidelineControls;
using AgentClient.App.ToolStrips;
using AgentClient.Core;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.BindingListView;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Guideline;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

#endregion

namespace AgentClient.App.Controls
{
    public partial class GuidelineControl : DropDownControl
    {
        #region Private Fields

        /// <summary>
        /// Guideline picked in the combo box. SelectFirstAvailableGuidline acts only while this is
        /// null, and HandleGuidelineUpdated also accepts updates that match it.
        /// </summary>
        private GuidelineInfo selectedGuidelineInfo;
        /// <summary>
        /// Backing list of the combo box. SetGuidelineSelection replaces its contents, and the
        /// combo box shows it through a view sorted by GuidelineName, so index 0 here is insertion
        /// order, not display order.
        /// </summary>
        private BindingListEx<GuidelineInfo> selectableGuidelineInfos;
        private ComboBox selectableGuidelineInfoComboBox;
        private IAcdCallDispatcher callDispatcher;
        private bool overviewVisible;
        /// <summary>
        /// Handed to every new GuidelinePage. A null argument to Init keeps this empty instance,
        /// and while it is empty SelectedResultCodes returns no codes.
        /// </summary>
        private IDictionary<int, string> allCallFlowResultCodes = new Dictionary<int, string>();
        /// <summary>
        /// One result code per element control that raised NewResultCode. Only non-empty codes are
        /// kept.
        /// </summary>
        private readonly IDictionary<Control, string> selectedResultCodes = new Dictionary<Control, string>();
        private IGuidelineController guidelineController;
        /// <summary>
        /// Shown in panelPage in place of the pages after a save.
        /// </summary>
        private FinishElement finshElement;
        /// <summary>
        /// DisregardCall saves automatically only when a guideline is shown, saved is false and
        /// changed is true.
        /// </summary>
        private bool saved;
        private bool changed;
        /// <summary>
        /// Cache of page controls keyed by page data id, across every guideline shown so far.
        /// Reset, disposal and GetGuidelinePage all work on it.
        /// </summary>
        private Dictionary<int, GuidelinePage> guidelinePageCollection;
        #endregion

        #region Public Properties & Events
        /// <summary>
        /// Raised after SaveGuideline has passed the result to the controller.
        /// </summary>
        public event EventHandler GuidelineSaved;
        #endregion

        #region Constructor

        /// <summary>
        /// Only sets up renderers and resource captions. One of the Init overloads must follow
        /// before the control is used.
        /// </summary>
        public GuidelineControl()
        {
            this.InitializeComponent();
            toolStrip.Renderer = new CustomToolStripRenderer();
            toolStripExGuideline.Renderer = new CustomToolStripRenderer();

            this.buttonForeward.Text = Captions.Vor;
            this.buttonPageBackward.Text = Captions.Zurück;
            this.toolStripButtonOverview.Text = Captions.Übersicht_Ein_Ausblenden;
            this.toolStripButtonPageReload.Text = Captions.Neu_Laden;
            this.buttonSave.Text = Captions.Speichern;
            this.buttonDelete.Text = Captions.Löschen;

            this.toolStripButtonOverview.ToolTipText = Captions.Übersicht_Ein_Ausblenden;
            this.toolStripButtonPageReload.ToolTipText = Captions.Neu_Laden;
            this.buttonSave.ToolTipText = Captions.Speichern;
            this.buttonDelete.ToolTipText = Captions.Löschen;
            this.buttonForeward.ToolTipText = Captions.Vor;
            this.buttonPageBackward.ToolTipText = Captions.Zurück;
         }

        /// <summary>
        /// Detaches from the dispatcher, the resize strip and the controller's update event if they
        /// are still attached.
        /// </summary>
        ~GuidelineControl()
        {
            DeregisterEventHandler();
            if (guidelineController != null)
            {
                guidelineController.GuidelineUpdated -= HandleGuidelineUpdated;
            }
        }

        /// <summary>
        /// Order matters here. The selectable list and the page containers must exist before the
        /// dispatcher handlers are attached and before InitCallDispatcher runs, because both can
        /// reach RegardCall, which uses them.
        /// </summary>
        internal void Init(IAcdCallDispatcher callDispatcher, IGuidelineController guidelineController)
        {
            this.callDispatcher = callDispatcher;
            this.guidelineController = guidelineController;
            InitSelectableGuidelineInfos();
            finshElement = new FinishElement();

            currentGuidelinePages = new List<GuidelinePage>();
            guidelinePageCollection = new Dictionary<int, GuidelinePage>();

            guidelineController.GuidelineUpdated += HandleGuidelineUpdated;
            guidelineController.GuidelineConfigurationChanged += HandleGuidelineConfigurationChanged;

            RegisterEventHandler();
            InitCallDispatcher(callDispatcher);
        }

        /// <summary>
        /// Set-up for a single call without a dispatcher. callDispatcher stays unset here, so
        /// RegisterEventHandler returns at its first check and attaches neither call nor resize
        /// handlers.
        /// </summary>
        internal void Init(IGuidedCall call, 
            IGuidelineController guidelineController,
            IDictionary<int, string> allCallFlowResultCodes)
        {
            // A null argument keeps the empty dictionary from the field initialiser.
            if (allCallFlowResultCodes != null)
            {
                this.allCallFlowResultCodes = allCallFlowResultCodes;
            }

            this.guidelineController = guidelineController;
            InitSelectableGuidelineInfos();
            finshElement = new FinishElement();

            currentGuidelinePages = new List<GuidelinePage>();
            guidelinePageCollection = new Dictionary<int, GuidelinePage>();

            guidelineController.GuidelineUpdated += HandleGuidelineUpdated;
            guidelineController.GuidelineConfigurationChanged += HandleGuidelineConfigurationChanged;

            RegisterEventHandler();
            RegardCall(call);
        }

        /// <summary>
        /// Unhooks and disposes every cached page, disposes the image list and resets colours,
        /// images and fonts of the toolbar items while detaching their click handlers. Any
        /// exception is logged, so the method does not throw.
        /// </summary>
        public void DisposeAll()
        {
            try
            {
                if (guidelinePageCollection != null)
                {
                    foreach(var item in guidelinePageCollection)
                    {
                        item.Value.NewResultCode -= HandleGuidlinePage_NewResultCode;
                        item.Value.Dispose();
                    }
                }

                this.listViewPages.LargeImageList.Dispose();
                this.listViewPages.ResetBindings();
                this.listViewPages.ResetText();
                this.listViewPages.ResetFont();
                this.listViewPages.ResetForeColor();
                this.listViewPages.ResetBackColor();
                this.listViewPages.MouseClick -= ListViewPages_MouseClick;
                this.imageList.Images.Clear();
                this.imageList.Dispose();

                this.buttonForeward.ResetBackColor();
                this.buttonForeward.ResetForeColor();
                this.buttonForeward.ResetImage();
                this.buttonForeward.ResetFont();
                this.buttonForeward.Click -= HandlePageForeward_Click;

                this.buttonPageBackward.ResetBackColor();
                this.buttonPageBackward.ResetForeColor();
                this.buttonPageBackward.ResetImage();
                this.buttonPageBackward.ResetFont();
                this.buttonPageBackward.Click -= HandlePageBackward_Click;

                this.buttonSave.ResetBackColor();
                this.buttonSave.ResetForeColor();
                this.buttonSave.ResetImage();
                this.buttonSave.ResetFont();
                this.buttonSave.Click -= HandleButtonSave_Click;

                this.buttonDelete.ResetBackColor();
                this.buttonDelete.ResetForeColor();
                this.buttonDelete.ResetImage();
                this.buttonDelete.ResetFont();
                this.buttonDelete.Click -= HandleButtonDelete_Click;

                this.selectableGuidelineInfoComboBox.SelectedIndexChanged -= this.HandleSelectableGuidelineInfoComboBox_Changed;
                this.selectableGuidelineInfoComboBox.Click -= this.HandleSelectableGuidelineInfoComboBox_Changed;

                this.toolStripButtonPageReload.ResetBackColor();
                this.toolStripButtonPageReload.ResetForeColor();
                this.toolStripButtonPageReload.ResetImage();
                this.toolStripButtonPageReload.ResetFont();
                this.toolStripButtonPageReload.Click -= HandleButtonPageReload_Click;

                this.toolStripButtonOverview.ResetBackColor();
                this.toolStripButtonOverview.ResetForeColor();
                this.toolStripButtonOverview.ResetImage();
                this.toolStripButtonOverview.ResetFont();
                this.toolStripButtonOverview.Click -= HandleToolStripButtonOverview_Click;

                this.toolStripComboBoxTest.ResetBackColor();
                this.toolStripComboBoxTest.ResetForeColor();
                this.toolStripComboBoxTest.ResetImage();
                this.toolStripComboBoxTest.ResetFont();
                this.toolStripComboBoxTest.Click -= ToolStripComboBoxTest_DropDownClosed;

                this.finshElement.ResetFont();
                this.finshElement.ResetBindings();
                this.finshElement.ResetForeColor();
                this.finshElement.ResetBackColor();

                foreach (var item in toolStrip.Items)
                {
                    var button = item as ToolStripButton;
                    if(button == null)
                    {

                    }
                    else
                    {
                        this.toolStripButtonPageReload.ResetBackColor();
                        this.toolStripButtonPageReload.ResetForeColor();
                        this.toolStripButtonPageReload.ResetImage();
                        this.toolStripButtonPageReload.ResetFont();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Selects the first guideline on load when none has been selected yet.
        /// </summary>
        protected override void OnLoad(EventArgs args)
        {
            base.OnLoad(args);
            SelectFirstAvailableGuidline();
        }

        /// <summary>
        /// Detaches from the controller, the dispatcher and the resize strip. It can run more than
        /// once, because removing a handler that is not attached has no effect.
        /// </summary>
        protected internal void OnClosed()
        {
            if (guidelineController != null)
            {
                guidelineController.GuidelineUpdated -= HandleGuidelineUpdated;
                guidelineController.GuidelineConfigurationChanged -= HandleGuidelineConfigurationChanged;
            }
            DeregisterEventHandler();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Inbound and outbound calls both lead to RegardCall, and a released call leads to
        /// DisregardCall. The resize handlers are attached only when a dispatcher is present,
        /// because of the early return above them.
        /// </summary>
        private void RegisterEventHandler()
        {
            if (callDispatcher == null) return;
            callDispatcher.InboundCall += OnCallDispatcher_NewCall;
            callDispatcher.OutboundCall += OnCallDispatcher_NewCall;
            callDispatcher.CallReleased += OnCallReleasedDispatcherCallReleased;

            if (statusStripForResize == null) return;
            statusStripForResize.MouseDown += HandleResizeBegin;
            statusStripForResize.MouseLeave += HandleResizeMouseLeave;
            statusStripForResize.MouseMove += HandleResizeControl;
            statusStripForResize.MouseUp += HandleResizeEnd;
        }

        /// <summary>
        /// Mirrors RegisterEventHandler. Each part is guarded by its own null check.
        /// </summary>
        internal void DeregisterEventHandler()
        {
            if (callDispatcher != null)
            {
                callDispatcher.InboundCall -= OnCallDispatcher_NewCall;
                callDispatcher.OutboundCall -= OnCallDispatcher_NewCall;
                callDispatcher.CallReleased -= OnCallReleasedDispatcherCallReleased;
            }

            if (statusStripForResize != null)
            {
                statusStripForResize.MouseDown -= HandleResizeBegin;
                statusStripForResize.MouseLeave -= HandleResizeMouseLeave;
                statusStripForResize.MouseMove -= HandleResizeControl;
                statusStripForResize.MouseUp -= HandleResizeEnd;
            }
        }

        /// <summary>
        /// With an active call, its guidelines are shown. Otherwise the combo box is filled with
        /// every guideline, the control enters the no-call state (preview if the controller offers
        /// it), and the first listed guideline is shown.
        /// </summary>
        private void InitCallDispatcher(IAcdCallDispatcher callDispatcher)
        {
            try
            {
                if (callDispatcher.CurrentCall != null)
                {
                    RegardCall(callDispatcher.CurrentCall);
                }
                else
                {
                    SetGuidelineSelection(guidelineController.GuidelineInfos);
                    DisregardCall();
                    
                    if (selectableGuidelineInfos.Count > 0)
                    {
                        ShowGuideline(selectableGuidelineInfos[0].GuidelineId);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Throws ArgumentException when no guideline is shown or the result belongs to another
        /// guideline id. The chain is rebuilt after each page takes in the result, so it can grow
        /// during the loop, and the loop condition re-reads Count. Example: the chain is [1], and
        /// the result completes page 1, whose NextPageId is 7. Rebuilding appends page 7, Count
        /// becomes 2, and index 1 is visited as well.
        /// </summary>
        internal void AbsorbGuidelineResult(GuidelineResult result)
        {
            if (currentGuideline == null || !(currentGuideline.GuidelineId == result.GuideLineId))
            {
                throw new ArgumentException("Result has no relation to current guideline!");
            }

            int i = 0;
            do
            {
                var page = currentGuidelinePages[i];
                page.AbsorbGuidelineResult(result);
                VerifyCurrentGuidelinePages();
                i++;
            }
            while (currentGuidelinePages.Count >= (i + 1));
           
            VerifyCurrentGuidelinePages();
        }

        /// <summary>
        /// Leaves preview mode, clears the results of every cached page and fills the combo box
        /// with the guidelines offered for this call. Any exception is logged and the control stays
        /// as it was at that point.
        /// </summary>
        private void RegardCall(IGuidedCall call)
        {
            try
            {
                PreviewMode = false;

                currentCall = call;
                ResetAllGuideLineResults();
                SetGuidelineSelection(currentCall.AvailableGuidlineInfos);
                if (selectableGuidelineInfos.Count > 0)
                {
                    GuidelineVisible = true;
                    GuidelineToolStripControlsVisible = true;

                    // An AutoGuidelineId above zero wins. Example: with AutoGuidelineId 0, the
                    // first entry of selectableGuidelineInfos is taken, which is the first in the
                    // call's list, not the first shown in the sorted combo box.
                    var guidelineId = currentCall.AutoGuidelineId > 0
                                          ? currentCall.AutoGuidelineId
                                          : selectableGuidelineInfos[0].GuidelineId;
                    SelectGuidelineInfoComboBoxItem(guidelineId);
                    // The Guideline overload always rebuilds, even if the same id is already
                    // shown.
                    ShowGuideline(guidelineController.GetGuideline(guidelineId));
                    // Reset after showing, so only a later ValueChanged from a page counts as an
                    // edit.
                    changed = false;

                }
                else
                {
                    GuidelineVisible = false;
                    GuidelineToolStripControlsVisible = false;
                }

                VerifyReadyForSave();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// The save must happen before currentCall is cleared, because SaveGuideline passes
        /// currentCall to the controller.
        /// </summary>
        private void DisregardCall()
        {
            if (this.currentGuideline != null && !saved && changed)
            {
                SaveGuideline();
            }

            currentCall = null;
            // After a call the guideline stays visible only when the controller offers preview.
            // VerifyReadyForSave then disables Save because no call is set.
            PreviewMode = guidelineController.PreviewFeatured;
            GuidelineVisible = previewMode;
            GuidelineToolStripControlsVisible = previewMode;
            ResetAllGuideLineResults();
            VerifyReadyForSave();
        }

        private Guideline currentGuideline;
        /// <summary>
        /// Visible chain of pages in order. Its first entry is the guideline's first page.
        /// </summary>
        private List<GuidelinePage> currentGuidelinePages;
        /// <summary>
        /// Position of the current page in the chain. It is -1 when the current page is not in the
        /// chain, and equals Count after a save.
        /// </summary>
        private int currentGuidelinePageIndex;
        private bool previewMode;

        /// <summary>
        /// Setter only, and it does nothing when the value is unchanged. In preview the page
        /// elements are read-only, the combo box lists every guideline, Delete is disabled, and the
        /// chain holds all pages.
        /// </summary>
        private bool PreviewMode
        {
            set
            {
                if (previewMode == value) return;

                previewMode = value;
                if (currentGuidelinePage != null)
                {
                    currentGuidelinePage.ElementsEnabled = !previewMode;
                }

                if (value) 
                {
                    SetGuidelineSelection(guidelineController.GuidelineInfos);
                }
    
                this.buttonDelete.Enabled = !previewMode;
                VerifyCurrentGuidelinePages();
            }
        }

        /// <summary>
        /// Hides or shows the whole title, page and navigation area in one step.
        /// </summary>
        private bool GuidelineVisible
        {
            set
            {
                tableLayoutPanelMain.Visible = value;
            }
        }

        private bool GuidelineToolStripControlsVisible
        {
            set
            {
                toolStripButtonOverview.Visible = value;
                toolStripComboBoxTest.Visible = value;
                toolStripButtonPageReload.Visible = value;
            }
        }

        private GuidelinePage currentGuidelinePage;
        private IGuidedCall currentCall;

        /// <summary>
        /// Going through this setter recalculates the index and the chain. ShowFinishPage writes
        /// the field directly and skips both.
        /// </summary>
        private GuidelinePage CurrentGuidlinePage
        {
            set
            {
                if (currentGuidelinePage == value) return;

                currentGuidelinePage = value;
                VerifyCurrentGuidelinePageIndex();
                VerifyCurrentGuidelinePages();
            }
        }

        /// <summary>
        /// Always true when the controller does not require completion before saving. Otherwise
        /// every page in the chain must have its mandatory entries done, and an empty chain also
        /// gives true.
        /// </summary>
        private bool MandatatoryEntriesComplete
        {
            get
            {
                if (!guidelineController.GuidelineSaveNotBeforeComplete) return true;

                foreach (var page in currentGuidelinePages)
                {
                    if (!page.MandatoryCompleted) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Complete means the last page in the chain meets its minimum and has no following page
        /// (NextPageId 0). It reads the last entry, so the chain must hold at least one page.
        /// </summary>
        private bool IsGuidelineComplete
        {
            get
            {
                var lastPage = currentGuidelinePages[currentGuidelinePages.Count - 1];
                return lastPage.MinimumCompleted && lastPage.NextPageId == 0;
            }
        }

        /// <summary>
        /// Returns the live dictionary only when call flow result codes exist. Otherwise it returns
        /// a fresh empty dictionary, so callers never see stale codes.
        /// </summary>
        internal IDictionary<Control, string> SelectedResultCodes
        {
            get { return (this.allCallFlowResultCodes != null &&
                         this.selectedResultCodes != null &&
                         this.allCallFlowResultCodes.Count > 0) ? this.selectedResultCodes :
                            new Dictionary<Control, string>(); }
        }

        /// <summary>
        /// The setter shows or hides the overview panel, repaints child controls and asks the
        /// current page to validate again.
        /// </summary>
        internal bool OverviewVisible
        {
            get
            {
                return overviewVisible;
            }
            set
            {
                overviewVisible = value;
                panelOverview.Visible = overviewVisible;
                Invalidate(true);
                HandleValidateNecessary(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Event handling

        private void OnCallDispatcher_NewCall(object sender, CallHandlerEventArgs args)
        {
            RegardCall(args.Call);
        }

        private void OnCallReleasedDispatcherCallReleased(object sender, CallHandlerEventArgs args)
        {
            DisregardCall();
        }

        /// <summary>
        /// The reloaded guideline comes back through GuidelineUpdated, which rebuilds the chain and
        /// returns to the same page id if possible.
        /// </summary>
        private void HandleButtonPageReload_Click(object sender, EventArgs args)
        {
            if (currentGuideline != null)
            {
                guidelineController.ReloadGuideline(currentGuideline.GuidelineId);
            }
        }

        private void HandleToolStripButtonOverview_Click(object sender, EventArgs args)
        {
            OverviewVisible = !OverviewVisible;
        }

        /// <summary>
        /// Only Yes clears anything; No and Cancel leave the entries as they are. The reset covers
        /// every cached page, not only those of the current guideline.
        /// </summary>
        private void HandleButtonDelete_Click(object sender, EventArgs args)
        {
            Logger.TraceUserPressed(this, buttonDelete);
            var result = XtraMessageBox.Show(
                Captions.FormGuideline_OnButtonDelete_Click_Sind_Sie_wirklich_sicher__dass_Sie_alle_Eingaben_löschen_möchten_,
                Captions.FormGuideline_OnButtonDelete_Click_Leitfaden_löschen, MessageBoxButtons.YesNoCancel);
            
            if (result == DialogResult.Yes)
            {
                ResetAllGuideLineResults();
            }
        }

        private void HandleButtonSave_Click(object sender, EventArgs e)
        {            
            SaveGuideline();
        }

        /// <summary>
        /// Example: after a save the index equals Count, so index - 1 is the last page and Back
        /// reopens it. If the computed index lies past the end, the last page is shown instead.
        /// Exceptions are logged.
        /// </summary>
        private void HandlePageBackward_Click(object sender, EventArgs args)
        {
            try
            {
                var index = currentGuidelinePageIndex - 1;
                if (index < currentGuidelinePages.Count)
                {
                    ShowPage(currentGuidelinePages[index]);
                }
                else if (currentGuidelinePages.Count != 0)
                {
                    index = currentGuidelinePages.Count - 1;
                    ShowPage(currentGuidelinePages[index]);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Forward is enabled only when a next entry exists (see VerifyNavigationOptions). An
        /// out-of-range access is caught and logged.
        /// </summary>
        private void HandlePageForeward_Click(object sender, EventArgs args)
        {
            try
            {
                ShowPage(currentGuidelinePages[currentGuidelinePageIndex + 1]);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Edits made in preview are ignored. Otherwise the entries count as unsaved, so
        /// DisregardCall will save them, and Delete becomes available again.
        /// </summary>
        private void HandleCurrentGuidlinePage_ValueChanged(object sender, EventArgs e)
        {
            if (previewMode) return;

            this.saved = false;
            this.changed = true;
            this.buttonDelete.Enabled = true;
        }

        /// <summary>
        /// Senders that are not IElementResultCodeControl are ignored. Example: control A reports
        /// "X" and the entry A to "X" is added; a later report with "X2" replaces it, and an empty
        /// report removes A.
        /// </summary>
        private void HandleGuidlinePage_NewResultCode(object sender, StringEventArgs args)
        {
            var guiResultControl = sender as IElementResultCodeControl;
            if (guiResultControl != null)
            {
                if (selectedResultCodes.ContainsKey(guiResultControl.Control))
                {
                    if (String.IsNullOrEmpty(args.StringValue))
                    {
                       selectedResultCodes.Remove(guiResultControl.Control);
                    }
                    else
                    {
                        selectedResultCodes[guiResultControl.Control] = args.StringValue;
                    }
                }
                else if (!String.IsNullOrEmpty(args.StringValue))
                {
                    selectedResultCodes.Add(guiResultControl.Control, args.StringValue);
                }
            }
        }

        /// <summary>
        /// A page's completion or next-page target changed, so the chain and the Save button are
        /// recalculated.
        /// </summary>
        private void HandleCurrentGuidelinePage_SignificantValueChanged(object sender, EventArgs args)
        {
            VerifyCurrentGuidelinePages();
            VerifyReadyForSave();
        }

        internal void HandleValidateNecessary(object sender, EventArgs e)
        {
            if (currentGuidelinePage != null)
            {
                currentGuidelinePage.Validate();
            }
        }

        /// <summary>
        /// Wired to both SelectedIndexChanged and Click. ShowGuideline(int) ignores the id that is
        /// already shown, so a click on the current entry does not rebuild the pages. A null
        /// selection only clears selectedGuidelineInfo.
        /// </summary>
        private void HandleSelectableGuidelineInfoComboBox_Changed(object sender, EventArgs args)
        {
            var selectedItem = selectableGuidelineInfoComboBox.SelectedItem as ObjectView<GuidelineInfo>;
            if (selectedItem != null)
            {
                selectedGuidelineInfo = selectedItem.Object;
                ShowGuideline(selectedGuidelineInfo.GuidelineId);
            }
            else
            {
                selectedGuidelineInfo = null;
            }
        }

        /// <summary>
        /// Marshals to the UI thread first. Updates are ignored unless they match the shown or the
        /// selected guideline.
        /// </summary>
        private void HandleGuidelineUpdated(object sender, GuidelineEventArgs eventArgs)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<object, GuidelineEventArgs>(HandleGuidelineUpdated), sender, eventArgs);
                    return;
                }

                var guideline = eventArgs.Guideline;
                Logger.Debug("FormGuideline.OnGuidelineUpdated {0}", guideline);

                if (!(currentGuideline != null && currentGuideline.GuidelineId == guideline.GuidelineId) && 
                    !(selectedGuidelineInfo != null && selectedGuidelineInfo.GuidelineId == guideline.GuidelineId))
                {
                    return;
                }

                // The page object is captured before rebuilding. Cached pages keep their answers
                // unless their Topicality is older, so the rebuilt chain can reach that page id
                // again, and TryShowPage then reopens it.
                var lastGuidlinePage = currentGuidelinePage;
                ShowGuideline(guideline);

                if (lastGuidlinePage != null) 
                {
                    TryShowPage(lastGuidlinePage.PageId);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// A configuration change selects the first guideline, but only if none is selected yet.
        /// </summary>
        private void HandleGuidelineConfigurationChanged(object sender, GuidelineConfigurationChangedArgs args)
        {
            try
            {
                SelectFirstAvailableGuidline();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion
      
        #region private helper methods
  
        /// <summary>
        /// List change events are suppressed while clearing and refilling, so the bound view
        /// rebuilds once, on the single ListChanged raised at the end. An empty input drops the
        /// shown guideline and hides the page area; selectedGuidelineInfo is left as it is.
        /// </summary>
        private void SetGuidelineSelection(IEnumerable<GuidelineInfo> guidelineInfos)
        {
            selectableGuidelineInfos.RaiseListChangedEvents = false;
            selectableGuidelineInfos.Clear();
            selectableGuidelineInfos.AddRange(guidelineInfos);
            selectableGuidelineInfos.RaiseListChangedEvents = true;
            selectableGuidelineInfos.RaiseListChanged();
            if (selectableGuidelineInfos.Count > 0) return;

            currentGuideline = null;
            GuidelineVisible = false;
        }

        /// <summary>
        /// Marshals to the UI thread. It does nothing when a guideline is already selected or the
        /// list is empty.
        /// </summary>
        private void SelectFirstAvailableGuidline()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action(this.SelectFirstAvailableGuidline));
                    return;
                }

                if (selectedGuidelineInfo != null) return;
                if (!(selectableGuidelineInfos.Count > 0)) return;

                var guidelineId = selectableGuidelineInfos[0].GuidelineId;
                Logger.Debug("FormGuideline.SelectFirstAvailableGuidline (guidelineId={0})", guidelineId);
                SelectGuidelineInfoComboBoxItem(guidelineId);
                ShowGuideline(guidelineId);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Searches only the current chain. An id that is not in the chain does nothing.
        /// </summary>
        private void TryShowPage(int pageId)
        {
            foreach (var page in currentGuidelinePages)
            {
                if (page.PageId != pageId) continue;

                ShowPage(page);
                break;
            }
        }

        /// <summary>
        /// Skips the controller lookup and rebuild when this id is already shown.
        /// </summary>
        private void ShowGuideline(int guidelineId)
        {
            if (currentGuideline != null && currentGuideline.GuidelineId == guidelineId) return;

            var guideline = guidelineController.GetGuideline(guidelineId);
            ShowGuideline(guideline);
        }

        /// <summary>
        /// The chain starts with the first page only, and VerifyCurrentGuidelinePages at the end
        /// extends it. A null guideline or one without pages clears the panel through
        /// ShowPage(null). If the cached first page is already current, ShowPage leaves it in
        /// place.
        /// </summary>
        private void ShowGuideline(Guideline guideline)
        {
            currentGuideline = guideline;
            currentGuidelinePages.Clear();
            if (currentGuideline != null && currentGuideline.GuidelinePageDataList.Count > 0)
            {
                GuidelinePageData guidelinePageData = currentGuideline.GuidelinePageDataList[0];
                var guidelinePage = GetGuidelinePage(guidelinePageData);
                currentGuidelinePages.Add(guidelinePage);

                ShowPage(guidelinePage);
                SelectGuidelineInfoComboBoxItem(guideline.GuidelineId);
            }
            else
            {
                ShowPage(null);
            }
            
            VerifyCurrentGuidelinePages();
        }

        /// <summary>
        /// Marshals to the UI thread and selects the item whose GuidelineId matches. Setting
        /// SelectedItem to a different item raises SelectedIndexChanged, which also reaches
        /// HandleSelectableGuidelineInfoComboBox_Changed and ShowGuideline. Nothing changes when no
        /// item matches.
        /// </summary>
        private void SelectGuidelineInfoComboBoxItem(int guidelineId)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(this.SelectGuidelineInfoComboBoxItem), new object[] { guidelineId });
            }
            else
            {
                foreach (var item in selectableGuidelineInfoComboBox.Items)
                {
                    var objectView = item as ObjectView<GuidelineInfo>;
                    if (objectView == null || guidelineId != objectView.Object.GuidelineId) continue;

                    Logger.Trace("FormGuideline.SelectGuidelineInfoComboBoxItem guidelineId={0}", guidelineId);
                    selectedGuidelineInfo = objectView.Object;
                    selectableGuidelineInfoComboBox.SelectedItem = objectView;
                    break;
                }
            }
        }

        /// <summary>
        /// Marshals to the UI thread and creates a new list on each call. SynchronizingObject makes
        /// the view raise its events on this control's thread. Without a hosted ComboBox the method
        /// returns before binding, and no selection handlers are attached.
        /// </summary>
        private void InitSelectableGuidelineInfos()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.InitSelectableGuidelineInfos));
            }
            else
            {
                selectableGuidelineInfos = new BindingListEx<GuidelineInfo>();
                var bindingListView = new BindingListView<GuidelineInfo>(selectableGuidelineInfos) { SynchronizingObject = this, Sort = "GuidelineName" };
                selectableGuidelineInfoComboBox = toolStripComboBoxTest.ComboBox;
              
                if (selectableGuidelineInfoComboBox == null) return;
                selectableGuidelineInfoComboBox.DisplayMember = "GuidelineName";
                selectableGuidelineInfoComboBox.ValueMember = "GuidelineId";
                selectableGuidelineInfoComboBox.DataSource = bindingListView;
                selectableGuidelineInfoComboBox.SelectedIndexChanged += this.HandleSelectableGuidelineInfoComboBox_Changed;
                selectableGuidelineInfoComboBox.Click += this.HandleSelectableGuidelineInfoComboBox_Changed;
            }
        }

        private void VerifyCurrentGuidelinePageIndex()
        {
            // IndexOf returns -1 when the current page is null or not in the chain.
            currentGuidelinePageIndex = currentGuidelinePages.IndexOf(currentGuidelinePage);
            VerifyNavigationOptions();
        }

        private void ResetAllGuideLineResults()
        {
            // Locks the cache while every cached page clears its results, then rebuilds the chain,
            // because completion states may have changed.
            lock (guidelinePageCollection)
            {
                Logger.Debug("FormGuidline.ResetAllGuideLineResults");
                foreach (var page in guidelinePageCollection.Values)
                    page.ResetResults();
            }
            VerifyCurrentGuidelinePages();
        }

        /// <summary>
        /// Collects results from the pages in the current chain only, so pages cut off by a changed
        /// answer are not saved. Any exception is logged and shown in a message box. A null
        /// guideline is only logged.
        /// </summary>
        private void SaveGuideline()
        {
            try
            {
                if (currentGuideline != null)
                {
                    GuidelineResult result = new GuidelineResult(currentGuideline.GuidelineId);

                    foreach (var page in currentGuidelinePages)
                    {
                        result.AddRange(page.GetPageResults());
                    }

                    guidelineController.UpdateGuidelineResult(currentCall, result);

                    // The warning stays empty when the last page meets its minimum and has no
                    // following page.
                    string warning = !IsGuidelineComplete ?
                            Captions.FormGuideline_OnButtonSave_Click_Sie_haben_den_Gesprächsleitfaden_noch_nicht_vollständig_ausgefüllt_ : string.Empty;

                    ShowFinishPage(currentGuideline.GuidelineName, DateTime.Now, warning);
                    // Setting the index to Count puts the position past the last page.
                    // VerifyNavigationOptions then enables only Back, which reopens the last page.
                    currentGuidelinePageIndex = currentGuidelinePages.Count;

                    VerifyCurrentGuidelinePages();

                    saved = true;
                    GuidelineSaved?.Invoke(this, EventArgs.Empty);
                    // Save stays disabled until the next ShowPage calls VerifyReadyForSave again.
                    buttonSave.Enabled = !saved;
                }
                else
                {
                    Logger.Error("{0}.{1} currentGuideline is NULL", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                XtraMessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Replaces the page with the finish element, showing the guideline name and the save time
        /// as a long time string. The field is cleared directly, so the setter's index and chain
        /// updates do not run here.
        /// </summary>
        private void ShowFinishPage(string guidelineName, DateTime timeStamp, string warning)
        {
            panelPage.Controls.Clear();
            finshElement.Parent = panelPage;
            this.labelPageTitle.Text = string.Empty;
            finshElement.InfoText = string.Format(
                Captions.FormGuideline_ShowFinishPage__0__wurde_um__1__gespeichert_, guidelineName,
                timeStamp.ToLongTimeString());
            finshElement.WarningText = warning;
            currentGuidelinePage = null;
            buttonForeward.Enabled = false;
            buttonPageBackward.Enabled = false;
        }

        /// <summary>
        /// Marshals to the UI thread. Showing the page that is already current does nothing. The
        /// old page's handlers are removed before the new one is attached, so events from only one
        /// page reach this control.
        /// </summary>
        private void ShowPage(GuidelinePage page)
        {
            if (this.InvokeRequired)
            {
                Logger.Debug("{0}.{1} InvokeRequired", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                this.Invoke(new Action<GuidelinePage>(this.ShowPage), new object[] {page});
                return;
            }
            if (this.currentGuidelinePage == page)
            {
                return;
            }

            if (currentGuidelinePage != null)
            {
                currentGuidelinePage.CompletedChanged -= HandleCurrentGuidelinePage_SignificantValueChanged;
                currentGuidelinePage.NextPageIdChanged -= HandleCurrentGuidelinePage_SignificantValueChanged;
                currentGuidelinePage.ValueChanged -= HandleCurrentGuidlinePage_ValueChanged;
            }
            panelPage.Controls.Clear();
            if (page != null)
            {
                GuidelinePageData guidelinePageData = page.GuidelinePageData;
                // Goes through the setter, so the index and chain are recalculated before the
                // title and handlers are set.
                CurrentGuidlinePage = page;

                page.ElementsEnabled = !previewMode;

                this.labelPageTitle.Text = guidelinePageData.Description;
                // Falls back to the page name when the description is empty.
                if (this.labelPageTitle.Text.Length == 0)
                {
                    this.labelPageTitle.Text = guidelinePageData.Name;
                }

                this.panelPage.Controls.Clear();
                page.Parent = panelPage;
                // Validate runs after the page is placed in the panel.
                page.Validate();
                
                currentGuidelinePage.CompletedChanged += HandleCurrentGuidelinePage_SignificantValueChanged;
                currentGuidelinePage.NextPageIdChanged += HandleCurrentGuidelinePage_SignificantValueChanged;
                currentGuidelinePage.ValueChanged += HandleCurrentGuidlinePage_ValueChanged;

                VerifyReadyForSave();
            }
            else
            {
                CurrentGuidlinePage = null;
            }
        }
        
        /// <summary>
        /// Save needs an active call and, when the controller demands it, every mandatory entry in
        /// the chain.
        /// </summary>
        private void VerifyReadyForSave()
        {
            var createSurveyButtonEnabled = currentCall != null && MandatatoryEntriesComplete;
            buttonSave.Enabled = createSurveyButtonEnabled;
        }

        /// <summary>
        /// Exceptions are logged, so callers such as property setters and event handlers continue
        /// after a failed rebuild.
        /// </summary>
        private void VerifyCurrentGuidelinePages()
        {
            try
            {
                if (previewMode)
                {
                    AdjustPreviewGuidelinePages();
                }
                else
                {
                    AdjustCurrentGuidelinePages();
                }

                RefreshPageOverview();
                VerifyNavigationOptions();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// In preview the chain is every page of the guideline in data list order, with no regard
        /// to answers.
        /// </summary>
        private void AdjustPreviewGuidelinePages()
        {
            currentGuidelinePages.Clear();
            if (currentGuideline == null) return;

            foreach (var pageItem in currentGuideline.GuidelinePageDataList)
            {
                currentGuidelinePages.Add(GetGuidelinePage(pageItem.Id));
            }
        }

        /// <summary>
        /// Marshals to the UI thread. Example: with 3 pages, index 2 enables Back only, and index 3
        /// (after a save) also enables Back only. Index -1 enables only Forward, which then opens
        /// the first page.
        /// </summary>
        private void VerifyNavigationOptions()
        {
            if (this.InvokeRequired)
            {
                Logger.Debug("{0}.{1} InvokeRequired", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                this.Invoke(new Action(VerifyNavigationOptions));
                return;
            }
            bool pageBackwardVisible, pageForewardVisible;
            if (currentGuidelinePages.Count > 0)
            {
                pageBackwardVisible = currentGuidelinePageIndex > 0;
                pageForewardVisible = currentGuidelinePageIndex < (currentGuidelinePages.Count - 1);
            }
            else
            {
                pageBackwardVisible = false;
                pageForewardVisible = false;
            }

            this.buttonForeward.Enabled = pageForewardVisible;
            this.buttonPageBackward.Enabled = pageBackwardVisible;
        }

        /// <summary>
        /// Keeps the chain consistent with the answers in call mode. If the first page misses its
        /// minimum, the chain shrinks to that page.
        /// </summary>
        private void AdjustCurrentGuidelinePages()
        {
            if (currentGuidelinePages.Count <= 0) return;

            var page = currentGuidelinePages[0];
            if (!page.MinimumCompleted)
            {
                currentGuidelinePages.RemoveRange(1, currentGuidelinePages.Count - 1);
            }
            else
            {
                bool goForwardOneStep;
                // Each entry must be the NextPageId of the entry before it. A wrong entry is
                // replaced when its predecessor is complete and names a next page; otherwise
                // everything after the predecessor is cut.
                for (var i = 1; i < currentGuidelinePages.Count; ++i)
                {
                    var tmpPage = currentGuidelinePages[i - 1];
                    page = currentGuidelinePages[i];
                    if (page.PageId != tmpPage.NextPageId)
                    {
                        if (tmpPage.NextPageId > 0 && tmpPage.MinimumCompleted)
                        {
                            currentGuidelinePages[i] = GetGuidelinePage(tmpPage.NextPageId);
                        }
                        else
                        {
                            RemoveAdjacentPages(i - 1);
                            break;
                        }
                    }
                    // A page that misses its minimum and is not last ends the chain right after
                    // itself.
                    if (page.MinimumCompleted || currentGuidelinePages.Count <= i + 1) continue;
                    RemoveAdjacentPages(i);
                    break;
                }

                if (currentGuidelinePages.Count <= 0) return;
                // Appends pages while the last page meets its minimum and names a next page. It
                // stops when a page with the same PageId and NextPageId is already in the chain,
                // so a cycle cannot loop forever. Example: chain [1] with page 1 pointing to 4,
                // and page 4 complete pointing to 0, gives [1, 4].
                do
                {
                    var lastPage = currentGuidelinePages[currentGuidelinePages.Count - 1];
                    if (lastPage.NextPageId > 0 && lastPage.MinimumCompleted)
                    {
                        var tmpPage = GetGuidelinePage(lastPage.NextPageId);
                        if (!currentGuidelinePages.Exists(x => x.NextPageId == tmpPage.NextPageId && x.PageId == tmpPage.PageId))
                        {
                            currentGuidelinePages.Add(tmpPage);
                            goForwardOneStep = true;
                        }
                        else
                        {
                            goForwardOneStep = false;
                        }
                    }
                    else
                    {
                        goForwardOneStep = false;
                    }
                }
                while (goForwardOneStep);
            }
        }

        /// <summary>
        /// Keeps entries 0 to index. Example: Count 5 and index 1 give offset 2 and remove 3
        /// entries, leaving 2.
        /// </summary>
        private void RemoveAdjacentPages(int index)
        {
            try
            {
                var offset = index + 1;
                var countToRemove = currentGuidelinePages.Count - offset;
                currentGuidelinePages.RemoveRange(offset, countToRemove);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Looks the id up in the current guideline, so currentGuideline must be set. It returns
        /// null when that guideline has no page data with this id.
        /// </summary>
        private GuidelinePage GetGuidelinePage(int guidelinePageId)
        {
            GuidelinePageData guidelinePageData = currentGuideline.GetGuidelinePageData(guidelinePageId);
            return guidelinePageData != null ? GetGuidelinePage(guidelinePageData) : null;
        }

        /// <summary>
        /// A cached page is reused, with its answers, unless the page data carries a higher
        /// Topicality. In that case a new page replaces the cache entry.
        /// </summary>
        private GuidelinePage GetGuidelinePage(GuidelinePageData guidelinePageData)
        {
            GuidelinePage page;
            if (guidelinePageCollection.TryGetValue(guidelinePageData.Id, out page)) 
            {
                if (page.Topicality < guidelinePageData.Topicality)
                {
                    page = null;
                }
            }
            if (page != null)
            {
                return page;
            }

            // The new page gets the panel's font and the call flow result codes. Its result code
            // handler is attached and InitPage runs before the page is cached.
            page = new GuidelinePage(guidelinePageData, panelPage.Font, allCallFlowResultCodes);
            page.NewResultCode += HandleGuidlinePage_NewResultCode;
            page.InitPage();
            guidelinePageCollection[guidelinePageData.Id] = page;
            
            return page;
        }
       
        /// <summary>
        /// Marshals on the list view and does nothing without a guideline. Image indexes follow the
        /// designer's image list: 0 green check, 1 yellow check, 2 clipboard with pen (current), 3
        /// clipboard, 4 inactive clipboard, 5 goal flag, 6 plain page.
        /// </summary>
        private void RefreshPageOverview()
        {
            if (this.listViewPages.InvokeRequired)
            {
                this.listViewPages.Invoke(new Action(this.RefreshPageOverview));
                return;
            }
            if (currentGuideline == null) return;

            listViewPages.Clear();
            var currentPageFound = false;
            foreach (var page in currentGuidelinePages)
            {
                int imageIndex;
                if (previewMode)
                {
                    imageIndex = (page == currentGuidelinePage) ? 2 : 6;
                }
                else
                {
                    // In call mode, pages before the current one show 0 if TotalCompleted and 1
                    // otherwise. The current page shows 2, and later pages show 3.
                    if (currentPageFound)
                        imageIndex = 3;
                    else if (page == currentGuidelinePage)
                    {
                        imageIndex = 2;
                        currentPageFound = true;
                    }
                    else
                        imageIndex = page.TotalCompleted ? 0 : 1;
                }

                var item = new ListViewItem(page.PageName, imageIndex);
                // The Tag lets ListViewPages_MouseClick open the page.
                item.Tag = page;
                listViewPages.Items.Add(item);
            }
            if (currentGuidelinePageIndex < listViewPages.Items.Count && currentGuidelinePageIndex >= 0)
            {
                listViewPages.EnsureVisible(currentGuidelinePageIndex);
            }
            if (previewMode) return;
            if (currentGuidelinePages.Count == 0) return;
            var lastPage = currentGuidelinePages[currentGuidelinePages.Count - 1];
            // The closing item is either a goal flag when the last page meets its minimum, or an
            // inactive entry named after the page that comes next. Neither has a Tag, so clicking
            // it does nothing.
            if (lastPage.MinimumCompleted)
            {
                listViewPages.Items.Add(new ListViewItem(string.Empty, 5));
            }
            else if (lastPage.NextPageId > 0)
            {
                var page = currentGuideline.GetGuidelinePageData(lastPage.NextPageId);
                listViewPages.Items.Add(new ListViewItem(page != null ? page.Name : string.Empty, 4));
            }
        }

        /// <summary>
        /// Opens the page stored in the Tag of the first selected item. Items without a page Tag
        /// are ignored, and exceptions are logged.
        /// </summary>
        private void ListViewPages_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {

                if (listViewPages.SelectedItems.Count <= 0) return;
                ListViewItem item = this.listViewPages.SelectedItems[0];
                if (item == null) return;
                GuidelinePage page = item.Tag as GuidelinePage;
                if (page != null)
                {
                    ShowPage(page);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Moves focus from the combo box back to the page once the drop-down closes.
        /// </summary>
        private void ToolStripComboBoxTest_DropDownClosed(object sender, EventArgs e)
        {
            this.panelPage.Focus();
        }

        /// <summary>
        /// Shows the status strip as an 18 pixel handle on the given side. For top or bottom
        /// docking, the main table gets 18 pixels of bottom padding.
        /// </summary>
        internal void SetGripStyle(DockStyle dockStyle)
        {
            try
            {
                DockStyle = dockStyle;
                statusStripForResize.Visible = true;
                statusStripForResize.AllowItemReorder = true;
                statusStripForResize.Cursor = Cursors.SizeAll;
                statusStripForResize.Dock = dockStyle;
                tableLayoutPanelMain.Padding = new Padding(0);

                if (dockStyle == DockStyle.Right || dockStyle == DockStyle.Left)
                {
                    statusStripForResize.Width = 18;
                }
                else
                {
                    statusStripForResize.Height = 18;
                    tableLayoutPanelMain.Padding = new Padding(0, 0, 0, 18);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion
    }
}
