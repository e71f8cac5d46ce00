/*
 * Builds the agent's contact-control docking panel: a DevExpress bar of call, transfer, recording,
 * email and dataset-processing buttons, plus lookup fields for group, cost center, target and
 * operation. Construction happens in two stages. The parameterless constructor creates and
 * captions the controls and wires the popups and handlers that need no session. InitPreloadForm
 * later attaches an AcdSession, copies its controllers into fields, registers event handlers, and
 * then applies the session's current state by calling handlers directly. IsPreLoaded is true
 * between the two stages, and the resize handler keeps the layout area filling the space between
 * the top and bottom bar docks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using WeifenLuo.WinFormsUI.Docking;
using AgentClient.App.Controls;
using AgentClient.App.Forms;
using AgentClient.App.ToolStrips;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Ums;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using Settings = AgentClient.App.Properties.Settings;
using static AgentClient.App.ToolStrips.VoiceRecordingViewController;
using UserControl = System.Windows.Forms.UserControl;
using Timer = System.Timers.Timer;
using AgentClient.App.Properties;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Session;

namespace AgentClient.App.Forms {
  internal partial class FormCallControl : DockingDockContent {

    //####################################################################################################

    #region // Variablen 

    private TelephonySession.ChangeServiceDelegate ChangeServiceMethod;

    // Löst die gewünschte Funktion an den entsprechenden Stellen aus
    private IAcdCallDispatcher callDispatcher;

    private List<AcdQuickDial> quickDialView = new List<AcdQuickDial>();
		private FormEnlargeTextBox formEnlargeTextBox;
		private readonly Random random = new Random(1000000);

		// Welches Eingabecontrol wurde als letztes benutzt
		private InputRecordingSubject inputRecordingSubject;

		private const int maxShownLinesCallingTarget = 15;

		// Button's zum Sperren während einer Gesprächsableitung
		private readonly Dictionary<int, BarButtonItem> breakReasonThemeToolStripItems = new Dictionary<int, BarButtonItem>();
		/// <summary>
		/// Session-derived references, each assigned only in InitPreloadForm, so on a form built
		/// with the parameterless constructor they stay null until that method runs.
		/// </summary>
		private AcdSession acdSession;
		private StateController stateController;
		private ConfigController configController;
		private EmsController emsController;
		private IAgentInfo agentInfo;

		// Formulare
		private FormJunkCall junkCallForm;
    
		// Menüleisten
		private VoiceRecordingViewController voiceRecordingViewController;

		// ClientBrowser
		private ClientBrowserController clientBrowserController;

		//Gesprächsaufzeichung
		private VoiceRecordingController voiceRecordingController;
		private bool startRecordingVisible;
		private bool stopRecordingVisible;

		/// <summary>
		/// Created fresh in InitPreloadForm, so it is null while the form is only preloaded.
		/// </summary>
		private List<VoiceRecordingThemeBlinkEventArgs> voiceRecordingJobs;

    // Datenbinding ist mehr Protokollierung als Anzeige
    // daher remanente Liste
    private readonly List<AcdGroup> bindingSourceGroup;
		/// <summary>
		/// The constructor sets this same list instance as the cost-center lookup's DataSource;
		/// replacing the field without also resetting DataSource would leave the lookup showing the
		/// old list.
		/// </summary>
		private List<CostCenter> bindingSourceCostCenter;
		private bool selectedIndexChanged;

		#endregion // Variablen

		#region // EMS

		private AcdFormManager acdFormManager;
    /// <summary>
    /// Both items are built once in the constructor; the Tag strings "logout" and "reset" tell the
    /// two drop-down entries apart.
    /// </summary>
    private readonly BarButtonItem logoutItem;
    private readonly BarButtonItem resetItem;
    private readonly List<VoiceRecordingTheme> alertingThemes = new List<VoiceRecordingTheme>();
    private bool EmsStoppClicked;

    #endregion // EMS

    #region // Button Anti Douple Click

    private BarButtonItem currentBlockedButton;
    private System.Threading.Timer blockedButtonTimer;
    /// <summary>
    /// Delay paired with blockedButtonTimer and currentBlockedButton for the anti-double-click
    /// handling.
    /// </summary>
    private const int BlockedButtonDelay = 300;

    #endregion // Button Anti Douple Click

    //#######################################################################

    #region // Button Verhalten

    private BarButtonItem currentThrottleButton;
    private System.Threading.Timer throttleTimer; 
    /// <summary>
    /// Throttle window paired with throttleTimer; it is longer than BlockedButtonDelay, 1000
    /// against 300, and isThrottleTimerRunning records whether throttleTimer is active.
    /// </summary>
    private const int ThrottleDelay = 1000;
    private bool isThrottleTimerRunning;

    #endregion // Button Verhalten

    //#######################################################################

    #region // Verschiedene Timer

    private Timer beginButtonAlertingTimer;
    private Timer endButtonAlertingTimer;
    private Timer doButtonAlertingTimer;
    #endregion //Alerting Timers

    //#######################################################################

    #region // Wiedervorlage

    private FormFollowUpPlanner followUpPlanner;

    #endregion //Wiedervorlage

    //#######################################################################

    #region // Pop-Up-Menus

    private PopupMenu emailTransferPopup;

    private PopupMenu stopDatasetProcessingPopup;

    #endregion // Pop-Up-Menus

    //####################################################################################################

    private LookUpEdit comboBoxTarget;
    /// <summary>
    /// Designer controls assigned by InitializeComponent; the constructor relies on all of them
    /// existing before it sets captions, popups and data sources.
    /// </summary>
    private BarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarLargeButtonItem toolStripButtonStartDataSetProcessing;
    private BarButtonItem barButtonItem1;
    private BarLargeButtonItem toolStripButtonUmsInboundAbort;
    private PopupMenu popupMenu;
    private BarSubItem barSubItem2;
    private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
    private BarLargeButtonItem toolStripButtonStopDataSetProcessing;
    private BarLargeButtonItem toolStripButtonUmsInboundTimeAdd;
    private Bar barCallSimple;
    private BarLargeButtonItem toolStripButtonMakeCall;
    private BarLargeButtonItem toolStripButtonAnswer;
    private BarLargeButtonItem toolStripButtonHangUp;
    private BarLargeButtonItem toolStripButtonHold;
    private BarLargeButtonItem toolStripButtonBack;
    private BarButtonItem toolStripButtonReady;
    private BarLargeButtonItem toolStripButtonBlindTransfer;
    private BarLargeButtonItem toolStripButtonTransfer;
    private BarLargeButtonItem toolStripButtonConsult;
    private BarLargeButtonItem toolStripButtonConference;
    private BarLargeButtonItem toolStripButtonInquiry;
    private BarLargeButtonItem toolStripButtonStartMute;
    private BarLargeButtonItem toolStripButtonStopMute;
    private Bar barMail;
    private BarButtonItem toolStripButtonAcdLogout;
    private BarStaticItem toolStripLabelAgentNumberPreFix;
    private BarEditItem toolStripTextBoxAgentNumber;
    private RepositoryItemTextEdit repositoryItemTextEdit;
    private BarStaticItem toolStripLabelAgentNumberPostFix;
    private BarButtonItem toolStripButtonAcdLogin;
    private BarButtonItem toolStripButtonChangeNumber;
    private BarButtonItem buttonPause;
    private RepositoryItemComboBox repositoryItemComboBox1;
    private BarLargeButtonItem toolStripButtonEmergency;
    private BarLargeButtonItem toolStripButtonStopRecEval;
    private BarLargeButtonItem toolStripButtonJunk;
    private BarLargeButtonItem toolStripButtonStopAutoRecording;
    private BarLargeButtonItem toolStripButtonAddWrapUpTime;
    private BarLargeButtonItem toolStripSplitButtonHttpRequest;
    private BarLargeButtonItem toolStripButtonStartRecording;
    private BarLargeButtonItem toolStripButtonStopRecording;
    private BarLargeButtonItem toolStripButtonStartMultiRecording;
    private LayoutControl layoutControl;
    private TextEdit textBoxConsultReason;
    private LayoutControlGroup layoutControlGroup1;
    private LayoutControlItem layoutControlItemTarget;
    private LayoutControlItem layoutConsultReason;
    private BarStaticItem barStaticItemTitle;
    private LookUpEdit comboBoxCostCenter;
    private LookUpEdit comboBoxGroup;
    /// <summary>
    /// Created during field initialization, before the constructor body runs, but it is only wired
    /// as a drop-down after the constructor assigns barManager as its Manager.
    /// </summary>
    private PopupMenu httpRequestPopup = new PopupMenu();
		private LayoutControlItem layoutControlItemGroup;
    private LayoutControlItem layoutControlItemCostCenter;
    private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
    private AcdCombinedDisplay combinedDisplay;
    private ToolTipController toolTipController;
    private Bar barButtonsTop;
    private BarButtonItem toolStripButtonMessager;
    private BarEditItem barEditItemIndividuelInput;
    private RepositoryItemTextEdit repositoryItemTextEditIndividuellInput;
    private PopupMenu popupMenu1;
    private BarSubItem buttonEmsStopp;
    private TextEdit textBoxOperation;
    private LayoutControlItem layoutControlOperation;
    private TableLayoutPanel tableLayoutPanel1;
    private BarButtonItem buttonMeetMe;
    private PopupMenu popupMenuMeetMe;
    private BarButtonItem buttonOM;
    private BarButtonItem toolStripButtonMiniView;
    private BarLargeButtonItem toolStripButtonFollowUp;
    private BarLargeButtonItem toolStripButtonDeferChat;
    private BarLargeButtonItem toolStripButtonEmailTransfer;
    private BarLargeButtonItem toolStripButtonEmsSent;
    private BarLargeButtonItem barLargeButtonInterimReplies;
    private BarLargeButtonItem toolStripButtonMultiEmailTransfer;

    private IContainer components = null;


    //#################################################################################


    #region Events


    public event EventHandler<AgentClient.Core.CustomEventArgs.ClientInTaskbarBlinkingEventArgs> VoiceThemeIsUp;
    #endregion

    #region Constructors

    /// <summary>
    /// Builds only the user interface that needs no session and ends with IsPreLoaded true, so
    /// callers can tell the form still needs InitPreloadForm.
    /// </summary>
    public FormCallControl() {
      this.InitializeComponent();
      // Captions are set after InitializeComponent, so the localized resource texts replace any
      // texts set in the designer.
      this.SetCaptions();
      Text = Core.Resources.Captions.Kontaktsteuerung;
      layoutControlItemGroup.Text = Core.Resources.Captions.Gruppe;
      layoutControlItemCostCenter.Text = Core.Resources.Captions.CostCenter;
      layoutControlItemTarget.Text = Core.Resources.Captions.Ziel;
      layoutControlOperation.Text = Core.Resources.Captions.Vorgang;
      buttonPause.Caption = Core.Resources.Captions.Pause;
      barEditItemIndividuelInput.Caption = Core.Resources.Captions.Individuelle_Eingabe;
      // The builders create emailTransferPopup and stopDatasetProcessingPopup, so each must run
      // before its popup field is handed to a button as DropDownControl.
      this.buildMultiEmailTransferPopup();
      toolStripButtonMultiEmailTransfer.DropDownControl = this.emailTransferPopup;
      this.buildStopDatasetProcessingPopup();
      toolStripButtonStopDataSetProcessing.DropDownControl = this.stopDatasetProcessingPopup;
      // The group lookup displays Name, returns ItemId as its value and sorts by Name ascending;
      // header and footer are hidden because only one column is shown.
      this.bindingSourceGroup = new List<AcdGroup>();
      // The DataSource is the readonly list itself, so group changes must edit this list in place
      // for the lookup to see them.
      this.comboBoxGroup.Properties.DataSource = this.bindingSourceGroup;
      this.comboBoxGroup.Properties.DisplayMember = "Name";
      this.comboBoxGroup.Properties.ValueMember = "ItemId";
      this.comboBoxGroup.Properties.Columns.Add(new LookUpColumnInfo("Name"));
      this.comboBoxGroup.Properties.Columns["Name"].SortOrder = ColumnSortOrder.Ascending;
      this.comboBoxGroup.Properties.ShowHeader = false;
      this.comboBoxGroup.Properties.ShowFooter = false;

      // Same setup as the group lookup, with CostCenterId as the value member.
      this.bindingSourceCostCenter = new List<CostCenter>();
      this.comboBoxCostCenter.Properties.DataSource = this.bindingSourceCostCenter;
      this.comboBoxCostCenter.Properties.DisplayMember = "Name";
      this.comboBoxCostCenter.Properties.ValueMember = "CostCenterId";
      this.comboBoxCostCenter.Properties.Columns.Add(new LookUpColumnInfo("Name"));
      this.comboBoxCostCenter.Properties.Columns["Name"].SortOrder = ColumnSortOrder.Ascending;
      this.comboBoxCostCenter.Properties.ShowHeader = false;
      this.comboBoxCostCenter.Properties.ShowFooter = false;

      this.logoutItem = new BarButtonItem { Caption = Core.Resources.Captions.Abmelden, Tag = "logout" };
      this.logoutItem.Glyph = Properties.Resources.LockClosed_Dockbar_Size18;
      this.logoutItem.ItemClick += this.HandleDropDownLogoutClicked; 
      // Only the logout entry goes into the EMS stop menu here; resetItem gets its click handler
      // but is not added to any menu in this constructor.
      this.buttonEmsStopp.AddItem(this.logoutItem);
      this.buttonMeetMe.Alignment = BarItemLinkAlignment.Right;
      this.resetItem = new BarButtonItem { Caption = Core.Resources.Captions.Zurücksetzen, Tag = "reset" };
      this.resetItem.ItemClick += this.HandleDropDownResetClicked;
      // Bar items are painted through HandleBarManagerCustomDrawItem.
      this.barManager.CustomDrawItem += this.HandleBarManagerCustomDrawItem;
      // A DevExpress PopupMenu needs a BarManager before it can be shown, so the manager is set
      // before the popup becomes the split button's drop-down.
      this.httpRequestPopup.Manager = this.barManager;
      this.toolStripSplitButtonHttpRequest.DropDownControl = this.httpRequestPopup;
      this.IsPreLoaded = true; // This Flag is set to true only for Preload FormCallControl object.
    }
		/// <summary>
		/// Assigns localized captions to the toolbar buttons; several share one text, for example
		/// all recording buttons show the same recording caption and both extend buttons the same
		/// extend caption.
		/// </summary>
		private void SetCaptions() {
      this.toolStripButtonMakeCall.Caption = Core.Resources.Captions.Anrufen;
      this.toolStripButtonBack.Caption = Core.Resources.Captions.Zurück;
      this.toolStripButtonHold.Caption = Core.Resources.Captions.Halten;
      this.toolStripButtonHangUp.Caption = Core.Resources.Captions.Auflegen;
      this.toolStripButtonAnswer.Caption = Core.Resources.Captions.AnswerCall;
      this.toolStripButtonTransfer.Caption = Core.Resources.Captions.Weiterleiten;
      this.toolStripButtonReady.Caption = Core.Resources.Captions.Bereit;
      this.toolStripButtonBlindTransfer.Caption = Core.Resources.Captions.Blind_weiterleiten;
      this.toolStripButtonConsult.Caption = Core.Resources.Captions.Konsultieren;
      this.toolStripButtonConference.Caption = Core.Resources.Captions.Conference;
      this.toolStripButtonInquiry.Caption = Core.Resources.Captions.Rückfrage;
      this.toolStripButtonStartMute.Caption = Core.Resources.Captions.Stumm_an;
      this.toolStripButtonStopMute.Caption = Core.Resources.Captions.Stumm_aus;
      this.toolStripButtonAcdLogout.Caption = Core.Resources.Captions.Abmelden;
      this.toolStripButtonAcdLogin.Caption = Core.Resources.Captions.Einbuchen;
      this.toolStripButtonChangeNumber.Caption = Core.Resources.Captions.Wechseln;
      this.toolStripButtonStartDataSetProcessing.Caption = Core.Resources.Captions.Starten;
      this.toolStripButtonUmsInboundAbort.Caption = Core.Resources.Captions.Abbrechen;
      this.toolStripButtonUmsInboundTimeAdd.Caption = Core.Resources.Captions.Verlängern;
      this.toolStripButtonEmailTransfer.Caption = Core.Resources.Captions.EmailWeiterleiten;
      this.toolStripButtonMultiEmailTransfer.Caption = Core.Resources.Captions.EmailWeiterleiten;
      this.toolStripButtonEmsSent.Caption = Core.Resources.Captions.Antwort;
      this.toolStripButtonStopDataSetProcessing.Caption = Core.Resources.Captions.Abschließen;
      this.toolStripButtonEmergency.Caption = Core.Resources.Captions.Notruf;
      this.toolStripButtonStopRecEval.Caption = Core.Resources.Captions.Aufnahme;
      this.toolStripButtonJunk.Caption = Core.Resources.Captions.Anrufer_sperren;
      this.toolStripButtonStopAutoRecording.Caption = Core.Resources.Captions.Aufnahme;
      this.toolStripButtonAddWrapUpTime.Caption = Core.Resources.Captions.Verlängern;
      this.toolStripSplitButtonHttpRequest.Caption = Core.Resources.Captions.Webseitenaufruf;
      this.toolStripButtonStartRecording.Caption = Core.Resources.Captions.Aufnahme;
      this.toolStripButtonStopRecording.Caption = Core.Resources.Captions.Aufnahme;
      this.toolStripButtonStartMultiRecording.Caption = Core.Resources.Captions.Aufnahme;
      this.toolStripButtonMessager.Caption = Core.Resources.Captions.Messenger;
      this.toolStripButtonMiniView.Caption = Core.Resources.Captions.Miniansicht;
      this.buttonEmsStopp.Caption = Core.Resources.Captions.EMS_Stopp;
      this.barLargeButtonInterimReplies.Caption = Core.Resources.Captions.Zwischenbescheid;
      this.buttonMeetMe.Caption = Core.Resources.Captions.LiveSupport;
      this.toolStripButtonFollowUp.Caption = Core.Resources.Captions.Wiedervorlage;
      this.toolStripButtonDeferChat.Caption = Core.Resources.Captions.Zurückstellen;
    }

    /// <summary>
    /// Sealed so that the assignment to Text inside the constructor cannot dispatch into an
    /// override in a derived class.
    /// </summary>
    public override sealed string Text { get => base.Text; set => base.Text = value; }

    /// <summary>
    /// Runs both construction stages at once. Any exception from InitPreloadForm is logged and
    /// swallowed, so the form is still created, possibly only partly initialized and with
    /// IsPreLoaded still true.
    /// </summary>
    internal FormCallControl(AcdSession acdSession, AcdFormManager acdFormManager) : this()
    {
      try
      {
        Logger.DebugM("");

        InitPreloadForm(acdSession, acdFormManager);
      }
      catch (Exception e)
      {
        Logger.ErrorException(e);
      }
    }
    /// <summary>
    /// Order matters here: controllers are copied into fields first, event handlers are registered
    /// next, and only then is the current state applied by calling handlers directly. This way the
    /// form shows the session's present state and also receives later changes.
    /// </summary>
    internal void InitPreloadForm(AcdSession acdSession, AcdFormManager acdFormManager)
    {
      this.voiceRecordingJobs = new List<VoiceRecordingThemeBlinkEventArgs>();
      this.acdFormManager = acdFormManager;
      // Binds the delegate to this particular session instance's ChangeService.
      this.ChangeServiceMethod = new TelephonySession.ChangeServiceDelegate(acdSession.ChangeService);
      this.callDispatcher = acdSession.CallDispatcher;
      this.agentInfo = acdSession.AgentInfo;
      this.stateController = acdSession.StateController;
      this.configController = acdSession.ConfigController;
      this.clientBrowserController = acdSession.ClientBrowserController;
      this.emsController = acdSession.EmsController;
      this.acdSession = acdSession;
      this.voiceRecordingViewController = new VoiceRecordingViewController(this);
      this.voiceRecordingViewController.VoiceRecordingController = this.voiceRecordingController;
      this.voiceRecordingViewController.StateController = this.stateController;
      this.voiceRecordingViewController.StateController = this.stateController;
      this.initButtonalerting();
      this.RegisterEventHandler(acdSession);
      this.combinedDisplay.Init(acdSession);
      // Runs the availability handler once with both flags false, as the starting state before any
      // availability event arrives.
      this.HandlePhase2FeaturesAvailabilityChanged(null, new BoolBoolEventArgs(false, false));
      this.SetDataSourceForComboBoxTarget(configController);
      this.Resize += this.OnResize;
      // Through data binding, the Enabled state of the cost-center and group lookups follows the
      // state controller's AbleToChangeCostCenter and AbleToChangeGroup properties.
      this.comboBoxCostCenter.DataBindings.Add("Enabled", stateController,
        "AbleToChangeCostCenter");
      this.comboBoxGroup.DataBindings.Add("Enabled", stateController,
        "AbleToChangeGroup");
      this.SetupAgentNumberInputControls(this.agentInfo);
      this.VoiceRecordingController = acdSession.RecordingController;
      // Event handlers are invoked directly with this form and EventArgs.Empty so the current ACD
      // state and group configuration are applied without waiting for a change event.
      this.AssumeAcdStatePermissions(this, EventArgs.Empty);
      this.AssumeClientBrowserStatePermissions(acdSession.ClientBrowserController);
      this.SetAgentInfo(acdSession.AgentInfo.Name, acdSession.AgentInfo.CurrentAgentNumber.LastCompleteNumber);
      this.HandleGroupConfigChanged(this, EventArgs.Empty);
      this.FillContactReasons();
      // MeetMe starts disabled regardless of what the earlier steps set.
      this.buttonMeetMe.Enabled = false;
      this.IsPreLoaded = false; // Reset this Flag.
    }

    /// <summary>
    /// Rebuilds the multi-recording button hint from scratch on every change, one recording theme
    /// name per state on its own line. For example, two states with themes A and B give a two-line
    /// hint. It then revalidates the recording buttons.
    /// </summary>
    private void HanldeVoiceRecordingStatesChanged(object sender, EventArgs eventArgs) {
      var recordingThemeNames = string.Empty;
      foreach (var state in this.voiceRecordingController.States)
        recordingThemeNames += state.RecordingThemeName + Environment.NewLine;
      this.toolStripButtonStartMultiRecording.Hint = recordingThemeNames.TrimEnd('\n');
      this.ValidateVoiceRecording();
    }

    /// <summary>
    /// Layout is suspended for the whole size change and resumed at the end, whether or not a new
    /// height was applied.
    /// </summary>
    private void OnResize(object sender, EventArgs eventArgs) {
      this.SuspendLayout();
      // A height of zero skips the sizing entirely.
      if (Height > 0) {
        // Available height is the form height minus both bar docks. Example: Height 300 with
        // bottom and top docks of 30 and 40 gives 230. If layoutControl.MinimumSize.Height is 250,
        // the else branch uses 250 instead, so the layout never shrinks below its minimum.
        var height = Height - (barDockControlBottom.Height + barDockControlTop.Height);
        if (height > layoutControl.MinimumSize.Height) {
          layoutControl.Height = height;
        }
        else {
          layoutControl.Height = layoutControl.MinimumSize.Height;
        }
        this.PerformLayout();
      }
      this.ResumeLayout();
    }



    #endregion
  }
}
