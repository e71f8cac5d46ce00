/*
 * Builds the main window for a telephony session and reacts to events from the session's blending
 * controller. The private constructor lays out the controls, sets menu captions from localized
 * resources, builds a tab context menu and hooks drop-down and hover events on the top-level menu
 * entries. The public constructor chains to it, then stores the session data, wires the form's
 * Load, Closing and Closed handlers and sets up blending. If the session yields a blending
 * controller, its events are subscribed before Init is called. A rejected login of the blending
 * partner becomes a warning whose caption follows the current service, and both constructors log
 * exceptions instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.App.ToolStrips;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Blending;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using AgentClient.Core.Softphone;
using AgentClient.Core.Supervisor;
using AgentClient.Core.TapiCore;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting.Logger;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using WeifenLuo.WinFormsUI.Docking;

namespace AgentClient.App.Forms
{
	using Resources = AgentClient.Core.Resources;

	internal partial class FormMain : Form4Com
	{
		#region ncalc
		#region members
		private NotifyIcon dialerNotifyIcon;
		/// <summary>
		/// Set outside the code here; the form starts with no view profile controller until one is
		/// assigned.
		/// </summary>
		private ViewProfileController currentViewProfileController;
		private TelephonySession currentSession;
		/// <summary>
		/// Readonly, so it can be assigned only in a constructor; the public constructor sets it,
		/// and it stays null if that constructor fails before reaching the assignment.
		/// </summary>
		private readonly Tapi tapi;
		private AcdFormManager acdFormManager;
		private DialerFormManager dialerFormManager;
		private ServiceFormManager currentFormManager;
		private ViewProfile currentViewProfile;
		/// <summary>
		/// Created in the public constructor and keyed by an int; each key maps to at most one
		/// FormCall, and a repeated Add with the same key would throw.
		/// </summary>
		private readonly Dictionary<int, FormCall> formCallDictionary;
		private AcdKeyPressedController acdKeyController;
		private bool activateOnCall;
		private bool activateOnUms;
		private bool toolbarVisible;
		private bool miniView;
		private bool dockBarView;
		private FormAcdMini miniAcdForm;
		private FormAcdDockBar acdDockBarForm;
		private FormToGoSearch searchToGo4AcdForm;
		private readonly AcdClipboardManager clipboardManager;
		private ViewProfileController acdViewProfileController;
		private readonly AgentMessageController agentMessageController;
		/// <summary>
		/// Comes straight from the public constructor's argument and can never be replaced later
		/// because the field is readonly.
		/// </summary>
		private readonly AcdFormManager tmpAcdFormManager;
		/// <summary>
		/// Null when the session creates no blending controller; the constructor and
		/// HandleBlendingPartnerLoginDenied both test for null before using it.
		/// </summary>
		private readonly BlendingController blendingController;
		/// <summary>
		/// Read by HandleBlendingPartnerLoginDenied to choose the message box caption: OM gives the
		/// Dialer caption, ACD gives the ACD caption, and any other value gives the Blending
		/// caption.
		/// </summary>
		private Service currentService;
		private DialerSession dialerSession;
		private AgentClient.Core.Dialer.StateController dialerStateController;
		private ViewProfileController dialerViewProfileController;
		private NewCallController dialerNewCallController;
		private SoftphoneController softphoneController;
		private FormSupervisorInfo formSupervisorInfoAudio;
		private FormSupervisorInfo formSupervisorInfoVideo;
		private readonly AgentClientApplicationInfo applicationInfo;
		private readonly AgentServerConfiguration agentServerConfiguration;
		private ClipboardMonitor clipboardMonitor;
		/// <summary>
		/// Created in the private constructor, so it already exists before the public constructor's
		/// body runs.
		/// </summary>
		private Dictionary<int, FormPositionHandler> formPositions;
		private DockEdges dockEdge;
		private bool openAttachmentsInClientWindow;
		private bool sendFormAlwaysOnTop;
		/// <summary>
		/// Readonly and created in the private constructor before CreateTabContextMenu fills it;
		/// reversing those two steps would make CreateTabContextMenu dereference null.
		/// </summary>
		private readonly ContextMenu tabContextButtonMenu;
		/// <summary>
		/// Keeps the channel-selection entry of the tab context menu so it can be reached after the
		/// menu is built.
		/// </summary>
		private MenuItem eventMenuItem;
		/// <summary>
		/// Public and null unless the session has both a blending controller and an ACD session.
		/// </summary>
		public C2CCallbackManager c2cCallbackManager;
		private IAgentInfo agentInfo;
		private ResourcesMonitor resourcesMonitor;
		/// <summary>
		/// Starts as Normal, so a window state can be restored even before any other state has been
		/// recorded.
		/// </summary>
		private FormWindowState lastFormWindowState = FormWindowState.Normal;
		/// <summary>
		/// Starts true, so closing is allowed until something clears the flag.
		/// </summary>
		private bool ableToClose = true;
		private IContainer components = null;

		private MenuStrip menuStrip;
		private ToolStripMenuItem loginToolStripMenuItem;
		private ToolStripMenuItem acdToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItemAgentMonitor;
		private ToolStripMenuItem toolStripMenuItemCallHistory;
		private ToolStripMenuItem logoutToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItemGroupMonitor;
		private ToolStripMenuItem toolStripMenuItemShowGroupMonitor;
		private ToolStripMenuItem toolStripMenuItemGroupMonitorFilter;
		private ToolStripMenuItem toolStripMenuItemShowAcdCallControl;
		private ToolStripMenuItem toolStripMenuItemCallReason;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem toolStripMenuItemPhoneBook;
		private ToolStripMenuItem toolStripMenuItemAgentCallHistory;
		private ToolStripMenuItem toolStripMenuItemCallPicking;
		private ToolStripMenuItem toolStripMenuItemAcdAgentStatistic;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem toolStripMenuItemEmailQualifying;
		private ToolStripMenuItem toolStripMenuItemAcdShortCuts;
		private ToolStripMenuItem toolStripMenuItemStandingData;
		private ToolStripMenuItem toolStripMenuItemWorkFlow;
		private ToolStripMenuItem toolStripMenuItemMessenger;
		private ToolStripMenuItem toolStripMenuItemAcdGroupBlocking;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripMenuItem viewToolStripMenuItem;
		private ToolStripMenuItem safeViewToolStripMenuItem;
		private ToolStripMenuItem manageViewsToolStripMenuItem;
		private ToolStripMenuItem extraToolStripMenuItem;
		private TableLayoutPanel tableLayoutPanelMain;
		private DockPanel dockPanel;
		private ToolStripMenuItem activateOnCalToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator13;
		private ToolStripMenuItem tapiToolStripMenuItem;
		private ToolStripMenuItem resetTapiLineToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator12;
		private ToolStripMenuItem toolStripMenuItemRefresh;
		private ToolStripMenuItem miniViewToolStripMenuItem;
		private ToolStripMenuItem disableTapiToolStripMenuItem;
		private ToolStripMenuItem dialerToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItemCallPreview;
		private ToolStripMenuItem toolStripMenuItemCampaignList;
		private ToolStripMenuItem toolStripMenuItemAgentsAppointments;
		private ToolStripMenuItem toolStripMenuItemToGoSearch;
		private ToolStripMenuItem tapiConfigToolStripMenuItem;
		private DialerCommonToolStrip dialerCommonToolStrip;
		private ToolStripMenuItem toolStripMenuItemResultStatistic;
		private ToolStripMenuItem toolStripMenuItemDialerLastCalls;
		private ToolStripMenuItem toolStripMenuItemDialerOnlineTimeStatistic;
		private ToolStripMenuItem toolStripMenuItemQuickDialRegister;
		private ToolStripMenuItem toolStripMenuItemBrowser;
		private ToolStripMenuItem toolStripMenuItemChatBrowser;
		private ToolStripMenuItem menuItemAutoCallAnswer;
		private ToolStripMenuItem toolStripMenuItemDataSetImport;
		private ToolStripMenuItem menuItemAutoCallAnswerInbound;
		private ToolStripMenuItem menuItemAutoCallAnswerOutbound;
		private WebBrowser webBrowser;
		private ToolStripMenuItem toolStripMenuItemAppointmentReminder;
		private ToolStripMenuItem toolStripMenuItemCallInfoText;
		private ToolStripMenuItem toolStripMenuItemTextModules;
		private ToolStripMenuItem toolStripMenuItemBrowserCall;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem appBarToolStripMenuItem;
		private ToolStripMenuItem dockTopToolStripMenuItem;
		private ToolStripMenuItem dockBottomToolStripMenuItem;
		private ToolStripMenuItem dockRightToolStripMenuItem;
		private ToolStripMenuItem dockLeftToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItemCustomerFeedback;
		private ToolStripMenuItem activateOnUmsToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItemVBScript;
		private ToolStripMenuItem toolStripMenuItemWorkitem;
		private ToolStripMenuItem nonVoiceToolStripMenuItem;
		private ToolStripMenuItem openAttachmentsInClientWindowToolStripMenuItem;
		private ToolStripMenuItem sendFormAlwaysOnTopToolStripMenuItem;
		private ToolStripMenuItem menuItemAutoClipBoard;
		private ToolStripMenuItem menuItemAudioSettings;
		private ToolStripMenuItem resetViewMenuItem;
		private DefaultLookAndFeel defaultLookAndFeel;
		private BarManager barManager;
		private Bar bar3;
		private BarStaticItem customerStatusLabel;
		private BarStaticItem toolStripStatusLabelTapiController;
		private BarStaticItem tapiLineAcdStatusLabel;
		private BarStaticItem barStaticItemDialerAgentState;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarStaticItem barStaticItemAcdAgentState;
		private BarStaticItem statusLabelConnectionError;
		private BarButtonItem statusLabelSip;
		private BarStaticItem statusLedDialerAgent;
		private BarStaticItem statusLedAcdAgent;
		private SkinBarSubItem skinBarSubItem;
		private BarStaticItem statusLabelSipTls;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem mergeTabViewToolStripMenuItem;
		private ToolStripMenuItem mergeSingleTabViewToolStripMenuItem;
		private ToolStripMenuItem updateStartMenuItem;
		private ToolStripMenuItem toolStripMenuItemCallInfo;
		#endregion

		#region Konstruktor
		/// <summary>
		/// Runs the private constructor first, so the controls and menu captions exist before this
		/// body stores the session data and starts blending.
		/// </summary>
		public FormMain(TelephonySession session, Tapi tapi, AgentServerConfiguration agentServerConfiguration,
			AgentClientApplicationInfo applicationInfo, bool isNetworkDeployed, AcdFormManager tmpAcdFormManager)
			: this(session)
		{
			// Any exception is logged and construction goes on, so fields assigned after the
			// failing step keep their default values, including null for the readonly ones.
			try
			{
				this.tmpAcdFormManager = tmpAcdFormManager;
				// The Load, Closing and Closed handlers are attached before the form is shown, so
				// they also fire for the first Load.
				Closed += HandleFormMain_Closed;

				Closing += HandleFormMain_Closing;
				Load += HandleFormMain_Load;

				this.applicationInfo = applicationInfo;
				this.tapi = tapi;
				this.agentServerConfiguration = agentServerConfiguration;
				clipboardManager = new AcdClipboardManager();
				// The call dictionary starts out empty for every new main form.
				formCallDictionary = new Dictionary<int, FormCall>();

				// Static properties
				KId = session.CustomerId;
				CustomerName = session.CustomerName;
				// The agent info is kept in a field as well as copied to AgentId and AgentName,
				// because the login-denied handler later writes BlendingPartnerLoggedIn through
				// it.
				agentInfo = session.AgentInfo;
				AgentId = agentInfo.AgentId;
				AgentName = agentInfo.Name;

				SoftphoneController = session.SoftphoneController;

				// Runs only after the customer and agent values above are set, so anything it
				// reads from those properties is already filled.
				ImplantSession(session);

				SetService(session.OperatingMode);

				// Both controllers come from the session; only the blending controller is tested
				// for null here.
				agentMessageController = session.CreateAgentMessageController();
				blendingController = session.CreateBlendingController();
				if (blendingController != null)
				{
					// Hands the form over as the synchronizing object of the blending controller.
					blendingController.SynchronizingObject = this;
					// All five handlers are attached before Init, so any event Init raises
					// synchronously already reaches them.
					blendingController.ClientInitDataRequired += HandleClientInitDataRequired;
					blendingController.BlendingPartnerNotAvailable += HandleBlendingPartnerNotAvailable;
					blendingController.BlendingPartnerLoginDenied += HandleBlendingPartnerLoginDenied;
					blendingController.ServiceSwitched += HandleServiceSwitched;
					blendingController.BlendingPartnerReadyForService += HandleBlendingPartnerReadyForService;

					blendingController.Init(session, isNetworkDeployed);

					// A C2CCallbackManager is created only when a blending controller exists and
					// AcdSession is set; otherwise c2cCallbackManager stays null.
					if (AcdSession != null)
					{
						c2cCallbackManager = new C2CCallbackManager(acdSession, blendingController, this);
					}
				}

			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}


		/// <summary>
		/// Private, so only the public constructor can call it.
		/// </summary>
		private FormMain(TelephonySession session) : base(session)
		{
			// A caught exception is only logged, so every caption and subscription after the
			// failing line is skipped while the form still gets built.
			try
			{
				// The menu and status fields are dereferenced right after this call, so
				// InitializeComponent must set them first; if it did not, the first caption line
				// would throw and the catch would skip the rest.
				InitializeComponent();

				// Must exist before CreateTabContextMenu runs further down, which adds its items
				// to this menu.
				tabContextButtonMenu = new ContextMenu();

				// Captions come from the localized Resources.Captions strings, so the menu follows
				// the resource culture rather than the designer text.
				loginToolStripMenuItem.Text = Resources.Captions.User;
				logoutToolStripMenuItem.Text = Resources.Captions.Professional_Client_schließen;
				toolStripMenuItemRefresh.Text = Resources.Captions.Aktualisieren;
				acdToolStripMenuItem.Text = Resources.Captions.ACD;
				toolStripMenuItemAcdGroupBlocking.Text = Resources.Captions.Gruppenauswahl;
				toolStripMenuItemAgentCallHistory.Text = Resources.Captions.Anruflisten;
				toolStripMenuItemCallInfoText.Text = Resources.Captions.Anruf_und_UMS_Informationen;
				toolStripMenuItemBrowser.Text = Resources.Captions.Browser;
				toolStripMenuItemChatBrowser.Text = Resources.Captions.Chat;
				toolStripMenuItemCallReason.Text = Resources.Captions.Codierung;
				toolStripMenuItemEmailQualifying.Text = Resources.Captions.EMailQualifying;
				toolStripMenuItemCustomerFeedback.Text = Resources.Captions.Gesprächsbewertung;
				toolStripMenuItemWorkFlow.Text = Resources.Captions.Gesprächsleitfaden;
				toolStripMenuItemGroupMonitor.Text = Resources.Captions.Gruppen_Monitor;
				toolStripMenuItemShowGroupMonitor.Text = Resources.Captions.Anzeigen;
				toolStripMenuItemGroupMonitorFilter.Text = Resources.Captions.Filter;
				toolStripMenuItemCallPicking.Text = Resources.Captions.PickContact;
				toolStripMenuItemPhoneBook.Text = Resources.Captions.Telefonbuch;
				toolStripMenuItemCallHistory.Text = Resources.Captions.Kontakthistorie;
				toolStripMenuItemShowAcdCallControl.Text = Resources.Captions.Kontaktsteuerung;
				toolStripMenuItemQuickDialRegister.Text = Resources.Captions.Kurzwahl_Register;
				toolStripMenuItemMessenger.Text = Resources.Captions.Messenger;
				toolStripMenuItemAgentMonitor.Text = Resources.Captions.Monitor_ACD_User;
				toolStripMenuItemWorkitem.Text = Resources.Captions.Non_Voice_Bearbeitung;
				toolStripMenuItemAcdShortCuts.Text = Resources.Captions.Schnelltasten_Übersicht;
				toolStripMenuItemStandingData.Text = Resources.Captions.Stammdaten;
				toolStripMenuItemAcdAgentStatistic.Text = Resources.Captions.Statistik;
				toolStripMenuItemTextModules.Text = Resources.Captions.Textbausteine;
				toolStripMenuItemVBScript.Text = Resources.Captions.VB_Script;
				toolStripMenuItemDataSetImport.Text = Resources.Captions.Vorgangsbearbeitung;
				toolStripMenuItemCallInfo.Text = Resources.Captions.Anrufnotizen;

				dialerToolStripMenuItem.Text = Resources.Captions.Dialer;
				toolStripMenuItemCampaignList.Text = Resources.Captions.Kampagnenauswahl;
				toolStripMenuItemCallPreview.Text = Resources.Captions.Anwahlvorschau;
				toolStripMenuItemAgentsAppointments.Text = Resources.Captions.Termin_Wiedervorlagenübersicht;
				toolStripMenuItemAppointmentReminder.Text = Resources.Captions.Terminerinnerung;
				toolStripMenuItemToGoSearch.Text = Resources.Captions.Datensatzsuche;
				toolStripMenuItemResultStatistic.Text = Resources.Captions.Statistik;
				toolStripMenuItemDialerOnlineTimeStatistic.Text = Resources.Captions.Statuszeiten;
				toolStripMenuItemDialerLastCalls.Text = Resources.Captions.Anruf_Übersicht;

				toolStripMenuItemBrowserCall.Text = Resources.Captions.Browser;

				viewToolStripMenuItem.Text = Resources.Captions.Ansicht;
				miniViewToolStripMenuItem.Text = Resources.Captions.Miniansicht;

				appBarToolStripMenuItem.Text = Resources.Captions.Professional_Client_andocken;
				dockTopToolStripMenuItem.Text = Resources.Captions.Oben;
				dockBottomToolStripMenuItem.Text = Resources.Captions.Unten;
				dockRightToolStripMenuItem.Text = Resources.Captions.Rechts;
				dockLeftToolStripMenuItem.Text = Resources.Captions.Links;

				activateOnCalToolStripMenuItem.Text = Resources.Captions.Bei_Anruf_in_Vordergrund;
				activateOnUmsToolStripMenuItem.Text = Resources.Captions.Bei_UMS_in_Vordergrund;

				mergeSingleTabViewToolStripMenuItem.Text = Resources.Captions.TabViewSingelCreate;
				mergeTabViewToolStripMenuItem.Text = Resources.Captions.TabViewCreate;

				safeViewToolStripMenuItem.Text = Resources.Captions.Speichern;
				resetViewMenuItem.Text = Resources.Captions.Zurücksetzen;
				manageViewsToolStripMenuItem.Text = Resources.Captions.Ansicht_verwalten;

				extraToolStripMenuItem.Text = Resources.Captions.Extras;
				menuItemAutoCallAnswer.Text = Resources.Captions.Automatische_Anrufannahme;
				menuItemAutoCallAnswerInbound.Text = Resources.Captions.Eingehende_Anrufe;
				menuItemAutoCallAnswerOutbound.Text = Resources.Captions.Ausgehende_Anrufe;


				tapiToolStripMenuItem.Text = Resources.Captions.TAPI;
				disableTapiToolStripMenuItem.Text = Resources.Captions.Deaktivieren;
				tapiConfigToolStripMenuItem.Text = Resources.Captions.Settings;
				resetTapiLineToolStripMenuItem.Text = Resources.Captions.Leitung_zurücksetzen;

				nonVoiceToolStripMenuItem.Text = Resources.Captions.Non_Voice;
				openAttachmentsInClientWindowToolStripMenuItem.Text = Resources.Captions
					.Anhänge_im_Fenster__Non_Voice_Bearbeitung__öffnen;
				sendFormAlwaysOnTopToolStripMenuItem.Text = Resources.Captions.Email_Fenster_AlwaysOnTop;
				menuItemAutoClipBoard.Text = Resources.Captions.Zwischenablage_nicht_füllen;

				menuItemAudioSettings.Text = Resources.Captions.AudioEinstellungen;

				updateStartMenuItem.Text = Resources.Captions.Updates_suchen;

				// This label's text comes from resources like the menu captions; whether it is
				// shown is handled elsewhere.
				statusLabelConnectionError.Caption = Resources.Captions.Keine_Verbindung_zum_Server;

				CreateTabContextMenu();
				formPositions = new Dictionary<int, FormPositionHandler>();

				// Replaces the menu strip's default renderer with a CustomToolStripRenderer
				// instance.
				menuStrip.Renderer = new CustomToolStripRenderer();


				// Subscribes to the events of all top-level ToolStripMenuItems.
				foreach (var tmpItem in menuStrip.Items)
				{
					// Separators and other item types are not ToolStripMenuItem, so the as-cast
					// gives null and they are skipped; nested submenu items are not visited
					// either, because only menuStrip.Items is walked.
					var tmpMenuItem = tmpItem as ToolStripMenuItem;
					if (tmpMenuItem == null)
						continue;

					// Each top-level menu gets the same four handlers, so the handlers have to use
					// their sender to tell the menus apart.
					tmpMenuItem.DropDownClosed += ToolStripMenuItemDropDownClosed;
					tmpMenuItem.DropDownOpening += ToolStripMenuItemDropDownOpening;
					tmpMenuItem.MouseEnter += ToolStripMenuItemMouseEnter;
					tmpMenuItem.MouseLeave += ToolStripMenuItemMouseLeave;
				}
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}
		#endregion

		#region methods
		/// <summary>
		/// Builds the tab context menu: a channel submenu with five entries, then Rename and Delete
		/// entries, each set apart by a separator.
		/// </summary>
		private void CreateTabContextMenu()
		{
			eventMenuItem = tabContextButtonMenu.MenuItems.Add(Resources.Captions.Kanalauswahl);
			// All five channel entries share HandleTabButtonContextClick, which can tell them
			// apart only through the Tag values set below.
			var eventMenuCall = eventMenuItem.MenuItems.Add(Resources.Captions.Anruf, HandleTabButtonContextClick);
			var eventMenuMail = eventMenuItem.MenuItems.Add(Resources.Captions.E_Mail, HandleTabButtonContextClick);
			var eventMenuProcess = eventMenuItem.MenuItems.Add(Resources.Captions.Vorgang, HandleTabButtonContextClick);
			var eventMenuChat = eventMenuItem.MenuItems.Add(Resources.Captions.Chat, HandleTabButtonContextClick);
			var eventMenuWhatsApp = eventMenuItem.MenuItems.Add(Resources.Captions.WhatsApp, HandleTabButtonContextClick);

			// Each Tag holds the ViewEventTypes value of its channel; for example, a click on the
			// E_Mail entry reaches the handler with ViewEventTypes.mail in the sender's Tag.
			eventMenuCall.Tag = ViewEventTypes.call;
			eventMenuMail.Tag = ViewEventTypes.mail;
			eventMenuProcess.Tag = ViewEventTypes.dataset;
			eventMenuChat.Tag = ViewEventTypes.chat;
			eventMenuWhatsApp.Tag = ViewEventTypes.whatsapp;

			// In the classic MenuItem API, a "-" caption draws a separator line rather than a
			// clickable entry.
			tabContextButtonMenu.MenuItems.Add("-");
			tabContextButtonMenu.MenuItems.Add(Resources.Captions.Umbenennen, HandleTabRename);
			tabContextButtonMenu.MenuItems.Add("-");
			tabContextButtonMenu.MenuItems.Add(Resources.Captions.Löschen, HandleTabDelete);
		}
		#endregion

		#region member events
		/// <summary>
		/// Answers the blending controller's request by filling args.ClientInitData in place; the
		/// raiser reads the result back from the same args object once the handler returns.
		/// </summary>
		private void HandleClientInitDataRequired(object sender, ClientInitDataEventArgs args)
		{
			// The customer id, client download config id, customer name and service that the
			// controller supplied are passed unchanged to the server configuration.
			args.ClientInitData = agentServerConfiguration.GetClientInitData(args.CustomerId, args.ClientDownloadConfigId,
				args.CustomerName, args.Service);
		}

		/// <summary>
		/// Shows a fixed warning about the blending configuration and changes no state.
		/// </summary>
		private void HandleBlendingPartnerNotAvailable(object sender, EventArgs args)
		{
			ShowMessageBox(Resources.Captions.Die_Blendingkonfiguration_ist_fehlerhaft__bitte_wenden_Sie_sich_an_Ihren_Ansprechpartner,
				Resources.Captions.Blending, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Turns a rejected blending-partner login into a localized warning and marks the partner
		/// as logged out.
		/// </summary>
		private void HandleBlendingPartnerLoginDenied(object sender, ILoginResponse response)
		{
			// A direct cast: a null response stays null and is caught by the check below, but a
			// response of any other type throws InvalidCastException.
			var tmpLoginConfirm = (LoginConfirm)response;

			// Nothing happens, not even the logged-out flag, when the response is null or no
			// blending controller exists.
			if (tmpLoginConfirm != null && blendingController != null)
			{
				string messageText;
				// Each LoginResult maps to exactly one message, and unlisted values take the
				// unknown-error text in the default branch.
				switch (tmpLoginConfirm.Result)
				{
					case LoginResult.DataInvalid:
						messageText = Resources.Captions.Die_von_Ihnen_eingegebenen_Anmeldedaten_sind_ungültig_;
						break;
					case LoginResult.AlreadyLoggedIn:
						messageText = Resources.Captions.Ein_anderer_User_ist_bereits_mit_dieser_PIN_angemeldet;
						break;
					case LoginResult.MsgVersionTooLow:
						messageText = Resources.Captions.Die_Programmversion_dieses_Professional_Clients_ist_nicht_mehr_aktuell_;
						break;
					// Both group results share one branch, which picks its text by which side was
					// refused.
					case LoginResult.AgentHaveNoGroup:
					case LoginResult.WrongAcdGruppe:
						// The sender must be a BlendingController, or this cast throws; a null
						// sender or a missing AcdSession makes acdAgentId null.
						var senderController = (BlendingController)sender;
						var acdAgentId = senderController?.AcdSession?.GetAgentId();
						// Example: if the ACD session reports the same agent id as the confirm,
						// the ACD side was refused and the ACD group text is shown; if the ids
						// differ, or acdAgentId is null while the confirm's AgentId is not, the
						// dialer text is shown.
						if (acdAgentId == tmpLoginConfirm.AgentId)
						{
							messageText = Resources.Captions.BlendingToAcd_Sie_sind_keiner_Gruppe_zugeordnet;
						}
						else
						{
							messageText = Resources.Captions.BlendingToObm_Sie_sind_entweder_keiner_Gruppe_zugeordnet__oder_Ihre_Gruppe_ist_keiner_Kampagne_zugeordnet_;
						}
						break;
					case LoginResult.NoFreeLicence:
						messageText = Resources.Captions.Momentan_werden_alle_Lizenzen_in_Anspruch_genommen_;
						break;
					case LoginResult.SupervisorNotActive:
						messageText = Resources.Captions.Die_Coach_Funktion_ist_eine_Zusatzfunktion;
						break;
					case LoginResult.NoSupervisorPrivileges:
						messageText = Resources.Captions.Sie_haben_keine_Coach_Berechtigung;
						break;
					case LoginResult.DatabaseFailure:
						messageText = Resources.Captions.Sie_konnten_nicht_angemeldet_werden_;
						break;
					case LoginResult.ServiceNotAvailable:
						messageText = Resources.Captions.Die_ACD_ist_zurzeit_nicht_erreichbar__Bitte_wenden_Sie_sich_an_Ihren_Serviceprovider;
						break;
					case LoginResult.WrongUserId:
						messageText = Resources.Captions.Die_von_Ihnen_eingegebene_Benutzerkennung_ist_ungültig;
						break;
					// Invalid credentials deliberately reuse the authentication-failed text, so the
					// agent is not told which part of the credentials was wrong.
					case LoginResult.AsLrInvalidCredentials:
						messageText = Resources.Captions.Die_von_Ihnen_eingegebenen_Anmeldedaten_sind_ungültig_;
						break;
					case LoginResult.AsLrUserLockedOut:
						messageText = Resources.Captions.Das_Passwort_ist_gesperrt;
						break;
					case LoginResult.AsLrPasswordExpired:
						messageText = Resources.Captions.Das_Passwort_ist_abgelaufen;
						break;
					case LoginResult.SystemFailure:
						messageText = Resources.Captions.Es_ist_ein_Systemfehler_aufgetreten_;
						break;
					case LoginResult.AllCampaignsBlocked:
						messageText = Resources.Captions.Sie_haben_alle_aktiven_Kampagnen_geblockt;
						break;
					default:
						messageText = Resources.Captions.Ihr_Login_Vorgang_wurde_vom_Server_mit_einem_unbekannten_Fehlercode_abgelehnt;
						break;
				}
				// The flag is cleared before the message box appears, so it is already false while
				// the warning is on screen.
				agentInfo.BlendingPartnerLoggedIn = false;

				// Every branch of the switch below replaces this empty string.
				var caption = string.Empty;
				switch (currentService)
				{
					case Service.OM:
						caption = Resources.Captions.Dialer;
						break;
					case Service.ACD:
						caption = Resources.Captions.ACD;
						break;
					default:
						// Any service other than OM or ACD is written to the debug log before the
						// generic Blending caption is used.
						Logger.DebugM("service: {0}", currentService);
						caption = Resources.Captions.Blending;
						break;
				}
				// The message text is logged at warning level before it is shown, so the log holds
				// it even if the dialog is never answered.
				Logger.WarnM("Display warning. Message: {0}", messageText);
				ShowMessageBox(messageText, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion
		#endregion
	}
}
