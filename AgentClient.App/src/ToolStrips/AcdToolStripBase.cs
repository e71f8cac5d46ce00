/*
 * Base tool strip for the ACD agent client: it turns button clicks into calls on the session's
 * state controller and rebuilds drop-down menus for quick dials, break reasons, call reasons and
 * manual URL calls from configuration. Initialize copies the session's controllers into property
 * setters. Each setter detaches handlers from the previous controller and attaches them to the new
 * one, and most also run the matching refresh at once, so derived strips show current state
 * without waiting for an event. Derived strips react through the virtual On... hooks and wire
 * their buttons to the protected click handlers, which log the press, in most cases call
 * SetButtonThrottle, and catch and log any exception. Dispose runs on the UI thread and sets most
 * controllers back to null so their events stop reaching the control.
 */
#nullable disable
namespace AgentClient.App.ToolStrips
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using AgentClient.Core;
  using AgentClient.Core.Acd;
  using AgentClient.Core.Acd.CallControl;
  using AgentClient.Core.Acd.ConfigData;
  using AgentClient.Core.Annotations;
  using AgentClient.Core.BindingListView;
  using AgentClient.Core.Common;
  using AgentClient.Core.Common.ShellExecute;
  using AgentClient.Core.CustomEventArgs;
  using AgentClient.Core.Session;
  using AgentClient.Core.Ums;
  using AgentClient.Core.VoiceRecording;
  using AgentClient.CrossCutting.Logger;

  using AgentClient.App.Forms;

  
  public class AcdToolStripBase : ToolStripBase
  {
    /// <summary>
    /// Backing field of ConfigController; assigning it directly skips the handler swap and the
    /// quick-dial view rebuild done by the setter.
    /// </summary>
    internal ConfigController configController;
    /// <summary>
    /// Quick-dial menu items keyed by quick-dial Id. An entry keeps the text and click handler from
    /// when it was created, so later rebuilds with another handler or a renamed description still
    /// get the old item.
    /// </summary>
    private readonly Dictionary<int, ToolStripMenuItem> quickDialToolStripItems = new Dictionary<int, ToolStripMenuItem>();
    /// <summary>
    /// Break-reason menu items keyed by ItemId and reused each time the pause drop-down opens, so
    /// each keeps its first click handler, caption and colour.
    /// </summary>
    private readonly Dictionary<int, ToolStripMenuItem> breakReasonThemeToolStripItems = new Dictionary<int, ToolStripMenuItem>();
    private StateController stateController;
    private AcdFormManager acdFormManager;
    private IAcdCallDispatcher callDispatcher;
    private VoiceRecordingController voiceRecordingController;
    private ClientBrowserController clientBrowserController;
    /// <summary>
    /// Starts as an unattached placeholder, so the ToolStripButtonPause setter always has an old
    /// button to detach from on its first assignment.
    /// </summary>
    private ToolStripSplitButton toolStripButtonPause = new ToolStripSplitButton();
    /// <summary>
    /// The individual-code entry, its separator and its text box are created once and moved to
    /// whichever split button ToolStripButtonPause receives.
    /// </summary>
    private readonly ToolStripMenuItem toolStripMenuItemIndividuellPauseCode = new ToolStripMenuItem();
    private readonly ToolStripSeparator toolStripSeparatorIndividuell = new ToolStripSeparator();
    private readonly ToolStripTextBox toolStripTextBoxIndividuellPauseCode = new ToolStripTextBox();
    /// <summary>
    /// Sorted view over the configured quick dials, built in the ConfigController setter; while it
    /// is null, UpdateQuickDialMenuItems leaves the menu empty.
    /// </summary>
    private BindingListView<AcdQuickDial> quickDialBindingListView;
    /// <summary>
    /// The one junk-call form, shown by SetCallJunkMark and closed by HandleCallReleased.
    /// </summary>
    private FormJunkCall junkCallForm;
    /// <summary>
    /// Used only for call-reason items; break-reason items and the individual-code entry get their
    /// own fixed 8.25 pt font.
    /// </summary>
    private Font toolStripMenuItemFont;

    /// <summary>
    /// When true, a hang-up click also runs StopClientBlinking.
    /// </summary>
    internal bool IsVoiceBlinkingFeatureUsed;

    /// <summary>
    /// Takes the strip's font at construction as the default for call-reason items;
    /// ToolStripMenuItemFont can replace it later.
    /// </summary>
    protected AcdToolStripBase()
    {
      toolStripMenuItemFont = Font;
    }

    /// <summary>
    /// Component.Dispose() suppresses finalization, so this runs only for strips that were never
    /// disposed; it unhooks controller events so they no longer call into this instance.
    /// </summary>
    ~AcdToolStripBase()
    {
      // Only the handlers are detached here; the setters would refresh controls on the finalizer
      // thread.
      if (stateController != null)
      {
        stateController.Changed -= HandleStateControllerChanged;
        stateController.PropertyChanged -= OnStateControllerPropertyChanged;
      }
      if (callDispatcher != null)
        callDispatcher.CallReleased -= HandleCallReleased;
      if (configController != null)
        configController.CustomerConfigDataChanged -= OnCustomerConfigDataChanged;
      if (acdFormManager != null)
        acdFormManager.PropertyChanged -= OnAcdFormManagerPropertyChanged;
    }

    /// <summary>
    /// Raised after every VoiceRecordingController assignment, null included; view controllers made
    /// by InitVoiceRecordingViewController copy the new value from it.
    /// </summary>
    public event EventHandler VoiceRecordingControllerSetted;

    /// <summary>
    /// Raised after every StateController assignment, null included, and after that assignment's
    /// refresh has run.
    /// </summary>
    public event EventHandler StateControllerSetted;

    /// <summary>
    /// Order matters, because each setter fires its hook at once. When StateController is assigned,
    /// OnStateControllerChanged already sees ConfigController and VoiceRecordingController, but
    /// AcdFormManager, CallDispatcher, EmsController and ClientBrowserController still hold their
    /// previous values, which are null on the first call.
    /// </summary>
    internal virtual void Initialize(AcdSession acdSession, AcdFormManager acdFormManager)
    {
      ConfigController = acdSession.ConfigController;
      VoiceRecordingController = acdSession.RecordingController;
      StateController = acdSession.StateController;
      AcdFormManager = acdFormManager;
      CallDispatcher = acdSession.CallDispatcher;
      EmsController = acdSession.EmsController;
      ClientBrowserController = acdSession.ClientBrowserController;
    }

    /// <summary>
    /// Gives the view controller the current recording and state controllers and subscribes to both
    /// Setted events, so it follows every later replacement, including the null assignments made in
    /// Dispose. The buttons and font are passed through unchanged.
    /// </summary>
    protected VoiceRecordingViewController InitVoiceRecordingViewController(ToolStripButton toolStripButtonStartRecording, ToolStripButton toolStripButtonStopRecording, ToolStripSplitButton toolStripButtonStartMultiRecording, ToolStripSplitButton toolStripButtonStopMultiRecording, Font font)
    {
      var res = new VoiceRecordingViewController(this);
      VoiceRecordingControllerSetted += (sender, args) => res.VoiceRecordingController = VoiceRecordingController;
      res.VoiceRecordingController = VoiceRecordingController;
      StateControllerSetted += (sender, args) => res.StateController = StateController;
      res.StateController = StateController;
      res.ToolStripButtonStartRecording = toolStripButtonStartRecording;
      res.ToolStripButtonStopRecording = toolStripButtonStopRecording;
      res.ToolStripButtonStartMultiRecording = toolStripButtonStartMultiRecording;
      res.ToolStripButtonStopMultiRecording = toolStripButtonStopMultiRecording;
      res.MenuItemFont = font;
      return res;
    }

    /// <summary>
    /// Closes an open junk-call form when any call is released; it does not check which call the
    /// form was opened for.
    /// </summary>
    private void HandleCallReleased(object sender, CallHandlerEventArgs args)
    {
      if (junkCallForm != null && !junkCallForm.IsDisposed)
      {
        junkCallForm.Close();
      }
    }

    /// <summary>
    /// Each state change first calls DeleteButtonThrottle, the counterpart of the SetButtonThrottle
    /// calls in the click handlers, and then the derived hook.
    /// </summary>
    private void HandleStateControllerChanged(object sender, EventArgs args)
    {
      DeleteButtonThrottle();
      OnStateControllerChanged();
    }

    private void HandleClientBrowserControllerChanged(object sender, EventArgs args)
    {
      OnClientBrowserControllerChanged();
    }

    /// <summary>
    /// Hook for derived strips, called on each Changed event and once whenever a non-null
    /// StateController is assigned.
    /// </summary>
    protected virtual void OnStateControllerChanged()
    {}

    protected virtual void OnStateControllerPropertyChanged(object sender, PropertyChangedEventArgs args)
    {}

    /// <summary>
    /// Also called with an empty property name on every AcdFormManager assignment. By
    /// INotifyPropertyChanged convention that means all properties, and overrides must cope with a
    /// null AcdFormManager.
    /// </summary>
    protected virtual void OnAcdFormManagerPropertyChanged(object sender, PropertyChangedEventArgs args)
    {}

    /// <summary>
    /// Re-validates the pause button caption against the break configuration when customer config
    /// data changes and once when a ConfigController is assigned. If validation throws, the
    /// exception is logged and the caption stays as it was.
    /// </summary>
    private void OnCustomerConfigDataChanged(object sender, EventArgs args)
    {
      try
      {
        var breakConfiguration = ConfigController.BreakConfiguration;
        toolStripButtonPause.Text = breakConfiguration.ValidateBreakCaption(toolStripButtonPause.Text);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// Called on each Changed event and on every ClientBrowserController assignment, null included.
    /// </summary>
    protected virtual void OnClientBrowserControllerChanged()
    {}

    internal StateController StateController
    {
      get
      {
        return stateController;
      }
      set
      {
        if (stateController != null)
        {
          stateController.Changed -= HandleStateControllerChanged;
          stateController.PropertyChanged -= OnStateControllerPropertyChanged;
        }
        stateController = value;
        if (stateController != null)
        {
          stateController.Changed += HandleStateControllerChanged;
          stateController.PropertyChanged += OnStateControllerPropertyChanged;
          // Refreshes at once so the strip reflects the new controller before its first Changed
          // event. This is skipped for null, so clearing the controller runs neither
          // DeleteButtonThrottle nor OnStateControllerChanged.
          HandleStateControllerChanged(this, EventArgs.Empty);
        }
        // Raised for null as well, so dependent view controllers drop their reference too.
        if (StateControllerSetted != null)
        {
          StateControllerSetted(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Set only by Initialize and Dispose; no events are attached to it.
    /// </summary>
    internal EmsController EmsController { get; private set; }

    /// <summary>
    /// Write-only; the dispatcher is held just so CallReleased can close the junk-call form.
    /// </summary>
    private IAcdCallDispatcher CallDispatcher
    {
      set
      {
        if (callDispatcher != null)
        {
          callDispatcher.CallReleased -= HandleCallReleased;
        }
        callDispatcher = value;
        if (callDispatcher != null)
        {
          callDispatcher.CallReleased += HandleCallReleased;
        }
      }
    }

    internal AcdFormManager AcdFormManager
    {
      get
      {
        return acdFormManager;
      }
      private set
      {
        if (acdFormManager != null)
          acdFormManager.PropertyChanged -= OnAcdFormManagerPropertyChanged;
        acdFormManager = value;
        if (acdFormManager != null)
          acdFormManager.PropertyChanged += OnAcdFormManagerPropertyChanged;
        // Runs even for null so overrides refresh everything they show.
        OnAcdFormManagerPropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
      }
    }

    internal ClientBrowserController ClientBrowserController
    {
      get
      {
        return clientBrowserController;
      }
      private set
      {
        if (clientBrowserController != null)
          clientBrowserController.Changed -= HandleClientBrowserControllerChanged;
        clientBrowserController = value;
        if (clientBrowserController != null)
          clientBrowserController.Changed += HandleClientBrowserControllerChanged;
        // Runs the hook even when the new value is null.
        HandleClientBrowserControllerChanged(this, EventArgs.Empty);
      }
    }

    internal ConfigController ConfigController
    {
      get
      {
        return configController;
      }
      set
      {
        if (configController != null) // unregister old controller
          configController.CustomerConfigDataChanged -= OnCustomerConfigDataChanged;
        configController = value;
        if (configController != null)
        {
          // register new controller
          configController.CustomerConfigDataChanged += OnCustomerConfigDataChanged;
          OnCustomerConfigDataChanged(this, EventArgs.Empty);
        }
        // The sorted view is rebuilt only for a non-null controller. Assigning null keeps the
        // previous view, so the older-interface branch of UpdateQuickDialMenuItems still lists
        // from it.
        if (configController == null)
          return;
        quickDialBindingListView = 
          new BindingListView<AcdQuickDial>(configController.SelectAbleComboBoxQuickDials)
          {
            Sort = "DescriptionLong"
          };
      }
    }

    /// <summary>
    /// Returns the cached item for quickDial.Id, or creates one labelled with DescriptionLong and
    /// tagged with the quick dial; clickEventHandler is attached only on creation.
    /// </summary>
    private ToolStripMenuItem GetQuickDialToolStripItem(QuickDial quickDial, EventHandler clickEventHandler)
    {
      ToolStripMenuItem menuItem;
      // ReSharper disable once InvertIf
      if (quickDialToolStripItems.TryGetValue(quickDial.Id, out menuItem))
        return menuItem;
      menuItem = new ToolStripMenuItem(quickDial.DescriptionLong) {Tag = quickDial};
      menuItem.Click += clickEventHandler;
      quickDialToolStripItems[quickDial.Id] = menuItem;
      return menuItem;
    }

    /// <summary>
    /// Rebuilds menuItem's drop-down from scratch. With Agent.ServerInterfaceId 20 or higher, items
    /// come straight from the config list in its own order; otherwise they come from the view
    /// sorted by DescriptionLong.
    /// </summary>
    protected void UpdateQuickDialMenuItems(ToolStripMenuItem menuItem, EventHandler clickHandler)
    {
      try
      {
        SuspendLayout();
        menuItem.DropDownItems.Clear();
        // ReSharper disable once InvertIf
        if (quickDialBindingListView != null)
        {
          // ReSharper disable once InvertIf
          if (Agent.ServerInterfaceId >= 20)
          {
            var comboBoxQuickDials = configController?.SelectAbleComboBoxQuickDials;
            if (comboBoxQuickDials != null)
              foreach (var quickDial in comboBoxQuickDials)
              {
                menuItem.DropDownItems.Add(GetQuickDialToolStripItem(quickDial, clickHandler));
                // The check follows the Add, so the loop stops only after the 51st item: with 60
                // quick dials, 51 are shown and a warning is logged.
                if (menuItem.DropDownItems.Count > 50)
                {
                  Logger.WarnM(@"Max item count reached. Item count: {0}!", 50);
                  break;
                }
              }
          }
          else
          {
            foreach (var item in quickDialBindingListView)
            {
              menuItem.DropDownItems.Add(GetQuickDialToolStripItem(item.Object, clickHandler));
              if (menuItem.DropDownItems.Count <= 50)
                continue;
              Logger.Warn(@"UpdateQuickDialMenuItems break add items, because more then {0} items!", 50);
              break;
            }
          }
        }
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
      finally
      {
        // Layout resumes in finally, so an exception while building does not leave the strip
        // suspended.
        ResumeLayout(true);
      }
    }

    /// <summary>
    /// Refills the split button's drop-down from the current group's call reasons each time it
    /// opens, using new items in toolStripMenuItemFont. Items are removed from the end backwards so
    /// each index stays valid while the list shrinks.
    /// </summary>
    protected void OnToolStripButtonStopDataSetProcessingDropDownOpening(object sender, EventArgs args)
    {
      try
      {
        var button = sender as ToolStripSplitButton;
        if (button == null)
          return;

        for (var i = button.DropDownItems.Count; i > 0; i--)
          button.DropDownItems.RemoveAt(i - 1);
        if(ConfigController!=null)
        foreach (var umsResultCode in ConfigController.GetCurrentGroupConfig().CallReasons)
          button.DropDownItems.Add(
            GetResultCodeToolStripMenuItem(umsResultCode, OnUmsResultCodeMenuStripClick));

        // With no reasons to list, opening the drop-down itself finishes the non-voice item
        // without a reason, unless configuration forces a reason; the drop-down then stays empty.
        if (button.DropDownItems.Count == 0)
        {
          Logger.Warn("No reasons for StopDataSetProcessing defined");
          // The user should be able to leave the dataset processing status without dataset Reason code. Although there is no reason configurated.
          if (!configController.ForcedContactReasonForFinishNonVoice)
            stateController.FinishNonVoiceItem(null);
        }
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// Finishes the non-voice item with the CallReason stored in the clicked item's Tag.
    /// </summary>
    private void OnUmsResultCodeMenuStripClick(object sender, EventArgs args)
    {
      try
      {
        var button = sender as ToolStripMenuItem;
        if (button == null)
          return;

        Logger.TraceUserPressed(this, button);
        stateController.FinishNonVoiceItem(button.Tag as CallReason, true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// Builds a new item on every call; unlike quick dials and break reasons, call-reason items are
    /// not cached.
    /// </summary>
    private ToolStripMenuItem GetResultCodeToolStripMenuItem(CallReason contactReason, EventHandler clickEventHandler)
    {
      var toolStripMenuItem = new ToolStripMenuItem(contactReason.DisplayDescription) { Tag = contactReason, Font = toolStripMenuItemFont };
      toolStripMenuItem.Click += clickEventHandler;
      return toolStripMenuItem;
    }

    /// <summary>
    /// Same pattern as the call-control handlers below: log the press, pass the item to
    /// SetButtonThrottle, then forward to the state controller. Any exception, including one from a
    /// controller not yet set by Initialize, is only logged.
    /// </summary>
    protected void OnToolStripButtonStartDataSetProcessingClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.StartDataSetAgentProcessing(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnToolStripButtonAddDataSetProcessingDurationClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.AddDataSetDurationTime(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// Search and phone book open forms through AcdFormManager and do not throttle the button.
    /// </summary>
    protected void OnButtonSearchToGoClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        AcdFormManager.InvokeSearchToGoFormRequired();
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonPhoneBookClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        AcdFormManager.TryShowPhoneBook();
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// Moves the individual-code entry and separator from the previous split button to value and
    /// rewires its click and drop-down events. value must not be null, since it is dereferenced
    /// straight away.
    /// </summary>
    protected ToolStripSplitButton ToolStripButtonPause
    {
      set
      {
        if (toolStripButtonPause != null)
        {
          toolStripButtonPause.DropDownOpening -= OnToolStripButtonPauseDropDownOpening;
          toolStripButtonPause.ButtonClick -= HandleButtonIndividualPauseClick;
          toolStripButtonPause.DropDownItems.Clear();
          // ReSharper disable once InvertIf
          if (toolStripMenuItemIndividuellPauseCode != null)
          {
            toolStripMenuItemIndividuellPauseCode.DropDownItems.Clear();
            // ReSharper disable once InvertIf
            if (toolStripTextBoxIndividuellPauseCode.TextBox != null)
              toolStripTextBoxIndividuellPauseCode.KeyDown -= HandleTextBoxIndividuellPauseCodeKeyDown;
          }
        }
        toolStripButtonPause = value;
        toolStripButtonPause.DropDownOpening += OnToolStripButtonPauseDropDownOpening;
        toolStripButtonPause.ButtonClick += HandleButtonIndividualPauseClick;
        toolStripButtonPause.DropDownItems.AddRange(new ToolStripItem[] {
          toolStripMenuItemIndividuellPauseCode, toolStripSeparatorIndividuell
        });
        // ReSharper disable once InvertIf
        if (toolStripTextBoxIndividuellPauseCode.TextBox != null)
        {
          // Limits a typed pause code to 256 characters.
          toolStripTextBoxIndividuellPauseCode.TextBox.MaxLength = 256;
          toolStripTextBoxIndividuellPauseCode.KeyDown += HandleTextBoxIndividuellPauseCodeKeyDown;
        }
        toolStripMenuItemIndividuellPauseCode.DropDownItems.AddRange(new ToolStripItem[] {
          toolStripTextBoxIndividuellPauseCode
        });
        // Must follow the AddRange above: TakeReturn hooks the text box's Owner, which is set only
        // once the box is in the entry's drop-down.
        TakeReturn(toolStripTextBoxIndividuellPauseCode);
        toolStripMenuItemIndividuellPauseCode.Text = Core.Resources.Captions.Individuelle_Eingabe;
        toolStripMenuItemIndividuellPauseCode.Font = new Font("Microsoft Sans Serif", 8.25f);
      }
    }

    /// <summary>
    /// A non-empty code starts a coded pause with a BreakReason built from it. An empty code opens
    /// the drop-down when the break configuration requires a reason, otherwise it starts an uncoded
    /// pause. Example: typing only spaces trims to empty and takes the second path. Nothing in this
    /// class clears the text box, so the next button click reuses the last typed code.
    /// </summary>
    private void OnButtonPauseClick(string code, ToolStripDropDownItem toolStripButtonPause)
    {
      try
      {
        if (code.Length > 0)
        {
          var breakReason = new BreakReason(code);
          StateController.SetCodedPause(breakReason, true);
        }
        else
        {
          if (ConfigController.BreakConfiguration.Required)
            toolStripButtonPause.ShowDropDown();
          else
            StateController.StartUncodedPause(true);
        }
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// Removes every item after the first, which leaves the individual-code entry at index 0, and
    /// then re-adds the cached break-reason items. The entry is visible only when breaks are
    /// enabled and not limited to configured codes. Example: Enabled true with OnlyConfiguredCodes
    /// true shows only the listed reasons, and Enabled false lists none.
    /// </summary>
    private void OnToolStripButtonPauseDropDownOpening(object sender, EventArgs args)
    {
      try
      {
        for (var i = toolStripButtonPause.DropDownItems.Count; i > 1; i--)
          toolStripButtonPause.DropDownItems.RemoveAt(i - 1);
        if (ConfigController == null)
          return;
        IndividuellPauseCodeVisible = !ConfigController.BreakConfiguration.OnlyConfiguredCodes && ConfigController.BreakConfiguration.Enabled;
        if (!ConfigController.BreakConfiguration.Enabled)
          return;
        foreach (var breakReason in ConfigController.SelectAbleBreakReasons)
          toolStripButtonPause.DropDownItems.Add(
            GetBreakReasonToolStripItem(breakReason, OnBreakReasonMenuStripClick));
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// Cached per ItemId. Productive reasons are drawn in red with a tooltip, and the click handler
    /// is attached only on creation.
    /// </summary>
    private ToolStripMenuItem GetBreakReasonToolStripItem(BreakReason breakReason, EventHandler clickEventHandler)
    {
      ToolStripMenuItem menuItem;
      // ReSharper disable once InvertIf
      if (breakReasonThemeToolStripItems.TryGetValue(breakReason.ItemId, out menuItem))
        return menuItem;
      menuItem = new ToolStripMenuItem(breakReason.ToString()) { Tag = breakReason, Font = new Font("Microsoft Sans Serif", 8.25f) };
      menuItem.Click += clickEventHandler;
      if (breakReason.Productive)
      {
        menuItem.ForeColor = Color.Red;
        menuItem.ToolTipText = Core.Resources.Captions.Produktive_Pause;
      }
      breakReasonThemeToolStripItems[breakReason.ItemId] = menuItem;
      return menuItem;
    }

    /// <summary>
    /// Starts a coded pause with the BreakReason from the item's Tag; unlike the toolbar handlers,
    /// it neither logs the press nor throttles.
    /// </summary>
    private void OnBreakReasonMenuStripClick(object sender, EventArgs e)
    {
      var toolStripMenuItem = sender as ToolStripMenuItem;
      if (toolStripMenuItem == null)
        return;
      var breakReason = toolStripMenuItem.Tag as BreakReason;
      // ReSharper disable once InvertIf
      if (breakReason != null)
      {
        StateController.SetCodedPause(breakReason, true);
      }
    }

    /// <summary>
    /// Return in the code box acts as a click on the pause button, which reads the typed code, and
    /// then closes the drop-down; other keys reach the box normally.
    /// </summary>
    private void HandleTextBoxIndividuellPauseCodeKeyDown(object sender, KeyEventArgs args)
    {
      if (args.KeyCode != Keys.Return)
        return;
      toolStripButtonPause.PerformButtonClick();
      toolStripButtonPause.HideDropDown();
    }

    /// <summary>
    /// Return belongs to a text box in a drop-down, as on Windows: Mono hands keys first to the open
    /// drop-down and then to the box, and each takes Return for the menu unless it is an input key.
    /// </summary>
    protected static void TakeReturn(ToolStripTextBox textBox)
    {
      // The same handler goes on the owning drop-down and on the inner TextBox because either may
      // see Return first; the |= only ever sets IsInputKey and never clears a value set elsewhere.
      PreviewKeyDownEventHandler takeReturn = (sender, args) => args.IsInputKey |= args.KeyCode == Keys.Return;
      textBox.Owner.PreviewKeyDown += takeReturn;
      textBox.TextBox.PreviewKeyDown += takeReturn;
    }

    /// <summary>
    /// Main part of the pause split button: passes on the trimmed contents of the individual-code
    /// box, which may be empty.
    /// </summary>
    private void HandleButtonIndividualPauseClick(object sender, EventArgs args)
    {
      var code = toolStripTextBoxIndividuellPauseCode.Text.Trim();
      OnButtonPauseClick(code, toolStripButtonPause);
    }

    /// <summary>
    /// Shows or hides the individual-code entry together with its separator.
    /// </summary>
    private bool IndividuellPauseCodeVisible
    {
      set
      {
        toolStripMenuItemIndividuellPauseCode.Visible = value;
        toolStripSeparatorIndividuell.Visible = value;
      }
    }

    protected void OnButtonMessengerClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        acdFormManager.TryShowMessenger();
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonAnswerClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.AnswerCall();
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonHoldClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.PutOnHold(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonBackClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.Back(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonTransferClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.Transfer(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonConsultClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.Consult();
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonConferenceClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.CreateConference(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonHangUpClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.HangUp(true);
        // Blinking is stopped right after hang-up only when the flag is set; the base
        // StopClientBlinking does nothing.
        if (IsVoiceBlinkingFeatureUsed)
          StopClientBlinking();
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected virtual void StopClientBlinking()
    {}

    protected void OnButtonStopRecEvalClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.StopRecordingEvaluation();
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonStopAutoRecordingClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        // Stops the recording tied to the recording controller's automatic-recording theme; if no
        // VoiceRecordingController is set, the resulting exception is only logged.
        stateController.StopVoiceRecording(new ThemeVoiceRecordingState(voiceRecordingController.AutomaticRecordingTheme));
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonStartMuteClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.StartMute(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonStopMuteClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.StopMute();
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonJunkCallClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetCallJunkMark();
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// sender is cast straight to ToolStripSplitButton, so the handler only works on split buttons.
    /// With at most one manual URL and a click on the main part, the first URL is called at once;
    /// otherwise the drop-down opens. Example: with three URLs the list always opens, and with one
    /// URL and the arrow pressed it lists that one.
    /// </summary>
    protected void OnButtonHttpRequestClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);

        // ReSharper disable once InvertIf
        // ReSharper disable once MergeIntoPattern
        if (ClientBrowserController != null &&
            ClientBrowserController.ManuellUrlCallsCount <= 1 &&
            !((ToolStripSplitButton) sender).DropDownButtonPressed)
        {
          ClientBrowserController.CallFirstUrl();
        }
        else
        {
          ((ToolStripSplitButton) sender).ShowDropDown();
        }
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// Refills the list with new items on every opening. Without a controller the old items stay,
    /// and with a null URL list the drop-down is left empty.
    /// </summary>
    protected void OnButtonHttpRequestDropDownOpening(object sender, EventArgs e)
    {
      if (ClientBrowserController == null)
        return;
      var button = sender as ToolStripSplitButton;
      if (button == null)
        return;

      button.DropDownItems.Clear();

      // Button enumeration
      if (ClientBrowserController.ManuellUrlCalls == null)
        return;
      foreach (var manuellUrlCall in ClientBrowserController.ManuellUrlCalls)
      {
        button.DropDownItems.Add(GetRecordingToolStripItem(manuellUrlCall, OnManuellUrlCallClick));
      }
    }

    /// <summary>
    /// The item text is the call's InitiatorName, and its Tag carries the call for
    /// OnManuellUrlCallClick.
    /// </summary>
    private static ToolStripItem GetRecordingToolStripItem(ShellExecuteCall manuellUrlCall, EventHandler onManuellUrlCallClick)
    {
      var button = new ToolStripMenuItem(manuellUrlCall.InitiatorName)
      {
        ImageTransparentColor = Color.Transparent,
        ImageScaling = ToolStripItemImageScaling.None,
        Tag = manuellUrlCall
      };
      button.Click += onManuellUrlCallClick;
      return button;
    }

    /// <summary>
    /// Runs the ShellExecuteCall stored in the clicked item's Tag; a missing controller, item or
    /// call ends the handler without action.
    /// </summary>
    private void OnManuellUrlCallClick(object sender, EventArgs e)
    {
      if (ClientBrowserController == null)
        return;
      var button = sender as ToolStripMenuItem;
      if (button == null)
        return;
      var urlCall = button.Tag as ShellExecuteCall;
      if (urlCall == null)
        return;
      ClientBrowserController.CallUrl(urlCall);
    }

    protected void HandleButtonReadyClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.SetReady(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonAddWrapUpTimeClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.AddWrapUpTime(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonUmsInboundAbortClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.MarkUmsMessageUnsuccessfull(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonUmsInboundAddTimeClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.AddUmsDurationTime(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonUmsInboundReadyClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.SetUmsInboundReady(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    protected void OnButtonEmergencyClick(object sender, EventArgs args)
    {
      try
      {
        Logger.TraceUserPressed(this, sender as ToolStripItem);
        SetButtonThrottle(sender as ToolStripItem);
        stateController.CallEmergency(true);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    /// <summary>
    /// Only an InboundCall can be marked; with any other current call, or none, nothing opens. The
    /// form is reused while it is not disposed and stays referenced so HandleCallReleased can close
    /// it.
    /// </summary>
    private void SetCallJunkMark()
    {
      try
      {
        var call = stateController.CurrentCall as InboundCall;
        if (call == null)
          return;
        junkCallForm = GetJunkCallForm();
        junkCallForm.SetCall(stateController, call);
        junkCallForm.Show();
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }

    private FormJunkCall GetJunkCallForm()
    {
      // ReSharper disable once InvertIf
      if (junkCallForm == null || junkCallForm.IsDisposed)
        junkCallForm = new FormJunkCall();
      return junkCallForm;
    }

    /// <summary>
    /// No events are attached to the recording controller; the setter only announces the change.
    /// </summary>
    internal VoiceRecordingController VoiceRecordingController
    {
      get
      {
        return voiceRecordingController;
      }
      private set
      {
        voiceRecordingController = value;
        if (VoiceRecordingControllerSetted != null)
        {
          VoiceRecordingControllerSetted(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Read when call-reason items are created, so a new font applies from the next drop-down
    /// opening.
    /// </summary>
    [UsedImplicitly]
    public Font ToolStripMenuItemFont
    {
      get => toolStripMenuItemFont;
      set => toolStripMenuItemFont = value;
    }

    protected override void Dispose(bool disposing)
    {
      // From the finalizer (disposing false) neither Invoke nor the setters run.
      if (!disposing) { base.Dispose(false); return; }
      // Disposal from another thread is passed synchronously to the UI thread, so the setters
      // below touch controls on the thread that owns them.
      if (InvokeRequired)
      {
        Invoke(new Action<bool>(Dispose), disposing);
        return;
      }
      try
      {
        Logger.Trace("AcdToolStripBase.Dispose");
        // Nulling the controllers detaches the handlers this class added and raises the Setted
        // events with null. Setting AcdFormManager to null still calls
        // OnAcdFormManagerPropertyChanged, so overrides run during disposal with a null manager.
        // ClientBrowserController is not reset here.
        VoiceRecordingController = null;
        StateController = null;
        CallDispatcher = null;
        ConfigController = null;
        AcdFormManager = null;
        EmsController = null;
        base.Dispose(disposing);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }
  }
}
