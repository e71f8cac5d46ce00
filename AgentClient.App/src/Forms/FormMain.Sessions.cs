/*
 * Wires telephony sessions into the main window. An ACD session or a dialer session is attached to
 * its view-profile controller, form manager, status-bar LEDs and event handlers. Property setters
 * detach handlers from a previous softphone, dialer new-call or dialer state controller and attach
 * them to the new one, so that swapping a session does not leave stale subscriptions. Dialer call
 * announcements open one FormCall per ToGo id and remember its window position per campaign;
 * CleanClientCache prunes and stores those positions in the client cache. Handlers raised on other
 * threads marshal themselves back to the UI thread through Invoke before touching controls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.App.ToolStrips;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer;
using AgentClient.Core.Dialer.CampaignBlocking;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Dialer.WrapUpTime;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using AgentClient.Core.Softphone;
using AgentClient.Core.TapiCore;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using WeifenLuo.WinFormsUI.Docking;
using Captions = AgentClient.Core.Resources.Captions;

namespace AgentClient.App.Forms
{
    internal partial class FormMain : Form4Com
    {
        private void HandleBlendingPartnerReadyForService(object sender, TelephonySessionEventArgs args)
        {
            // The session is implanted before the flag is set, so the partner's form managers and
            // handlers are wired by the time BlendingPartnerLoggedIn becomes true.
            var session = args.Session;
            Logger.Debug("FormMain.HandleBlendingPartnerReadyForService {0}", session);
            ImplantSession(session);
            agentInfo.BlendingPartnerLoggedIn = true;
        }

        private void HandleServiceSwitched(object sender, SwitchToServiceEventArgs args)
        {
            try
            {
                Logger.Debug("FormMain.HandleSwitchToService {0}", args.Service);
                // The current view profile is saved before SetService, so the layout of the
                // service being left is kept and not overwritten by the new one.
                SaveCurrentViewProfile();

                SetService(args.Service);
            }
            catch (System.Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Write-only property that moves the two status handlers from the old controller to the
        /// new one. Without the unsubscribe, a replaced controller would keep refreshing the status
        /// bar.
        /// </summary>
        private SoftphoneController SoftphoneController
        {
            set
            {
                if (softphoneController != null)
                {
                    softphoneController.AvailableChanged -= HandleSoftphoneStatusChanged;
                    softphoneController.RegisteredChanged -= HandleSoftphoneStatusChanged;
                }

                softphoneController = value;
                if (softphoneController != null)
                {
                    // Setting SynchronizingObject to the form lets the controller raise its events
                    // on the UI thread.
                    softphoneController.SynchronizingObject = this;
                    softphoneController.AvailableChanged += HandleSoftphoneStatusChanged;
                    softphoneController.RegisteredChanged += HandleSoftphoneStatusChanged;
                }

                // Refreshes at once, also when value is null, which hides both SIP labels.
                ShowSoftphoneStatus();
            }
        }

        private void HandleSoftphoneStatusChanged(object sender, EventArgs args)
        {
            ShowSoftphoneStatus();
        }

        private void ShowSoftphoneStatus()
        {
            try
            {
                // Re-enters itself on the UI thread when called from another thread; the early
                // return keeps the body from running twice.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(ShowSoftphoneStatus));
                    return;
                }

                // With no controller, or an unavailable one, both SIP labels are hidden. Otherwise
                // the SIP label shows, with a green LED when registered and a red LED plus the
                // not-registered caption when not.
                if (softphoneController == null || !softphoneController.Available)
                {
                    statusLabelSip.Visibility = BarItemVisibility.Never;
                    statusLabelSipTls.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    statusLabelSip.Visibility = BarItemVisibility.Always;
                    if (softphoneController.IsRegistered)
                    {
                        if (softphoneController.IsSecure)
                        {
                            // The TLS label shows only when the registration is secure, and its
                            // tooltip is rebuilt on each refresh.
                            statusLabelSipTls.Visibility = BarItemVisibility.Always;
                            statusLabelSipTls.SuperTip = CreateToolTipForTls();
                        }
                        else
                        {
                            statusLabelSipTls.Visibility = BarItemVisibility.Never;
                        }

                        statusLabelSip.Glyph = Properties.Resources.Led_Green_Embedded_17;
                        if (!string.IsNullOrEmpty(softphoneController.RegisterName))
                        {
                            string name;
                            // Only the part before the first '@' is shown. For example,
                            // RegisterName "1234@host" gives index 4, name "1234" and caption
                            // "SIP: 1234"; a name without '@' is shown whole.
                            if (softphoneController.RegisterName.Contains("@"))
                            {
                                var sipNameIndex = softphoneController.RegisterName.IndexOf("@", StringComparison.Ordinal);
                                name = softphoneController.RegisterName.Substring(0, sipNameIndex);
                            }
                            else
                            {
                                name = softphoneController.RegisterName;
                            }

                            statusLabelSip.Caption = "SIP: " + name;
                        }
                        else
                        {
                            statusLabelSip.Caption = "SIP";
                        }
                    }
                    else
                    {
                        statusLabelSipTls.Visibility = BarItemVisibility.Never;
                        statusLabelSip.Glyph = Properties.Resources.Led_Red_Embedded_17;
                        statusLabelSip.Caption = Captions.SIP_Nicht_registriert;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Common entry point for any session. It sets the UI thread and TAPI instance, then
        /// dispatches on the runtime type. Because acdSession and dialerSession have static types
        /// AcdSession and DialerSession, the calls below pick the typed overloads and do not
        /// recurse into this one. The view-profile controller is stored before the typed overload
        /// runs. A session of neither type only gets the shared steps at the end.
        /// </summary>
        private void ImplantSession(TelephonySession session)
        {
            Logger.Debug("FormMain.ImplantAgent(User)");
            session.SynchronizingObject = this;
            session.TapiInstance = tapi;

            if (session is AcdSession acdSession)
            {
                acdViewProfileController = acdSession.ViewProfileController;
                acdViewProfileController.SynchronizingObject = this;
                ImplantSession(acdSession);
            }
            else
            {
                if (session is DialerSession dialerSession)
                {
                    dialerViewProfileController = dialerSession.ViewProfileController;
                    dialerViewProfileController.SynchronizingObject = this;
                    ImplantSession(dialerSession);

                }
            }

            // These shared steps run after the typed overload, so they see the ACD or dialer
            // fields it has just assigned.
            SetAgentSnomLine();
            CheckAcdAgentTapiLine();
            RegisterEventHandler();
            Logger.Debug("FormMain.ImplantAgent(User) processed");
        }

        /// <summary>
        /// Attaches an ACD session. Exceptions are logged and swallowed, so the caller continues
        /// with the shared steps even if wiring fails partway.
        /// </summary>
        private void ImplantSession(AcdSession acdSession)
        {
            try
            {
                Logger.Debug("FormMain.ImplantSession(AcdSession)");
                AcdSession = acdSession;

                CreateAcdFormManager(acdSession);

                // Registration for online-state changes comes before ShowAcdAgentOnlineState, so
                // the LED shows the current state and follows later changes.
                acdSession.RegisterForAgentOnlineStateChanged();
                clipboardManager.CallDispatcher = acdSession.CallDispatcher;
                InitAcdKeyController();
                statusLedAcdAgent.Visibility = BarItemVisibility.Always;
                ShowAcdAgentOnlineState();
                RegisterEventHandler();

                // The click-to-call callback manager is created only when a blending controller
                // exists, and only once; later ACD sessions reuse the first instance.
                if (blendingController != null && c2cCallbackManager == null)
                {
                    c2cCallbackManager = new C2CCallbackManager(AcdSession, blendingController, this);
                }

                Logger.Debug("FormMain.ImplantAgent(AcdSession) processed");
            }
            catch (System.Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Creates the ACD form manager once and then only swaps its session. Frozen is copied from
        /// the session's view-profile controller only at creation, so a later session does not
        /// change it here.
        /// </summary>
        private void CreateAcdFormManager(AcdSession acdSession)
        {
            if (acdFormManager == null)
            {
                acdFormManager = new AcdFormManager(dockPanel, this, applicationInfo);
                acdFormManager.PropertyChanged += HandleMiniViewPropChanged;
                acdFormManager.ForceShowMiniView += HandleMiniViewClick;
                // Forms preloaded into tmpAcdFormManager are handed over to the real manager.
                acdFormManager.SetPreloadForms(tmpAcdFormManager);

                if (acdSession != null)
                {
                    acdFormManager.Frozen = acdSession.ViewProfileController.Frozen;
                }
                else
                {
                    Logger.Warn("FormMain.CreateAcdFormManager acdSession is NULL");
                }
            }

            // Runs on every call, including the one that creates the manager, and also when
            // acdSession is null.
            acdFormManager.AcdSession = acdSession;
        }

        /// <summary>
        /// Attaches a dialer session. The form manager and the tray icon are created once and
        /// reused. The toolbar, the controller properties and the cache cleanup are redone for each
        /// session. Exceptions are logged and swallowed.
        /// </summary>
        private void ImplantSession(DialerSession dialerSession)
        {
            try
            {
                Logger.Debug("FormMain.ImplantSession(DialerSession)");
                this.dialerSession = dialerSession;

                if (dialerFormManager == null)
                {
                    dialerFormManager = new DialerFormManager(dockPanel, this, applicationInfo);
                    dialerFormManager.Frozen = dialerSession.ViewProfileController.Frozen;

                    // The lambda re-applies the form manager's permissions whenever any of its
                    // properties change.
                    dialerFormManager.PropertyChanged += (a, c) => { AssumeDialerFormManagerPermissions(dialerFormManager); };

                    dialerFormManager.AppointmentIsUp += StartClientBlinkingInTaskbar;
                }

                // The toolstrip gets the session's controllers before the form manager receives
                // the session.
                dialerCommonToolStrip.Initialize(dialerSession.StateController, dialerSession.ConfigController, dialerSession.AgentInfo, dialerFormManager, dialerSession);
                dialerFormManager.Session = dialerSession;

                dialerSession.RegisterForAgentOnlineStateChanged();

                // Assigning through the properties detaches handlers from the previous session's
                // controllers and attaches them to these.
                DialerNewCallController = dialerSession.NewCallController;
                DialerStateController = dialerSession.StateController;

                // Runs after dialerSession is assigned, because the cleanup reads its client cache
                // and campaign list.
                CleanClientCache();

                if (dialerNotifyIcon == null)
                {
                    dialerNotifyIcon = new NotifyIcon();
                    SetNotifyIcon(dialerNotifyIcon);
                    // Hiding the icon when its balloon closes keeps it in the tray only while a
                    // message is shown.
                    dialerNotifyIcon.BalloonTipClosed += (a, c) => { dialerNotifyIcon.Visible = false; };
                }

                statusLedDialerAgent.Visibility = BarItemVisibility.Always;
                ShowDialerAgentOnlineState();
                RegisterEventHandler();

                Logger.Debug("FormMain.ImplantAgent(DialerAgent) processed");
            }
            catch (System.Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Drops stored FormCall positions of campaigns the campaign-blocking controller no longer
        /// lists, then writes the rest back under "FormCall_Position". Positions are read from the
        /// cache only when the in-memory map is null or empty; otherwise the map collected from
        /// closed FormCall windows is used. With no dialer session nothing happens.
        /// </summary>
        private void CleanClientCache()
        {
            if (dialerSession == null) return;

            if (formPositions == null || formPositions.Count == 0)
                formPositions = FormPositionHandler.MakeListFromClientCache(dialerSession.ClientCache.GetString("FormCall_Position", ""));

            var newFormPositions = "";

            // Walking from the last index down means removing the entry at i does not shift the
            // entries still to be visited.
            for (var i = formPositions.Count - 1; i >= 0; i--)
            {
                var campaignId = formPositions.Keys.ToList()[i];
                var informationForCampaignDoesNotExistAnymore = true;
                foreach (var campaignInformation in dialerSession.CampaignBlockingController.CampaignInformations)
                {
                    if (campaignInformation.CampaignId != campaignId) continue;
                    informationForCampaignDoesNotExistAnymore = false;
                    break;
                }

                if (informationForCampaignDoesNotExistAnymore)
                {
                    formPositions.Remove(campaignId);
                }
                else
                {
                    // Each kept entry is appended as campaign id, '@', position, '@'. For example,
                    // ids 3 and 8 where only 8 still exists give "8@<position>@", and the trailing
                    // '@' is cut below. Entries appear in reverse index order.
                    newFormPositions += campaignId.ToString() + "@" + formPositions.Values.ToList()[i] + "@";
                }
            }

            // An empty result is saved too, which clears the cached value.
            if (newFormPositions.Length > 0) newFormPositions = newFormPositions.Substring(0, newFormPositions.Length - 1);
            dialerSession.ClientCache.Save("FormCall_Position", newFormPositions);
        }

        /// <summary>
        /// Moves the four new-call handlers from the old controller to the new one. A null value
        /// leaves nothing subscribed.
        /// </summary>
        private NewCallController DialerNewCallController
        {
            get { return dialerNewCallController; }
            set
            {
                if (dialerNewCallController != null)
                {
                    dialerNewCallController.NewCallAnnounced -= HandleDialerNewCallAnnounced;
                    dialerNewCallController.DialNowEditToGoRequested -= HandleDialNowEditToGoRequested;
                    dialerNewCallController.Changed -= HandleDialerNewCallControllerChanged;
                    dialerNewCallController.WrapUpFailed -= HandleWrapUpFailed;
                }

                dialerNewCallController = value;
                if (dialerNewCallController == null) return;
                dialerNewCallController.SynchronizingObject = this;
                dialerNewCallController.NewCallAnnounced += HandleDialerNewCallAnnounced;
                dialerNewCallController.DialNowEditToGoRequested += HandleDialNowEditToGoRequested;
                dialerNewCallController.Changed += HandleDialerNewCallControllerChanged;
                dialerNewCallController.WrapUpFailed += HandleWrapUpFailed;
            }
        }

        /// <summary>
        /// Write-only property that moves the state-controller handlers to the new controller.
        /// </summary>
        private AgentClient.Core.Dialer.StateController DialerStateController
        {
            set
            {
                if (dialerStateController != null)
                {
                    dialerStateController.BreakReasonSetted -= HandleDialerBreakReasonSetted;
                    dialerStateController.BreakReasonRequired -= HandleDialerBreakReasonRequired;
                    dialerStateController.AgentStateChanged -= HandleDialerAgentStateChanged;
                    dialerStateController.TapiLineRequired -= HandleTapiLineRequired;
                    dialerStateController.LogoutRequested -= HandleLogoutRequested;
                    dialerStateController.CallUrlHidden -= CallUrlHidden;
                    dialerStateController.NoFreeLicense -= HandleNoFreeLicense;
                }

                dialerStateController = value;
                dialerStateController.SynchronizingObject = this;
                if (dialerStateController == null) return;
                dialerStateController.BreakReasonSetted += HandleDialerBreakReasonSetted;
                dialerStateController.BreakReasonRequired += HandleDialerBreakReasonRequired;
                dialerStateController.AgentStateChanged += HandleDialerAgentStateChanged;
                dialerStateController.TapiLineRequired += HandleTapiLineRequired;
                dialerStateController.LogoutRequested += HandleLogoutRequested;
                // Raised after AgentStateChanged is subscribed, so the status-bar state label is
                // filled immediately from the new controller.
                dialerStateController.InvokeAgentStateChanged();
                dialerStateController.CallUrlHidden += CallUrlHidden;
                dialerStateController.NoFreeLicense += HandleNoFreeLicense;
            }
        }

        private void HandleLogoutRequested(object sender, EventArgs args)
        {
            Logger.Debug("FormMain.HandleLogoutRequested");
            // A logout request from the dialer closes the whole main window.
            Close();
        }

        private void HandleTapiLineRequired(object sender, EventArgs args)
        {
            try
            {
                Logger.Debug("FormMain.HandleTapiLineRequired");
                // The message is shown before the TAPI configuration, so the agent learns why the
                // dialog opens.
                ShowMessageBox(
                    Captions.Überprüfen_Sie_Ihre_TAPI_Konfiguration_Sie_können_sich_nur_dann_Bereit_schalten_,
                    Captions.Einbuchen_ist_fehlgeschlagen, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowTapiConfiguration();
            }
            catch (System.Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleNoFreeLicense(object sender, EventArgs args)
        {
            // Marshals to the UI thread because the message box needs this form as its owner.
            if (InvokeRequired)
            {
                Invoke(new StandardAction<EventArgs>(HandleNoFreeLicense), sender, args);
                return;
            }
            XtraMessageBox.Show(this,
                Captions.Momentan_werden_alle_Lizenzen_in_Anspruch_genommen_,
                Captions.Versuch_fehlgeschlagen, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void HandleDialerAgentStateChanged(object sender, DialerAgentStateEventArgs args)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new StandardAction<DialerAgentStateEventArgs>(HandleDialerAgentStateChanged), sender, args);
                    return;
                }

                // NewState is nullable; Value is read without a check, so a null state ends in the
                // catch and is only logged.
                barStaticItemDialerAgentState.Caption = DialerAgentStateView.GetAgentStateDescription(args.NewState, args.BreakReason);
                barStaticItemDialerAgentState.Glyph = SimplifiedAgentStateViewHelper.GetStateImage(new AgentClient.Core.Dialer.DialerSimplifiedAgentState(args.NewState.Value, Core.Enums.UserType.Agent, DateTime.Now), StateSymbolSize.Size23X20);

                // When the agent becomes ready while a dial request is still pending, the deferred
                // dial is resumed through the same handler the controller's event uses.
                if (args.NewState.Value == Core.Enums.AgentStateValue.WaitForCall && dialerNewCallController.PendingDialContextIsWaiting)
                {
                    HandleDialNowEditToGoRequested(this, EventArgs.Empty);
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleDialerBreakReasonRequired(object sender, EventArgs args)
        {
            // The prompt appears only in the Prognostic operating mode. It relies on
            // dialerNotifyIcon, which is created when a dialer session is implanted.
            if (currentSession.OperatingMode != AgentClient.Core.Enums.Service.Prognostic) return;
            dialerNotifyIcon.Visible = true;
            // The balloon asks for a 30000 ms display time. The icon is hidden again when the
            // balloon closes or when a break reason is set.
            dialerNotifyIcon.ShowBalloonTip(30000, "Pausengrund-Eingabe",
                "Um sich wieder einbuchen zu können, müssen Sie einen Pausengrund angeben.", ToolTipIcon.Info);
        }

        private void HandleDialerBreakReasonSetted(object sender, EventArgs args)
        {
            if (dialerNotifyIcon != null) dialerNotifyIcon.Visible = false;
        }

        /// <summary>
        /// Opens or updates the call form for an announced dialer call. A context whose ToGo id
        /// already has a form is passed to that form; if the form is disposed, the announcement is
        /// dropped. Only positive ToGo ids are recorded, so calls with id 0 or below get a new form
        /// on every announcement. On failure the call is released back to the controller and
        /// preview messages are accepted again.
        /// </summary>
        private void HandleDialerNewCallAnnounced(object sender, NewCallContextEventArgs args)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new StandardAction<NewCallContextEventArgs>(HandleDialerNewCallAnnounced), sender, args);
                    return;
                }

                var toGoId = args.NewCallContext.ToGoId;
                var newCallContext = args.NewCallContext;

                // Only this early return reuses a form. The code below always builds a new one.
                if (formCallDictionary.Count > 0 && formCallDictionary.ContainsKey(toGoId))
                {
                    if (formCallDictionary[toGoId] != null && !formCallDictionary[toGoId].IsDisposed)
                    {
                        formCallDictionary[toGoId].SetNewContext(newCallContext);
                    }
                    return;
                }

                dialerStateController.CheckUserCallConnection();

                // The UI thread runs at highest priority only while the form is built and shown,
                // and is reset to normal before logging. An exception in between skips the reset.
                Thread.CurrentThread.Priority = ThreadPriority.Highest;
                var stopwatch = new Stopwatch();
                stopwatch.Start();

                var formCall = new FormCall(newCallContext, dialerSession, applicationInfo);

                formCall.SuspendAllLayout();

                // A position remembered for the campaign restores the window size; otherwise a
                // default FormPositionHandler is used.
                if (formPositions.ContainsKey(newCallContext.CampaignId))
                {
                    formCall.SetWindowSize(formPositions[newCallContext.CampaignId]);
                }
                else
                {
                    formCall.SetWindowSize(new FormPositionHandler());
                }

                formCall.FormClosing += HandleFormCallClosing;
                formCall.InterruptWarning += HandleFormCall_InterruptWarning;
                formCall.SignalDtmfTone += HandleFormCallSignalDtmfTone;
                // The null-conditional yields null when there is no form manager, which is not
                // equal to false, so the form then stays unowned. It is owned by the main window
                // only when the manager explicitly keeps the two closing together.
                if (dialerFormManager?.CloseFormMainAndFormCallSeparately == false)
                {
                    formCall.Owner = this;
                }

                if (toGoId > 0)
                {
                    formCallDictionary[toGoId] = formCall;
                }

                // Layout stays suspended until the size and handlers are set and the form is
                // shown, then resumes once.
                formCall.Show();

                formCall.ResumeAllLayout();

                stopwatch.Stop();
                Thread.CurrentThread.Priority = ThreadPriority.Normal;

                Logger.Debug("FormMain.HandleDialerNewCallAnnounced ToGoId={0} CampaignId={1} FormCall created in {2} ms",
                    newCallContext.ToGoId, newCallContext.CampaignId,
                    stopwatch.ElapsedMilliseconds);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                DialerNewCallController.ReleaseNewCall(args.NewCallContext);
                dialerSession.CallPreviewController.IgnorePreviewMessge = false;
            }
        }

        private void HandleFormCallSignalDtmfTone(object sender, DtmfToneEventArgs args)
        {
            MakeDtmfSignal(args.Tone);
        }

        /// <summary>
        /// Undoes the subscriptions made when the form was created and frees its ToGo id for a new
        /// form. The window size is stored under its campaign, so the next call of that campaign
        /// opens with the same size and CleanClientCache can persist it.
        /// </summary>
        private void HandleFormCallClosing(object sender, FormClosingEventArgs args)
        {
            try
            {
                var formCall = (FormCall) sender;
                formCall.InterruptWarning -= HandleFormCall_InterruptWarning;
                formCall.FormClosing -= HandleFormCallClosing;
                formCall.SignalDtmfTone -= HandleFormCallSignalDtmfTone;
                formCallDictionary.Remove(formCall.GetToGoId);
                formPositions[formCall.GetCampaignId] = formCall.GetWindowSize();

                // close a supervisor info form if it is a non-service form
                if (formSupervisorInfoAudio != null && formCall.UsageTag == Core.Enums.UsageTag.NonService)
                {
                    formSupervisorInfoAudio.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleFormCall_InterruptWarning(object sender, DialerWrapUpTimeEventArgs args)
        {
            dialerNotifyIcon.Visible = true;
            // The remaining wrap-up seconds from the event are put into the balloon text, which
            // asks for a 15000 ms display.
            dialerNotifyIcon.ShowBalloonTip(15000, "Achtung",
                $"Die Nachbearbeitungszeit endet in {args.DurationRemains} s, danach wird der Datensatz automatisch beendet.", ToolTipIcon.Info);
        }

        private void HandleDialerNewCallControllerChanged(object sender, EventArgs args)
        {
            // Changes in the new-call controller can change whether the window may be closed, so
            // the close button state is re-checked.
            VerifyCloseButtonEnabledStatus();
        }

        private void HandleWrapUpFailed(object sender, GeneralResponseEventArgs args)
        {
            // The server response is logged before the user sees a generic warning about saving
            // the last record.
            Logger.Warn("{0} {1}", Logger.GetMyFullName(), args.GeneralResponse);
            ShowMessageBox(
                Captions.Beim_Speichern_des_letzten_Datensatzes_ist_ein_unerwarteter_Fehler_aufgetreten_,
                Captions.Professional_Client, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Maps the login result to a localized message and shows it. The response is cast to
        /// LoginConfirm, so any other response type throws here.
        /// </summary>
        private void OnLoginDenied(object sender, ILoginResponse response)
        {
            // Re-invokes itself on the UI thread through a LoginDeniedHandler delegate with the
            // same arguments.
            if (InvokeRequired)
            {
                Logger.Debug("OnLoginDenied switch context");
                LoginDeniedHandler onLoginDeniedHandler = OnLoginDenied;
                Invoke(onLoginDeniedHandler, sender, response);
                return;
            }

            var confirm = (LoginConfirm) response;

            string message;

            switch (confirm.Result)
            {
                case LoginResult.DataInvalid:
                    message = Captions.Die_von_Ihnen_eingegebenen_Anmeldedaten_sind_ungültig_;
                    break;
                case LoginResult.AlreadyLoggedIn:
                    message = Captions.Ein_anderer_User_ist_bereits_mit_dieser_PIN_angemeldet;
                    break;
                case LoginResult.MsgVersionTooLow:
                    message =
                        Captions.Die_Programmversion_dieses_Professional_Clients_ist_nicht_mehr_aktuell_;
                    break;
                case LoginResult.AgentHaveNoGroup:
                case LoginResult.WrongAcdGruppe:
                    // Both group results share one branch. An ACD session gets the shorter
                    // no-group text, while any other sender also gets the text about the group
                    // having no campaign.
                    if (sender is AcdSession)
                    {
                        message = Captions.Sie_sind_keiner_Gruppe_zugeordnet;
                    }
                    else
                    {
                        message = Captions.Sie_sind_entweder_keiner_Gruppe_zugeordnet__oder_Ihre_Gruppe_ist_keiner_Kampagne_zugeordnet_;
                    }
                    break;
                case LoginResult.NoFreeLicence:
                    message = Captions.Momentan_werden_alle_Lizenzen_in_Anspruch_genommen_;
                    break;
                case LoginResult.SupervisorNotActive:
                    message = Captions.Die_Coach_Funktion_ist_eine_Zusatzfunktion;
                    break;
                case LoginResult.NoSupervisorPrivileges:
                    message = Captions.Sie_haben_keine_Coach_Berechtigung;
                    break;
                case LoginResult.DatabaseFailure:
                    message = Captions.Sie_konnten_nicht_angemeldet_werden_;
                    break;
                case LoginResult.ServiceNotAvailable:
                    message = Captions.Die_ACD_ist_zurzeit_nicht_erreichbar__Bitte_wenden_Sie_sich_an_Ihren_Serviceprovider;
                    break;
                case LoginResult.WrongUserId:
                    message = Captions.Die_von_Ihnen_eingegebene_Benutzerkennung_ist_ungültig;
                    break;
                case LoginResult.SystemFailure:
                    message = Captions.Es_ist_ein_Systemfehler_aufgetreten_;
                    break;
                case LoginResult.AllCampaignsBlocked:
                    message = Captions.Sie_haben_alle_aktiven_Kampagnen_geblockt;
                    break;
                // Result codes not listed above fall back to the unknown-error message.
                default:
                    message = Captions.Ihr_Login_Vorgang_wurde_vom_Server_mit_einem_unbekannten_Fehlercode_abgelehnt;
                    break;
            }

            XtraMessageBox.Show(
                message, Captions.Versuch_fehlgeschlagen,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Starts an outbound dial on request, from the controller's event or from the state
        /// handler once the agent is waiting. States ordered after WaitForCall end it at once. A
        /// missing break reason only produces a warning, and the dial goes on. Dialing needs either
        /// out-dial mode or a TAPI/Snom agent.
        /// </summary>
        private void HandleDialNowEditToGoRequested(object sender, EventArgs args)
        {
            try
            {
                Logger.Debug("FormMain.HandleDialNowEditToGoRequested");
                if (dialerStateController.CurrentStateValue > Core.Enums.AgentStateValue.WaitForCall) return;

                if (dialerStateController.IsBreakReasonRequired)
                {
                    ShowMessageBox(Captions.Für_Ihre_aktuelle_Pause_haben_Sie_noch_keinen_Pausengrund_gespeichert_,
                        Captions.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (!dialerSession.OutDial && !dialerStateController.IsTapiOrSnomAgent)
                {
                    ShowMessageBox(Captions.Bitte_wählen_Sie_sich_zuerst_in_das_System_ein,
                        Captions.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // When the session requires an extension to the agent number, the agent is
                    // asked for it. An empty answer stops with a hint; a non-empty one is stored
                    // on the session before MakeOutDial runs.
                    if (dialerSession.IsAgentNumberExtensionRequired)
                    {
                        var agentNumberExtension = dialerStateController.AskForNumberExtension();

                        if (string.IsNullOrEmpty(agentNumberExtension))
                        {
                            ShowMessageBox(Captions.Bitte_ergänzen_Sie_zunächst_Ihre_Einwahlnummer,
                                Captions.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            dialerSession.SetAgentNumberExtension(agentNumberExtension);
                            dialerStateController.MakeOutDial();
                        }
                    }
                    else
                    {
                        dialerStateController.MakeOutDial();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
    }
}
