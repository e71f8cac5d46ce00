/*
 * Handles the call form's result-code selection, responses to data checks, voice-recording
 * buttons, window lifecycle and the flags that show or hide the call-control buttons.
 * InitializeResult fills the result lookup from the campaign config and then calls
 * AdoptCurrentSystemResultCodeIntoResultCollection, which adds the dialer's current system code. A
 * selection in the combo goes through HandleComboBoxResultChanged into CurrentResultCode, which
 * writes context.ResultCode and passes the code to each data domain through RegardResultCode. The
 * shared state is the context, the customResultCodes list and the userChangedResultCode flag.
 * HandleDropDownClosed sets that flag, and the next combo change consumes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.Core;
using AgentClient.Core.Annotations;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Guideline;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AgentClient.Core.Dialer.Result;
using AgentClient.Core.Dialer.ConfigData;
using DevExpress.XtraRichEdit;
using AgentClient.Core.Ums;
using System.Collections.Concurrent;
using CefSharp.WinForms;
using CefSharp;

namespace AgentClient.App.Forms
{
  public sealed partial class FormCall : Form4Com, INotifyPropertyChanged
  {
    /// <summary>
    /// Picks the result form by comparing the request's CheckInfo.Tag, by reference, with each data
    /// domain object. The matching domain absorbs the response first. If the tag matches none of
    /// the three domains, form stays null and nothing is shown.
    /// </summary>
    private void HandleDataCheckResponse(object sender, DataCheckResponseEventArgs args)
    {
        XtraForm form = null;
        if (args.CheckRequest.CheckInfo.Tag == addressFixDataDomain)
        {
            addressFixDataDomain.HandleDataCheckResponse(args);

            // Address checks on the primary address pass false as the third argument, and the
            // alternate branch below passes true. Phone checks use the same form in both branches.
            if (args.DataCheckMode == DataCheckMode.Address)
                form = new FormAddressDataCheckResult(args, context, false);
            else
                form = new FormPhoneDataCheckResult(args, context);

            form.Owner = this;
        }
        else if (args.CheckRequest.CheckInfo.Tag == alternateFixDataDomain)
        {
            alternateFixDataDomain.HandleDataCheckResponse(args);

            if (args.DataCheckMode == DataCheckMode.Address)
                form = new FormAddressDataCheckResult(args, context, true);
            else
                form = new FormPhoneDataCheckResult(args, context);

            form.Owner = this;
        }
        else if (args.CheckRequest.CheckInfo.Tag == bankDataDomain)
        {
            bankDataDomain.HandleDataCheckResponse(args);

            form = new FormBankDataCheckResult(args);
            form.Owner = this;
        }

        // The form is shown modeless with this form as owner. TopMost and BringToFront run after
        // Show so the result window ends up above the call form.
        if (form != null)
        {
            form.Show(this);
            form.TopMost = true;
            form.BringToFront();
        }
    }

    protected override void OnLoad(EventArgs args)
    {
        base.OnLoad(args);

        // The state-time refresh timer starts before the try block, so it runs even if the setup
        // below throws.
        timerStateTimeRefresher.Enabled = true;

        try
        {
            FormHelper.EnableCloseButton(this, false);

            // Raises change notification for every context item so bound controls pick up the
            // initial call data.
            context.AllItemsChanged();

            buttonWrongNumber.Enabled = true;
            buttonVoiceBox.Enabled = true;
            buttonFax.Enabled = true;
        }
        catch (Exception ex)
        {
            Logger.ErrorException(ex);
        }

        // ResumeLayout sits outside the try block, so layout resumes even when setup fails.
        // TopMost is true from here until OnShown clears it.
        ResumeLayout();

        TopMost = true;
    }

    protected override void OnResize(EventArgs e)
    {
        // Resizes that happen while the form is hidden are ignored, and lastHistoryHeight keeps
        // its previous value.
        if (!Visible) return;

        SuspendLayout();

        // Caps the history item at its last measured height before the base resize and BestFit
        // run. The height after layout is then stored for the next resize and for OnShown.
        layoutControlItem10.MaxSize = new Size(0, lastHistoryHeight);

        base.OnResize(e);

        // The close button is disabled again on each resize, as it is in OnLoad and OnShown.
        FormHelper.EnableCloseButton(this, false);
        layoutControl.BestFit();

        ResumeLayout(true);

        lastHistoryHeight = layoutControlItem10.Size.Height;
    }
    
    protected override void OnShown(EventArgs args)
    {
      layoutControlItem10.MaxSize = new Size(0, lastHistoryHeight);

      try
      {
        // Tells the optional data domain that the form is now fully displayed.
        optionalDataDomain.FullyShown = true;

        FormHelper.EnableCloseButton(this, false);

        // wenn ein Faxgerät angerufen wird, soll die FaxID in die Zwischenablage kopiert werden
        // ist die FaxId aber nicht von Anfang her in der Zwischenablage, dann ist es nicht gut, sie da einzufügen
        // denn viele Faxgeräte an rufen auch Telefonkunden an. Dann hätten sie die FaxID bereits in der Zwischenablage liegen
        String faxNumber = context.GetFixDataValue(FixFieldDataBaseId.FaxNumber);
        // A non-empty fax number is logged in the audit trail before it is placed on the
        // clipboard.
        if (!String.IsNullOrEmpty(faxNumber))
        {
          context.AppendClipboardToAuditTrail(faxNumber);
          ClipboardHelper.SetText(faxNumber);
        }
        else
        {
          // wenn kein Faxgerät angerufen wird, soll die geleert werden, damit sich nicht die letzte FaxId dort befindet
          Clipboard.Clear();
        }

        layoutControl.BestFit();

        // Input and recording validation run once the layout has been fitted, so button states
        // match the data the form shows.
        ValidateInputValues();
        ValidateVoiceRecording();
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }


      // Preview messages stay ignored until the form has been shown. They are re-enabled only when
      // a session exists.
      if (this.session != null)
      {
        this.session.CallPreviewController.IgnorePreviewMessge = false;
      }
      Size size = layoutControlItem10.Size;
      size.Height = lastHistoryHeight - WM_SETREDRAW;
      layoutControlItem10.Size = size;

      // Clears the TopMost set in OnLoad, so the form is forced on top only while it is being
      // loaded and shown.
      this.TopMost = false;
      
      base.OnShown(args);
    }

    protected override void OnClosing(CancelEventArgs args)
    {
      // Closing is cancelled while the context is not released. The handler detachments below run
      // whether or not the close is cancelled.
      if (!context.IsReleased) args.Cancel = true;

      foreach (BarItem toolStripItem in breakReasonThemeToolStripItems.Values)
      {
        toolStripItem.ItemClick -= HandleDropDownItemClicked;
      }
      barEditItemIndividuelInput.Edit.KeyDown -= HandleTextBoxIndividuellPauseCodeKeyDown;
      barEditItemIndividuelInput.Edit.EditValueChanged -= HandleTextBoxEditValueChanged;


      base.OnClosing(args);
    }

    #region VoiceRecording

    /// <summary>
    /// Write-only property that swaps the recording controller. It unsubscribes from the old
    /// controller first, so a replaced controller no longer triggers ValidateVoiceRecording. A
    /// non-null controller gets the form as its synchronizing object and a fresh
    /// InputRecordingSubject, whose popup becomes the multi-recording drop-down.
    /// </summary>
    private VoiceRecordingController RecordingController
    {
      set
      {
        if (recordingController != null)
        {
          recordingController.StatesChanged -= HandleVoiceRecordingStatesChanged;
        }

        recordingController = value;

        if (recordingController != null)
        {
          recordingController.SynchronizingObject = this;
          recordingController.StatesChanged += HandleVoiceRecordingStatesChanged;

          inputRecordingSubject = new InputRecordingSubject(recordingController);
          inputRecordingSubject.SetDataSource(miniview: false);
          buttonStartMultiRecording.DropDownControl = inputRecordingSubject.PopupControlContainer;
        }
      }
    }

    private void HandleVoiceRecordingStatesChanged(object sender, EventArgs args)
    {
      ValidateVoiceRecording();
    }

    private void HandleVoiceRecordingPropertyChanged(object sender, EventArgs args)
    {
      ValidateVoiceRecording();
    }

    /// <summary>
    /// Chooses one of three button layouts. Without a context or controller, a disabled start
    /// button is shown. In multi-recording mode, only the multi button is shown, with a glyph that
    /// depends on whether any visible recording is active. Otherwise, start and stop are shown one
    /// at a time, depending on whether stopping is possible.
    /// </summary>
    private void ValidateVoiceRecording()
    {
      if (context == null || recordingController == null)
      {
        buttonStartRecording.Visibility = BarItemVisibility.Always;
        buttonStartRecording.Enabled = false;
        buttonStopRecording.Visibility = BarItemVisibility.Never;

        buttonStartMultiRecording.Visibility = BarItemVisibility.Never;
      }
      else if (context.AbleToUseMultiRecording)
      {
        buttonStartRecording.Visibility = BarItemVisibility.Never;

        buttonStopRecording.Visibility = BarItemVisibility.Never;
        // For example, VisibleActiveRecordingCount 0 selects the ready glyph, and 2 selects the
        // active one. LargeGlyph is kept identical to Glyph.
        buttonStartMultiRecording.Glyph = recordingController.VisibleActiveRecordingCount == 0 ?
                                            Properties.Resources.aufnahme_bereit_Size18 :
                                            Properties.Resources.aufnahme_an_Size18;
        buttonStartMultiRecording.LargeGlyph = buttonStartMultiRecording.Glyph;
        buttonStartMultiRecording.Visibility = BarItemVisibility.Always;
      }
      else
      {
        buttonStartMultiRecording.Visibility = BarItemVisibility.Never;

        buttonStopRecording.Visibility = recordingController.AbleToStopRecording
                                           ? BarItemVisibility.Always
                                           : BarItemVisibility.Never;
        // Start is visible exactly when stop is hidden, so the single-recording mode never shows
        // both buttons at once.
        buttonStartRecording.Visibility = buttonStopRecording.Visibility == BarItemVisibility.Always
                                            ? BarItemVisibility.Never
                                            : BarItemVisibility.Always;
        buttonStartRecording.Enabled = context.AbleToStartStopRecording;
        buttonStopRecording.Enabled = context.AbleToStartStopRecording;
      }
    }

    private void OnButtonStartRecording_Click(object sender, ItemClickEventArgs args)
    {
      try
      {
        Logger.Trace("OnButtonStartRecording_Click");

        // Acts on the first recording only. Any exception, including a missing controller, is
        // logged rather than thrown to the UI.
        recordingController.StartFirstRecording();
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }

    private void OnButtonStopRecording_Click(object sender, ItemClickEventArgs args)
    {
      try
      {
        Logger.Trace("OnButtonStopRecording_Click");

        recordingController.StopFirstRecording();
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }

    private void OnMultiRecordingThemeClick(object sender, ItemClickEventArgs args)
    {
      try
      {
        if (recordingController == null)
        {
          return;
        }

        // Rebinds the subject's data source before every opening so the popup lists current
        // recordings.
        inputRecordingSubject.SetDataSource(miniview: false);

        // The cast assumes the clicked link is a button link. Any other link type throws and lands
        // in the catch below.
        var buttonLink = (BarButtonItemLink)args.Link;
        if (!buttonLink.Opened)
        {
          buttonLink.ShowPopup();
        }
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    #endregion VoiceRecording

    private void OnButtonMessenger_Click(object sender, ItemClickEventArgs e)
    {
      try
      {
        Logger.Trace("OnButtonMessenger_Click");

        // manuallyForced is true here, distinguishing a button press from other calls to
        // SendMessengerJobs.
        SendMessengerJobs(manuallyForced: true);
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }


    #region Values


    /// <summary>
    /// Initializes all five data domains with the same context and logs the elapsed time at debug
    /// level. The data-check controller, when present, gets the form as its synchronizing object.
    /// Any exception is logged, and the domains after the failing one stay uninitialized.
    /// </summary>
    private void InitializeDataDomains(NewCallContext context, ControllerBase dataCheckController)
    {
      try
      {
        var stopwatch = new Stopwatch();
        stopwatch.Start();

        if (dataCheckController != null)
        {
          dataCheckController.SynchronizingObject = this;
        }

        phoneNumberDomain.Initialize(context);
        // The two address domains share a type and differ only in alternatingAddress, which is
        // false for the primary address and true for the alternate one.
        addressFixDataDomain.Initialize(context, alternatingAddress: false);
        alternateFixDataDomain.Initialize(context, alternatingAddress: true);
        bankDataDomain.Initialize(context);
        optionalDataDomain.Initialize(context);

        stopwatch.Stop();

        Logger.Debug("FormCall.InitializeDataDomains processed in {0} ms", stopwatch.ElapsedMilliseconds);
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }


    #endregion Values

    #region Members

    #region Result

    /// <summary>
    ///     Initializes the Result List.
    /// </summary>
    /// <param name="newCallContext"> Current NewCallContext. </param>
    private void InitializeResult(NewCallContext newCallContext)
    {
      comboBoxResult.SuspendLayout();

      // Tracks whether the context's current result code is one of the offered codes. If it is
      // not, the selection is cleared at the end.
      var currentResultCodeIncluded = false;
      var callResult = newCallContext.ResultCode;

      comboBoxResult.Properties.DataSource = null;

      // Rebuilds the list on every call. The first entry is a blank code with empty code and
      // description, so the lookup always offers an empty choice.
      customResultCodes = new List<ResultCode> { new CustomResultCode(string.Empty, string.Empty, null, null, false) };

      // Every value in the campaign's ResultCodes must be a CustomResultCode, because the foreach
      // casts each element. Equals compares the current result with each offered code.
      foreach (CustomResultCode code in newCallContext.CampaignConfig.ResultCodes.Values)
      {
        // Normally every campaign code is offered. When the campaign has appointment-mandatory
        // codes and a follow-up has already been set, only codes with FollowUpNecessary are added,
        // and the rest are skipped.
        if (!newCallContext.CampaignConfig.ContainsAppointmentMandatoryResultCodes || !newCallContext.FollowUpSetted)
        {
          customResultCodes.Add(code);

          if (Equals(callResult, code))
          {
            currentResultCodeIncluded = true;
          }
        }
        else
        {
          if (!code.FollowUpNecessary)
          {
            continue;
          }
          customResultCodes.Add(code);

          if (Equals(callResult, code))
          {
            currentResultCodeIncluded = true;
          }
        }
      }

      comboBoxResult.Properties.DataSource = customResultCodes;

      comboBoxResult.Properties.ValueMember = @"Code";
      comboBoxResult.Properties.ShowHeader = false;
      comboBoxResult.Properties.ShowFooter = false;
      comboBoxResult.Properties.Columns.Clear();

      // The display style picks which description property is both shown and used as the single
      // lookup column. Any style other than Code or Description falls back to LongDescription.
      switch (newCallContext.CampaignConfig.ResultDisplayStyle)
      {
        case ResultCodeDisplayStyle.Code:
          comboBoxResult.Properties.DisplayMember = @"ShortDescription";
          comboBoxResult.Properties.Columns.Add(new LookUpColumnInfo(@"ShortDescription"));
          break;

        case ResultCodeDisplayStyle.Description:
          comboBoxResult.Properties.DisplayMember = @"Description";
          comboBoxResult.Properties.Columns.Add(new LookUpColumnInfo(@"Description"));
          break;

        default:
          comboBoxResult.Properties.DisplayMember = @"LongDescription";
          comboBoxResult.Properties.Columns.Add(new LookUpColumnInfo(@"LongDescription"));
          break;
      }

      var newResultCreated = AdoptCurrentSystemResultCodeIntoResultCollection(newCallContext);

      // Counts entries after the system code has been added. With 20 entries the drop-down shows
      // 15 rows, and with 4 entries it shows 4.
      comboBoxResult.Properties.DropDownRows = customResultCodes.Count > 15 ? 15 : customResultCodes.Count;

      comboBoxResult.ResumeLayout();

      // If the current code was offered or is a system code, the selection set in
      // AdoptCurrentSystemResultCodeIntoResultCollection stays. Otherwise the combo is set to the
      // empty code, and the change handler writes that back into the context.
      if (newResultCreated || currentResultCodeIncluded) return;

      comboBoxResult.EditValue = string.Empty;

      HandleComboBoxResultChanged(this, EventArgs.Empty);
    }

    /// <summary>
    ///     Remove outdated SystemResultcode and adopt the current one.
    ///     This can happening because the result is not refreshing instantly.
    /// </summary>
    /// <param name="newCallContext"> The call context. </param>
    /// <returns> </returns>
    private bool AdoptCurrentSystemResultCodeIntoResultCollection(NewCallContext newCallContext)
    {
      // Walks backwards so RemoveAt does not shift entries that have not been checked yet. Any
      // system codes from an earlier pass are dropped.
      for (int i = customResultCodes.Count - 1; i >= 0; i--)
      {
        var systemResultcode = customResultCodes[i] as SystemResultCode;

        if (systemResultcode != null) customResultCodes.RemoveAt(i);
      }

      var currentResult = newCallContext.ResultCode;
      var systemResultCode = currentResult as SystemResultCode;

      // Only a system result code is added, with its description replaced by the translated text
      // for its code. Custom codes are already in the list from InitializeResult.
      if (systemResultCode != null)
      {
        systemResultCode.ChangeDescription(DialerResultView.TranslateInternResult(systemResultCode.Code));
        customResultCodes.Add(systemResultCode);
      }

      // Setting DataSource to null first and then back to the same list instance makes the lookup
      // rebind to the changed contents.
      comboBoxResult.Properties.DataSource = null;
      comboBoxResult.Properties.DataSource = customResultCodes;

      comboBoxResult.EditValue = currentResult?.Code;

      // The domains and the visibility handler are updated directly here. Setting EditValue alone
      // does not go through the CurrentResultCode setter.
      RegardResultCode(currentResult);
      HandleResultChanged(this, EventArgs.Empty);

      return systemResultCode != null;
    }

    /// <summary>
    ///     Handling the Dropdown changed event.
    /// </summary>
    /// <param name="sender"> The object, that has sending this event. </param>
    /// <param name="args"> The event args. </param>
    private void HandleComboBoxResultChanged(object sender, EventArgs args)
    {
      try
      {
        // A value with no matching row, such as typed text, becomes a new CustomResultCode built
        // from that text. When a row is selected, it is used as is, and a null row with a null
        // value gives a null code.
        if (comboBoxResult.GetSelectedDataRow() == null && comboBoxResult.EditValue != null)
        {
          CurrentResultCode = new CustomResultCode(comboBoxResult.EditValue.ToString(), string.Empty, null, null, false);
        }
        else
        {
          CurrentResultCode = comboBoxResult.GetSelectedDataRow() as ResultCode;
        }

        // userChangedResultCode is set only by HandleDropDownClosed and is cleared here, so the
        // automatic appointment step runs once per closed drop-down, not on programmatic changes.
        if (userChangedResultCode)
        {
          var customResultCode = context.ResultCode as CustomResultCode;

          userChangedResultCode = false;

          // Requires a non-empty custom code that needs a follow-up while none is set. The
          // appointment button is clicked only if it is both enabled and visible.
          if (customResultCode != null
            && !string.IsNullOrEmpty(customResultCode.Code) && customResultCode.FollowUpNecessary
            && !context.FollowUpSetted)
          {
            Logger.Debug("{0}.{1}, automatically start appointment selection", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

            // symulate user behavior
            if (buttonTermin.Enabled && buttonTermin.Visibility == BarItemVisibility.Always) buttonTermin.PerformClick();
          }
        }
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }

    /// <summary>
    ///     Handling the dropdown popup closed event.
    /// </summary>
    /// <param name="sender"> The object, that has sending this event. </param>
    /// <param name="e"> The event arguments. </param>
    private void HandleDropDownClosed(object sender, EventArgs e)
    {
      // Marks the next combo change as a user choice, for HandleComboBoxResultChanged.
      userChangedResultCode = true;
    }

    private NewCallContext Context => context;

    /// <summary>
    ///     Handling the Result changed event.
    /// </summary>
    /// <param name="sender"> The object, that has sending this event. </param>
    /// <param name="args"> The event args. </param>
    private void HandleResultChanged(object sender, EventArgs args)
    {
      try
      {
        var resultCode = context.ResultCode;

        // The combo stays visible for no code or a custom code. A system code keeps it visible
        // only if the lookup holds a row with that key, and hides it otherwise.
        if (resultCode == null || resultCode is CustomResultCode)
        {
          comboBoxResult.Visible = true;
          comboBoxResult.EditValue = resultCode?.Code;
        }
        else
        {
          // Forces the lookup to load its data source before searching for the key, so the search
          // does not fail merely because the control has not initialized yet.
          comboBoxResult.Properties.ForceInitialize();
          if (comboBoxResult.Properties.GetDataSourceRowByKeyValue(resultCode.Code) != null)
          {
            comboBoxResult.Visible = true;
            comboBoxResult.EditValue = resultCode.Code;
          }
          else
          {
            comboBoxResult.Visible = false;
          }
        }

        ValidateValues();
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }

    [UsedImplicitly]
    public ResultCode CurrentResultCode
    {
      get { return context.ResultCode; }
      set
      {
        // The static Equals handles null on either side. Setting an equal code does nothing: no
        // context write, domain update or PropertyChanged.
        if (!Equals(context.ResultCode, value))
        {
          context.ResultCode = value;

          Logger.Debug("CurrentResultCode changed to '{0}'", value);

          RegardResultCode(value);

          InvokePropertyChanged("CurrentResultCode");
        }
      }
    }

    /// <summary>
    /// Domains receive only custom codes. A system code or null sets each domain's
    /// RegardingResultCode to null. Values are validated again afterwards.
    /// </summary>
    private void RegardResultCode(ResultCode code)
    {
      phoneNumberDomain.RegardingResultCode = code as CustomResultCode;
      addressFixDataDomain.RegardingResultCode = code as CustomResultCode;
      alternateFixDataDomain.RegardingResultCode = code as CustomResultCode;
      optionalDataDomain.RegardingResultCode = code as CustomResultCode;
      bankDataDomain.RegardingResultCode = code as CustomResultCode;

      ValidateValues();
    }

    private void InvokePropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion Result

    #region Buttons

    [UsedImplicitly]
    public bool AllowToSkipCall
    {
      // Each Allow* getter reads the button's visibility back, so the button's state is the only
      // storage for the flag.
      get { return buttonAbort.Visibility == BarItemVisibility.Always; }
      set
      {
        buttonAbort.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
        buttonAbort.Enabled = value;
      }
    }

    [UsedImplicitly]
    public bool AllowToHangUp
    {
      get { return buttonHangUp.Visibility == BarItemVisibility.Always; }
      set
      {
        buttonHangUp.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
        buttonHangUp.Enabled = value;

        // The hang-up popup is rebuilt on every assignment, even when the value does not change.
        buildHangupPopup();
      }
    }

    [UsedImplicitly]
    public bool AllowToDialNow
    {
      get { return buttonDialNow.Visibility == BarItemVisibility.Always; }
      set
      {
        buttonDialNow.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;

        var enable = value;
        // In automatic usage the dial-now button can be visible but is always disabled.
        if (context.UsageTag == UsageTag.Automatic)
        {
          enable = false;
        }

        buttonDialNow.Enabled = enable;
      }
    }

    [UsedImplicitly]
    public bool AllowToWrapUp
    {
      get { return allowToWrapUp; }
      set
      {
        // Unchanged assignments return early. The wrap-up button depends on both this flag and
        // IsCompleted through EnableWrapUpButton.
        if (allowToWrapUp == value) return;

        allowToWrapUp = value;

        EnableWrapUpButton();
      }
    }

    [UsedImplicitly]
    public bool AllowToInquiry
    {
      get { return buttonInquiry.Visibility == BarItemVisibility.Always; }
      set
      {
        buttonInquiry.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
      }
    }


    [UsedImplicitly]
    public bool AllowToPause
    {
      get { return buttonPause.Visibility == BarItemVisibility.Always; }
      set
      {
        buttonPause.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
      }
    }

    [UsedImplicitly]
    public bool AllowToHangUpBusy
    {
      // Unlike most Allow* getters, this one reads Enabled rather than Visibility. The setter
      // keeps both in step.
      get { return buttonTapiBusy.Enabled; }
      set
      {
        buttonTapiBusy.Enabled = value;
        buttonTapiBusy.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
      }
    }

    [UsedImplicitly]
    public bool AllowToHangUpVoiceBox
    {
      get { return buttonVoiceBox.Visibility == BarItemVisibility.Always; }
      set
      {
        buttonVoiceBox.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
      }
    }

    [UsedImplicitly]
    public bool AllowToHangUpFax
    {
      get { return buttonFax.Visibility == BarItemVisibility.Always; }
      set
      {
        buttonFax.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
      }
    }

    [UsedImplicitly]
    public bool AllowToHangUpWrongNumber
    {
      get { return buttonWrongNumber.Visibility == BarItemVisibility.Always; }
      set
      {
        buttonWrongNumber.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
      }
    }

    [UsedImplicitly]
    public bool AllowToSetAppointment
    {
      get { return buttonTermin.Visibility == BarItemVisibility.Always; }
      set
      {
        buttonTermin.Enabled = value;
        buttonTermin.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
      }
    }

    [UsedImplicitly]
    public bool AllowToHangUpNetAnnouncement
    {
      get { return buttonNetAnnounceFollowUp.Enabled; }
      set
      {
        // Follow-up and terminate announcement buttons share one flag. The comparison uses the
        // follow-up button's Enabled state, so both buttons change together or not at all.
        if (buttonNetAnnounceFollowUp.Enabled == value) return;

        buttonNetAnnounceFollowUp.Enabled = value;
        buttonNetAnnounceTerminate.Enabled = value;

        buttonNetAnnounceFollowUp.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
        buttonNetAnnounceTerminate.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
      }
    }

    [UsedImplicitly]
    public bool AllowToManuallyMessengerUsing
    {
      get { return buttonMessenger.Visibility == BarItemVisibility.Always; }
      set
      {
        buttonMessenger.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
      }
    }

    [UsedImplicitly]
    public bool IsGuidelineAvailable
    {
      get { return buttonGuide.Visibility == BarItemVisibility.Always; }
      set
      {
        buttonGuide.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
      }
    }

    [UsedImplicitly]
    public bool IsCompleted
    {
      get { return isCompleted; }
      set
      {
        // The value is mirrored into context.IsCompleted, and PropertyChanged is raised only on an
        // actual change. The wrap-up button is re-evaluated on every assignment.
        if (isCompleted != value)
        {
          isCompleted = value;
          context.IsCompleted = value;

          InvokePropertyChanged(@"IsCompleted");
        }

        EnableWrapUpButton();
      }
    }

    /// <summary>
    /// Handling the buttons enabling by the IsCompleted property.
    /// </summary>
    private void EnableWrapUpButton()
    {
      // Wrap-up is enabled only when the call is completed and wrap-up is allowed. If either is
      // false, it is disabled.
      buttonWrapUp.Enabled = isCompleted && AllowToWrapUp;
    }

    private void OnButtonGuide_Click(object sender, ItemClickEventArgs args)
    {
      try
      {
        // One guideline form is reused until it is disposed, and then a new one is created. The
        // saved handler is attached only at creation, so a reused form is not subscribed twice.
        if (guidelineForm == null || guidelineForm.IsDisposed)
        {
          guidelineForm = new FormGuideline(context, context, context.CampaignConfig.AllCallFlowResultCodes);
          guidelineForm.Owner = this;
          guidelineForm.GuidelineSaved += HandleGuidelineForm_GuidelineSaved;
        }

        // Hiding the form before Show(this) lets an already open instance be shown again with this
        // form as owner.
        guidelineForm.Visible = false;
        guidelineForm.Show(this);

        // The guideline result is absorbed in its own try block, so a failure there is logged
        // without affecting the display of the form.
        try
        {
          guidelineForm.AbsorbGuidelineResult(context.NewCall.GuidelineResult);
        }
        catch (Exception ex)
        {
          Logger.ErrorException(ex);
        }
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }

    #endregion Buttons

    #endregion
  }
}
