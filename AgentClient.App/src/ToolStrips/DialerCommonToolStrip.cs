/*
 * Drives the bottom status bar of a dialer session. It shows the agent's number and an extension
 * box for outbound dialing, and offers pause with configured or typed break reasons, an
 * appointment reminder, logout, number change and a switch to the ACD service. Initialize wires
 * the bar to a state controller, agent info, a form manager and the session's change-service
 * method; the setters subscribe to their events and refresh the bar at once. Controller and form
 * manager changes are mapped to item visibility and enablement, and the pause drop-down is rebuilt
 * on each popup and torn down on close. Clicks and key presses are forwarded to the controller,
 * agent info or form manager, and several handlers log exceptions instead of rethrowing them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using AgentClient.App.Forms;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Session;
using AgentClient.Core.Resources;

using LicenseCheckResponse = AgentClient.Core.Dialer.LicenseCheckResponse;
using Logger = AgentClient.CrossCutting.Logger.Logger;

namespace AgentClient.App.ToolStrips
{
    /// <summary>
    /// A user control whose single bar, bar3, is the bar manager's status bar docked at the bottom;
    /// ToolStripBase supplies SwitchButtonAlarmOn and SwitchButtonAlarmOff for the pause and
    /// appointment buttons.
    /// </summary>
    public class DialerCommonToolStrip : ToolStripBase
    {
        #region Member variables


        /// <summary>
        /// Bound to the dialer session in Initialize and invoked only by the ACD button; it stays
        /// null until Initialize runs.
        /// </summary>
        private TelephonySession.ChangeServiceDelegate ChangeServiceMethod;
        /// <summary>
        /// Assigned through the AgentInfo setter, which refreshes the number controls; the
        /// finalizer clears the field directly.
        /// </summary>
        private IAgentInfo agentInfo;
        /// <summary>
        /// Subscribed and unsubscribed only through the StateController setter, HandleDisposed and
        /// the finalizer, so the four handlers are always attached or detached together.
        /// </summary>
        private StateController stateController;
        /// <summary>
        /// Read when the pause drop-down opens or the pause button is clicked, for break reasons
        /// and whether a reason is required; no events are taken from it.
        /// </summary>
        private ConfigController configController;
        /// <summary>
        /// Its PropertyChanged and AppointmentIsUp events are attached in the DialerFormManager
        /// setter and detached there or in the finalizer.
        /// </summary>
        private DialerFormManager dialerFormManager;
        /// <summary>
        /// Maps a break reason's ItemId to the one BarButtonItem built for it; entries are never
        /// removed, so cached items live as long as the control.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, BarItem> breakReasonThemeToolStripItems = new System.Collections.Generic.Dictionary<int, BarItem>();

        #endregion Member variables

        #region Control handling

        /// <summary>
        /// Captions from the resource class replace the designer's literal captions, and the agent
        /// number editor's handlers are attached once here for the control's lifetime.
        /// </summary>
        public DialerCommonToolStrip()
        {
            InitializeComponent();
            toolStripButtonLogout.Caption = Captions.Schließen;
            toolStripButtonChangeNumber.Caption = Captions.Wechseln;
            toolStripButtonMakeOutDialNow.Caption = Captions.Einbuchen;
            buttonPause.Caption = Captions.Pause;
            toolStripButtonAppointmentReminder.Caption = Captions.Terminerinnerung;
            toolStripButtonSwtichToACD.Caption = Captions.ACD;

            // Attached to the repository item's editor, so they fire for edits made in the agent
            // number box.
            toolStripTextBoxAgentNumber.Edit.EditValueChanged += HandleTextBoxAgentNumberTextChanged;
            toolStripTextBoxAgentNumber.Edit.KeyDown += HandleTextBoxAgentNumberKeyDown;

            // The Dispose override below only disposes designer components; detaching from the
            // controllers happens through this handler when Disposed is raised.
            Disposed += HandleDisposed;
        }

        /// <summary>
        /// Detaches from the long-lived controllers so they no longer keep this control alive or
        /// call into it after disposal.
        /// </summary>
        private void HandleDisposed(object sender, EventArgs e)
        {
            Disposed -= HandleDisposed;
            // Mirrors the unsubscriptions of the StateController setter, without the refresh that
            // setter performs.
            if (stateController != null)
            {
                stateController.Changed -= HandleStateControllerChanged;
                stateController.AgentNumberExtensionRequested -= HandleAgentNumberExtensionRequested;
                stateController.PropertyChanged -= HandleStateControllerPropertyChanged;
                stateController.LicenseCheckResponseReceived -= HandleLicenseCheckResponse;
            }

            if (agentInfo != null)
            {
                agentInfo.BlendingPartnerLoginConfirmed -= HandleBlendingPartnerLoginConfirmed;
            }
        }
        /// <summary>
        /// Austragen der Delegaten.
        /// </summary>
        ~DialerCommonToolStrip()
        {
            // Only fields are cleared here; the setters would refresh controls on the finalizer
            // thread.
            agentInfo = null;

            // Removing a handler that was never attached, or was already removed by
            // HandleDisposed, is a no-op for standard events.
            if (stateController != null)
            {
                stateController.Changed -= HandleStateControllerChanged;
                stateController.AgentNumberExtensionRequested -= HandleAgentNumberExtensionRequested;
                stateController.PropertyChanged -= HandleStateControllerPropertyChanged;
                stateController.LicenseCheckResponseReceived -= HandleLicenseCheckResponse;
            }
            stateController = null;

            if (dialerFormManager != null)
            {
                dialerFormManager.PropertyChanged -= HandleFormManagerPropertyChanged;
                dialerFormManager.AppointmentIsUp -= HandleAppointmentIsUp;
            }
            dialerFormManager = null;
        }


        #endregion Control handling

        #region Public interface

        /// <summary>
        /// Must run before the bar is used: most handlers dereference the controller, agent info
        /// and form manager without null checks. Agent info is assigned after the state controller
        /// so its setter can already validate against it.
        /// </summary>
        internal void Initialize(StateController stateController, ConfigController configController, IAgentInfo agentInfo, DialerFormManager dialerFormManager, DialerSession dialerSession)
        {
            // Stored without subscribing to any event.
            this.configController = configController;

            // A method-group delegate bound to this session instance; HandleSwitchToServiceClick
            // invokes it with the ACD service.
            ChangeServiceMethod = dialerSession.ChangeService;

            StateController = stateController;
            AgentInfo = agentInfo;
            // Assigning the manager also refreshes the appointment button through
            // HandleFormManagerPropertyChanged.
            DialerFormManager = dialerFormManager;
            // This subscription is the only one on agent info and is removed in HandleDisposed.
            AgentInfo.BlendingPartnerLoginConfirmed += HandleBlendingPartnerLoginConfirmed;
        }

        #endregion Public interface

        #region State handling

        private StateController StateController
        {
            set
            {
                // Detaches from the previous controller first, so reassigning never leaves the bar
                // listening to two controllers at once.
                if (stateController != null)
                {
                    stateController.Changed -= HandleStateControllerChanged;
                    stateController.AgentNumberExtensionRequested -= HandleAgentNumberExtensionRequested;
                    stateController.PropertyChanged -= HandleStateControllerPropertyChanged;
                    stateController.LicenseCheckResponseReceived -= HandleLicenseCheckResponse;
                }

                stateController = value;

                if (stateController != null)
                {
                    stateController.Changed += HandleStateControllerChanged;
                    stateController.AgentNumberExtensionRequested += HandleAgentNumberExtensionRequested;
                    stateController.PropertyChanged += HandleStateControllerPropertyChanged;
                    stateController.LicenseCheckResponseReceived += HandleLicenseCheckResponse;
                }

                // Called once right after rewiring so the bar reflects the new controller at once
                // instead of waiting for its first Changed event.
                HandleStateControllerChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hands the license check result back to the same controller to connect over VoIP; it
        /// touches no controls, so it is not marshalled to the UI thread.
        /// </summary>
        private void HandleLicenseCheckResponse(object sender, LicenseCheckResponseEventArgs args)
        {
            stateController.ConnectDialerViaVoip(args.LicenseCheckResponse);
        }


        private DialerFormManager DialerFormManager
        {
            set
            {
                if (dialerFormManager != null)
                {
                    dialerFormManager.PropertyChanged -= HandleFormManagerPropertyChanged;
                    dialerFormManager.AppointmentIsUp -= HandleAppointmentIsUp;
                }

                dialerFormManager = value;

                if (dialerFormManager != null)
                {
                    dialerFormManager.PropertyChanged += HandleFormManagerPropertyChanged;
                    dialerFormManager.AppointmentIsUp += HandleAppointmentIsUp;
                }

                // Same idea as the state controller setter: the appointment button is refreshed
                // immediately for the new manager.
                HandleFormManagerPropertyChanged(this, new PropertyChangedEventArgs(String.Empty));
            }
        }

        /// <summary>
        /// Blinks the appointment button for the duration carried by the event; this handler does
        /// not marshal to the UI thread.
        /// </summary>
        private void HandleAppointmentIsUp(object sender, ClientInTaskbarBlinkingEventArgs args)
        {
            SwitchButtonAlarmOn(toolStripButtonAppointmentReminder, args.BlinkDuration);
        }

        private void HandleFormManagerPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Form manager events can arrive on other threads; controls are only touched on the UI
            // thread.
            if (InvokeRequired)
            {
                // Invoke blocks the raising thread until the UI thread has run this handler again
                // with the same arguments.
                Invoke(new PropertyChangedEventHandler(HandleFormManagerPropertyChanged), new object[] { sender, args });
            }
            else
                AssumeFormManagerPermissions(dialerFormManager);
        }


        /// <summary>
        /// Re-applies state permissions so the ACD button picks up BlendingPartnerLoggedIn; this
        /// handler neither marshals to the UI thread nor checks Created.
        /// </summary>
        private void HandleBlendingPartnerLoginConfirmed(object sender, EventArgs e)
        {
            AssumeStatePermissions(stateController);
        }

        /// <summary>
        /// The setter refreshes the number controls and the outbound-dial button; both helpers
        /// return early while the state controller is still unset.
        /// </summary>
        private IAgentInfo AgentInfo
        {
            get { return agentInfo; }
            set
            {
                agentInfo = value;
                SetupAgentNumberInputControls(agentInfo);
                ValidateOutDialButton(agentInfo, stateController);
            }
        }

        private void HandleStateControllerChanged(object sender, EventArgs args)
        {
            // Before the handle exists InvokeRequired cannot marshal reliably, so changes arriving
            // before creation are dropped; the Initialize path and OnHandleCreated refresh the bar.
            if (Created)
            {
                if (InvokeRequired)
                {
                    Invoke(new EventHandler(HandleStateControllerChanged), new object[] { sender, args });
                }
                else
                    AssumeStatePermissions(stateController);
            }
        }

        /// <summary>
        /// The bar of a blended dialer session gets its handle only when first shown (it is hidden
        /// while the ACD is the service), after the changes it dropped meanwhile.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            AssumeStatePermissions(stateController);
        }

        /// <summary>
        /// Maps the controller's flags to item visibility and enablement, and a null controller
        /// leaves the bar unchanged. It runs from the Changed handler, OnHandleCreated and the
        /// blending-partner confirmation.
        /// </summary>
        private void AssumeStatePermissions(StateController stateController)
        {
            if (stateController == null)
                return;

            // Pause is hidden and disabled together when the controller cannot start one.
            buttonPause.Visibility = stateController.AbleToStartPause ? BarItemVisibility.Always : BarItemVisibility.Never;
            buttonPause.Enabled = stateController.AbleToStartPause;

            // The ACD button shows only in Pause (where Einbuchen is offered too, see
            // ValidateOutDialButton) and while a blending partner exists.
            toolStripButtonSwtichToACD.Visibility = stateController.CurrentStateValue == Core.Enums.AgentStateValue.Pause && agentInfo.BlendingPartnerAvailable ? BarItemVisibility.Always : BarItemVisibility.Never;

            // ValidateOutDialButton then sets the ACD button's visibility again, with the same
            // test when outbound dial is possible and hidden otherwise, and sets its enablement.
            SetupAgentNumberInputControls(agentInfo);
            ValidateOutDialButton(agentInfo, stateController);
        }

        /// <summary>
        /// The reminder button is visible and enabled together, both taken from
        /// AppointmentReminderFormPermitted.
        /// </summary>
        private void AssumeFormManagerPermissions(DialerFormManager formManager)
        {
            if (formManager == null)
                return;

            toolStripButtonAppointmentReminder.Enabled = formManager.AppointmentReminderFormPermitted;
            toolStripButtonAppointmentReminder.Visibility = formManager.AppointmentReminderFormPermitted ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Shared click handler for logout, change number and appointment reminder, told apart by
        /// comparing args.Item; an exception from any of them is logged, not rethrown.
        /// </summary>
        private void HandleMenuItemClick(object sender, ItemClickEventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, sender as ToolStripButton);
                if (args.Item == toolStripButtonAppointmentReminder)
                {
                    dialerFormManager.TryShowNextAppointmentsForm();
                }
                else if (args.Item == toolStripButtonLogout)
                {
                    stateController.Logout();
                }
                else if(args.Item == toolStripButtonChangeNumber)
                {
                    // ChangeAgentNumber returns the new number, which is shown at once with the
                    // current OutDial flag.
                    var number = agentInfo.ChangeAgentNumber();
                    SetAgentNumber(number, agentInfo.OutDial);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Disables the main buttons; the ACD button is not included.
        /// </summary>
        public void DisableButtons()
        {
            // Only Enabled is cleared and visibility is untouched; later state refreshes set
            // Enabled again for the pause and outbound-dial buttons.
            toolStripButtonLogout.Enabled = false;
            toolStripButtonChangeNumber.Enabled = false;
            toolStripButtonMakeOutDialNow.Enabled = false;
            buttonPause.Enabled = false;
            toolStripButtonAppointmentReminder.Enabled = false;

        }

        #endregion State handling

        #region Menu Item Handling

        /// <summary>
        /// The parameter shadows the field, while the controller is read from the field into a
        /// local. The prefix and suffix labels show only when the controller allows outbound
        /// dialing, and the change-number button also needs an active alternate number.
        /// </summary>
        private void SetupAgentNumberInputControls(IAgentInfo agentInfo)
        {
            try
            {
                var stateController = this.stateController;
                if (agentInfo == null || stateController == null)
                    return;
                if (stateController.AbleToMakeOutDial)
                {
                    // SetAgentNumber decides whether the extension box is visible; this branch
                    // does not set that box's visibility itself.
                    SetAgentNumber(agentInfo.CurrentAgentNumber, agentInfo.OutDial);

                    toolStripLabelAgentNumberPreFix.Visibility = BarItemVisibility.Always;
                    toolStripLabelAgentNumberPostFix.Visibility = BarItemVisibility.Always;
                    toolStripButtonChangeNumber.Visibility = agentInfo.AlternateNumberActive ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
                else
                {
                    // Without outbound dialing, every number-related item is hidden.
                    toolStripTextBoxAgentNumber.Visibility = BarItemVisibility.Never;

                    toolStripLabelAgentNumberPreFix.Visibility = BarItemVisibility.Never;
                    toolStripLabelAgentNumberPostFix.Visibility = BarItemVisibility.Never;
                    toolStripButtonChangeNumber.Visibility = BarItemVisibility.Never;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Example: an incomplete number with OutDial true shows the box filled with
        /// SuggestionNumberExtension between the Number and NumberPostExtension labels; with
        /// OutDial false the box is hidden and both labels are emptied. The non-short-circuit &amp;
        /// gives the same result as &amp;&amp; on these bools.
        /// </summary>
        private void SetAgentNumber(AgentNumber agentNumber, bool outDial)
        {
            // The extension box shows only when the number still lacks an extension and outbound
            // dial is on.
            if (agentNumber.Incomplete & outDial)
            {
                toolStripTextBoxAgentNumber.Enabled = true;
                toolStripTextBoxAgentNumber.Visibility = BarItemVisibility.Always;
                // This sets the caption, not EditValue; the typed value read by width, validation
                // and dialing comes from EditValue.
                toolStripTextBoxAgentNumber.Caption = agentInfo.SuggestionNumberExtension;
            }
            else
            {
                toolStripTextBoxAgentNumber.Visibility = BarItemVisibility.Never;
            }

            if (outDial)
            {
                toolStripLabelAgentNumberPreFix.Caption = agentNumber.Number;
                toolStripLabelAgentNumberPostFix.Caption = agentNumber.NumberPostExtension;
            }
            else
            {
                toolStripLabelAgentNumberPreFix.Caption = string.Empty;
                toolStripLabelAgentNumberPostFix.Caption = string.Empty;
            }
        }

        private void HandleTextBoxAgentNumberTextChanged(object sender, EventArgs args)
        {
            try
            {
                // Posts the editor value so EditValue holds the just-typed text before it is
                // cleaned and measured below.
                barManager.ActiveEditItemLink.PostEditor();
                // SIP addresses are left as typed; only telephone numbers are cleaned.
                if (agentInfo != null && !agentInfo.CurrentAgentNumber.NumberIsSipAddress)
                {
                    CheckAndCleanAgentNumber();
                }
                // Width follows the text: measured text plus 10 pixels, at least 30. Example: text
                // measuring 50 gives 60; empty text measures 0, giving 10, so 30 is used.
                int width = 10 + TextRenderer.MeasureText((string)toolStripTextBoxAgentNumber.EditValue, toolStripTextBoxAgentNumber.Font).Width;
                toolStripTextBoxAgentNumber.Width = width >= 30 ? width : 30;
                // Re-checks the outbound-dial button, because its enablement depends on whether
                // the box is empty.
                ValidateOutDialButton(agentInfo, stateController);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Reads EditValue and writes the cleaned result to Caption, leaving EditValue as typed.
        /// </summary>
        private void CheckAndCleanAgentNumber()
        {
            toolStripTextBoxAgentNumber.Caption = PhoneNumber.CleanPhoneNumber((string)toolStripTextBoxAgentNumber.EditValue);
        }

        /// <summary>
        /// Example: with OutDial on and an incomplete number, an empty box disables the button and
        /// one typed character enables it; a complete number enables it whatever the box holds, and
        /// null info or controller changes nothing.
        /// </summary>
        private void ValidateOutDialButton(IAgentInfo info, StateController controller)
        {
            if (info == null || controller == null)
                return;

            // Outbound dialing is allowed when the typed extension is non-empty, when the stored
            // number is already complete, or when outbound dial is off and no extension is needed.
            toolStripButtonMakeOutDialNow.Enabled = (((toolStripTextBoxAgentNumber.EditValue != null &&
                ((string)toolStripTextBoxAgentNumber.EditValue).Length > 0) || !info.CurrentAgentNumber.Incomplete) ||
                !info.OutDial);
            // Visibility follows AbleToMakeOutDial alone, independent of the enabled test above.
            toolStripButtonMakeOutDialNow.Visibility = controller.AbleToMakeOutDial ? BarItemVisibility.Always : BarItemVisibility.Never;


            if (controller.AbleToMakeOutDial)
            {
                // Uses the same visibility test as AssumeStatePermissions, read from the fields
                // rather than from the parameters.
                toolStripButtonSwtichToACD.Visibility = stateController.CurrentStateValue == Core.Enums.AgentStateValue.Pause && agentInfo.BlendingPartnerAvailable ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Shown buttons stay disabled until the partner login is confirmed; that
                // confirmation re-runs AssumeStatePermissions.
                toolStripButtonSwtichToACD.Enabled = agentInfo.BlendingPartnerLoggedIn;
            }
            else
            {
                toolStripButtonSwtichToACD.Visibility = BarItemVisibility.Never;
            }
        }

        private void HandleTextBoxAgentNumberKeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                // Return acts as a shortcut for the outbound-dial button, only while outbound
                // dialing is possible.
                if (args.KeyCode == Keys.Return)
                {
                    if (stateController.AbleToMakeOutDial)
                    {
                        // PerformClick raises the button's ItemClick, so the extension handling in
                        // HandleButtonMakeOutDialNowClick runs here too.
                        toolStripButtonMakeOutDialNow.PerformClick();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleButtonMakeOutDialNowClick(object sender, ItemClickEventArgs args)
        {
            Logger.TraceUserPressed(this, toolStripButtonMakeOutDialNow);
            // An incomplete number must get its extension before MakeOutDial, which is why the
            // typed value is stored first.
            if (agentInfo.CurrentAgentNumber.Incomplete)
            {
                // SIP addresses are stored as typed; other numbers are cleaned and written back
                // into the box before being stored as the extension.
                if (!agentInfo.CurrentAgentNumber.NumberIsSipAddress)
                {
                    toolStripTextBoxAgentNumber.EditValue = PhoneNumber.CleanPhoneNumber((string)toolStripTextBoxAgentNumber.EditValue);
                }
                agentInfo.SetAgentNumberExtension((string)toolStripTextBoxAgentNumber.EditValue);
            }

            // Reached for complete and incomplete numbers alike; complete numbers skip the
            // extension step.
            stateController.MakeOutDial();
        }

        private void HandleAgentNumberExtensionRequested(object sender, StringEventArgs args)
        {
            // Answers the controller's request with the current cleaned text from the box,
            // whatever state the box is in.
            args.StringValue = PhoneNumber.CleanPhoneNumber((string)toolStripTextBoxAgentNumber.EditValue);

        }

        #endregion Helper methods

        #region  BreakReason

        /// <summary>
        /// Reacts to any property change, whatever its name, by turning the pause button's alarm on
        /// or off from IsBreakReasonRequired; no UI-thread marshalling is done here.
        /// </summary>
        private void HandleStateControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (stateController.IsBreakReasonRequired)
            {
                SwitchButtonAlarmOn(buttonPause);
            }
            else
            {
                SwitchButtonAlarmOff(buttonPause);
            }
        }

        /// <summary>
        /// Private wrappers that only forward to the ToolStripBase methods of the same name.
        /// </summary>
        private void SwitchButtonAlarmOff(BarSubItem button)
        {
            base.SwitchButtonAlarmOff(button);
        }

        private void SwitchButtonAlarmOn(BarSubItem buttonStart)
        {
            base.SwitchButtonAlarmOn(buttonStart);
        }

        /// <summary>
        /// Runs each time the pause drop-down opens. It shows the free-text reason box unless only
        /// configured codes are allowed, then appends one link per configured break reason after
        /// the box; ButtonPauseCloseUp removes those links again.
        /// </summary>
        private void ButtonPausePopup(object sender, EventArgs e)
        {
            try
            {
                if (configController == null)
                    return;
                barEditItemIndividuelInput.Visibility = configController.BreakConfiguration.OnlyConfiguredCodes ? BarItemVisibility.Never : BarItemVisibility.Always;
                // These handlers are attached on every popup and detached in ButtonPauseCloseUp;
                // the pair must stay balanced or each reopen adds one more StartPause per Return
                // key.
                barEditItemIndividuelInput.Edit.KeyDown += HandleTextBoxIndividuellPauseCodeKeyDown;
                barEditItemIndividuelInput.Edit.EditValueChanged += HandleTextBoxEditValueChanged;

                // GetBreakReasonToolStripItem returns cached items, so repeated popups add links
                // to the same items rather than to new ones.
                foreach (BreakReason breakReason in configController.BreakReasons)
                {
                    buttonPause.AddItem(GetBreakReasonToolStripItem(breakReason));
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Posts the editor so EditValue is current when Return is read in the key handler.
        /// </summary>
        private void HandleTextBoxEditValueChanged(object sender, EventArgs args)
        {
            barManager.ActiveEditItemLink.PostEditor();
        }

        /// <summary>
        /// Return with text starts a pause with that text as the reason. With an empty box, Return
        /// starts a plain pause only when no reason is required; otherwise nothing happens and the
        /// menu stays open.
        /// </summary>
        private void HandleTextBoxIndividuellPauseCodeKeyDown(object sender, KeyEventArgs args)
        {
            if (args.KeyCode == Keys.Return)
            {
                Logger.TraceUserPressed(this, buttonPause);
                var editValue = (string)barEditItemIndividuelInput.EditValue;

                if (!string.IsNullOrEmpty(editValue))
                {
                    // Link 0 is the pause button's only bar link, so closing it closes the
                    // drop-down after a pause is started.
                    stateController.StartPause(editValue);
                    ((BarSubItemLink)buttonPause.Links[0]).CloseMenu();
                }
                else if (!configController.BreakConfiguration.Required)
                {
                    stateController.StartPause();
                    ((BarSubItemLink)buttonPause.Links[0]).CloseMenu();
                }
            }
        }


        /// <summary>
        /// Returns the menu item for a break reason; productive reasons get their own glyph.
        /// </summary>
        private BarItem GetBreakReasonToolStripItem(BreakReason breakReason)
        {
            // A fresh item is built on every call but dropped when the id is already cached, so
            // only the first build for an id is kept.
            var itemClicked = new BarButtonItem()
            {
                Caption = breakReason.ToString(),
                Tag = breakReason

            };
            // Items are cached per ItemId so each popup re-adds the same BarButtonItem instead of
            // a new one; a repeated ItemId returns the first item, whose caption and tag stay from
            // the first reason seen with that id.
            if (breakReasonThemeToolStripItems.ContainsKey(breakReason.ItemId))
            {
                return breakReasonThemeToolStripItems[breakReason.ItemId];
            }

            // The click handler is attached only once, when an item is first cached, so reopening
            // the menu never stacks duplicate handlers.
            itemClicked.ItemClick += HandleDropDownItemClicked;

            // Non-productive reasons get no glyph.
            if (breakReason.Productive)
            {
                itemClicked.Glyph = Properties.Resources.produktive_pause24x24;
            }

            breakReasonThemeToolStripItems[breakReason.ItemId] = itemClicked;
            return itemClicked;
        }

        /// <summary>
        /// Items whose tag is not a BreakReason are ignored; for a cached item the tag is the
        /// reason from the first build with that id.
        /// </summary>
        private void HandleDropDownItemClicked(object sender, ItemClickEventArgs args)
        {
            var item = args.Item;
            if (item == null)
                return;

            Logger.TraceUserPressed(this, item);

            // The tag holds the break reason set when the item was built.
            if (item.Tag is BreakReason breakReason)
            {
                stateController.StartPause(breakReason);
            }
        }

        private void ButtonPauseCloseUp(object sender, EventArgs e)
        {
            // The loop stops at index 1, so link 0 (the individual-input editor from the designer)
            // survives every close; only the break-reason links added on popup are removed.
            // Counting down keeps the remaining indexes valid while removing.
            for (var i = buttonPause.ItemLinks.Count - 1; i > 0; i--)
            {
                buttonPause.ItemLinks.RemoveAt(i);
            }
            // Detaches the handlers ButtonPausePopup attached, so one subscription exists per open
            // menu.
            barEditItemIndividuelInput.Edit.KeyDown -= HandleTextBoxIndividuellPauseCodeKeyDown;
            barEditItemIndividuelInput.Edit.EditValueChanged -= HandleTextBoxEditValueChanged;
            // Visibility is reset to Always here; the next popup sets it again from
            // OnlyConfiguredCodes.
            barEditItemIndividuelInput.Visibility = BarItemVisibility.Always;
        }

        /// <summary>
        /// Bar-manager-wide click handler; only the pause button is acted on, and every other item
        /// reaching here is ignored.
        /// </summary>
        private void barManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == buttonPause)
            {
                // ItemClickFireMode is Immediate, so clicking the pause button itself fires here;
                // a plain pause without a reason is started only when no reason is required, and
                // otherwise the menu stays open for a choice.
                if (!configController.BreakConfiguration.Required)
                {
                    stateController.StartPause();
                    barManager.CloseMenus();
                }
            }
        }

        private void HandleSwitchToServiceClick(object sender, ItemClickEventArgs e)
        {
            Logger.TraceUserPressed(this, sender as ToolStripButton);
            // Does nothing if Initialize has not set the delegate.
            ChangeServiceMethod?.Invoke(Core.Enums.Service.ACD);
        }

        /// <summary>
        /// Disposes only the designer container that owns the bar manager; base.Dispose raises
        /// Disposed, which runs HandleDisposed to detach from the controllers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Owns the bar manager and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Drop-down whose first link is the free-text reason box; popups add break-reason links
        /// after it, and closing removes them.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem buttonPause;
        private DevExpress.XtraBars.BarEditItem barEditItemIndividuelInput;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditIndividuellInput;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarButtonItem toolStripButtonLogout;
        private DevExpress.XtraBars.BarStaticItem toolStripLabelAgentNumberPreFix;
        /// <summary>
        /// Extension editor: its EditValue holds the typed text, and its Caption is set from the
        /// suggestion and from the cleaned text.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem toolStripTextBoxAgentNumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditAgentNumber;
        private DevExpress.XtraBars.BarStaticItem toolStripLabelAgentNumberPostFix;
        private DevExpress.XtraBars.BarButtonItem toolStripButtonChangeNumber;
        private DevExpress.XtraBars.BarButtonItem toolStripButtonMakeOutDialNow;
        private DevExpress.XtraBars.BarButtonItem toolStripButtonAppointmentReminder;
        private DevExpress.XtraBars.BarButtonItem toolStripButtonSwtichToACD;

        /// <summary>
        /// Designer layout: one bottom-docked status bar holding logout, number prefix, extension
        /// box, number suffix, change-number, outbound-dial, pause, appointment and ACD items in
        /// that order. Pause opens a sub-menu whose only designer link is the free-text reason box,
        /// and its clicks fire immediately into barManager_ItemClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.toolStripButtonLogout = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripLabelAgentNumberPreFix = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripTextBoxAgentNumber = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEditAgentNumber = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.toolStripLabelAgentNumberPostFix = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripButtonChangeNumber = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButtonMakeOutDialNow = new DevExpress.XtraBars.BarButtonItem();
            this.buttonPause = new DevExpress.XtraBars.BarSubItem();
            this.barEditItemIndividuelInput = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEditIndividuellInput = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.toolStripButtonAppointmentReminder = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButtonSwtichToACD = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditAgentNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndividuellInput)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonPause,
            this.barEditItemIndividuelInput,
            this.toolStripButtonLogout,
            this.toolStripLabelAgentNumberPreFix,
            this.toolStripTextBoxAgentNumber,
            this.toolStripLabelAgentNumberPostFix,
            this.toolStripButtonChangeNumber,
            this.toolStripButtonMakeOutDialNow,
            this.toolStripButtonAppointmentReminder,
            this.toolStripButtonSwtichToACD});
            this.barManager.MaxItemId = 10;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditIndividuellInput,
            this.repositoryItemTextEditAgentNumber});
            this.barManager.StatusBar = this.bar3;
            this.barManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barManager_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Benutzerdefiniert 4";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonLogout, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolStripLabelAgentNumberPreFix, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolStripTextBoxAgentNumber),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolStripLabelAgentNumberPostFix),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonChangeNumber, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonMakeOutDialNow, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonPause, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonAppointmentReminder, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonSwtichToACD, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Benutzerdefiniert 4";
            // 
            // toolStripButtonLogout
            // 
            this.toolStripButtonLogout.Caption = "Abmelden";
            this.toolStripButtonLogout.Glyph = Properties.Resources.LockClosed_Dockbar;
            this.toolStripButtonLogout.Id = 2;
            this.toolStripButtonLogout.Name = "toolStripButtonLogout";
            this.toolStripButtonLogout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleMenuItemClick);
            // 
            // toolStripLabelAgentNumberPreFix
            // 
            this.toolStripLabelAgentNumberPreFix.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.toolStripLabelAgentNumberPreFix.Caption = "Pre";
            this.toolStripLabelAgentNumberPreFix.Id = 3;
            this.toolStripLabelAgentNumberPreFix.Name = "toolStripLabelAgentNumberPreFix";
            this.toolStripLabelAgentNumberPreFix.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // toolStripTextBoxAgentNumber
            // 
            this.toolStripTextBoxAgentNumber.Edit = this.repositoryItemTextEditAgentNumber;
            this.toolStripTextBoxAgentNumber.Id = 4;
            this.toolStripTextBoxAgentNumber.Name = "toolStripTextBoxAgentNumber";
            // 
            // repositoryItemTextEditAgentNumber
            // 
            this.repositoryItemTextEditAgentNumber.AutoHeight = false;
            this.repositoryItemTextEditAgentNumber.Name = "repositoryItemTextEditAgentNumber";
            // 
            // toolStripLabelAgentNumberPostFix
            // 
            this.toolStripLabelAgentNumberPostFix.Caption = "Post";
            this.toolStripLabelAgentNumberPostFix.Id = 5;
            this.toolStripLabelAgentNumberPostFix.Name = "toolStripLabelAgentNumberPostFix";
            this.toolStripLabelAgentNumberPostFix.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // toolStripButtonChangeNumber
            // 
            this.toolStripButtonChangeNumber.Caption = "Wechseln";
            this.toolStripButtonChangeNumber.Glyph = Properties.Resources.wechseln;
            this.toolStripButtonChangeNumber.Id = 6;
            this.toolStripButtonChangeNumber.Name = "toolStripButtonChangeNumber";
            this.toolStripButtonChangeNumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleMenuItemClick);
            // 
            // toolStripButtonMakeOutDialNow
            // 
            this.toolStripButtonMakeOutDialNow.Caption = "Einbuchen";
            this.toolStripButtonMakeOutDialNow.Glyph = Properties.Resources.bereit;
            this.toolStripButtonMakeOutDialNow.Id = 7;
            this.toolStripButtonMakeOutDialNow.Name = "toolStripButtonMakeOutDialNow";
            this.toolStripButtonMakeOutDialNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleButtonMakeOutDialNowClick);
            // 
            // buttonPause
            // 
            this.buttonPause.Caption = "Pause";
            this.buttonPause.Glyph = Properties.Resources.pause;
            this.buttonPause.Id = 0;
            this.buttonPause.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Immediate;
            this.buttonPause.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barEditItemIndividuelInput, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.CloseUp += new System.EventHandler(this.ButtonPauseCloseUp);
            this.buttonPause.Popup += new System.EventHandler(this.ButtonPausePopup);
            // 
            // barEditItemIndividuelInput
            // 
            this.barEditItemIndividuelInput.Caption = "Individuelle Eingabe";
            this.barEditItemIndividuelInput.Edit = this.repositoryItemTextEditIndividuellInput;
            this.barEditItemIndividuelInput.Glyph = Properties.Resources.shortcuts_24x24;
            this.barEditItemIndividuelInput.Id = 1;
            this.barEditItemIndividuelInput.Name = "barEditItemIndividuelInput";
            this.barEditItemIndividuelInput.Width = 100;
            // 
            // repositoryItemTextEditIndividuellInput
            // 
            this.repositoryItemTextEditIndividuellInput.AutoHeight = false;
            this.repositoryItemTextEditIndividuellInput.Name = "repositoryItemTextEditIndividuellInput";
            // 
            // toolStripButtonAppointmentReminder
            // 
            this.toolStripButtonAppointmentReminder.Caption = "Terminerinnerung";
            this.toolStripButtonAppointmentReminder.Glyph = Properties.Resources.wecker_24x24;
            this.toolStripButtonAppointmentReminder.Id = 8;
            this.toolStripButtonAppointmentReminder.Name = "toolStripButtonAppointmentReminder";
            this.toolStripButtonAppointmentReminder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleMenuItemClick);
            // 
            // toolStripButtonSwtichToACD
            // 
            this.toolStripButtonSwtichToACD.Caption = "ACD";
            this.toolStripButtonSwtichToACD.Glyph = Properties.Resources.acd;
            this.toolStripButtonSwtichToACD.Id = 9;
            this.toolStripButtonSwtichToACD.LargeGlyph = Properties.Resources.acd;
            this.toolStripButtonSwtichToACD.Name = "toolStripButtonSwtichToACD";
            this.toolStripButtonSwtichToACD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleSwitchToServiceClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(691, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 0);
            this.barDockControlBottom.Size = new System.Drawing.Size(691, 35);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(691, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // DialerCommonToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DialerCommonToolStrip";
            this.Size = new System.Drawing.Size(691, 35);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditAgentNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndividuellInput)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
