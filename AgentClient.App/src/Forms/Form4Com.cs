/*
 * Base window for the agent client: it holds the signed-in session (ACD, dialer or supervisor) and
 * turns keyboard shortcuts, session events and Windows lock events into dialogs, tray balloons,
 * beeps and agent state changes. The session constructor stores and classifies the session first.
 * Only for an ACD session does it go on to create the tray icon and the beep generator. A subclass
 * then calls RegisterEventHandler to attach the call, UMS, wrap-up and extended-state handlers,
 * and DeregisterEventHandler removes them again. Static agent and customer ids are shared by all
 * instances and name the log, screenshot and support files that the support shortcut collects into
 * a mail or a ZIP archive.
 */
namespace AgentClient.App.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;

    using AgentClient.App.Resources;
    using AgentClient.Core;
    using AgentClient.Core.Acd.Ums;
    using AgentClient.Core.Acd.Ums.UmsStates;
    using AgentClient.Core.Acd.ExtendedStates;
    using AgentClient.Core.Acd.ConfigData;

    using AgentClient.Core.Common;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Dialer;
    using AgentClient.Core.Email;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Resources;
    using AgentClient.Core.Session;
    using AgentClient.CrossCutting;
    using AgentClient.CrossCutting.DllImports;
    using AgentClient.CrossCutting.Helper;
    using AgentClient.CrossCutting.Logger;
    using AgentClient.CrossCutting.SoftphoneInterface;
    using AgentClient.Core.Supervisor;

    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Localization;

    using ScreenRecording;
    using ScreenRecording.Zip;

    using System.Timers;
    using AgentClient.App.Properties;

    using Microsoft.Win32;

    using AgentClient.Core.Acd;

    /// <summary>
    /// The <c>FormProfessionalClient</c> for the ACD. It contains all (super) classes to display the Clientform and handle all GUI interactions and events
    /// </summary>
    public class Form4Com : XtraForm
    {

        #region static fields

        /// <summary>
        /// Path.GetTempPath returns the path with a trailing separator, so the file names below are
        /// appended without adding one.
        /// </summary>
        private static readonly string tempDir = Path.GetTempPath();

        #endregion

        #region static properties

        /// <summary>
        /// Represents the file which saves the log messages temporaly
        /// </summary>
        private static string VoipLogFile => tempDir + "SIPVoipSDKLog.txt";

        /// <summary>
        /// Represents the file which saves the log messages temporaly
        /// </summary>
        private static string LogFile => tempDir + LogFileName() + "_Client.log";

        /// <summary>
        /// Represents the file which saves the log messages temporaly
        /// </summary>
        private static string VoipLogTempFile(string fileName, string suffix)
        {
            // A null or empty suffix adds nothing, giving a name ending in "_Voip.log". Otherwise
            // an underscore separates it, so suffix "1" gives "_Voip_1.log".
            if (!string.IsNullOrEmpty(suffix))
                suffix = "_" + suffix;
            // fileName is passed to LogFileName as its dateTimeString argument. GetLogFiles passes
            // "", so the VoIP copies share the name base of LogFile.
            return tempDir + LogFileName(fileName) + "_Voip" + suffix + ".log";
        }

        /// <summary>
        /// Rebuilt from the static AgentId and KId on every read, so GetLogFiles writes the
        /// screenshot to the same path it then lists.
        /// </summary>
        private static string ScreenFile => tempDir + LogFileName() + "_Screenshot.jpg";

        #endregion

        #region class constructors

        protected delegate void ClientUnDockDelegate();

        /// <summary>
        /// Run by UnDockClient on Ctrl+Shift+Alt+U. While it is unset the shortcut is consumed and
        /// does nothing.
        /// </summary>
        protected ClientUnDockDelegate ClientUnDock { get; set; }

        /// <summary>
        /// The parameterless constructor runs first and installs the localizers. For any non-ACD
        /// session the method returns early, so acdNotifyIcon and beepGenerator stay null, and
        /// members that use them must tolerate that.
        /// </summary>
        protected Form4Com(Session session) : this()
        {
            if (SetCurrentSessionAndCheckForSupervisor(session))
            {
                return;
            }

            // acdNotifyIcon is readonly and set only here. The balloon handlers and
            // StopNotification all check it for null for that reason.
            acdNotifyIcon = new NotifyIcon();
            SetNotifyIcon(acdNotifyIcon);

            InitBeepGenerator();
        }

        /// <summary>
        /// Returns true for every session that is not an AcdSession, which tells the constructor to
        /// skip the ACD-only setup. For example, a DialerSession sets dialerSession and returns
        /// true with IsSupervisor left false. A SupervisorSession leaves dialerSession null, sets
        /// IsSupervisor and also returns true. The acdSession field is written directly rather than
        /// through the AcdSession property, so the notify-icon connect and disconnect handlers are
        /// not attached here.
        /// </summary>
        protected bool SetCurrentSessionAndCheckForSupervisor(Session session)
        {
            currentSession = session;

            AcdSession tmpAcdsession = session as AcdSession;
            if (tmpAcdsession == null)
            {
                dialerSession = session as DialerSession;
                if (dialerSession == null)
                {
                    // IsSupervisor is decided only when the session is neither ACD nor dialer;
                    // CheckForTan relies on it for that case.
                    IsSupervisor = session is SupervisorSession;
                }
                
                return true;
            }
            else
            {
                acdSession = tmpAcdsession;
                return false;
            }
        }

        /// <summary>
        /// protected constructor
        /// </summary>
        protected Form4Com()
        {
            // Both Active properties are static, so these localizers apply to every DevExpress
            // grid and editor in the process, not only to this form.
            GridLocalizer.Active = new DevExpressGridLocalizer();
            DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpressLocalizer();
        }
        #endregion

        #region AgentClient Specific Inits

        

        /// <summary>
        /// Sets up all important event handler
        /// </summary>
        protected void RegisterEventHandler()
        {
            // Removing first keeps repeated calls from attaching each handler twice. A doubled
            // handler would run twice per event, for example showing two message boxes for one
            // outbound error.
            DeregisterEventHandler();

            // With no ACD session nothing is attached, but the deregistration above has already
            // stopped any beep.
            if (acdSession == null)
                return;

            // These seven subscriptions must be kept in step with the removals in
            // DeregisterEventHandler. A handler added here but not there stays attached after
            // deregistration.
            acdSession.CallController.OutboundError += HandleOutboundError;
            acdSession.CallController.DetailOutboundOrInquiryError += HandleDetailOutboundOrInquiryError;
            acdSession.CallController.InboundCall += HandleInboundCall;
            acdSession.EmsController.UmsStateChanged += HandleUmsStateChanged;
            acdSession.CallController.CallReleased += HandleCallReleased;
            acdSession.StateController.WrapUpTime.ElapsedDurationTimeChanged += HandleWrapUpTimeElapsedDurationTimeChanged;
            acdSession.StateController.ExtendedAgentStateChanged += HandleExtendedAgentStateChanged;
        }

        /// <summary>
        /// Works on whichever session acdSession holds at the time of the call. It also hides the
        /// tray icon and disposes the reminder timer through StopNotification, and it stops the
        /// beep even when no ACD session is set.
        /// </summary>
        protected void DeregisterEventHandler()
        {
            if (acdSession != null)
            {
                acdSession.CallController.OutboundError -= HandleOutboundError;
                acdSession.CallController.DetailOutboundOrInquiryError -= HandleDetailOutboundOrInquiryError;
                acdSession.CallController.InboundCall -= HandleInboundCall;
                acdSession.EmsController.UmsStateChanged -= HandleUmsStateChanged;
                acdSession.CallController.CallReleased -= HandleCallReleased;
                acdSession.StateController.WrapUpTime.ElapsedDurationTimeChanged -= HandleWrapUpTimeElapsedDurationTimeChanged;
                acdSession.StateController.ExtendedAgentStateChanged -= HandleExtendedAgentStateChanged;

                StopNotification();
            }

            // beepGenerator is null for non-ACD sessions because the constructor returned before
            // InitBeepGenerator.
            if (beepGenerator != null)
                beepGenerator.Stop();
        }

        /// <summary>
        /// This method sends a DTMF signal to the softphone
        /// </summary>
        /// <param name="tone"></param>
        protected virtual void MakeDtmfSignal(DualToneMultiFrequencyTones tone)
        {

        }

        /// <summary>
        /// This method handled pressed Keys on the Form
        /// </summary>
        /// <param name="keys"></param>
        protected virtual void KeyDownEvent(Keys keys)
        {

        }

        #endregion

        #region properties



        /// <summary>
        /// Set by SetCurrentSessionAndCheckForSupervisor or by the AcdSession property, and null
        /// for dialer and supervisor sessions; most handlers test it before use.
        /// </summary>
        protected AcdSession acdSession;

        /// <summary>
        /// Set only when the session is a DialerSession; CheckForTan and AddLogWritingToAuditTrail
        /// read it.
        /// </summary>
        private DialerSession dialerSession;

        /// <summary>
        /// Unlike a direct field write, the setter moves the connect and disconnect balloon
        /// handlers from the old session to the new one, so only one session drives the tray
        /// balloon.
        /// </summary>
        internal AcdSession AcdSession
        {
            get
            {
                return acdSession;
            }

            set
            {
                // if there is already a session, remove its events
                if (acdSession != null)
                {
                    acdSession.ShowNotifyIconConnected -= HandleShowNotifyIconConnected;
                    acdSession.ShowNotifyIconDisconnected -= HandleShowNotifyIconDisconnected;
                }

                // The call, state and wrap-up handlers are not moved by this setter.
                // RegisterEventHandler and DeregisterEventHandler act on whatever this field holds
                // when they run.
                acdSession = value;

                // register the events for the new session
                acdSession.ShowNotifyIconConnected += HandleShowNotifyIconConnected;
                acdSession.ShowNotifyIconDisconnected += HandleShowNotifyIconDisconnected;
            }
        }

        /// <summary>
        /// Subclasses override this. With the default Closed, CheckConnection always asks the user
        /// before support data is collected.
        /// </summary>
        protected virtual ConnectionState CurrentConnectionState => ConnectionState.Closed;

        /// <summary>
        /// These static ids are shared by every instance and stay 0 until set. They feed the log
        /// and screenshot file names, the TAN dialog and the support mail subject.
        /// </summary>
        protected static int KId { get; set; }

        /// <summary>
        /// In this class CustomerName and AgentName appear only in the support mail subject.
        /// </summary>
        protected static string CustomerName { get; set; }

        protected static int AgentId { get; set; }

        protected static string AgentName { get; set; }

        #endregion

        #region functional methods

        /// <summary>
        /// Marshals to the UI thread because Handle has to be read there. BlinkDuration becomes the
        /// flash count and BlinkFrequency the timeout. A positive BlinkStart delays the flash by
        /// that many seconds, so BlinkStart 5 gives a 5000 ms timer; otherwise the window flashes
        /// at once.
        /// </summary>
        internal void StartClientBlinkingInTaskbar(object sender, ClientInTaskbarBlinkingEventArgs args)
        {
            if (InvokeRequired)

                Invoke(new StandardAction<ClientInTaskbarBlinkingEventArgs>(StartClientBlinkingInTaskbar), sender, args);
            else
            {
                // Kept in a field because FlashWindow passes it by reference later, possibly from
                // the delay timer's callback.
                flashwinInfo = CreateFlashwinfo(Handle, 3, (uint)args.BlinkDuration, args.BlinkFrequency);

                if (args.BlinkStart > 0)
                {
                    // Each call with a delay creates a new timer and replaces the field.
                    // System.Timers.Timer raises Elapsed on a thread-pool thread.
                    blinkDueTimer = new System.Timers.Timer { Interval = args.BlinkStart * 1000 };
                    blinkDueTimer.Elapsed += HandleBlinkDueTimerElapsed;
                    blinkDueTimer.Start();
                }
                else
                    FlashWindow();
            }
        }

        /// <summary>
        /// Where user32 has no FlashWindowEx (Mono), the window does not flash and the callers go on.
        /// </summary>
        private void FlashWindow()
        {
            try
            {
                DllImportUser32.FlashWindowEx(ref flashwinInfo);
            }
            catch (TypeLoadException)
            {
            }
        }

        /// <summary>
        /// cbSize must hold the marshalled byte size of the structure, which Marshal.SizeOf
        /// measures from the struct layout. The other fields are copied straight from the
        /// arguments.
        /// </summary>
        private static Flashwinfo CreateFlashwinfo(IntPtr handle, uint flags, uint count, uint timeout)
        {
            Flashwinfo fInfo = new Flashwinfo();

            fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
            fInfo.hwnd = handle;
            fInfo.dwFlags = flags;
            fInfo.uCount = count;
            fInfo.dwTimeout = timeout;

            return fInfo;
        }

        /// <summary>
        /// Unsubscribing and stopping make the delay fire once; a System.Timers.Timer repeats by
        /// default and would otherwise flash again every interval.
        /// </summary>
        private void HandleBlinkDueTimerElapsed(object sender, ElapsedEventArgs e)
        {
            blinkDueTimer.Elapsed -= HandleBlinkDueTimerElapsed;
            blinkDueTimer.Stop();

            FlashWindow();
        }

        /// <summary>
        /// shows the number completion error info.
        /// </summary>
        /// <param name="sender">object sender.</param>
        /// <param name="args">contains the dial guid.</param>
        internal void HandleNumberCompletionError(object sender, NumberCompletionErrorEventArgs args)
        {
            if (InvokeRequired)
                Invoke(new StandardAction<NumberCompletionErrorEventArgs>(HandleNumberCompletionError), sender, args);
            else
            {
                string message;
                // The three known causes each get their own caption. Any other cause, including
                // values added to the enum later, falls to the generic ACD-not-available text.
                switch (args.NumberCompletionErrorCause)
                {
                    case NumberCompletionErrorCauses.AgentNumberAlreadyInUse:
                        message = Captions.ExtensionIsAlreadyInUse;
                        break;
                    case NumberCompletionErrorCauses.AgentNumberOnBlackList:
                        message = Captions.PhoneNumberEnteredIsOnBlacklist;
                        break;
                    case NumberCompletionErrorCauses.NoFreeLicenses:
                        message = Captions.Momentan_werden_alle_Lizenzen_in_Anspruch_genommen_;
                        break;
                    default:
                        message = Captions.AcdIsNotAvailableAtTheMoment;
                        break;
                }

                // The box is modal and owned by this form, so the UI thread waits until the user
                // dismisses it.
                XtraMessageBox.Show(this, message, Captions.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called before the focused control sees the key. A special shortcut returns true, which
        /// consumes the key. Every other key goes to the KeyDownEvent hook and then to base
        /// processing, so a Ctrl+digit still reaches the control after sending DTMF. Exceptions are
        /// logged so that a failing shortcut does not stop normal key handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if (CheckSpecialKeys(keyData))
                    return true;

                KeyDownEvent(keyData);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns true only for the four Ctrl+Alt shortcuts (L, S, U and G), which marks them
        /// handled. Ctrl combinations found in the DTMF key map send a tone but return false.
        /// </summary>
        private bool CheckSpecialKeys(Keys keyData)
        {
            // The key is consumed even when the TAN check fails, so a wrong TAN does not pass
            // Ctrl+Shift+Alt+L on to the form.
            if (keyData == (Keys.L | Keys.Shift | Keys.Control | Keys.Alt))
            {
                if (CheckForTan())
                {
                    bool logfileWritten = false;
                    logfileWritten = Logger.ShowSaveLogDialog(LogFileName());

                    // An audit entry is written only when the save dialog reports a written file,
                    // not when the user cancels.
                    if (logfileWritten)
                    {
                        AddLogWritingToAuditTrail("Logfile written (key: L)");
                    }
                }

                return true;
            }

            // The support shortcut is accepted with or without Shift.
            if (keyData == (Keys.S | Keys.Shift | Keys.Control | Keys.Alt) || keyData == (Keys.S | Keys.Control | Keys.Alt))
            {
                CreateSupportMail();
                return true;
            }

            if (keyData == (Keys.U | Keys.Shift | Keys.Control | Keys.Alt))
            {
                UnDockClient();
                return true;
            }

            if (keyData == (Keys.G | Keys.Shift | Keys.Control | Keys.Alt))
            {
                CreateVoIPRecord();
                return true;
            }

            // Every other Control combination is checked against the DTMF key map, and the shift
            // flag is taken from the same key data.
            if ((keyData & Keys.Control) == Keys.Control)
            {
                bool shift = (keyData & Keys.Shift) == Keys.Shift;

                // Reset KeyDict if keinlayout has changed
                if (KeyDict == null || !InputLanguage.CurrentInputLanguage.Equals(UsedInputLanguage))
                {
                    // The initial capacity covers the 23 entries InitKeyDict adds: 12 layout
                    // characters, 10 numpad digits and numpad multiply. Dictionary.Add throws on a
                    // duplicate key, and the exception is caught and logged by ProcessCmdKey or
                    // HandlePossibleShortcuts.
                    KeyDict = new Dictionary<KeyAndShift, char>(24);
                    InitKeyDict();
                }

                KeyAndShift ks = new KeyAndShift(keyData, shift);

                // This is a linear scan using KeyAndShift.Equals, and the first matching entry
                // decides. A character that maps to InvalidTone sends nothing.
                foreach (KeyValuePair<KeyAndShift, char> item in KeyDict)
                {
                    if (item.Key.Equals(ks))
                    {
                        DualToneMultiFrequencyTones tone = DualToneMultiFrequencyHelper.GetTone(item.Value);
                        if (tone != DualToneMultiFrequencyTones.InvalidTone)
                        {
                            MakeDtmfSignal(tone);
                        }

                        // Returns false even after a tone is sent, so ProcessCmdKey still calls
                        // KeyDownEvent and base processing.
                        return false;
                    }
                }
            }

            return false;
        }

        private static Dictionary<KeyAndShift, char> KeyDict = null;
        /// <summary>
        /// Captured when the type loads and updated by each InitKeyDict call; CheckSpecialKeys
        /// compares the current language against it.
        /// </summary>
        private static InputLanguage UsedInputLanguage = InputLanguage.CurrentInputLanguage;

        /// <summary>
        /// Fills three groups: the characters 0 to 9, '#' and '*' at whatever key the current
        /// layout uses, the numpad digits by fixed codes, and numpad multiply.
        /// </summary>
        private static void InitKeyDict()
        {
            UsedInputLanguage = InputLanguage.CurrentInputLanguage;

            Keys key;
            bool shift;

            string inBrackets = "0123456789#*";
            for (int i = 0; i < inBrackets.Length; i++)
            {
                char c = inBrackets[i];
                GetKeyboardForChar(c, InputLanguage.CurrentInputLanguage, out key, out shift);
                KeyDict.Add(new KeyAndShift(key, shift), c);
            }

            // Keys 0x60 to 0x69 are NumPad0 to NumPad9. Subtracting 48 gives the digit's character
            // code, for example 0x63 = 99, and 99 - 48 = 51 = '3'.
            for (int i = 0x60; i < 0x6A; i++)
            {
                KeyDict.Add(new KeyAndShift((Keys)i, false), Convert.ToChar(i - 48));
            }

            // Numpad multiply also yields '*' without Shift, in addition to the layout's own '*'
            // key.
            KeyDict.Add(new KeyAndShift(Keys.Multiply, false), '*');
        }

        /// <summary>
        /// VkKeyScanEx returns the virtual-key code in the low byte and the shift state in the high
        /// byte, where bit 0x100 means Shift. On a US layout, '#' gives key D3 with shift true.
        /// </summary>
        private static void GetKeyboardForChar(char c, InputLanguage lang, out Keys key, out bool shift)
        {
            short keycode = DllImportUser32.VkKeyScanEx(c, lang.Handle);
            key = (Keys)(keycode & 0xFF);
            shift = (keycode & 0x100) == 0x100;
        }

        public delegate void InvokeKeyHandling(Keys key);

        /// <summary>
        /// Simple Function to allow other components to invoke a call to the main form keyboard handler.
        /// </summary>
        /// <param name="key">key that was pressed (NOT CHECKED!!)</param>
        public void HandlePossibleShortcuts(Keys key)
        {
            // Marshals to the UI thread because the shortcuts open dialogs. Unlike ProcessCmdKey,
            // it skips the KeyDownEvent hook, discards the handled result and only logs
            // exceptions.
            if (InvokeRequired)
                Invoke(new InvokeKeyHandling(HandlePossibleShortcuts), key);
            else
            {
                try
                {
                    CheckSpecialKeys(key);
                }
                catch (Exception e)
                {
                    Logger.ErrorException(e);
                }
            }
        }

        private void InitBeepGenerator()
        {
            // Adds three sounds in order with Period 1000. HandleExtendedAgentStateChanged starts
            // and stops the generator as the agent enters and leaves wrap-up.
            beepGenerator = new AlarmBeepGenerator();
            beepGenerator.AddBeepSound(440, 100);
            beepGenerator.AddBeepSound(660, 100);
            beepGenerator.AddBeepSound(880, 100);
            beepGenerator.Period = 1000;
        }

        #endregion

        #region event handling

        /// <summary>
        /// Handles an OutboundError event of the CallController
        /// </summary>
        /// <param name="sender">CallController of its session</param>
        /// <param name="args">contains information about the call which cause this event </param>
        private void HandleOutboundError(object sender, OutboundErrorEventArgs args)
        {
            // ErrorMessage.GetMessage turns the event data into display text, which is shown as
            // information rather than as an error.
            string message = ErrorMessage.GetMessage(args);
            ShowMessageBox(message, Captions.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void HandleDetailOutboundOrInquiryError(object sender, DetailOutboundErrorEventArgs args)
        {
            string message = ErrorMessage.GetMessage(args);
            ShowMessageBox(message, Captions.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Internal so that other components can show boxes owned by this form, which keeps the
        /// boxes in front of it.
        /// </summary>
        internal void ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            XtraMessageBox.Show(this, text, caption, buttons, icon);
        }

        private void UnDockClient()
        {
            if (ClientUnDock != null)
                ClientUnDock();
        }

        /// <summary>
        /// Checks run in a fixed order: TAN, then connection confirmation, then the options dialog.
        /// Any refusal returns before a log is written or a screenshot taken. An audit trail entry
        /// is added only when the chosen mail or ZIP path reports success.
        /// </summary>
        protected void CreateSupportMail()
        {
            bool success = false;
            string additionalString = string.Empty;

            // check for tan first
            bool tanIsOk = CheckForTan();
            if (!tanIsOk)
                return;

            // check for acd connection
            if (!CheckConnection())
                return;

            // show form with additional options
            FormLogfile formLogfile = new FormLogfile();
            // The dialog is modal. Its Abort, CreateMail and MakeScreenShot values are read only
            // after it closes.
            formLogfile.ShowDialog(this);

            // check for abort
            if (formLogfile.Abort)
                return;

            if (formLogfile.CreateMail)
            {
                additionalString = "Logfile written for support mail (key: S)";
                success = MakeSupportMail(formLogfile.MakeScreenShot);
            }
            else
            {
                additionalString = "Logfile written for support ZIP (key: S)";
                success = CreateSupportZip(formLogfile.MakeScreenShot);
            }

            if (success)
            {
                AddLogWritingToAuditTrail(additionalString);
            }
        }

        /// <summary>
        /// Handles three cases. With no ACD, dialer or supervisor session, a TAN is always
        /// required. A dialer session asks for one only when its customer config has TanEnable set.
        /// Otherwise the ACD config decides, and a supervisor without an ACD session passes:
        /// acdSession is null there, so the third branch yields true.
        /// </summary>
        protected bool CheckForTan()
        {
            bool tanIsOk;

            // check if we have a supervisor, then no tan must be entered
            if (dialerSession == null && acdSession == null && !IsSupervisor)
                tanIsOk = CheckTan();
            else if (currentSession is DialerSession && dialerSession != null)
                tanIsOk = dialerSession.CustomerConfig.TanEnable ? CheckTan() : true;
            else
            {
                tanIsOk = (acdSession != null && acdSession.ConfigController != null && acdSession.ConfigController.MustFillInTanForSupportMail) ? CheckTan() : true;
            }

            return tanIsOk;
        }

        private bool CheckConnection()
        {
            // Connected, Confirmation, AutoConfirmation and Confirmed count as usable; for any other
            // state the agent must confirm before the support data is collected.
            bool ok = ((ConnectionState.Connected == CurrentConnectionState) || (ConnectionState.Confirmation == CurrentConnectionState) || (ConnectionState.AutoConfirmation == CurrentConnectionState) || (ConnectionState.Confirmed == CurrentConnectionState));

            // Answering Yes lets collection go on despite the connection state; No makes
            // CreateSupportMail return without writing anything.
            if (!ok)
            {
                // show question box
                ok = XtraMessageBox.Show(Captions.Form4Com_MessageBox_Connection_Text, Captions.Verbindungsabbruch, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
            }

            return ok;
        }

        /// <summary>
        /// The dialog receives the static KId and is disposed by the using block. Any result other
        /// than OK, including closing the dialog, counts as a failed TAN.
        /// </summary>
        protected static bool CheckTan()
        {
            using (FormTanDialog tanDialog = new FormTanDialog(KId))
            {
                tanDialog.ShowDialog();

                return tanDialog.DialogResult == DialogResult.OK;
            }

        }

        /// <summary>
        /// A registered mailto handler leads to a MAPI mail with the files attached; otherwise the
        /// ZIP path is used and true is returned whatever the ZIP outcome. Handlers on the previous
        /// static message are removed before it is replaced, so the old message can no longer start
        /// a ZIP or delete files.
        /// </summary>
        private static bool MakeSupportMail(bool makeScreen)
        {
            bool result = false;
            try
            {
                if (HasDefaultMailClient())
                {
                    if (message != null)
                    {
                        message.mapiErrorEventHandler -= message_mapiErrorEventHandler;
                        message.FilesDeallocedEventHandler -= message_FilesDeallocedEventHandler;
                    }

                    // The subject template receives CustomerName, KId, AgentName and AgentId in
                    // that order. Literal backslash-n sequences in the body template are turned
                    // into real line breaks.
                    message = new MapiMailMessage(string.Format(Captions.Support_Email_Template_Subject, CustomerName, KId, AgentName, AgentId), Captions.Support_Email_Template_Body.Replace(@"\n", "\n"));

                    message.mapiErrorEventHandler += message_mapiErrorEventHandler;
                    message.FilesDeallocedEventHandler += message_FilesDeallocedEventHandler;

                    var logFiles = GetLogFiles(makeScreen);
                    foreach (string logFile in logFiles)
                    {
                        message.Files.Add(logFile);
                        // GetLogFiles always lists the client log, so result becomes true unless
                        // an exception occurs before this point.
                        result = true;
                    }

                    message.ShowDialog();
                }
                else
                {
                    CreateSupportZip(makeScreen);
                    result = true;
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
            return result;
        }

        private static void message_mapiErrorEventHandler(object sender, EventArgs e)
        {
            // If MAPI reports an error, the fallback is a ZIP without a screenshot, because
            // makeScreen takes its default of false.
            CreateSupportZip();
        }

        /// <summary>
        /// Once the message releases its attachments, the temporary copies it held are deleted.
        /// </summary>
        private static void message_FilesDeallocedEventHandler(object sender, EventArgs e)
        {
            if (sender != null && sender is MapiMailMessage)
            {
                foreach (string file in ((MapiMailMessage)sender).Files)
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Creates the zip file for support mail
        /// </summary>
        /// <returns></returns>
        private static bool CreateSupportZip(bool makeScreen = false)
        {
            // Files are collected only after the user confirms the save dialog, so cancelling
            // takes no screenshot and returns false. result is true once at least one file is
            // added to the archive.
            bool result = false;
            try
            {
                SaveFileDialog saveFileDialogZIP = new SaveFileDialog
                {
                    FileName = LogFileName() + "_Support.zip",
                    Filter = Captions.Archiv_zip
                };

                if (saveFileDialogZIP.ShowDialog() == DialogResult.OK)
                {
                    ZipHelper zipHelper = new ZipHelper(saveFileDialogZIP.FileName);
                    var logFiles = GetLogFiles(makeScreen);
                    foreach (string logFile in logFiles)
                    {
                        zipHelper.AddEntry(logFile);
                        result = true;
                    }
                    zipHelper.StartZip();

                    // The log, screenshot and VoIP copies live in the temp folder and are removed
                    // after zipping; the original VoIP SDK logs are not touched.
                    foreach (string file in logFiles)
                    {
                        File.Delete(file);
                    }
                }

                saveFileDialogZIP.Dispose();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }

            return result;
        }

        /// <summary>
        /// Checks if file is valid based on a specific date range
        /// </summary>
        /// <param name="filename">file to check</param>
        /// <returns></returns>
        private static bool FileIsValid(string filename)
        {
            // The cutoff is midnight three days before today. Run on a Thursday, it is Monday
            // 00:00: a file written Monday 08:00 passes and one written Sunday 23:00 does not. A
            // missing file is invalid.
            DateTime CheckDate = DateTime.Today.AddDays(-3); // last 3 days
            bool isValid = false;

            if (File.Exists(filename))
            {
                FileInfo logFileInfo = new FileInfo(filename);
                isValid = logFileInfo.LastWriteTime > CheckDate;
            }

            return isValid;
        }

        /// <summary>
        /// The base name is built from the static AgentId and KId, so it changes once those are
        /// set.
        /// </summary>
        protected static string LogFileName(string dateTimeString = "")
        {
            return Logger.LogFileName(AgentId, KId, dateTimeString);
        }

        /// <summary>
        /// Index 0 returns the name unchanged. Otherwise the index goes before the extension, so
        /// "a.log" with index 2 becomes "a2.log".
        /// </summary>
        private static string AddIndexToFilename(string filename, int index)
        {
            var _filename = filename;
            if (index > 0)
            {
                FileInfo logFileInfo = new FileInfo(filename);
                _filename = _filename.Replace(logFileInfo.Extension, index.ToString() + logFileInfo.Extension);
            }
            return _filename;
        }

        /// <summary>
        /// Returns the screenshot if requested, then the client log, then copies of the VoIP logs
        /// from the last three days. Every returned path is a temp file that the caller deletes.
        /// </summary>
        private static List<string> GetLogFiles(bool makeScreen)
        {
            var files = new List<string>();

            if (makeScreen)
            {
                Thread.Sleep(700); // Give the gui a chance to refresh before making the screen capture.

                SimpleScreenshotCreator sc = new SimpleScreenshotCreator(new ScreenshotSetting(ScreenshotModeValues.CaptureApplication));
                sc.CaptureApplication(ScreenFile);

                files.Add(ScreenFile);
            }

            // Writes the logger's content to the LogFile path so that the file exists before it is
            // listed.
            Logger.WriteOnDisk(LogFile);
            files.Add(LogFile);

            // The pattern matches the plain "SIPVoipSDKLog.txt" as well as any suffixed variants.
            var voipLogFiles = Directory.GetFiles(tempDir, "SIPVoipSDKLog*.txt");
            foreach (var voipLogFile in voipLogFiles)
            {
                var fileName = Path.GetFileNameWithoutExtension(voipLogFile);
                var match = Regex.Match(fileName, @"^SIPVoipSDKLog(.*)");
                // The suffix is whatever follows the prefix, with leading underscores trimmed
                // because VoipLogTempFile adds its own. "SIPVoipSDKLog_1" gives "_Voip_1.log";
                // "SIPVoipSDKLog" gives "_Voip.log".
                var suffix = match.Success ? match.Groups[1].Value : string.Empty;

                var voipTempFile = VoipLogTempFile("", suffix.TrimStart('_'));
                if (FileIsValid(voipLogFile))
                {
                    try
                    {
                        // Copying means the later delete removes only the copy, not the SDK's own
                        // log. A failed copy is logged and that file is left out.
                        File.Copy(voipLogFile, voipTempFile, true);
                        files.Add(voipTempFile);
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorException(e);
                    }
                }
            }

            return files;
        }

        private static bool HasDefaultMailClient()
        {
            try
            {
                // Registry.GetValue returns null when the key is missing. A null or empty command,
                // or any exception, makes the caller fall back to the ZIP archive.
                string defaultEmailClient = (string)Registry.GetValue(@"HKEY_CLASSES_ROOT\mailto\shell\open\command", "", null);
                return !string.IsNullOrEmpty(defaultEmailClient);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
            return false;
        }

        private void CreateVoIPRecord()
        {
            Logger.Debug(Logger.GetMyFullName(null));

            // Recording is allowed when the dialer config allows it. The ACD config is consulted
            // only when the dialer check did not already allow it. Cancelling the save dialog
            // leaves the softphone unchanged.
            if (currentSession != null && currentSession.SoftphoneController != null)
            {
                bool voIPRecordingPossible = false;

                var tmpDialerSession = currentSession as DialerSession;
                if (tmpDialerSession != null && tmpDialerSession.CustomerConfig != null)
                {
                    // we always use the same value...
                    voIPRecordingPossible = tmpDialerSession.CustomerConfig.VoIPRecordingPossible;
                }

                if (!voIPRecordingPossible)
                {
                    var tmpAcdSession = currentSession as AcdSession;
                    if (tmpAcdSession != null && tmpAcdSession.ConfigController != null)
                    {
                        // we always use the same value...
                        voIPRecordingPossible = tmpAcdSession.ConfigController.VoIPRecordingPossible;
                    }
                }

                if (!voIPRecordingPossible)
                {
                    Logger.Debug("{0} not possible", Logger.GetMyFullName(null));
                    return;
                }

                ISoftphone softphone = currentSession.SoftphoneController.Softphone;

                if (softphone != null)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "Waveform Audio File Format|*.wav";
                    saveFileDialog.FilterIndex = 0;
                    saveFileDialog.OverwritePrompt = true;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        softphone.SetVoIPRecording(saveFileDialog.FileName);
                    }
                }

            }
        }

        /// <summary>
        /// Reacts to Windows session lock and unlock on the UI thread and ignores every other
        /// reason. On unlock the check accepts any Pause state, so when the feature is enabled a
        /// pause the agent chose before locking also ends, as long as no TAPI call is active.
        /// </summary>
        protected virtual void HandleSessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (InvokeRequired)
                Invoke(new StandardAction<SessionSwitchEventArgs>(HandleSessionSwitch), sender, e);
            else
            {
                switch (e.Reason)
                {
                    case SessionSwitchReason.SessionLock:
                        //I left my desk
                        if (AcdSession != null
                            && AcdSession.ConfigController.WindowsLockPauseEnabled
                            && !(AcdSession.StateController.GetCurrentState() is Pause))
                        {
                            Logger.Debug("{0} {1}", Logger.GetMyFullName(null), "SessionSwitchReason.SessionLock");

                            BreakReason breakReasonForSessionSwitch = null;
                            // A linear search by ItemId over the selectable break reasons. If the
                            // configured id is not among them, the agent gets an uncoded pause
                            // instead.
                            foreach (BreakReason br in AcdSession.ConfigController.SelectAbleBreakReasons)
                            {
                                if (br.ItemId == AcdSession.ConfigController.WindowsLockPauseCodeId)
                                {
                                    breakReasonForSessionSwitch = br;
                                    break;
                                }
                            }

                            if (breakReasonForSessionSwitch != null)
                            {
                                AcdSession.StateController.SetCodedPause(breakReasonForSessionSwitch, true);
                            }
                            else
                            {
                                AcdSession.StateController.StartUncodedPause(true);
                            }

                        }
                        break;
                    case SessionSwitchReason.SessionUnlock:
                        //I returned to my desk
                        if (AcdSession != null
                            && AcdSession.ConfigController.WindowsUnlockPauseEnabled
                            && AcdSession.StateController.GetCurrentState() is Pause
                            && AcdSession.GetSimplifiedAgentState().TapiCallsCount == 0)
                        {
                            Logger.Debug("{0} {1}", Logger.GetMyFullName(null), "SessionSwitchReason.SessionUnlock");

                            AcdSession.StateController.SetReady(true);
                        }
                        break;
                }
            }

        }
        #endregion

        protected static void HandleClientStop(object sender, EventArgs args)
        {
            // Kill ends the process at once, so no FormClosing handlers or Dispose calls run.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        protected static void HandleClientRestart(object sender, EventArgs args)
        {
        }

        protected void ToolStripMenuItemMouseLeave(object sender, EventArgs e)
        {
            // The text stays black while the item's dropdown is open, to match the light
            // background set in ToolStripMenuItemDropDownOpening. Otherwise it returns to white on
            // the dark bar.
            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ((ToolStripMenuItem)sender).ForeColor = ((ToolStripMenuItem)sender).DropDown.Visible ? Color.Black : Color.White;
                }
            }
            catch (Exception exception)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exception);
            }
        }

        protected void ToolStripMenuItemMouseEnter(object sender, EventArgs e)
        {
            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ((ToolStripMenuItem)sender).ForeColor = Color.Black;
                }
            }
            catch (Exception exception)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exception);
            }
        }

        protected void ToolStripMenuItemDropDownClosed(object sender, EventArgs e)
        {
            // Restores the dark bar colours that ToolStripMenuItemDropDownOpening replaced.
            try
            {
                if (!(sender is ToolStripMenuItem))
                    return;

                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                item.ForeColor = Color.White;
                item.BackColor = Color.FromArgb(77, 77, 77);
            }
            catch (Exception exception)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exception);
            }
        }

        protected void ToolStripMenuItemDropDownOpening(object sender, EventArgs e)
        {
            // Switches to a light background with black text while the dropdown is open;
            // ToolStripMenuItemDropDownClosed reverses it.
            try
            {
                if (!(sender is ToolStripMenuItem))
                    return;

                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                item.ForeColor = Color.Black;
                item.BackColor = Color.FromArgb(250, 250, 250);
            }
            catch (Exception exception)
            {
                AgentClient.CrossCutting.Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// When the form is maximized, Size and Location reflect the maximized bounds.
        /// SetWindowSize applies the size only for Normal state, so those bounds are not reused as
        /// a restore size.
        /// </summary>
        internal FormPositionHandler GetWindowSize()
        {
            FormPositionHandler formPositionHandler = new FormPositionHandler();

            formPositionHandler.LastWindowState = WindowState;
            formPositionHandler.WindowsSize = Size;
            formPositionHandler.LastWindowPosition = Location;

            return formPositionHandler;
        }

        /// <summary>
        /// Location is reset to (0,0) first. The saved position is used only when the window was
        /// not minimized and FormHelper reports the saved rectangle on screen. A form saved at
        /// (3000, 100) on a monitor that is now missing opens at (0,0) and an info line is logged.
        /// The window state is applied last, after position and size.
        /// </summary>
        internal void SetWindowSize(FormPositionHandler formPosition)
        {
            Rectangle savedBounds = new Rectangle(formPosition.LastWindowPosition, formPosition.WindowsSize);

            bool onScreen = FormHelper.IsFormOnScreen(savedBounds);

            if (formPosition.LastWindowState == FormWindowState.Normal)
            {
                Size = formPosition.WindowsSize;
            }

            Location = new Point();

            if (formPosition.LastWindowState != FormWindowState.Minimized && onScreen)
            {
                Location = formPosition.LastWindowPosition;
            }
            else
            {
                AgentClient.CrossCutting.Logger.Logger.InfoM("Form moved from offscreen to primary screen.");
            }

            WindowState = formPosition.LastWindowState;
        }

        #region new comeback
        
        /// <summary>
        /// Empty hooks attached by RegisterEventHandler for subclasses to override.
        /// </summary>
        protected virtual void HandleInboundCall(object sender, CallHandlerEventArgs args)
        {

        }

        protected virtual void HandleUmsStateChanged(object sender, StateChangeEventArgs<UnifiedMessagingServiceState> args)
        {

        }

        /// <summary>
        /// Runs on a thread-pool thread from the System.Threading.Timer, once at start and then
        /// every 60 s until StopNotification disposes the timer. Each run shows the
        /// enter-contact-reason balloon.
        /// </summary>
        private void AcdNotifyTimerCallBack(object state)
        {
            if (acdNotifyIcon != null)
            {
                acdNotifyIcon.Visible = true;
                acdNotifyIcon.ShowBalloonTip(30000, Captions.Professional_Client, Captions.Enter_contact_reason, ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Attached through the AcdSession property setter, not through RegisterEventHandler.
        /// </summary>
        private void HandleShowNotifyIconConnected(object sender, EventArgs e)
        {
            if (acdNotifyIcon != null)
            {
                acdNotifyIcon.Visible = true;
                acdNotifyIcon.ShowBalloonTip(15000, Captions.Professional_Client, "Verbindung über Schnittstelle hergestellt", ToolTipIcon.Info);
            }
        }

        private void HandleShowNotifyIconDisconnected(object sender, EventArgs e)
        {
            if (acdNotifyIcon != null)
            {
                acdNotifyIcon.Visible = true;
                acdNotifyIcon.ShowBalloonTip(15000, Captions.Professional_Client, "Verbindung über Schnittstelle getrennt", ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Created by the wrap-up handler and disposed by StopNotification.
        /// </summary>
        private System.Threading.Timer acdNotifyTimer;

        /// <summary>
        /// Starts the reminder only when wrap-up reports inactive, a forced call reason is required
        /// and the icon is hidden. The first callback makes the icon visible, so later wrap-up
        /// events do not create further timers while it stays shown.
        /// </summary>
        private void HandleWrapUpTimeElapsedDurationTimeChanged(object sender, WrapUpTimeEventArgs e)
        {
            // show END_OF_CALL... icon if needed
            if (acdNotifyIcon != null && !e.Active)
            {
                // if agent has to enter a forced call reason and if balloon icon is not visible, show it now
                if (AcdSession.StateController.IsForcedCallReasonRequired && !acdNotifyIcon.Visible)
                {
                    acdNotifyTimer = new System.Threading.Timer(AcdNotifyTimerCallBack, null, 0, 60000);
                }
            }
        }
        /// <summary>
        /// Starts the beep when the agent enters wrap-up and stops it when the agent leaves. If the
        /// feature is off in the client config, the method returns before touching the generator.
        /// Exceptions are logged so that a failing beep does not disturb the state event.
        /// </summary>
        protected virtual void HandleExtendedAgentStateChanged(object sender, ExtendedStateEventArgs args)
        {
            try
            {
                AcdClientFeatures features = AcdSession.ConfigController.ClientFeatures;
                if (!features.IsBeepWrapUpActive)
                {
                    return;
                }

                // Start beep/sound if the agent enters an END_OF_CALL_* state
                if (args.NewState.Value == ExtendedStateValues.WrapUp && features.IsBeepWrapUpActive)
                {
                    beepGenerator.Start(features.BeepWrapUpPeriod);
                }

                // Stop beep/sound if the agent leaves an END_OF_CALL_* state
                if (args.LastState.Value == ExtendedStateValues.WrapUp)
                {
                    beepGenerator.Stop();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }


        /// <summary>
        /// Builds the tray icon from a bitmap resource through its icon handle.
        /// </summary>
        protected static void SetNotifyIcon(NotifyIcon notifyIcon)
        {
            Bitmap bmpConnected = Properties.Resources.user_25x25;
            notifyIcon.Icon = System.Drawing.Icon.FromHandle(bmpConnected.GetHicon());
        }

        /// <summary>
        /// Overrides should call the base method; otherwise the wrap-up reminder timer keeps
        /// repeating after the call ends.
        /// </summary>
        protected virtual void HandleCallReleased(object sender, CallHandlerEventArgs args)
        {
            StopNotification();
        }

        /// <summary>
        /// Disposes the reminder timer and hides the icon. The next wrap-up reminder then needs the
        /// icon to be hidden again before a new timer is created.
        /// </summary>
        private void StopNotification()
        {
            if (acdNotifyTimer != null)
            {
                acdNotifyTimer.Dispose();
            }

            if (acdNotifyIcon != null)
            {
                acdNotifyIcon.Visible = false;
            }
        }
        
        #endregion


        /// <summary>
        /// Null for non-ACD sessions because the constructor returns before InitBeepGenerator.
        /// </summary>
        private AlarmBeepGenerator beepGenerator;

        /// <summary>
        /// The ACD session is preferred over the dialer session; with neither, as for a supervisor,
        /// nothing is recorded.
        /// </summary>
        private void AddLogWritingToAuditTrail(string additionalInfo)
        {
            if (acdSession != null)
            {
               acdSession.AppendLogfileWritingToAuditTrail(additionalInfo);
            }
            else if (dialerSession != null)
            {
                dialerSession.AppendLogfileWritingToAuditTrail(additionalInfo);
            }
        }

        private Flashwinfo flashwinInfo;
        private System.Timers.Timer blinkDueTimer;

        /// <summary>
        /// Set only when the session is neither ACD nor dialer.
        /// </summary>
        private bool IsSupervisor;
        /// <summary>
        /// Static, so all forms share one MAPI message at a time. It is kept so that its handlers
        /// can be detached when the next mail is built.
        /// </summary>
        private static MapiMailMessage message;
        private readonly NotifyIcon acdNotifyIcon;
        /// <summary>
        /// Holds any session type; CheckForTan and CreateVoIPRecord test it directly.
        /// </summary>
        private Session currentSession;
    }
}
