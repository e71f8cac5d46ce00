using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using AgentClient.Core.Audio;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.DllImports;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;
using AgentClient.Softphone.Information;
using DevExpress.XtraEditors;

namespace AgentClient.Softphone.Engine {
    /// <summary>
    /// Serves as a base for engine subclasses: the call callbacks are virtual, and the protected
    /// Fire* helpers and Has* capability flags let a subclass add headset support on top of the SIP
    /// handling here.
    /// </summary>
    internal class SoftphoneEngineBase : Core.ControllerBase, ISoftphoneEngineBase {

        /// <summary>
        /// Relative file name, so it is looked up in the process working directory;
        /// ReadAdditionalSettings appends its allowed lines to the generated configuration.
        /// </summary>
        private const string FilenameAbtoPhoneCfg = "phone.ini";

        /// <summary>
        /// Set by DisposeAbtoPhone; InitSoftphone checks it and rebuilds the phone before touching
        /// abtoPhone, and the lazy-creation paths reset it after rebuilding.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Holds the settings for a pending non-TLS retry; non-null means a retry is under way, so
        /// StartReRegisterUser starts no second one, and EndReRegisterUser consumes and clears it.
        /// </summary>
        private SoftphoneSettings softphoneSettingsReRegister;
        /// <summary>
        /// Set only by RegisterUserData and null until then; the credentials, the test call target,
        /// IsAcdUser and the rebuild in UseSipOverTcp all read it.
        /// </summary>
        private SoftphoneUserData softphoneUserData;

        /// <summary>
        /// Static, so all engine instances share it; 0 means no tracked connection.
        /// OnEstablishedConnection sets it, OnClearedConnection and ClearConnection reset it, and
        /// DTMF, test calls and the ringtone loop check it.
        /// </summary>
        protected static int phoneCallConnectionId;
        /// <summary>
        /// Line of the last incoming call, static and 0 when there is none; AcceptCall answers this
        /// line, HasActiveCall tests it, and OnClearedCall resets it when that line ends.
        /// </summary>
        protected static int currentLineId;
        /// <summary>
        /// Line marked for rejection when a second connection arrives on another line; the next
        /// OnIncomingCall for that line rejects the call and resets the field to 0.
        /// </summary>
        protected static int rejectLineId;

        /// <summary>
        /// Callback for StartPlaySound; OnPlayFinished runs it when playback ends and drops it once
        /// stopRingtone is set.
        /// </summary>
        private Action PlayFinishedCallback;

        private const string defaultDevice = "Default";
        /// <summary>
        /// Null before the first setup and after DisposeAbtoPhone; also used as the lock object
        /// that serializes OnRegistered with RegisterUserData.
        /// </summary>
        internal CAbtoPhoneClass abtoPhone;
        /// <summary>
        /// Line id last reported by OnLineSwiched, starting at 0; OnEstablishedConnection compares
        /// incoming line ids against it.
        /// </summary>
        private int lineId;
        /// <summary>
        /// Set by MakeTestCall; cleared by StopTestCall, or by OnClearedCall, which then raises
        /// TestCallOver.
        /// </summary>
        private bool testCallActive;
        private readonly Version applicationInfo;
        private bool voiceAnnouncementFeatureEnabled;
        /// <summary>
        /// Becomes true once a call is established, so OnPlayFinished stops looping the ring file;
        /// it is reset whenever a connection is cleared.
        /// </summary>
        protected bool stopRingtone;
        private bool useSipOverTcp;
        /// <summary>
        /// Taken from the settings in InitSoftphone and written back when UseSipOverTcp rebuilds
        /// the settings.
        /// </summary>
        internal bool ringingOnOtherDeviceEnabled;

        /// <summary>
        /// Started in InitializeAndSetUpSoftphone; its add and remove events restart the audio
        /// subsystem when the device matches one in use.
        /// </summary>
        private AudioDeviceNotificator audioDeviceNotificator;

        #region FIELDS
        /// <summary>
        /// InitSoftphone listens on 5061 whenever the security setting is anything but Never, and
        /// on 5060 otherwise.
        /// </summary>
        private const int DefaultSipListenPort = 5060;
        private const int DefaultTLSSipListenPort = 5061;
        /// <summary>
        /// Used by SetSoftphoneConfiguration when the settings carry an RTP start port of 0.
        /// </summary>
        internal const int DefaultRtpStartPort = 5062;
        private const int DefaultKeepAliveTimeSip = 30;
        internal const int DefaultKeepAliveTimeRtp = 180;
        private const int DefaultRegExpire = 300;
        private const int DefaultSamplesPerSecond = 44100;
        private const string LicenseUser = "{LICENSE_USER_ID}";
        private const string LicenseKey = "{LICENSE_KEY}";
        internal const string UserAgentProxyName = "Professional Client VoIP ";
        private const string ActiveVideoDevice = "None";
        private const string ActiveNetworkInterface = "Auto";
        /// <summary>
        /// The phone's switches and mute states are ints, so these two values stand for on and off
        /// throughout; OnVolumeUpdated also tests its isMicrophone flag against Disabled.
        /// </summary>
        private const int Enabled = 1;
        protected const int Disabled = 0;

        /// <summary>
        /// User part of the test call address; GetTestCallNumber joins it to the registered domain
        /// as prefix@domain.
        /// </summary>
        private const string TestCallNumberPrefix = "telvitix_voip_configcall";

        /// <summary>
        /// registerBackgroundWorker waits for a registration answer before a possible fallback;
        /// reRegisterBackgroundWorker waits 12 seconds and then registers again. Both are recreated
        /// by InitializeBackgroundWorker.
        /// </summary>
        private BackgroundWorker registerBackgroundWorker;
        private BackgroundWorker reRegisterBackgroundWorker;
        /// <summary>
        /// Manual-reset event: RegisterUserData resets it, and success, failure, unregistration or
        /// an InitSoftphone exception set it. It stays signalled until the next reset, so a late
        /// waiter returns at once.
        /// </summary>
        private readonly ManualResetEvent registrationAnswered = new ManualResetEvent(false);
        #endregion

        //
        // PUBLIC EVENTS
        //
        #region Events
        public event EventHandler ResetSoftphone;
        public event EventHandler<SipStatusEventArgs> SipStatusChanged;
        public event EventHandler<LevelIndicatorEventArgs> SpeakerLevelChanged;
        public event EventHandler<LevelIndicatorEventArgs> MicrophoneLevelChanged;
        public event EventHandler<LevelIndicatorEventArgs> SpeakerVolumeChanged;
        public event EventHandler<LevelIndicatorEventArgs> MicrophoneVolumeChanged;
        public event EventHandler<DeviceNameEventArgs> SpeakerDeviceChanged;
        public event EventHandler<DeviceNameEventArgs> MicrophoneDeviceChanged;
        public event EventHandler<MutePressedEventArgs> MicrophoneMuteStateChanged;
        public event EventHandler VoiceQualitySettingsChanged;
        public event EventHandler TestCallOver;
        public event EventHandler RtpStartPortChanged;
        public event EventHandler SipOverTcpChanged;
        public event EventHandler NetworkAdressChanged;
        public event EventHandler HeadsetTakenOff;
        public event EventHandler HeadsetTakenOn;
        public event EventHandler HeadsetDocked;
        public event EventHandler HeadsetUnDocked;
        public event EventHandler<HeadsetProximityEventArgs> HeadsetProximityChanged;
        public event EventHandler<MutePressedEventArgs> HeadsetMutePressed;
        public event EventHandler HeadsetTalkPressed;
        public event EventHandler HeadsetVolumeDownPressed;
        public event EventHandler HeadsetVolumeUpPressed;
        /// <summary>
        /// Raised through InvokeEventHandler, from OnIncomingCall and FireIncomingCall, while
        /// CallEstablished goes through InvokeAsyncEventHandler.
        /// </summary>
        public event EventHandler<GEventArgs<PhoneCallInfo>> IncomingCall;
        public event EventHandler<GEventArgs<PhoneCallInfo>> CallEstablished;
        public event EventHandler<GEventArgs<PhoneCallInfo>> IncomingCallCancelled;
        public event EventHandler<DualToneMultiFrequencyEventArgs> DtmfStarted;
        #endregion

        //
        // PUBLIC INSTANCE PROPERTIES
        //
        #region Properties
        public int SpeakerRingingVolume { get; set; }
        /// <summary>
        /// The setter ignores a value equal to the current playback volume, then clamps to 0..100
        /// before writing and raising the event with the clamped value; for example, 130 becomes
        /// 100 and -5 becomes 0.
        /// </summary>
        public int SpeakerVolume {
            get {
                return abtoPhone.PlaybackVolume;
            }
            set {
                if (abtoPhone.PlaybackVolume != value) {
                    Logger.DebugM(value.ToString());

                    if (value > 100) {
                        value = 100;
                    } else if (value < 0) {
                        value = 0;
                    }

                    abtoPhone.PlaybackVolume = value;

                    SpeakerVolumeChanged?.Invoke(this, new LevelIndicatorEventArgs(value));
                }
            }
        }

        /// <summary>
        /// Write-only and takes Enabled or Disabled; StartCall mutes the speaker before dialling
        /// and OnEstablishedCall unmutes it. A failure from the phone is only logged.
        /// </summary>
        protected int SpeakerMuted {
            set {
                try {
                    Logger.DebugM(value.ToString());
                    abtoPhone.PlaybackMuted = value;
                } catch (Exception exception) {
                    Logger.ErrorException(exception);
                }

            }
        }

        /// <summary>
        /// The getter reads the active playback device from the config; the setter only logs and
        /// raises SpeakerDeviceChanged with the name, and the device itself is chosen through
        /// Config.ActivePlaybackDevice.
        /// </summary>
        private string SpeakerDevice {
            get {
                return abtoPhone.Config.ActivePlaybackDevice;
            }
            set {
                try {
                    Logger.DebugM(value);
                    SpeakerDeviceChanged?.Invoke(this, new DeviceNameEventArgs(value));
                } catch (Exception exception) {
                    Logger.ErrorException(exception);
                }

            }
        }

        /// <summary>
        /// A value equal to the current record volume is ignored; unlike SpeakerVolume, no clamping
        /// is done here, and exceptions from the phone are logged and swallowed.
        /// </summary>
        public int MicrophoneVolume {
            get {
                return abtoPhone.RecordVolume;
            }
            set {
                try {
                    if (abtoPhone.RecordVolume == value) {
                        return;
                    }
                    Logger.DebugM(value.ToString());
                    abtoPhone.RecordVolume = value;
                    MicrophoneVolumeChanged?.Invoke(this, new LevelIndicatorEventArgs(value));
                } catch (Exception exception) {
                    Logger.ErrorException(exception);
                }
            }
        }

        /// <summary>
        /// Int mute state; the event reports true when the value read back after the write equals
        /// Enabled.
        /// </summary>
        public int MicrophoneMuted {
            get {
                return abtoPhone.RecordMuted;
            }
            set {
                try {
                    if (abtoPhone.RecordMuted == value) {
                        return;
                    }
                    Logger.DebugM(value.ToString());
                    abtoPhone.RecordMuted = value;
                    // Reads MicrophoneMuted again rather than using value, so the event reflects
                    // what the phone actually holds after the write.
                    MicrophoneMuteStateChanged?.Invoke(this, new MutePressedEventArgs(MicrophoneMuted == Enabled));
                } catch (Exception exception) {
                    Logger.ErrorException(exception);
                }


            }
        }

        /// <summary>
        /// Mirrors SpeakerDevice for the record side: the getter reads the active record device,
        /// and the setter only logs and notifies.
        /// </summary>
        private string MicrophoneDevice {
            get {
                return abtoPhone.Config.ActiveRecordDevice;
            }
            set {
                try {
                    Logger.DebugM(value.ToString());
                    MicrophoneDeviceChanged?.Invoke(this, new DeviceNameEventArgs(value));
                } catch (Exception exception) {
                    Logger.ErrorException(exception);
                }
            }
        }

        /// <summary>
        /// Writes the port into the config and applies it at once, so the change takes effect
        /// without a full InitSoftphone; an unchanged value does nothing.
        /// </summary>
        public int RtpStartPort {
            get {
                return abtoPhone.Config.RtpStartPort;
            }
            set {
                try {
                    if (abtoPhone.Config.RtpStartPort == value) {
                        return;
                    }
                    Logger.DebugM("changed to {0}", value);

                    abtoPhone.Config.RtpStartPort = value;
                    abtoPhone.ApplyConfig();

                    RtpStartPortChanged?.Invoke(this, EventArgs.Empty);
                } catch (Exception exception) {
                    Logger.ErrorException(exception);
                }
            }
        }

        /// <summary>
        /// A change rebuilds the complete settings from the live state and reruns InitSoftphone, so
        /// the transport is reconfigured and the devices, volumes and address are kept.
        /// SipOverTcpChanged is raised even when the rebuild throws.
        /// </summary>
        public bool UseSipOverTcp {
            get {
                return useSipOverTcp;
            }
            set {
                if (useSipOverTcp != value) {
                    Logger.DebugM("changed to {0}", value);

                    useSipOverTcp = value;

                    try {
                        SoftphoneSettings settings = new SoftphoneSettings {
                            SpeakerVolume = SpeakerVolume,
                            SpeakerRingingVolume = this.SpeakerRingingVolume,
                            MicrophoneVolume = MicrophoneVolume,
                            SpeakerName = SpeakerDevice,
                            MicrophoneName = MicrophoneDevice,
                            VoiceQualitySettings = GetVoiceQualitySettings(),
                            RtpStartPort = RtpStartPort,
                            NetworkAdress = CurrentAddress,
                            SipOverTcp = useSipOverTcp,
                            VoiceAnnouncementFeatureEnabled = voiceAnnouncementFeatureEnabled,
                            RingingName = ringingDevice.Name,
                            RingingOnOtherDeviceEnabled = ringingOnOtherDeviceEnabled
                        };
                        // Reuses the stored user data; InitSoftphone reads its security setting
                        // and domain, so before any RegisterUserData the rebuild throws and the
                        // exception is logged below.
                        settings.UserData = softphoneUserData;

                        // InitSoftphone reads the transport back from settings.SipOverTcp, which
                        // is why the new value is put into the settings as well as into the field.
                        InitSoftphone(settings);
                    } catch (Exception exception) {
                        Logger.ErrorException(exception);
                    }

                    SipOverTcpChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// -1 means no call volume is saved; otherwise it holds the call volume while
        /// SetRingigVolume has switched the speaker to ringing volume.
        /// </summary>
        private int tmp_SpeakerVolume = -1;
        /// <summary>
        /// Last non-default speaker and microphone names; RestartAudioSubsystem falls back to them
        /// when the phone has reverted to Default, and SetLastUsedDevices can seed them.
        /// </summary>
        private string oldSpeakerDevice = defaultDevice;
        private string oldMicrophoneDevice = defaultDevice;

        [ExtendFieldLog]
        protected AudioDeviceInfo ringingDevice = new AudioDeviceInfo(false);

        [ExtendFieldLog]
        protected AudioDeviceInfo speakerDevice = new AudioDeviceInfo(false);

        [ExtendFieldLog]
        protected AudioDeviceInfo recordDevice = new AudioDeviceInfo(true);
        #endregion

        #region Methods

        //
        // CONSTRUCTORS
        //
        #region Constructors
        internal SoftphoneEngineBase(Version applicationInfo) {
            // Does not create the phone; InitializeAndSetUpSoftphone, or one of the lazy paths
            // such as RegisterUserData, must run before any member that uses abtoPhone.
            disposed = false;
            this.applicationInfo = applicationInfo;

            InitializeBackgroundWorker();
            audioDeviceNotificator = new AudioDeviceNotificator();
        }

       
        /// <summary>
        /// Detaches and disposes any previous workers before creating new ones, so repeated setups
        /// never attach a handler twice. Cancellation is enabled because both handlers poll
        /// CancellationPending and the teardown calls CancelAsync.
        /// </summary>
        private void InitializeBackgroundWorker() {
            try {
                if (registerBackgroundWorker != null) {
                    registerBackgroundWorker.DoWork -= HandleCheckForRegister;
                    registerBackgroundWorker.Dispose();
                }

                if (reRegisterBackgroundWorker != null) {
                    reRegisterBackgroundWorker.DoWork -= HandleCheckForReRegister;
                    reRegisterBackgroundWorker.Dispose();
                }
            } catch (Exception exception) { Logger.ErrorException(exception); }

            registerBackgroundWorker = new BackgroundWorker();
            reRegisterBackgroundWorker = new BackgroundWorker();

            registerBackgroundWorker.DoWork += HandleCheckForRegister;
            reRegisterBackgroundWorker.DoWork += HandleCheckForReRegister;
            reRegisterBackgroundWorker.WorkerSupportsCancellation = true;
            registerBackgroundWorker.WorkerSupportsCancellation = true;

        }
        #endregion


        //
        // PUBLIC INSTANCE METHODS
        //
        #region Public instance methods
        public void InitializeAndSetUpSoftphone() {
            // Builds a fresh phone instance: it detaches every callback and the device notifier
            // from the previous instance so old callbacks cannot reach this object, subscribes the
            // new one, and restarts the notifier.
            Logger.DebugM("");

            InitializeBackgroundWorker();

            if (abtoPhone != null) {
                abtoPhone.OnInitialized -= OnInitialized;
                abtoPhone.OnEstablishedConnection -= OnEstablishedConnection;
                abtoPhone.OnClearedConnection -= OnClearedConnection;
                abtoPhone.OnLineSwiched -= OnLineSwiched;
                abtoPhone.OnIncomingCall -= OnIncomingCall;
                abtoPhone.OnEstablishedCall -= OnEstablishedCall;
                abtoPhone.OnClearedCall -= OnClearedCall;
                abtoPhone.OnVolumeUpdated -= OnVolumeUpdated;
                abtoPhone.OnRegistered -= OnRegistered;
                abtoPhone.OnUnRegistered -= OnUnRegistered;
                abtoPhone.OnPhoneNotify -= OnPhoneNotify;
                abtoPhone.OnRemoteAlerting -= OnRemoteAlerting;
                abtoPhone.OnPlayFinished -= OnPlayFinished;
                audioDeviceNotificator.Stop();

                audioDeviceNotificator.DeviceAvailable -= OnDeviceAvailable;
                audioDeviceNotificator.DeviceUnavailable -= OnDeviceUnavailable;
            }

            // Removing before adding keeps exactly one HandleSipStatusChanged subscription however
            // often setup runs.
            SipStatusChanged -= HandleSipStatusChanged;
            SipStatusChanged += HandleSipStatusChanged;

            abtoPhone = new CAbtoPhoneClass();
            abtoPhone.OnInitialized += OnInitialized;
            abtoPhone.OnEstablishedConnection += OnEstablishedConnection;
            abtoPhone.OnClearedConnection += OnClearedConnection;
            abtoPhone.OnLineSwiched += OnLineSwiched;
            abtoPhone.OnIncomingCall += OnIncomingCall;
            abtoPhone.OnEstablishedCall += OnEstablishedCall;
            abtoPhone.OnClearedCall += OnClearedCall;
            abtoPhone.OnVolumeUpdated += OnVolumeUpdated;
            abtoPhone.OnRegistered += OnRegistered;
            abtoPhone.OnUnRegistered += OnUnRegistered;
            abtoPhone.OnPhoneNotify += OnPhoneNotify;
            abtoPhone.OnRemoteAlerting += OnRemoteAlerting;
            abtoPhone.OnPlayFinished += OnPlayFinished;

            audioDeviceNotificator.DeviceAvailable += OnDeviceAvailable;
            audioDeviceNotificator.DeviceUnavailable += OnDeviceUnavailable;
            audioDeviceNotificator.Start();

            // Stays false until the phone reports OnInitialized after Initialize, so
            // RestartAudioSubsystem is a no-op until then.
            IsInitialized = false;
        }

        /// <summary>
        /// reads phone.ini file to find additional settings (no doubled settings)
        /// </summary>
        /// <returns></returns>
        private string ReadAdditionalSettings() {
            // Returns an empty string when the file is missing or reading fails; otherwise it
            // returns the kept lines joined by \n, plus a trailing \n so the text appended to the
            // serialized config ends on a line break.
            string additionalSettings = string.Empty;

            try {
                if (File.Exists(FilenameAbtoPhoneCfg)) {
                    string[] allNecessarySettings = File.ReadAllLines(FilenameAbtoPhoneCfg);

                    List<string> tempCheckSettings = new List<string>();

                    // Keys that the code sets itself or that carry credentials, license, devices
                    // or transport, so phone.ini cannot override them. The empty entry drops blank
                    // lines and lines that start with '='.
                    var forbiddenSettings = new List<string>() {
                            "ActiveNetworkInterface",
                            "ActivePlaybackDevice",
                            "ActiveRecordDevice",
                            "ActiveVideoDevice",
                            "AECDelayMs",
                            "AppendExtToRecFileNameEnabled",
                            "AutoAnswerEnabled",
                            "AutoGainControlEnabled",
                            "CallerId",
                            "CodecCount",
                            "CodecSelected",
                            "ComfortNoiseOnMutedMicEnabled",
                            "DialToneEnabled",
                            "DtmfAsSipInfoEnabled",
                            "EchoCancelationEnabled",
                            "ExSipAccount_Add",
                            "ExSipAccount_Count",
                            "ExSipAccount_Get",
                            "ExSipAccount_Set",
                            "ExSipAccount_SetDefaultIdx",
                            "ExSipAccountStr",
                            "IntenalVolumeImplEnabled",
                            "LicenseKey",
                            "LicenseUserId",
                            "LocalAudioEnabled",
                            "LocalTonesEnabled",
                            "LocalVideoWindow",
                            "LoopbackNetworkInterfaceEnabled",
                            "MixerFilePlayerEnabled",
                            "MP3RecordingEnabled",
                            "NetworkInterface",
                            "NetworkInterfaceCount",
                            "NoiseReductionEnabled",
                            "PlaybackDevice",
                            "PlaybackDeviceCount",
                            "RecordDevice",
                            "RecordDeviceCount",
                            "RegDomain",
                            "RegPass",
                            "RegRealm",
                            "RegUser",
                            "RemoteVideoWindow",
                            "RingToneEnabled",
                            "RtpStartPort",
                            "SamplesPerSecond",
                            "SendRingingMsgEnabled",
                            "SignallingTransport",
                            "TonesBaudRate",
                            "TonesTypesToDetect",
                            "UserAgent",
                            "VideoCallEnabled",
                            "VideoDevice",
                            "VideoFrameHeigh",
                            "VideoFrameWidth",
                            "VolumeUpdateSubscribed",
                            ""
                    };

                    foreach (string rowInPhoneIni in allNecessarySettings) {
                        // The key is the text before the first '=', and a line without '=' counts
                        // as a whole key; the match is exact and case-sensitive, so "RegUser=x" is
                        // dropped while "reguser=x" or "Foo=1" is kept.
                        string setting = rowInPhoneIni.Split('=')[0];
                        if (!forbiddenSettings.Contains(setting)) {
                            tempCheckSettings.Add(rowInPhoneIni);
                        }
                    }

                    additionalSettings = string.Join("\n", tempCheckSettings);
                    if (tempCheckSettings.Count > 0) {
                        additionalSettings += "\n";
                    }
                    // Logs the kept lines separated by ';' so the whole set fits on one log line.
                    Logger.InfoM("Values used from config file: " + additionalSettings.Replace("\n", ";"));
                }
            } catch (Exception exception) { Logger.ErrorException(exception); }

            return additionalSettings;
        }

        /// <summary>
        /// Writes the fixed defaults. InitSoftphone calls this after the credentials and license
        /// and before StoreAsStr, so these values are part of the serialized text that the
        /// phone.ini lines are appended to.
        /// </summary>
        private void SetSoftphoneConfiguration(int rtpStartPort) {
            Logger.DebugM("rtpStartPort={0}", rtpStartPort);

            abtoPhone.Config.AutoAnswerEnabled = Disabled;
            abtoPhone.Config.LocalAudioEnabled = Enabled;
            abtoPhone.Config.LogLevel = CConfig.LogLevelType.eLogExtended;
            abtoPhone.Config.LogPath = Path.GetTempPath();
            abtoPhone.Config.DmpCreateEnabled = Disabled;
            abtoPhone.Config.MP3RecordingEnabled = Disabled;
            abtoPhone.Config.KeepAliveTimeSIP = DefaultKeepAliveTimeSip;
            abtoPhone.Config.RegExpire = DefaultRegExpire;
            // An RTP port of 0 means unset and falls back to 5062; any other value is taken as
            // given.
            abtoPhone.Config.RtpStartPort = rtpStartPort == 0 ? DefaultRtpStartPort : rtpStartPort;
            abtoPhone.Config.DialToneEnabled = Disabled;
            abtoPhone.Config.RingToneEnabled = Disabled;
            // The user agent is the fixed product text followed by the application Version
            // formatted by ToString.
            abtoPhone.Config.UserAgent = UserAgentProxyName + applicationInfo;
            abtoPhone.Config.VideoCallEnabled = Disabled;
            abtoPhone.Config.ActiveVideoDevice = ActiveVideoDevice;
            abtoPhone.Config.VolumeUpdateSubscribed = Enabled;
            abtoPhone.Config.SamplesPerSecond = DefaultSamplesPerSecond;
            abtoPhone.Config.StunServer = string.Empty;
            abtoPhone.Config.ComfortNoiseOnMutedMicEnabled = Disabled;
        }

        /// <summary>
        /// Copies the three voice flags, applies them, and raises VoiceQualitySettingsChanged;
        /// ChangeVoiceQualitySettings does the same writes without the event.
        /// </summary>
        private void SetVoiceQualitySettings(IVoiceQualitySettings voiceQualitySettings) {
            Logger.DebugM("");

            abtoPhone.Config.EchoCancelationEnabled = voiceQualitySettings.EchoCancellationEnabled;
            abtoPhone.Config.NoiseReductionEnabled = voiceQualitySettings.NoiseReductionEnabled;
            abtoPhone.Config.AutoGainControlEnabled = voiceQualitySettings.AutomaticGainControlEnabled;
            abtoPhone.ApplyConfig();

            VoiceQualitySettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Order matters: the transport and TLS are set, DNS and credentials are applied, then the
        /// license and defaults; the config is serialized with the phone.ini extras, reloaded and
        /// applied, the phone is initialized, and devices and voice quality are chosen last because
        /// they depend on the initialized phone.
        /// </summary>
        private void InitSoftphone(SoftphoneSettings settings) {
            try {

                // After DisposeAbtoPhone abtoPhone is null, so the phone is rebuilt here before
                // any config access.
                if (disposed) {
                    disposed = false;
                    InitializeAndSetUpSoftphone();
                }

                abtoPhone.CancelConfig();

                this.ringingOnOtherDeviceEnabled = settings.RingingOnOtherDeviceEnabled;
                ringingDevice.Name = settings.RingingName;

                this.useSipOverTcp = settings.SipOverTcp;
                this.voiceAnnouncementFeatureEnabled = settings.VoiceAnnouncementFeatureEnabled;
                // Picks TCP or UDP from the stored flag; the security check below overrides this
                // with TLS.
                abtoPhone.Config.SignallingTransport = useSipOverTcp ? CConfig.SignallingTransportType.eTransportTCP :
                    CConfig.SignallingTransportType.eTransportUDP;

                IsSecure = false;
                // Every setting other than Never, IfPossible included, starts with TLS; for
                // IfPossible, registerBackgroundWorker later retries with Never if registration
                // fails.
                if (settings.UserData.SecurtiySettingValue != SecurtiySetting.Never) {
                    abtoPhone.Config.SignallingTransport = CConfig.SignallingTransportType.eTransportTLSv1;
                    IsSecure = true;
                    abtoPhone.Config.TlsForceSipScheme = true;
                    abtoPhone.Config.TlsVerifyServerEnabled = true;
                    if (abtoPhone.Config.TlsForceSipScheme) {
                        try {
                            // Uses the first resolved address as the proxy. A failed lookup, or an
                            // empty address list, falls into the catch, which turns
                            // TlsForceSipScheme off and leaves ProxyDomain as it was.
                            var hostEntry = Dns.GetHostEntry(settings.UserData.Domain);
                            abtoPhone.Config.ProxyDomain = hostEntry.AddressList[0].ToString();

                        }
                        catch {
                            Logger.WarnM("Domain '" + settings.UserData.Domain + "' konnte nicht aufgelöst werden");
                            Logger.DebugM("change abtoPhone.Config.TlsForceSipScheme to false");
                            abtoPhone.Config.TlsForceSipScheme = false;
                        }
                    }
                }

                // Extra DNS servers are looked up only when the network interface is set to
                // automatic, compared without regard to case.
                if (abtoPhone.Config.ActiveNetworkInterface.ToLower().Equals("auto")) {
                    SetDnsServers(settings.UserData.Domain);
                }
                abtoPhone.Config.IntenalVolumeImplEnabled = true;
                abtoPhone.ApplyConfig();

                // Needs softphoneUserData; RegisterUserData stores it before calling here, and
                // without it the credentials are left untouched.
                SetRegistrationCredential();
                Logger.DebugM("configure");

                abtoPhone.Config.ListenPort = settings.UserData.SecurtiySettingValue != SecurtiySetting.Never ?
                    DefaultTLSSipListenPort : DefaultSipListenPort;
                // Encrypted calls follow the same rule as the TLS transport: on for every security
                // setting except Never.
                abtoPhone.Config.EncryptedCallEnabled = settings.UserData.SecurtiySettingValue == SecurtiySetting.Never ? 0 : 1;
                abtoPhone.Config.KeepAliveTimeRTP = settings.KeepAliveTimeRtp;
                SetLicenseKeyAndUser();
                SetSoftphoneConfiguration(settings.RtpStartPort);
                // The code-set config is serialized and the phone.ini extras are appended after it
                // and loaded back, so the extras can add keys that the code does not set.
                string tempSettings = abtoPhone.Config.StoreAsStr();
                string additionalSettings = ReadAdditionalSettings();
                tempSettings += additionalSettings;
                abtoPhone.Config.LoadFromStr(tempSettings);

                abtoPhone.ApplyConfig();

                // Initialize is asynchronous in effect: IsInitialized turns true only in the
                // OnInitialized callback, which then restarts the audio subsystem.
                if (!IsInitialized || !string.IsNullOrEmpty(additionalSettings)) {// in initialize the initialize must not call again
                    abtoPhone.Initialize();
                }
                // Device selection reads the device and interface lists from the phone, so it runs
                // after Initialize and ApplyConfig.
                SetDevicesAndNetworkInterface(settings);

                SetVoiceQualitySettings(settings.VoiceQualitySettings);
            } catch (Exception exception) {
                Logger.ErrorException(exception);
                // Signals the registration wait so that registerBackgroundWorker stops waiting;
                // with IsRegistered still false, it moves on to the non-TLS retry.
                registrationAnswered.Set();
            }
        }

        /// <summary>
        /// Resolves the SIP domain, finds the local interface that routes to its first address, and
        /// passes that interface's DNS servers, comma-separated, to the phone; any failure is
        /// logged and leaves the setting unchanged.
        /// </summary>
        private void SetDnsServers(string fqdn) {
            try {
                IPHostEntry hostEntry = Dns.GetHostEntry(fqdn);
                List<string> dnsServers = GetDnsServers(hostEntry.AddressList[0]);
                abtoPhone.Config.AdditionalDnsServer = String.Join(",", dnsServers);
            } catch (Exception exception) {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Returns an empty list when no matching interface is found, and the interface's DNS
        /// addresses as strings otherwise.
        /// </summary>
        private List<string> GetDnsServers(IPAddress sipIp) {
            List<string> dnsAddresses = new List<string>();

            NetworkInterface nif = GetBestNetworkInterface(sipIp);

            if (nif != null) {
                foreach (IPAddress a in nif.GetIPProperties().DnsAddresses) {
                    dnsAddresses.Add(a.ToString());
                }

                string sDNS = String.Join(", ", dnsAddresses);
                Logger.DebugM("Found nif: {0} , dnsList: {1}", nif.Description, sDNS);
            }

            return dnsAddresses;
        }

        /// <summary>
        /// Asks GetBestInterface for the interface index that routes to remoteAddr, then finds the
        /// NetworkInterface with that IPv4 index; it returns null when none matches.
        /// </summary>
        private NetworkInterface GetBestNetworkInterface(IPAddress remoteAddr) {
            NetworkInterface nifFound = null;

            // The first four address bytes are reinterpreted in place, so the uint has the same
            // memory layout as the address in network order; only IPv4 addresses give a meaningful
            // value here.
            var bytes = BitConverter.ToUInt32(remoteAddr.GetAddressBytes(), 0);

            uint bestIfIndex = 0;
            uint result = DllImportIphlpapi.GetBestInterface(bytes, ref bestIfIndex);

            // A non-zero return code is raised as NetworkInformationException, which SetDnsServers
            // catches and logs.
            if (result != 0)
                throw new NetworkInformationException((int)result);

            NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            Logger.InfoM("Searching device {0}...", bestIfIndex);
            // Adapters without IPv4 properties are skipped, and an adapter that throws is logged
            // and skipped, so one faulty adapter does not stop the search.
            foreach (NetworkInterface nif in allNetworkInterfaces) {
                try {
                    //Doesn't work in IPv6 context!
                    IPv4InterfaceProperties adapterProperties = nif.GetIPProperties().GetIPv4Properties();
                    if (adapterProperties != null) {
                        Logger.InfoM("Checking adapter {1,3:###}: {0}", nif.Name, adapterProperties.Index);
                        if (adapterProperties.Index == bestIfIndex) {
                            nifFound = nif;
                            break;
                        }

                    }
                } catch (Exception exception) {
                    Logger.ErrorException(exception);
                }

            }
            if (nifFound == null) {
                Logger.WarnM(string.Format("Could not find usable network interface for {0}.", remoteAddr));
            }

            return nifFound;
        }

        /// <summary>
        /// Restart SIP and RTP processing.
        /// </summary>
        public void ReInitSoftphone(bool force = false) {
            // Restarts SIP and RTP networking only when the phone has no busy call, unless force
            // is set; the bitwise '|' evaluates both operands, which here are plain bools.
            bool busy = abtoPhone.IsPhoneBusy();
            Logger.DebugM("force: {0}, busy: {1}", force, busy);
            if (!busy | force) {
                abtoPhone.RestartNetworkSubsystem(true);
            }
        }

        /// <summary>
        /// Four stages: exact name, then the name cut at its last '-' matched as a substring, then
        /// "Default", then the last index. For example, a saved "Headset (USB)-2" that is no longer
        /// listed becomes "Headset (USB)", and the first entry containing that is chosen. An empty
        /// list returns -1.
        /// </summary>
        private int FindDeviceIndex(String deviceName, List<String> devices) {
            // search for exact match of device name
            int deviceIndex = devices.IndexOf(deviceName);
            if (deviceIndex < 0) {
                // search for partial match of device name
                int pos = deviceName.LastIndexOf("-");
                // pos > 0 ignores a '-' at the very start, since cutting there would leave an
                // empty name that every entry contains.
                if (pos > 0) {
                    string compareName = deviceName.Remove(pos);
                    deviceIndex = devices.FindIndex(currentName => currentName.Contains(compareName));
                }
            }
            if (deviceIndex < 0) {
                // fallback: default device
                deviceIndex = devices.FindIndex(currentName => currentName == defaultDevice);
            }
            if (deviceIndex < 0) {
                // fallback: last device from list
                deviceIndex = devices.Count - 1;
            }
            return deviceIndex;
        }

        /// <summary>
        /// Chooses the network address, the speaker and the microphone from the saved names, with
        /// fallbacks, sets the volumes, unmutes both sides, and sets the codec order;
        /// RestartAudioSubsystem runs it again after each audio restart.
        /// </summary>
        private void SetDevicesAndNetworkInterface(SoftphoneSettings settings) {
            Logger.DebugM("");

            IList<string> ipAdresses = GetLocalAddressList();
            foreach (var item in ipAdresses) {
                Logger.Debug(item);
            }

            // The saved address is kept only while the phone still lists it; otherwise the
            // interface falls back to automatic selection.
            CurrentAddress = ipAdresses.Contains(settings.NetworkAdress) ? settings.NetworkAdress : ActiveNetworkInterface;
            int playbackDeviceCount = abtoPhone.Config.PlaybackDeviceCount;

            Logger.DebugM("SpeakerDevice:");
            // Fewer than two playback entries is treated as no speaker: Default is selected, and
            // the volumes and mute are left as they are.
            if (playbackDeviceCount < 2) {
                Logger.WarnM("Es sind keinen Lautsprecher angeschlossen");
                abtoPhone.Config.ActivePlaybackDevice = speakerDevice.Name = defaultDevice;
            } else {
                List<String> playbackDeviceNames = new List<String>(playbackDeviceCount);
                for (int i = 0; i < playbackDeviceCount; ++i) {
                    playbackDeviceNames.Insert(i, abtoPhone.Config.PlaybackDevice[i]);
                    Logger.Debug(playbackDeviceNames[i]);
                }
                int playbackDeviceIndex = FindDeviceIndex(settings.SpeakerName, playbackDeviceNames);
                // The chained assignment stores the chosen name both in the phone config and in
                // speakerDevice, which CompareWithActiveDevices checks against hot-plug events.
                abtoPhone.Config.ActivePlaybackDevice = speakerDevice.Name = abtoPhone.Config.PlaybackDevice[playbackDeviceIndex];
                SpeakerDevice = abtoPhone.Config.ActivePlaybackDevice;
                // Goes through the clamping SpeakerVolume setter, so a saved value outside 0..100
                // is clamped and SpeakerVolumeChanged fires if it differs.
                SpeakerVolume = settings.SpeakerVolume;
                SpeakerRingingVolume = settings.SpeakerRingingVolume;
                abtoPhone.PlaybackMuted = Disabled;
            }

            int recordDeviceCount = abtoPhone.Config.RecordDeviceCount;
            Logger.DebugM("RecordDevice:");
            if (recordDeviceCount < 2) {
                // With fewer than two record entries a modal message box is shown, so this call
                // blocks until the user closes it, and Default is then selected.
                XtraMessageBox.Show(Captions.SoftphoneEngine_SetDevicesAndNetworkInterface_Sie_haben_kein_Mikrofon_angeschlossen);
                abtoPhone.Config.ActiveRecordDevice = recordDevice.Name = defaultDevice;
            } else {
                List<String> recordDeviceNames = new List<String>(recordDeviceCount);
                for (int i = 0; i < recordDeviceCount; ++i) {
                    recordDeviceNames.Insert(i, abtoPhone.Config.RecordDevice[i]);
                    Logger.Debug(recordDeviceNames[i]);
                }
                int recordDeviceIndex = FindDeviceIndex(settings.MicrophoneName, recordDeviceNames);
                abtoPhone.Config.ActiveRecordDevice = recordDevice.Name = abtoPhone.Config.RecordDevice[recordDeviceIndex];
                MicrophoneDevice = abtoPhone.Config.ActiveRecordDevice;
                try {
                    MicrophoneVolume = settings.MicrophoneVolume;
                } catch (Exception exception) {
                    Logger.ErrorException(exception);
                }
                abtoPhone.RecordMuted = Disabled;
            }
            // Sets G.711 a-law first and mu-law second at position 0; the codec names are then
            // logged for diagnosis.
            abtoPhone.Config.SetCodecOrder("G.711 a-law|G.711 mu-law", 0);
            abtoPhone.ApplyConfig();
            Logger.DebugM("CodecsFound:");
            for (int i = 0; i < abtoPhone.Config.CodecCount; ++i) {
                Logger.Debug(abtoPhone.Config.get_CodecName(i));
            }
        }

        /// <summary>
        /// Writes the license user and key constants into the config; InitSoftphone calls this
        /// before the defaults and the serialization.
        /// </summary>
        private void SetLicenseKeyAndUser() {
            Logger.DebugM("");

            abtoPhone.Config.LicenseUserId = LicenseUser;
            abtoPhone.Config.LicenseKey = LicenseKey;
        }

        /// <summary>
        /// Does nothing when no user data is registered; the user name serves as both the auth id
        /// and the registration user.
        /// </summary>
        private void SetRegistrationCredential() {
            if (softphoneUserData == null) {
                return;
            }
            Logger.DebugM("");

            abtoPhone.Config.RegAuthId = softphoneUserData.UserName;
            abtoPhone.Config.RegDomain = softphoneUserData.Domain;
            abtoPhone.Config.RegPass = softphoneUserData.Password;
            abtoPhone.Config.RegUser = softphoneUserData.UserName;
        }

        /// <summary>
        /// Both flags are cleared on every call, but only the first call after setup tears down: it
        /// detaches the callbacks, disposes the phone, cancels and disposes both workers, and stops
        /// the notifier. Until the phone is rebuilt, members that use abtoPhone directly will
        /// throw.
        /// </summary>
        public virtual void DisposeAbtoPhone() {
            IsInitialized = false;
            IsRegistered = false;

            if (disposed) {
                return;
            }
            disposed = true;

            if (abtoPhone == null) {
                return;
            }

            abtoPhone.OnInitialized -= OnInitialized;
            abtoPhone.OnEstablishedConnection -= OnEstablishedConnection;
            abtoPhone.OnClearedConnection -= OnClearedConnection;
            abtoPhone.OnLineSwiched -= OnLineSwiched;
            abtoPhone.OnIncomingCall -= OnIncomingCall;
            abtoPhone.OnEstablishedCall -= OnEstablishedCall;
            abtoPhone.OnClearedCall -= OnClearedCall;
            abtoPhone.OnVolumeUpdated -= OnVolumeUpdated;
            abtoPhone.OnRegistered -= OnRegistered;
            abtoPhone.OnUnRegistered -= OnUnRegistered;
            abtoPhone.OnPhoneNotify -= OnPhoneNotify;
            abtoPhone.OnRemoteAlerting -= OnRemoteAlerting;
            abtoPhone.OnPlayFinished -= OnPlayFinished;

            abtoPhone.Dispose();
            abtoPhone = null;

            if (registerBackgroundWorker != null) {
                registerBackgroundWorker.CancelAsync();
                registerBackgroundWorker.DoWork -= HandleCheckForRegister;
                registerBackgroundWorker.Dispose();
            }

            if (reRegisterBackgroundWorker != null) {
                reRegisterBackgroundWorker.CancelAsync();
                reRegisterBackgroundWorker.DoWork -= HandleCheckForReRegister;
                reRegisterBackgroundWorker.Dispose();
            }

            if (audioDeviceNotificator != null) {
                audioDeviceNotificator.Stop();

                audioDeviceNotificator.DeviceAvailable -= OnDeviceAvailable;
                audioDeviceNotificator.DeviceUnavailable -= OnDeviceUnavailable;
            }

        }

        /// <summary>
        /// Cancels any pending fallback or re-registration before unregistering, so no worker
        /// registers again during shutdown; UnregisterUser does nothing if not registered.
        /// </summary>
        public void StartClientExitProcedure() {
            reRegisterBackgroundWorker.CancelAsync();
            registerBackgroundWorker.CancelAsync();

            UnregisterUser();
        }

        public void StartRecording(string file) {
            abtoPhone.StartRecording(file);
        }

        /// <summary>
        /// The callback runs from OnPlayFinished when this file ends. While a connection is tracked
        /// and the ringtone is not stopped, OnPlayFinished restarts the file instead of running the
        /// callback.
        /// </summary>
        public void StartPlaySound(Action callback = null) {
            PlayFinishedCallback = callback;
            abtoPhone.PlayFile("telephone-ring.wav");
        }

        public void StopPlaySound() {
            abtoPhone.StopPlayback();
        }
        #endregion

        //
        // PRIVATE INSTANCE METHODS
        //
        #region Private instance methods


        // +-----------------------------------------
        // | INVOKED THROUGH EXTERNAL EVENTS
        // +-----------------------------------------

        private void OnVolumeUpdated(int isMicrophone, int level) {
            // A flag of 0 means the level belongs to the speaker, and any other value to the
            // microphone.
            if (isMicrophone == Disabled) {
                SpeakerLevelChanged?.Invoke(this, new LevelIndicatorEventArgs(level));
            } else {
                MicrophoneLevelChanged?.Invoke(this, new LevelIndicatorEventArgs(level));
            }
        }

        /// <summary>
        /// IsInitialized is set first because RestartAudioSubsystem returns early while it is
        /// false.
        /// </summary>
        private void OnInitialized(string message) {
            Logger.DebugM(message);
            IsInitialized = true;

            RestartAudioSubsystem();
        }

        /// <summary>
        /// Keeps the line id the phone switched to, logging a warning each time it differs from the
        /// stored one.
        /// </summary>
        private void OnLineSwiched(int lineid) {
            if (lineId != lineid) {
                Logger.WarnM("This LineId should be 1 always!");
                Logger.DebugM("LineId: {0}", lineid);
                lineId = lineid;
            }
        }

        private static void OnRemoteAlerting(int connectionid, int responsecode, string message) {
            Logger.DebugM("ConnectionId: {0}, responseCode: {1}, Message: {2}",
              connectionid, responsecode, message);
        }

        /// <summary>
        /// Setting registrationAnswered releases a waiting register worker; the DNS failure case
        /// also shows a dialog, and the status event reaches HandleSipStatusChanged, which ends a
        /// pending re-registration.
        /// </summary>
        private void OnUnRegistered(string message) {
            Logger.DebugM(message);

            IsRegistered = false;
            registrationAnswered.Set();
            //TryAnotherIpAdress at 503 No DNS results
            if (message.Contains("Registration failure: 503 No DNS results")) {
                TryAnotherIpAdress();
            }

            InvokeAsyncEventHandler(SipStatusChanged, new SipStatusEventArgs(SipStatus.Unregistered));
        }

        /// <summary>
        /// The outcome is told apart by substrings of the phone's message: removal and failure are
        /// handled as unregistration, success registers, and any other message counts as
        /// unregistration only when the engine was registered. The lock on abtoPhone keeps this
        /// from interleaving with RegisterUserData.
        /// </summary>
        private void OnRegistered(string message) {
            Logger.DebugM(message);

            lock (abtoPhone) {
                if (message.Contains("Registration removed: 200 OK")) {
                    OnUnRegistered(message);
                } else if (message.Contains("Registration success: 200 OK")) {
                    IsRegistered = true;
                    registrationAnswered.Set();
                    InvokeAsyncEventHandler(SipStatusChanged, new SipStatusEventArgs(SipStatus.Registered));

                    // A connection id left over from before registration succeeded is hung up, so
                    // the fresh registration starts with no tracked connection.
                    if (phoneCallConnectionId != 0) {
                        Logger.WarnM("Hang up pending call with ConnectionId: {0}", phoneCallConnectionId);

                        abtoPhone.HangUp(phoneCallConnectionId);
                        phoneCallConnectionId = 0;
                    }
                } else if (message.Contains("Registration failure:")) {
                    Logger.WarnM("Registration failure. Softphone maybe doesn't work: {0}", message);

                    OnUnRegistered(message);
                } else {
                    if (IsRegistered) {
                        OnUnRegistered(message);
                    }
                }
            }
        }

        private static void OnPhoneNotify(string message) {
            Logger.DebugM(message);
        }

        /// <summary>
        /// A second connection on the same line replaces the tracked one after hanging it up
        /// (tracked 5, new 7: hang up 5, track 7), a repeat event for the same id is only logged,
        /// and a connection on another line marks that line for rejection. With nothing tracked,
        /// the phone switches to the new line if needed and tracks the connection.
        /// </summary>
        private void OnEstablishedConnection(string addrfrom, string addrto, int connectionid, int lineid) {
            var callId = abtoPhone?.GetSIPHeaderValue("Call-ID") ?? "abtoPhone is NULL";
            Logger.DebugM("From: {0}, To: {1}, ConnectionId: {2}, LineId: {3}, Call-ID (SIP): {4}", addrfrom,
              addrto, connectionid, lineid, callId);

            if (phoneCallConnectionId != 0) {
                if (lineid == lineId) {
                    if (phoneCallConnectionId == connectionid) {
                        Logger.Warn("Spam: multiple events, check call {0}", phoneCallConnectionId);
                    } else {
                        Logger.Error("Spam: multiple connections, check call {0}", phoneCallConnectionId);
                        abtoPhone?.HangUp(phoneCallConnectionId);
                        phoneCallConnectionId = connectionid;
                    }
                } else {
                    Logger.Error("Spam: multiple lines, check call {0}", phoneCallConnectionId);
                    rejectLineId = lineid;
                }
            } else {
                if (lineId != lineid) {
                    Logger.WarnM("Change To LineId: {0}", lineid);
                    abtoPhone.SetCurrentLine(lineid);
                }
                phoneCallConnectionId = connectionid;
            }
        }

        /// <summary>
        /// Loops the ring file while a connection is tracked and the ringtone is not stopped;
        /// otherwise it runs the stored callback. Once stopRingtone is set, the callback is dropped
        /// first, so nothing runs.
        /// </summary>
        private void OnPlayFinished(string msg) {
            if (stopRingtone) {
                PlayFinishedCallback = null;
            }

            if (!stopRingtone && phoneCallConnectionId != 0) {
                abtoPhone.PlayFile("telephone-ring.wav");
            } else if (PlayFinishedCallback != null) {
                try {
                    PlayFinishedCallback.Invoke();
                } catch (Exception) {
                    Logger.InfoM("Callback konnte nicht aufgerufen werden.");
                }
            }
        }

        /// <summary>
        /// Truncates the reported name to 31 characters and tests whether any device in use
        /// contains it. A device in use named "Default" makes every event count as relevant, since
        /// the real device behind it is unknown.
        /// </summary>
        private bool CompareWithActiveDevices(string compareValue) {
            // go only so many chars in the name. should be enough for distinguishing devices
            int cropPos = 31;

            string cutCompareValue = compareValue.Length > cropPos ? compareValue.Substring(0, cropPos) : compareValue;

            string[] names = new[] { recordDevice.Name, ringingDevice.Name, speakerDevice.Name };

            foreach (string name in names) {

                if (name == defaultDevice || name.Contains(cutCompareValue)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only a device that matches one in use restarts the audio subsystem, which reselects the
        /// saved devices; other devices are only logged.
        /// </summary>
        private void OnDeviceAvailable(object sender, StringEventArgs eventArgs) {
            if (CompareWithActiveDevices(eventArgs.StringValue)) {
                Logger.Info("AudioDevice: ActiveDevice {0} is now usable.", eventArgs.StringValue);
                RestartAudioSubsystem();
            } else {
                Logger.Debug("AudioDevice: Device {0} is now usable.", eventArgs.StringValue);
            }
        }

        private void OnDeviceUnavailable(object sender, StringEventArgs eventArgs) {
            if (CompareWithActiveDevices(eventArgs.StringValue)) {
                Logger.Warn("AudioDevice: ActiveDevice {0} is now not usable.", eventArgs.StringValue);
                RestartAudioSubsystem();
            } else {
                Logger.Debug("AudioDevice: Device {0} is now not usable.", eventArgs.StringValue);
            }
        }


        /// <summary>
        /// A call on the marked line is rejected and the mark is reset. Otherwise the line is made
        /// current, the speaker switches to ringing volume, the ring file starts (OnPlayFinished
        /// keeps it looping), and IncomingCall is raised.
        /// </summary>
        protected virtual void OnIncomingCall(string adressFrom, int lineId) {
            Logger.DebugM("from: {0}, LineId: {1}", adressFrom, lineId);

            if (rejectLineId == lineId) {
                Logger.Debug("SoftphoneEngine.RejectCall");
                rejectLineId = 0;
                abtoPhone.RejectCall();
            } else {
                abtoPhone.SetCurrentLine(lineId);
                currentLineId = lineId;

                SetRingigVolume();
                abtoPhone.PlayFile("telephone-ring.wav");

                var phoneCallInfo = new PhoneCallInfo(new LineInfo(lineId), adressFrom, CallDirection.Incoming);

                InvokeEventHandler(IncomingCall, new GEventArgs<PhoneCallInfo>(phoneCallInfo));
            }
        }

        /// <summary>
        /// Stops the ring file, restores the call volume, and sets stopRingtone so a late
        /// play-finished event does not restart the ring. It then unmutes the speaker that
        /// StartCall muted and raises CallEstablished. The config is applied again on a separate
        /// thread after 20 ms.
        /// </summary>
        protected virtual void OnEstablishedCall(string message, int lineId) {
            try {
                string callId = abtoPhone.GetSIPHeaderValue("Call-ID");
                Logger.DebugM("{0} LineId: {1} Call-ID (SIP): {2}", message, lineId, callId);
                var phoneCallInfo = new PhoneCallInfo(new LineInfo(lineId), message, CallDirection.Incoming);

                // Sets both contribution values of the tracked connection to 100.
                abtoPhone.SetConnectionContribution(phoneCallConnectionId, 100, 100);

                Logger.Debug("SoftphoneEngine.StopRingtone");
                abtoPhone.StopPlayback();
                SetCalligVolume();
                stopRingtone = true;

                SpeakerMuted = Disabled;
                InvokeAsyncEventHandler(CallEstablished, new GEventArgs<PhoneCallInfo>(phoneCallInfo));

                var sipRestartThread = new Thread(() => {
                    Thread.Sleep(20);
                    abtoPhone.ApplyConfig();
                });

                sipRestartThread.Start();
            } catch (Exception exception) { Logger.ErrorException(exception); }
        }

        /// <summary>
        /// Saves the call volume only when none is saved yet, so repeated rings do not overwrite
        /// it. Example: call volume 60 and ringing volume 90 gives tmp 60 and speaker 90;
        /// SetCalligVolume then restores 60 and sets tmp back to -1.
        /// </summary>
        protected void SetRingigVolume() {
            if (tmp_SpeakerVolume >= 0) {
                return;
            }

            tmp_SpeakerVolume = SpeakerVolume;
            SpeakerVolume = SpeakerRingingVolume;
        }

        protected void SetCalligVolume() {
            if (tmp_SpeakerVolume < 0) {
                return;
            }

            SpeakerVolume = tmp_SpeakerVolume;
            tmp_SpeakerVolume = -1;
        }

        /// <summary>
        /// Only the tracked connection clears the static id; stopRingtone is reset for any cleared
        /// connection so the next call can ring again.
        /// </summary>
        private void OnClearedConnection(int connectionid, int lineid) {
            Logger.DebugM("ConnectionId: {0}, LineId: {1}", connectionid, lineid);

            if (connectionid == phoneCallConnectionId) {
                phoneCallConnectionId = 0;
            }

            stopRingtone = false;
        }

        /// <summary>
        /// Resets the tracked connection locally without hanging up; it returns true only if a
        /// connection was being tracked.
        /// </summary>
        public bool ClearConnection() {
            var connectionClosed = phoneCallConnectionId != 0;

            if (connectionClosed) {
                Logger.DebugM("previous ConnectionId: {0}, LineId: {1}", phoneCallConnectionId, currentLineId);
                phoneCallConnectionId = 0;
                stopRingtone = false;
            }

            return connectionClosed;
        }

        /// <summary>
        /// Ends the current line if it was the one cleared, restores the call volume, zeroes both
        /// level meters, and raises TestCallOver once if a test call was running;
        /// IncomingCallCancelled fires for every cleared call.
        /// </summary>
        private void OnClearedCall(string message, int status, int lineId) {
            Logger.DebugM("{0}, Status: {1}, LineId: {2}", message, status, lineId);
            var phoneCallInfo = new PhoneCallInfo(new LineInfo(lineId), message, CallDirection.Incoming);

            if (lineId == currentLineId) {
                currentLineId = 0;
                rejectLineId = 0;
            }
            SetCalligVolume();
            abtoPhone.ApplyConfig();

            InvokeEventHandler(IncomingCallCancelled, new GEventArgs<PhoneCallInfo>(phoneCallInfo));
            InvokeAsyncEventHandler(SpeakerLevelChanged, new LevelIndicatorEventArgs(0));
            InvokeAsyncEventHandler(MicrophoneLevelChanged, new LevelIndicatorEventArgs(0));

            if (!testCallActive) {
                return;
            }

            testCallActive = false;
            InvokeAsyncEventHandler(TestCallOver, EventArgs.Empty);
        }

        /// <summary>
        /// Restarts the audio subsystem so the current devices are selected before the call on
        /// currentLineId is answered; a failure raises ResetSoftphone.
        /// </summary>
        public void AcceptCall() {
            try {
                RestartAudioSubsystem();
                Logger.DebugM(phoneCallConnectionId.ToString());
                abtoPhone.AnswerCallLine(currentLineId);
            } catch (Exception exception) {
                Logger.ErrorException(exception);
                ResetSoftphone?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The speaker is muted before dialling and unmuted in OnEstablishedCall; the 800 ms pause
        /// blocks the calling thread. IsRegistered is set to true after the dial.
        /// </summary>
        public void StartCall(string dialNumber) {
            try {
                SpeakerMuted = Enabled;
                Thread.Sleep(800);//damit das Freitones nicht gehört werden
                Logger.DebugM("");
                abtoPhone.StartCall(dialNumber);

                IsRegistered = true;
            } catch (Exception exception) {
                Logger.ErrorException(exception);
                ResetSoftphone?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hangs up the phone's last call; the argument is only logged. A failure raises
        /// ResetSoftphone.
        /// </summary>
        public void HangUpCall(PhoneCallInfo currentIncommingCall) {
            try {
                Logger.DebugM(currentIncommingCall?.ToString());
                abtoPhone.HangUpLastCall();
            } catch (Exception exception) {
                Logger.ErrorException(exception);
                ResetSoftphone?.Invoke(this, EventArgs.Empty);
            }
        }

        public void HoldCall() {
            try {
                Logger.DebugM(phoneCallConnectionId.ToString());
                abtoPhone.HoldRetrieveCurrentCall();
            } catch (Exception exception) { Logger.ErrorException(exception); }
        }

        /// <summary>
        /// Without a tracked connection no event is raised and no tone is sent. Otherwise
        /// DtmfStarted fires first, then the tone is sent, retrying every 100 ms while SendTone
        /// throws and the connection is still tracked, which blocks the caller. An unknown value
        /// ends the loop without sending.
        /// </summary>
        public void StartDtmfSignal(DualToneMultiFrequencyTones dtmf) {
            if (phoneCallConnectionId == 0) {
                return;
            }

            DtmfStarted?.Invoke(this, new DualToneMultiFrequencyEventArgs(dtmf));

            bool succeedDial = false;
            while (!succeedDial && phoneCallConnectionId != 0) {
                try {
                    switch (dtmf) {
                        case DualToneMultiFrequencyTones.Null:
                            abtoPhone.SendTone("0");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.One:
                            abtoPhone.SendTone("1");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.Two:
                            abtoPhone.SendTone("2");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.Three:
                            abtoPhone.SendTone("3");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.Four:
                            abtoPhone.SendTone("4");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.Five:
                            abtoPhone.SendTone("5");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.Six:
                            abtoPhone.SendTone("6");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.Seven:
                            abtoPhone.SendTone("7");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.Eight:
                            abtoPhone.SendTone("8");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.Nine:
                            abtoPhone.SendTone("9");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.A:
                            abtoPhone.SendTone("A");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.B:
                            abtoPhone.SendTone("B");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.C:
                            abtoPhone.SendTone("C");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.D:
                            abtoPhone.SendTone("D");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.Hatch:
                            abtoPhone.SendTone("#");
                            succeedDial = true;
                            break;
                        case DualToneMultiFrequencyTones.Star:
                            abtoPhone.SendTone("*");
                            succeedDial = true;
                            break;
                        default:
                            succeedDial = true;
                            break;
                    }
                } catch (Exception) { Thread.Sleep(100); }
            }
        }

        /// <summary>
        /// Lists the network interface entries that the phone reports;
        /// SetDevicesAndNetworkInterface checks the saved address against this list.
        /// </summary>
        public IList<string> GetLocalAddressList() {
            IList<string> sipAdresses = new List<string>();

            for (int i = 0; i < abtoPhone.Config.NetworkInterfaceCount; ++i) {
                sipAdresses.Add(abtoPhone.Config.NetworkInterface[i]);
            }

            return sipAdresses;
        }

        /// <summary>
        /// Shows a modal dialog naming the current address; it is called from OnUnRegistered when
        /// registration fails for lack of DNS results.
        /// </summary>
        private void TryAnotherIpAdress() {

            XtraMessageBox.Show(Captions.SoftphoneEngine_TryAnotherIpAdress_Die_verwendete_IP_Adresse_ +
                CurrentAddress + Captions.SoftphoneEngine_TryAnotherIpAdress__führte_zu_einem_DNS_Fehler__Wählen_Sie_im_Einstellungsfenster_eine_andere_IP_Adresse_aus_und_versuchen_Sie_es_noch_einmal_);
        }
        #endregion

        /// <summary>
        /// The setter only writes the config and notifies, without applying it;
        /// ChangeNetworkAdapter applies the change right after.
        /// </summary>
        public string CurrentAddress {
            get {
                return abtoPhone.Config.ActiveNetworkInterface;
            }
            set {
                abtoPhone.Config.ActiveNetworkInterface = value;
                NetworkAdressChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsRegistered { get; private set; }

        /// <summary>
        /// True from an incoming call until OnClearedCall ends that line.
        /// </summary>
        public bool HasActiveCall { get { return currentLineId != 0; } }

        /// <summary>
        /// Set in InitSoftphone: true whenever the security setting is not Never;
        /// GetCertificateInfo returns a result only when this is true.
        /// </summary>
        public bool IsSecure { get; private set; }

        /// <summary>
        /// Dereferences the registered user data, so it requires RegisterUserData to have run;
        /// HasValidSoftphoneUserData tells whether it has.
        /// </summary>
        public bool IsAcdUser { get { return softphoneUserData.IsAcd; } }

        public bool HasValidSoftphoneUserData {
            get {
                if (softphoneUserData == null) {
                    Logger.WarnM("No valid softphone user data");
                }
                return softphoneUserData != null;
            }
        }

        /// <summary>
        /// Reads the device list from the phone on each access, so it reflects the last device
        /// sync.
        /// </summary>
        public IList<String> OutputAudioDevices {
            get {
                IList<String> outputDevices = new List<String>();
                for (int i = 0; i < abtoPhone.Config.PlaybackDeviceCount; ++i) {
                    outputDevices.Add(abtoPhone.Config.PlaybackDevice[i]);
                }
                return outputDevices;
            }
        }

        public IList<String> InputAudioDevices {
            get {
                IList<String> inputDevices = new List<String>();
                for (int i = 0; i < abtoPhone.Config.RecordDeviceCount; ++i) {
                    inputDevices.Add(abtoPhone.Config.RecordDevice[i]);
                }
                return inputDevices;
            }
        }

        /// <summary>
        /// Static read-only view of the shared connection id, for use within the assembly.
        /// </summary>
        internal static int PhoneCallConnectionId { get { return phoneCallConnectionId; } }

        public bool TestCallActive { get { return testCallActive; } }

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Builds the phone if needed, then, under the lock, ignores the call when already
        /// registered. Otherwise it stores the user data, clears the answer signal, and runs
        /// InitSoftphone. For IfPossible it starts the worker that waits for the answer and retries
        /// without TLS if registration fails.
        /// </summary>
        public void RegisterUserData(SoftphoneSettings settings) {
            if (abtoPhone == null) {
                InitializeAndSetUpSoftphone();
                disposed = false;
            }
            lock (abtoPhone) {
                if (IsRegistered) {
                    return;
                }

                softphoneUserData = settings.UserData;
                registrationAnswered.Reset();
                InitSoftphone(settings);

                if (settings.UserData.SecurtiySettingValue == SecurtiySetting.IfPossible && !registerBackgroundWorker.IsBusy) {
                    registerBackgroundWorker.RunWorkerAsync(settings);
                }
            }
        }

        /// <summary>
        /// Seeds the fallback names that RestartAudioSubsystem uses when the phone has reverted to
        /// Default.
        /// </summary>
        public void SetLastUsedDevices(string speakerName, string microphoneName) {
            oldSpeakerDevice = speakerName;
            oldMicrophoneDevice = microphoneName;
        }

        /// <summary>
        /// Waits 12 seconds for the unregistration started by StartReRegisterUser, then registers
        /// with the pending settings unless cancelled; cancellation is checked only after the
        /// sleep.
        /// </summary>
        private void HandleCheckForReRegister(object sender, DoWorkEventArgs args) {
            Thread.Sleep(12000);
            BackgroundWorker worker = sender as BackgroundWorker;
            if (worker != null && !worker.CancellationPending && !args.Cancel) {
                EndReRegisterUser();
            }
        }

        /// <summary>
        /// Polls every 100 ms for a registration answer and returns early on cancel. If the answer
        /// was not a success, it sets the security setting to Never, which changes the UserData
        /// object passed in, and starts the re-registration.
        /// </summary>
        private void HandleCheckForRegister(object sender, DoWorkEventArgs args) {
            BackgroundWorker worker = sender as BackgroundWorker;
            while (!registrationAnswered.WaitOne(100)) {
                if (worker != null && worker.CancellationPending) {
                    return;
                }
            }
            if (!IsRegistered) {
                SoftphoneSettings settings = args.Argument as SoftphoneSettings;
                if (settings != null) {
                    settings.UserData.SecurtiySettingValue = SecurtiySetting.Never;
                    StartReRegisterUser(settings);
                }
            }
        }

        /// <summary>
        /// Starts at most one retry: it stores the settings, starts the delayed worker, and
        /// unregisters. Whichever comes first, an unregistered status or the worker's timeout,
        /// calls EndReRegisterUser.
        /// </summary>
        private void StartReRegisterUser(SoftphoneSettings settings) {
            Logger.DebugM("");
            try {
                if (softphoneSettingsReRegister == null) {
                    softphoneSettingsReRegister = settings;
                    if (reRegisterBackgroundWorker.IsBusy) {
                        reRegisterBackgroundWorker.CancelAsync();
                    }
                    reRegisterBackgroundWorker.RunWorkerAsync(settings);
                    UnregisterUser();
                }
            } catch (Exception exception) { Logger.ErrorException(exception); }
        }

        /// <summary>
        /// Any status other than Registered finishes a pending re-registration at once instead of
        /// waiting for the worker's delay.
        /// </summary>
        private void HandleSipStatusChanged(object sender, SipStatusEventArgs args) {
            if (args.Status != SipStatus.Registered) {
                EndReRegisterUser();
            }
        }

        /// <summary>
        /// RegisterUserData runs before the field is cleared; because it is cleared afterwards, the
        /// later of the two triggers finds it null and does nothing.
        /// </summary>
        private void EndReRegisterUser() {
            Logger.DebugM("");
            if (softphoneSettingsReRegister != null) {
                RegisterUserData(softphoneSettingsReRegister);
                softphoneSettingsReRegister = null;
            }
        }

        /// <summary>
        /// Unregisters by clearing the credentials and setting an expiry of 0, then applying.
        /// IsRegistered is cleared here, and OnUnRegistered may report the phone's answer later.
        /// </summary>
        public void UnregisterUser() {
            if (!IsRegistered) {
                return;
            }

            CConfig config = abtoPhone.Config;
            config.RegDomain = "";
            config.RegUser = "";
            config.RegPass = "";
            config.RegAuthId = "";
            config.RegExpire = 0;

            abtoPhone.ApplyConfig();

            IsRegistered = false;
        }

        public void ChangeNetworkAdapter(string selectedInterface) {

            CurrentAddress = selectedInterface;
            abtoPhone.ApplyConfig();
        }

        /// <summary>
        /// Builds the phone when it is missing and returns null only if that leaves abtoPhone null.
        /// </summary>
        public AudioDeviceSettings GetMicrophoneSettings() {
            if (abtoPhone != null) {
                return new AudioDeviceSettings(abtoPhone.RecordVolume, abtoPhone.RecordMuted == Enabled, abtoPhone.Config.ActiveRecordDevice);
            }
            InitializeAndSetUpSoftphone();
            disposed = false;
            return abtoPhone == null ? null : new AudioDeviceSettings(abtoPhone.RecordVolume, abtoPhone.RecordMuted == Enabled, abtoPhone.Config.ActiveRecordDevice);
        }

        public AudioDeviceSettings GetSpeakerSettings() {
            if (abtoPhone != null) {
                return new AudioDeviceSettings(abtoPhone.PlaybackVolume, abtoPhone.PlaybackMuted == Enabled, abtoPhone.Config.ActivePlaybackDevice);
            }
            InitializeAndSetUpSoftphone();
            disposed = false;
            return abtoPhone == null ? null : new AudioDeviceSettings(abtoPhone.PlaybackVolume, abtoPhone.PlaybackMuted == Enabled, abtoPhone.Config.ActivePlaybackDevice);
        }

        /// <summary>
        /// The ringing device has no volume or mute of its own here, so the playback volume and
        /// mute are reported with its name.
        /// </summary>
        public AudioDeviceSettings GetRingingSettings() {
            if (abtoPhone != null) {
                return new AudioDeviceSettings(abtoPhone.PlaybackVolume, abtoPhone.PlaybackMuted == Enabled, ringingDevice.Name);
            }
            InitializeAndSetUpSoftphone();
            disposed = false;
            return abtoPhone == null ? null : new AudioDeviceSettings(abtoPhone.PlaybackVolume, abtoPhone.PlaybackMuted == Enabled, ringingDevice.Name);
        }

        /// <summary>
        /// Writes the volume straight to the phone rather than through MicrophoneVolume, so no
        /// change event is raised; the device name is stored both in the config and in
        /// recordDevice.
        /// </summary>
        public void ChangeMicrophoneSettings(AudioDeviceSettings getAudioSettingsInfo) {
            abtoPhone.Config.ActiveRecordDevice = recordDevice.Name = getAudioSettingsInfo.DeviceName;
            abtoPhone.RecordVolume = getAudioSettingsInfo.Volume;
            abtoPhone.ApplyConfig();
        }

        /// <summary>
        /// Like ChangeMicrophoneSettings: the volume is not clamped and no event is raised, since
        /// the property setter is bypassed.
        /// </summary>
        public void ChangeSpeakerSettings(AudioDeviceSettings getAudioSettingsInfo) {
            abtoPhone.Config.ActivePlaybackDevice = speakerDevice.Name = getAudioSettingsInfo.DeviceName;
            abtoPhone.PlaybackVolume = getAudioSettingsInfo.Volume;
            abtoPhone.ApplyConfig();
        }

        /// <summary>
        /// Only remembers the name for reporting and hot-plug matching; nothing is written to the
        /// phone.
        /// </summary>
        public void ChangeRingingSpeakerSettings(AudioDeviceSettings getAudioSettingsInfo) {
            ringingDevice.Name = getAudioSettingsInfo.DeviceName;
        }

        public VoiceQualitySettings GetVoiceQualitySettings() {
            return new VoiceQualitySettings(abtoPhone.Config.EchoCancelationEnabled,
                    abtoPhone.Config.NoiseReductionEnabled,
                    abtoPhone.Config.AutoGainControlEnabled);
        }

        public void ChangeVoiceQualitySettings(IVoiceQualitySettings settings) {
            abtoPhone.Config.EchoCancelationEnabled = settings.EchoCancellationEnabled;
            abtoPhone.Config.NoiseReductionEnabled = settings.NoiseReductionEnabled;
            abtoPhone.Config.AutoGainControlEnabled = settings.AutomaticGainControlEnabled;
            abtoPhone.ApplyConfig();
        }

        /// <summary>
        /// Remembers the current non-default devices, restarts the phone's audio, and reselects
        /// devices, preferring the remembered names when the phone has fallen back to Default. For
        /// example, unplugging a USB headset leaves Default active, and its saved name is chosen
        /// again once it is back.
        /// </summary>
        public void RestartAudioSubsystem() {
            // workaround: do not call RestartAudioSubsystem() when system is not really intialized.
            if (!IsInitialized) {
                return;
            }

            try {
                if (SpeakerDevice != defaultDevice) {
                    oldSpeakerDevice = SpeakerDevice;
                }
                if (MicrophoneDevice != defaultDevice) {
                    oldMicrophoneDevice = MicrophoneDevice;
                }

                abtoPhone.RestartAudioSubsystem();

                // wav play fix
                abtoPhone.SyncDevicesList();

                try {
                    // Only the fields that SetDevicesAndNetworkInterface reads are filled in; the
                    // voice quality and transport settings are left out because they are not
                    // reapplied here.
                    SoftphoneSettings settings = new SoftphoneSettings {
                        SpeakerVolume = SpeakerVolume,
                        SpeakerRingingVolume = this.SpeakerRingingVolume,
                        MicrophoneVolume = MicrophoneVolume,
                        SpeakerName = SpeakerDevice == defaultDevice ? oldSpeakerDevice : SpeakerDevice,
                        MicrophoneName = MicrophoneDevice == defaultDevice ? oldMicrophoneDevice : MicrophoneDevice,
                        NetworkAdress = CurrentAddress
                    };

                    SetDevicesAndNetworkInterface(settings);
                } catch (Exception exception) { Logger.ErrorException(exception); }
            } catch (Exception exception) { Logger.ErrorException(exception); }
        }

        /// <summary>
        /// Does nothing while a connection is tracked. The flag is set before dialling so that
        /// OnClearedCall can raise TestCallOver when the call ends.
        /// </summary>
        public void MakeTestCall() {
            try {
                if (phoneCallConnectionId != 0) {
                    return;
                }

                testCallActive = true;

                abtoPhone.StartCall(GetTestCallNumber());
            } catch (Exception exception) { Logger.ErrorException(exception); }
        }

        /// <summary>
        /// Requires registered user data, since the domain part comes from it.
        /// </summary>
        private string GetTestCallNumber() {
            return string.Format("{0}@{1}", TestCallNumberPrefix, softphoneUserData.Domain);
        }

        public void StopTestCall() {
            if (!testCallActive) {
                return;
            }

            // Hangs up the tracked connection and clears the flag; it does nothing if no test call
            // was started.
            abtoPhone.HangUp(phoneCallConnectionId);

            testCallActive = false;
        }

        /// <summary>
        /// Announcements play only when the feature is enabled in the settings; the file names are
        /// relative to the working directory.
        /// </summary>
        public void PlayPause() {
            if (!voiceAnnouncementFeatureEnabled) {
                return;
            }

            Logger.DebugM("");
            abtoPhone.PlayFile("pause.wav");
        }

        public void PlayReady() {
            if (!voiceAnnouncementFeatureEnabled) {
                return;
            }

            Logger.DebugM("");
            abtoPhone.PlayFile("bereit.wav");
        }

        public void PlayLogOut() {
            if (!voiceAnnouncementFeatureEnabled) {
                return;
            }

            Logger.DebugM("");
            abtoPhone.PlayFile("abgemeldet.wav");
        }

        public void PlayLogIn() {
            if (!voiceAnnouncementFeatureEnabled) {
                return;
            }

            Logger.DebugM("");
            abtoPhone.PlayFile("angemeldet.wav");
        }

        internal void PlayNonVoiceRinging() {
            const string voicefile = "nonvoiceringtone.wav";

            if (!voiceAnnouncementFeatureEnabled) {
                return;
            }

            Logger.DebugM("");
            abtoPhone.PlayFile(voicefile);
        }

        /// <summary>
        /// Returns an empty string unless the engine is secure. Otherwise it scans the .pem files
        /// in the voipsip folder and returns the verbose text of the first certificate whose
        /// subject contains a fixed domain and whose validity period includes the present time;
        /// errors are logged and leave the result empty.
        /// </summary>
        public string GetCertificateInfo() {
            string returnValue = string.Empty;
            if (IsSecure) {
                try {
                    DirectoryInfo currentDirectory = new DirectoryInfo(".\\voipsip");
                    FileInfo[] allInConf = currentDirectory.GetFiles("*.pem");
                    foreach (FileInfo file in allInConf) {
                        System.Security.Cryptography.X509Certificates.X509Certificate certificate =
                            System.Security.Cryptography.X509Certificates.X509Certificate.CreateFromCertFile(file.FullName);

                        if (certificate.Subject.ToLower().Contains("telvitix.de")) {
                            DateTime start = Convert.ToDateTime(certificate.GetEffectiveDateString());
                            DateTime end = Convert.ToDateTime(certificate.GetExpirationDateString());

                            if (start < DateTime.Now && end > DateTime.Now) {
                                returnValue = certificate.ToString(true);
                                break;
                            }
                        }
                    }
                } catch (Exception exception) { Logger.ErrorException(exception); }
            }
            return returnValue;
        }

        /// <summary>
        /// Lets subclasses raise the same events the base raises, with IncomingCall through
        /// InvokeEventHandler and CallEstablished through InvokeAsyncEventHandler, as the base's
        /// own callbacks do.
        /// </summary>
        protected void FireIncomingCall(PhoneCallInfo phoneCallInfo) {
            InvokeEventHandler(IncomingCall, new GEventArgs<PhoneCallInfo>(phoneCallInfo));
        }

        protected void FireCallEstablished(PhoneCallInfo phoneCallInfo) {
            InvokeAsyncEventHandler(CallEstablished, new GEventArgs<PhoneCallInfo>(phoneCallInfo));
        }

        /// <summary>
        /// The headset helpers below are never called in this class; they exist for subclasses that
        /// drive a headset.
        /// </summary>
        protected void FireHeadsetTakenOn() {
            HeadsetTakenOn?.Invoke(this, EventArgs.Empty);
        }

        protected void FireHeadsetTakenOff() {
            HeadsetTakenOff?.Invoke(this, EventArgs.Empty);
        }

        protected void FireHeadsetProximityChanged(HeadsetProximity headsetProximity) {
            HeadsetProximityChanged?.Invoke(this, new HeadsetProximityEventArgs(headsetProximity));
        }

        protected void FireHeadsetDocked() {
            HeadsetDocked?.Invoke(this, EventArgs.Empty);
        }

        protected void FireHeadsetUnDocked() {
            HeadsetUnDocked?.Invoke(this, EventArgs.Empty);
        }

        protected void FireHeadsetMutePressed(bool isMute) {
            HeadsetMutePressed?.Invoke(this, new MutePressedEventArgs(isMute));
        }

        protected void FireHeadsetTalkPressed() {
            HeadsetTalkPressed?.Invoke(this, EventArgs.Empty);
        }

        protected void FireHeadsetVolumeDownPressed() {
            HeadsetVolumeDownPressed?.Invoke(this, EventArgs.Empty);
        }

        protected void FireHeadsetVolumeUpPressed() {
            HeadsetVolumeUpPressed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The base reports no headset sensors; subclasses override these to advertise wearing,
        /// proximity or docking support.
        /// </summary>
        public virtual bool HasWearingSensor { get { return false; } }
        public virtual bool HasProximity { get { return false; } }
        public virtual bool HasDocking { get { return false; } }
        #endregion
    }
}
