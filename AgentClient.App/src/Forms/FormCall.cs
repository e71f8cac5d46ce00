/*
 * Builds the call window for one dialer record. A private constructor creates the designer
 * controls, sets localized captions and wires the splitter and individual-input handlers. The two
 * public constructors chain to it and then run InitForm with the call context, a data check
 * controller and the application info. InitForm fills the title and campaign logo, binds the
 * history control, hands the form to the context as its synchronizing object and takes over the
 * context's recording and wrap-up time controllers. SetNewContext copies field values from a
 * second context into the current one, and disposal detaches the form's handlers, closes any
 * guideline form and stores the history panel height.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;
using AgentClient.Core;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.ToGoDataCheck;
using AgentClient.Core.Dialer.Result;
using AgentClient.Core.Dialer.Tapi;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Dialer.WrapUpTime;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.VoiceRecording;
using AgentClient.App.Forms;
using System.Threading;
using Timer = System.Windows.Forms.Timer;
using DevExpress.XtraBars;
using AgentClient.App.Properties;
using AgentClient.Core.Helper;
using System.Linq;
namespace AgentClient.App.Forms
{
        public sealed partial class FormCall : Form4Com, System.ComponentModel.INotifyPropertyChanged
        {

        #region Fields

        private DataCheckController dataCheckController;
        private NewCallContext context;
        private VoiceRecordingController recordingController;
        private DialerWrapUpTimeController wrapUpTimeController;
        private InputRecordingSubject inputRecordingSubject;
        private bool isCompleted;
        private bool allowToWrapUp;
        private FormGuideline guidelineForm;
        private FormDialerCallsHistory formDialerCallsHistory;
        private FormResultCodeWithAppointmentInfo resultCodeWithAppointmentInfoForm;
        private FormEnlargeTextBox formEnlargeTextBox;
        private bool waitforNewCallTransformation;
        private DevExpress.XtraBars.PopupMenu breakReasonPopup;
        private DevExpress.XtraBars.PopupMenu hangupPopup;
        private bool writeProtected;
        private AgentClientApplicationInfo applicationInfo;
        private DialerSession session;
        private string previousErrorText;
        private bool wrapUpTimeExceededWarning;
        private bool userChangedResultCode;
        private List<ResultCode> customResultCodes;
        /// <summary>
        /// Win32 message number that switches a window's redrawing on or off when sent through the
        /// SendMessage import below.
        /// </summary>
        private const int WM_SETREDRAW = 11;
        /// <summary>
        /// Logs a press on a toolbar item, passing this form as the source so the log shows which
        /// window the click came from.
        /// </summary>
        private void TraceUserPressed(DevExpress.XtraBars.BarItem item)
        {
            AgentClient.CrossCutting.Logger.Logger.TraceUserPressed(this, item);
        }

        /// <summary>
        /// Same trace for ordinary Windows Forms controls; the overload is picked by the static
        /// type of the argument.
        /// </summary>
        private void TraceUserPressed(System.Windows.Forms.Control control)
        {
            AgentClient.CrossCutting.Logger.Logger.TraceUserPressed(this, control);
        }

        /// <summary>
        /// Starts as true when the form is created.
        /// </summary>
        private bool setButtonEnable = true;
        /// <summary>
        /// default(DateTime) is DateTime.MinValue, so until a hang-up press is stored this holds
        /// the earliest possible time and any comparison against it counts as long ago.
        /// </summary>
        private DateTime lastPressHangUp = default(DateTime);
        /// <summary>
        /// Keyed by an int and created empty together with the form. The readonly modifier only
        /// fixes the reference, so entries can still be added and removed.
        /// </summary>
        private readonly Dictionary<int, BarItem> breakReasonThemeToolStripItems = new Dictionary<int, BarItem>();
        private System.ComponentModel.IContainer components = null;

        private LookUpEdit comboBoxResult;
        private TextBox textBoxComment;
        private OptionalDataDomain optionalDataDomain;
        private BindingSource newCallHistoryItemBindingSource;
        private LabelControl labelNextFollowUpDateTimeValue;
        private LabelControl labelWaitforNewCallTransformation;
        private Timer timerStateTimeRefresher;
        private HistoryWithContactStatistic historyWithContactStatistic;
        private PhoneNumberDomain phoneNumberDomain;
        private FixDataDomain addressFixDataDomain;
        private FixDataDomain alternateFixDataDomain;
        private BankDataDomain bankDataDomain;
        private ContextMenuStrip contextMenuStopRec;
        private ToolStripMenuItem recordingStopMenuItem;
        private LinkLabel labelDeleteNextFollowUp;
        private BarManager barManager;
        private Bar bar3;
        private BarLargeButtonItem buttonTermin;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarLargeButtonItem buttonMessenger;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private BarLargeButtonItem buttonAltCalendar;
        private BarLargeButtonItem buttonGuide;
        private BarLargeButtonItem buttonDialNow;
        private BarLargeButtonItem buttonAbort;
        private BarLargeButtonItem buttonWrongNumber;
        private BarLargeButtonItem buttonFax;
        private BarLargeButtonItem buttonVoiceBox;
        private BarLargeButtonItem buttonNetAnnounceTerminate;
        private BarLargeButtonItem buttonNetAnnounceFollowUp;
        private BarLargeButtonItem buttonTapiBusy;
        private BarLargeButtonItem buttonPause;
        private BarLargeButtonItem buttonHangUp;
        private BarLargeButtonItem buttonInquiry;
        private BarLargeButtonItem buttonWrapUp;
        private BarLargeButtonItem ledStatus;
        private BarLargeButtonItem buttonStopRecording;
        private BarLargeButtonItem buttonStartRecording;
        private BarLargeButtonItem buttonStartMultiRecording;
        private BarEditItem barEditItemIndividuelInput;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditIndividuellInput;
        private BarStaticItem barStaticItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private LabelControl labelDataSetState;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxRecordSet;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRecordSet;
        private LabelControl labelContextState;
        private LabelControl labelWrapUpDuration;
        private ProgressBarControl percentBarWrapUpHard;
        private ProgressBarControl percentBarWrapUpSoft;
        private LabelControl labelCallDuration;
        private LabelControl labelRingingDuration;
        private PictureEdit pictureBoxLogo;
        private LabelControl labelCampaign;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxCampaign;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCampaign;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLogo;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxRingingDuration;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRingingDuration;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxTalkTime;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTalkTime;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxWrapUpTime;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWrapUpTime;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxAgentState;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAgentState;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxFixDataAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxFixDataAlternateAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxFixDataBank;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxOptionalData;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAppointment;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTransformation;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupResult;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxPhone;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private LabelControl labelPreWorkTime;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxPreWork;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlPreWorkTime;
        private DevExpress.XtraLayout.SplitterItem splitterItem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupLower;

        /// <summary>
        /// Binds to the ANSI SendMessageA export of user32.dll. SetLastError lets
        /// Marshal.GetLastWin32Error report a failure after the call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        #endregion

        #region Events
        /// <summary>
        /// Event occurs if dialer pause time exceeded any warning stage
        /// </summary>
        public event DialerWrapUpTimeEventHandler InterruptWarning;

        /// <summary>
        /// Is raised when a bridged dtmf tone is send via tapi
        /// </summary>
        public event MakeDtmfToneHandler SignalDtmfTone = null;

        /// <summary>
        /// PropertyChanged event to meet INotifyPropertyChanged interface
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


        #endregion

        #region Constructor

        /// <summary>
        /// Session-based constructor. It chains to the private constructor first, so all designer
        /// controls exist before the session and context are applied.
        /// </summary>
        public FormCall(NewCallContext context, DialerSession session, AgentClientApplicationInfo applicationInfo) : this()
        {
            // The session is stored before anything else so that the calls below and the rest of
            // the form can reach it through the field.
            this.session = session;
            SetCurrentSessionAndCheckForSupervisor(session);
            // Set to true on the session's preview controller before InitForm runs, while this
            // call form is being built.
            session.CallPreviewController.IgnorePreviewMessge = true;

            // The data check controller comes from the session here, whereas the other constructor
            // receives one from its caller.
            InitForm(context, session.CreateDataCheckController(), applicationInfo);
            
        }

        /// <summary>
        /// Constructor for callers that already hold a data check controller. On this path the
        /// session field is never assigned and SetCurrentSessionAndCheckForSupervisor is not
        /// called, so it keeps its default of null.
        /// </summary>
        public FormCall(NewCallContext context, DataCheckController dataCheckController, AgentClientApplicationInfo applicationInfo) : this()
        {
            InitForm(context, dataCheckController, applicationInfo);
        }

        /// <summary>
        /// Shared setup for both public constructors. The order of the assignments matters because
        /// the helpers called right after them read the fields, not the parameters.
        /// </summary>
        private void InitForm(NewCallContext context, DataCheckController dataCheckController, AgentClientApplicationInfo applicationInfo)
        {
            Logger.Debug("FormCall for ToGoId={0} starts creating...", context.ToGoId);
            // Must come before SetInfoLabels, which reads applicationInfo.Version for the window
            // title; if it were moved below that call, the title would be built from a null
            // reference.
            this.applicationInfo = applicationInfo;
            this.dataCheckController = dataCheckController;
            // Must come before SetCampaignLogo, which reads the context field rather than taking
            // the context as a parameter.
            this.context = context;
            
            SetInfoLabels(context);
            SetCampaignLogo();          

            historyWithContactStatistic.Initialize(context);
            historyWithContactStatistic.CellDoubleClick += this.HistoryDataGridViewCellContentDoubleClick;
            
            //Subscibe Synchronizing Object
            context.SynchronizingObject = this;
            // Runs only after the form has been set as the context's synchronizing object, so
            // everything Initialize sets up already sees this form.
            Initialize(context);

            // Pairs with HandleFormDisposed, which unhooks this handler itself along with the
            // context and control subscriptions.
            Disposed += this.HandleFormDisposed;
            // Controllers are taken from the context through the properties and handed back as
            // null on disposal, so the form gives them up together with its other links.
            this.RecordingController = context.RecordingController;
            this.WrapUpTimeController = context.WrapUpTimeController;
            buildBreakReasonPopup();
            
            Logger.Debug("FormCall for ToGoId={0} created", context.ToGoId);
        }
        /// <summary>
        /// Designer constructor used only through this() chaining. It builds the controls, assigns
        /// captions from the Captions resources and attaches the handlers that need no context.
        /// </summary>
        private FormCall()
        {
            InitializeComponent();
            this.SuspendLayout();

            //set language resource 
            buttonStartMultiRecording.Caption = Captions.Aufnahme;
            buttonStartRecording.Caption = Captions.Aufnahme;
            buttonStopRecording.Caption = Captions.Aufnahme_stoppen;
            buttonVoiceBox.Caption = Captions.Anrufbeantworter_erkannt;
            buttonFax.Caption = Captions.Fax;
            buttonWrongNumber.Caption = Captions.Falsche_Nummer;
            buttonTermin.Caption = Captions.Termin;
            buttonMessenger.Caption = Captions.Messenger;
            buttonGuide.Caption = Captions.Leitfaden;
            buttonDialNow.Caption = Captions.Anrufen;
            buttonAbort.Caption = Captions.Abbrechen;
            buttonNetAnnounceTerminate.Caption = Captions.Netzansage_Abschluß;
            buttonNetAnnounceFollowUp.Caption = Captions.Netzansage_WV;
            buttonTapiBusy.Caption = Captions.Besetzt;
            buttonPause.Caption = Captions.Pause;
            buttonHangUp.Caption = Captions.Auflegen;
            buttonInquiry.Caption = Captions.Rückfrage;
            buttonWrapUp.Caption = Captions.Beenden;

            labelCampaign.Text = Captions.Kampagne;
            labelDataSetState.Text = Captions.Status;

            groupBoxRecordSet.Text = Captions.Datensatzstatus;
            groupBoxCampaign.Text = Captions.Kampagne;
            groupBoxRingingDuration.Text = Captions.Klingelzeit;
            groupBoxAgentState.Text = Captions.Status;
            groupBoxOptionalData.Text = Captions.Optionale_Daten;
            layoutControlItem20.Text = Captions.Ergebnis;
            layoutControlItem19.Text = Captions.Bemerkung;
            groupBoxFixDataAddress.Text = Captions.Anschrift;
            groupBoxFixDataAlternateAddress.Text = Captions.Abweichende_Anschrift;
            groupBoxFixDataBank.Text = Captions.Kontodaten;
            layoutControlGroupTransformation.Text = Captions.Anwahl;
            groupBoxPhone.Text = Captions.Rufnummern_Kundennummern;
            groupBoxWrapUpTime.Text = Captions.Nachbearbeitung;
            groupBoxTalkTime.Text = Captions.Gesprächszeit;
            labelWaitforNewCallTransformation.Text = Captions.Anwahlaufforderung_für_diesen_Datensatz_ist_vorgemerkt;
            this.labelDeleteNextFollowUp.Text = Captions.Löschen;
            labelContextState.Text = Captions.Status;
            // Attached once here, so the multi-recording button works no matter which public
            // constructor was used.
            buttonStartMultiRecording.ItemClick += OnMultiRecordingThemeClick;
            CloseBox = false;
            this.groupBoxPreWork.Text = Captions.Bereit_zur_Anwahl;
            buttonStartRecording.Caption = Captions.Aufnahme;
            buttonStartMultiRecording.Caption = Captions.Aufnahme;
            buttonStopRecording.Caption = Captions.Aufnahme;
            buttonVoiceBox.Caption = Captions.Anrufbeantworter_erkannt;
            buttonFax.Caption = Captions.Fax;
            buttonWrongNumber.Caption = Captions.Falsche_Nummer;
            buttonTermin.Caption = Captions.Termin;
            buttonMessenger.Caption = Captions.Messenger;
            buttonGuide.Caption = Captions.Leitfaden;
            buttonDialNow.Caption = Captions.Anrufen;
            buttonAbort.Caption = Captions.Abbrechen;
            buttonTapiBusy.Caption = Captions.LineBusy;
            buttonPause.Caption = Captions.Pause;
            buttonHangUp.Caption = Captions.Auflegen;
            buttonInquiry.Caption = Captions.Rückfrage;
            buttonWrapUp.Caption = Captions.Beenden;
            ledStatus.Caption = Captions.Vollständig;
            recordingStopMenuItem.Text = Captions.Aufnahme_stoppen;
            // KeyDown is later removed in HandleFormDisposed by looking the bar item up by name in
            // the bar manager.
            barEditItemIndividuelInput.Edit.KeyDown += this.HandleTextBoxIndividuellPauseCodeKeyDown;
            barEditItemIndividuelInput.Edit.EditValueChanged += this.HandleTextBoxEditValueChanged;
            // The two splitter handlers work as a pair: mouse down releases the size limit on the
            // history item and mouse up records the height the user dragged it to.
            this.splitterItem.MouseDown += HandleSplitterMouseDown;
            this.splitterItem.MouseUp += HandleSplitterMouseUp;
        }

        /// <summary>
        /// Before a drag starts, the history layout item is set back to the last recorded height.
        /// Its MaxSize is then set to zero, which in DevExpress layout means no upper limit, so the
        /// splitter can grow the item freely.
        /// </summary>
        private void HandleSplitterMouseDown(object sender, EventArgs eventArgs)
        {
            this.layoutControlItem10.Size = new Size(0, lastHistoryHeight);
            this.layoutControlItem10.MaxSize = new Size(0, 0);
        }

        /// <summary>
        /// Saves the height left after the drag, so the next mouse down and disposal start from the
        /// size the user chose.
        /// </summary>
        private void HandleSplitterMouseUp(object sender, EventArgs eventArgs)
        {
            lastHistoryHeight = this.layoutControlItem10.Size.Height;
        }

        /// <summary>
        /// Opens the popup attached to the clicked toolbar link. Any failure, including a link of
        /// another type, is logged and does not reach the user.
        /// </summary>
        private void HandleButtonTestPauseItemClicked(object sender, ItemClickEventArgs e)
        {
            Logger.TraceUserPressed(this, e.Item);
            try
            {
                // A direct cast, so a link that is not a BarButtonItemLink throws
                // InvalidCastException, which the catch below logs.
                var link = ((BarButtonItemLink) (e.Link));
                link.ShowPopup();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Builds the window title. For a campaign it reads "CustomerName (CampaignName) - Version
        /// v - timestamp"; otherwise AgentName takes the place of the campaign and a space is added
        /// at the end. Placeholder {3} comes before {2}, so the version appears ahead of the
        /// yyyy-MM-dd HH:mm:ss time, which is taken once when the form is built.
        /// </summary>
        private void SetInfoLabels(NewCallContext context)
        {
            Text = context.UsageTag == UsageTag.Campaign
                       ? string.Format("{0} ({1}) - Version {3} - {2}", context.CustomerName, context.CampaignName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), applicationInfo.Version)
                       : string.Format("{0} ({1}) - Version {3} - {2} ", context.CustomerName, context.AgentName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), applicationInfo.Version);
            
            labelCampaign.Text = context.CampaignDisplayName;
        }

        /// <summary>
        /// Shows the layout item with the context's logo when one is present; a null logo hides the
        /// item completely instead of leaving an empty picture box.
        /// </summary>
        private void SetCampaignLogo()
        {
            var campaignLogo = context.CampaignLogo;
            if (campaignLogo != null)
            {
                layoutControlItemLogo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                pictureBoxLogo.Image = campaignLogo;
            }
            else
            {
                layoutControlItemLogo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Takes data from a freshly loaded context into the open form. Nothing is copied and
        /// WriteProtected stays unchanged unless both contexts have the same number of composed
        /// optional items.
        /// </summary>
        internal void SetNewContext(NewCallContext newContext)
        {
            // The count check guards the index-by-index copy in SetDataToUserControls. With 5
            // items here and 4 in the new context, the call does nothing at all.
            if (newContext.ComposedOptItems.Count == Context.ComposedOptItems.Count)
            {
                this.SetDataToUserControls(newContext);
                // Write protection is lifted only after the new values are in place.
                this.WriteProtected = false;
            }
        }

        /// <summary>
        /// Copies values in three groups: every fixed-data field, every composed optional item, and
        /// the per-call data items. Each group is matched by enum value or by list index, not by
        /// name.
        /// </summary>
        private void SetDataToUserControls(NewCallContext newContext)
        {
            // Walks every value declared in FixFieldDataBaseId, so a field added to the enum is
            // copied without changing this loop.
            foreach (FixFieldDataBaseId enumValue in Enum.GetValues(typeof(FixFieldDataBaseId)))
            {
                // Each field has its own try block, so one field that fails to read or write is
                // logged and the remaining fields are still copied.
                try
                {
                    this.Context.SetFixDataValue(enumValue, newContext.GetFixDataValue(enumValue));
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
            // Pairs items by position, which assumes both lists are in the same order; the count
            // equality is checked by SetNewContext before this runs.
            for (int i = 0; i < this.Context.ComposedOptItems.Count; i++)
            {
                this.Context.ComposedOptItems[i].OptDataItem.NewValue = newContext.ComposedOptItems[i].OptDataItem.NewValue;
                // Raised once per copied item, so listeners are told about each optional value one
                // at a time rather than once at the end.
                this.Context.InvokeNewCallContextChanged(this.Context.ComposedOptItems[i]);
            }

            // These items carry their own count check because SetNewContext only compares the
            // optional item lists. When the counts differ, this whole group is skipped without any
            // error.
            if (newContext.NewCallDataContextItems.Count == this.Context.NewCallDataContextItems.Count)
            {
                for (int i = 0; i < this.Context.NewCallDataContextItems.Count; i++)
                {
                    this.Context.NewCallDataContextItems[i].FieldValue = newContext.NewCallDataContextItems[i].FieldValue;
                }
            }
        }

        /// <summary>
        /// Undoes the links made during construction and InitForm. The context and the child
        /// domains keep delegates that point at this form, and removing them stops events from
        /// reaching a disposed window and stops the context from keeping the form alive.
        /// </summary>
        private void HandleFormDisposed(object sender, EventArgs args)
        {   
            // Removes itself first, so a second Disposed notification does not run the cleanup
            // again.
            Disposed -= HandleFormDisposed;
            // The refresh timer is stopped before the subscriptions go away, so no further tick
            // reaches a form that is being torn down.
            this.timerStateTimeRefresher.Enabled = false;
            // Each context event is detached with the same handler method that was subscribed;
            // removing a handler that was never added has no effect.
            context.Abruption -= this.HandleFormCanCloseEvent;
            context.Finished -= this.HandleFormCanCloseEvent;
            context.WaitforNewCallTransformation -= this.HandleWaitforNewCallTransformation;
            context.RegularNewCallTransformation -= this.HandleRegularNewCallTransformation;
            context.DialEditToGoComplete -= this.HandleDialEditToGoComplete;
            context.ManuallyRescheduleRequired -= this.HandleManuallyRescheduleRequired;
            context.ResultCodeChanged -= this.HandleResultChanged;
            context.VoiceRecordingPropertyChanged -= this.HandleVoiceRecordingPropertyChanged;
            context.PrematureHandlingFinished -= this.HandlePrematureHandlingFinished;
            context.StateChanged -= this.HandleContextStateChanged;
            context.PseudoWrapUpRequired -= this.HandlePseudoWrapUpRequired;
            context.FollowUpChanged -= this.HandleFollowUpChanged;

            //fixdata
            this.addressFixDataDomain.CheckButtonClicked -= this.HandleDataCheckButtonClicked;
            // All three data domains share one check handler, so each of them has to be detached
            // separately.
            this.alternateFixDataDomain.CheckButtonClicked -= this.HandleDataCheckButtonClicked;
            this.bankDataDomain.CheckButtonClicked -= this.HandleDataCheckButtonClicked;
            
            //resultCode
            comboBoxResult.EditValueChanged -= this.HandleComboBoxResultChanged;
            comboBoxResult.QueryCloseUp -= this.HandleDropDownClosed;

            // Stops explicit dial requests from the phone number area from reaching this form.
            phoneNumberDomain.DialNowExplicitClick -= this.HandleDialNowExplicitClick;
            this.splitterItem.MouseDown -= HandleSplitterMouseDown;
            this.splitterItem.MouseUp -= HandleSplitterMouseUp;

            // The guideline form is owned by this form. Its save handler is removed before
            // disposing it, and the field is cleared so later code sees it as closed. A form that
            // was already disposed is left as it is.
            if (guidelineForm != null&&!guidelineForm.IsDisposed)
            {
                guidelineForm.GuidelineSaved -= this.HandleGuidelineForm_GuidelineSaved;
                guidelineForm.Dispose();
                guidelineForm = null;
            }

            // Found by its name in the bar manager. The as-cast gives null when the item is
            // missing or of another type, and the KeyDown removal is then skipped.
            BarEditItem textBoxIndividuellPauseCode = (this.barManager.Items["barEditItemIndividuelInput"]) as BarEditItem;
            if (textBoxIndividuellPauseCode != null)
            {
                textBoxIndividuellPauseCode.Edit.KeyDown -= this.HandleTextBoxIndividuellPauseCodeKeyDown;
            }

            // Setting both controller properties to null reverses their assignment in InitForm.
            this.RecordingController = null;
            this.WrapUpTimeController = null;

            // Keeps the final history height, the same value the splitter mouse-up handler
            // records.
            lastHistoryHeight = this.layoutControlItem10.Size.Height;
        }
        #endregion
    }
}
