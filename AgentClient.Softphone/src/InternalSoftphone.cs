/*
 * Wraps a softphone engine created by SoftphoneEngineFactory behind ISoftphone, relays the
 * engine's call, audio, network and headset events to the client, and turns headset gestures into
 * client actions. RegisterUser builds a SoftphoneSettings object from values read through
 * RegistryHelper, or from cached fields once the static readBefore flag is set, hands it to the
 * engine, and then parses the stored headset action string for the ACD or Dialer mode.
 * UnregisterUser later writes the same cached values back on a thread-pool thread. Engine events
 * keep the local fields current: volumes, device names, network values and the pending incoming
 * call. Headset sensor and button events pick a per-mode HeadsetAction and dispatch it through
 * SelectHeadsetAction. The constructor runs ResetSoftphone before any engine call, and
 * SetComboboxTexts must have filled the action lists before stored headset settings are parsed.
 */
namespace AgentClient.Softphone
{
  using System;
  using System.Collections.Generic;
  using System.Deployment.Application;
  using System.Linq;
  using System.Threading;
  using AgentClient.Core;
  using AgentClient.Core.Common;
  using AgentClient.Core.CustomEventArgs;
  using AgentClient.Core.Enums;
  using AgentClient.Core.Resources;
  using AgentClient.CrossCutting;
  using AgentClient.CrossCutting.Helper;
  using AgentClient.CrossCutting.Logger;
  using AgentClient.CrossCutting.SoftphoneInterface;
  using AgentClient.Softphone.Engine;
  using AgentClient.Softphone.HeadsetStates;
  using AgentClient.Softphone.Information;

  /// <summary>
  /// Headset configuration is held twice, once for ACD sessions and once for Dialer sessions, and
  /// the engine's IsAcdUser flag picks the set each time an event arrives; ControllerBase supplies
  /// the InvokeEventHandler used for AbleAnswerCallChanged.
  /// </summary>
  public class InternalSoftphone : ControllerBase, ISoftphone, IDisposable
  {
    #region fields

    /// <summary>
    /// Represents the phoneLineInfo of the current softphone registry
    /// </summary>
    private LineInfo currentPhoneLineInfo;

    /// <summary>
    /// Returns the flag for a has been perform NetWork deployment 
    /// </summary>
    private static bool isNetworkDeployed;

    /// <summary>
    /// Represents the Softphone
    /// </summary>
    [ExtendFieldLog]
    private ISoftphoneEngineBase softphoneEngine;

    /// <summary>
    /// Represents the current not accepted incomming call
    /// </summary>
    private PhoneCallInfo currentIncommingCall;

    /// <summary>
    /// Represents the Action for the Taken off event of the Plantronics Headset within the ACD mode
    /// </summary>
    private HeadsetAction headsetTakenOffFunctionAcd;

    /// <summary>
    /// Represents the Action for the Taken off event of the Plantronics Headset within the Dialer mode
    /// </summary>
    private HeadsetAction headsetTakenOffFunctionDialer;

    /// <summary>
    /// Represents the Action for the Taken On event of the Plantronics Headset within the ACD mode
    /// </summary>
    private HeadsetAction headsetTakenOnFunctionAcd;

    /// <summary>
    /// Represents the Action for the Taken On event of the Plantronics Headset within the Dialer mode
    /// </summary>
    private HeadsetAction headsetTakenOnFunctionDialer;

    /// <summary>
    /// Represents the Action for the UnDocked event of the Plantronics Headset within the ACD mode
    /// </summary>
    private HeadsetAction headsetUnDockedFunctionAcd;

    /// <summary>
    /// Represents the Action for the UnDocked event of the Plantronics Headset within the Dialer mode
    /// </summary>
    private HeadsetAction headsetUnDockedFunctionDialer;

    /// <summary>
    /// Represents the Action for the Docked event of the Plantronics Headset within the ACD mode
    /// </summary>
    private HeadsetAction headsetDockedFunctionAcd;

    /// <summary>
    /// Represents the Action for the Docked event of the Plantronics Headset within the Dialer mode
    /// </summary>
    private HeadsetAction headsetDockedFunctionDialer;

    /// <summary>
    /// Represents the Action for the event ProximityNear of the Plantronics Headset within the ACD mode
    /// </summary>
    private HeadsetAction headsetProximityNearFunctionAcd;

    /// <summary>
    /// Represents the Action for the event ProximityNear of the Plantronics Headset within the Dialer mode
    /// </summary>
    private HeadsetAction headsetProximityNearFunctionDialer;

    /// <summary>
    /// Represents the Action for the event ProximityFar of the Plantronics Headset within the ACD mode
    /// </summary>
    private HeadsetAction headsetProximityFarFunctionAcd;

    /// <summary>
    /// Represents the Action for the event ProximityFar of the Plantronics Headset within the Dialer mode
    /// </summary>
    private HeadsetAction headsetProximityFarFunctionDialer;

    /// <summary>
    /// Represents the Action for the event ProximityOutOfRange of the Plantronics Headset within the ACD mode
    /// </summary>
    private HeadsetAction headsetProximityOutOfRangeFunctionAcd;

    /// <summary>
    /// Represents the Action for the event ProximityOutOfRange of the Plantronics Headset within the Dialer mode
    /// </summary>
    private HeadsetAction headsetProximityOutOfRangeFunctionDialer;

    /// <summary>
    /// Represents the Action for the event Button pressed of the Plantronics Headset
    /// </summary>
    private HeadsetAction headsetButtonTalkFunctionAcd;

    /// <summary>
    /// Represents the default break reason of the Plantronics Headset within the ACD mode
    /// </summary>
    private BreakReason headsetBreakReasonAcd;

    /// <summary>
    /// Represents the default break reason of the Plantronics Headset within the Dialer mode
    /// </summary>
    private BreakReason headsetBreakReasonDialer;

    /// <summary>
    /// Represents dispose state
    /// </summary>
    private bool disposed;

    /// <summary>
    /// Represents the speakervolume
    /// </summary>
    private int speakerVolume;

    /// <summary>
    /// Represents the speakervolume for ringing
    /// </summary>
    private int speakerRingingVolume;

    /// <summary>
    /// Represents the microphonevolume
    /// </summary>
    private int microphoneVolume;

    /// <summary>
    /// Represents the speaker device name
    /// </summary>
    private string speakerDevice;

    /// <summary>
    /// Represents the microphone device name
    /// </summary>
    private string microphoneDevice;

    /// <summary>
    /// Represents the RTP start port
    /// </summary>
    private int softphoneRtpStartPort;

    /// <summary>
    /// Represents the RTP keep alive time
    /// </summary>
    private int softphoneKeepAliveRtp;

    /// <summary>
    /// Represents the SIP over TCP state
    /// </summary>
    private bool useSipOverTcp;

    /// <summary>
    /// Represents the softphone network adress
    /// </summary>
    private string softphoneNetworkAdress;

    /// <summary>
    /// Represents the Quality Settings
    /// </summary>
    [ExtendFieldLog]
    private VoiceQualitySettings voiceQualitySettings;

    /// <summary>
    /// Represents the Dtmf job
    /// </summary>
    private DtmfJob dtmfJobOnConnect;

    /// <summary>
    /// Represents applicationVersion
    /// </summary>
    private Version applicationVersion;

    /// <summary>
    /// Represents headset combobox values
    /// </summary>
    [ExtendFieldLog]
    private IList<HeadsetAction> actionListAcd;

    /// <summary>
    /// Represents headset combobox values
    /// </summary>
    [ExtendFieldLog]
    private IList<HeadsetAction> actionListDialer;

    /// <summary>
    /// Represents headset combobox values
    /// </summary>
    [ExtendFieldLog]
    private IList<HeadsetAction> actionListTalkButton;

    /// <summary>
    /// Represents Headset Voice PickUp Setting
    /// </summary>
    private bool buttonTalkFeatureEnabled;

    /// <summary>
    /// Represents Headset Volume PickUp Setting
    /// </summary>
    private bool buttonVolumeFeatureEnabled;

    /// <summary>
    /// Represents Headset Mute PickUp Setting
    /// </summary>
    private bool buttonMuteFeatureEnabled;

    /// <summary>
    /// Represents the ringing audio device name
    /// </summary>
    private string ringingDevice;

    /// <summary>
    /// Flag for values loaded
    /// </summary>
    private static bool readBefore;

    /// <summary>
    /// Represents the flag for ringing on another device
    /// </summary>
    private bool ringingOnOtherDeviceEnabled;

    /// <summary>
    /// Represents the flag for a active voice announcement
    /// </summary>
    private bool voiceAnnouncementFeatureEnabled;

    /// <summary>
    /// Attached in the constructor and detached in Dispose. Its mute, accept-call and end-call
    /// events are routed to the same handlers as the engine's headset events, and
    /// HandleIncomingCall, HandleCallEstablished and HandleIncomingCallCancelled report call
    /// progress to it through StartCall, AcceptCall and EndCall.
    /// </summary>
    private readonly HeadsetStateAdapter HeadsetStateAdapter;

    #endregion fields

    #region constants

    /// <summary>
    /// Registry value names for the Load/Save pairs below. Each name is used both to read and to
    /// write its value, so renaming one makes previously stored values unreachable and the load
    /// falls back to its default.
    /// </summary>
    private const string SpeakerDeviceVolume = @"Speaker_Volume";

    /// <summary>
    /// Ringing volume key; when it is absent the load falls back to the speaker volume just loaded,
    /// not to a fixed number.
    /// </summary>
    private const string SpeakerRingingDeviceVolume = @"Speaker_Ringing_Volume";

    private const string MicrophoneDeviceVolume = @"Microphone_Volume";

    private const string SpeakerDeviceName = @"Speaker_DeviceName";

    private const string RingingDeviceName = @"Ringing_DeviceName";

    private const string MicrophoneDeviceName = @"Microphone_DeviceName";

    /// <summary>
    /// The three voice quality keys hold integers that default to 0 when absent.
    /// </summary>
    private const string NoiseReductionEnabled = @"NoiseReductionEnabled";

    private const string EchoCancellationEnabled = @"EchoCancellationEnabled";

    private const string AutomaticGainControlEnabled = @"AutomaticGainControlEnabled";

    /// <summary>
    /// Read with SoftphoneEngineBase.DefaultRtpStartPort as fallback and rewritten whenever the
    /// engine reports a port change.
    /// </summary>
    private const string RtpStartPort = @"RtpStartPort";

    private const string KeepAliveTimeRtp = @"KeepAliveTimeRtp";

    private const string SipOverTcp = @"SipOverTcp";

    /// <summary>
    /// Falls back to the literal "Auto" when nothing is stored.
    /// </summary>
    private const string NetworkAdress = @"NetworkAdress";

    /// <summary>
    /// ACD headset key; its value is the ';'-separated string built by GetPlantronicsSettings(true)
    /// and parsed by SetupPlantronicsSettings.
    /// </summary>
    private const string PlantronicsSettingsAcd = "PlantronicsSettings";

    /// <summary>
    /// Dialer headset key, same layout as the ACD one; only the key for the current session mode is
    /// read or written.
    /// </summary>
    private const string PlantronicsSettingsDialer = "PlantronicsSettingsDialer";

    /// <summary>
    /// Boolean key, default false, loaded once and saved by UnregisterUser.
    /// </summary>
    private const string RingingOnOtherDevice = @"RingingOnOtherDevice";

    #endregion constants

    #region events

    /// <summary>
    /// Some Events on Softphone
    /// </summary>
    public event EventHandler AbleAnswerCallChanged;

    /// <summary>
    /// Represents the Eventhandler for the connection status changed
    /// </summary>
    public event EventHandler<SipStatusEventArgs> SipStatusChanged;

    /// <summary>
    /// Relayed unchanged from the engine's SpeakerLevelChanged; these are level meter readings,
    /// separate from the volume reported by SpeakerVolumeChanged.
    /// </summary>
    public event EventHandler<LevelIndicatorEventArgs> SpeakerLevelIndicatorChanged;

    /// <summary>
    /// Relayed unchanged from the engine's MicrophoneLevelChanged for level meter display.
    /// </summary>
    public event EventHandler<LevelIndicatorEventArgs> MicrophoneLevelIndicatorChanged;

    /// <summary>
    /// Represents the Eventhandler for the connection status changed
    /// </summary>
    public event EventHandler AudioSubsystemResetted;

    /// <summary>
    /// Raised by the SpeakerVolume setter on every assignment, including the first registry load in
    /// LoadSpeakerVolume, carrying the new volume.
    /// </summary>
    public event EventHandler<AudioDeviceVolumeEventArgs> SpeakerVolumeChanged;

    /// <summary>
    /// Raised by the MicrophoneVolume setter on every assignment, including the first registry load
    /// in LoadMicrophoneVolume.
    /// </summary>
    public event EventHandler<AudioDeviceVolumeEventArgs> MicrophoneVolumeChanged;

    /// <summary>
    /// Forwarded from the engine's DtmfStarted with the same arguments.
    /// </summary>
    public event EventHandler<DualToneMultiFrequencyEventArgs> DtmfStarted;

    /// <summary>
    /// Raised for a CallEnd headset action, for the headset adapter's end-call signal, and by the
    /// talk button when no incoming call is pending; the client decides what ending means.
    /// </summary>
    public event EventHandler DisregardCall;

    /// <summary>
    /// Raised only for the CallTarget action, which is offered in the Dialer action list.
    /// </summary>
    public event EventHandler StartCall;

    /// <summary>
    /// Raised for LogIn actions and as the first half of LogRegRelogout.
    /// </summary>
    public event EventHandler HeadsetActionLogin;

    /// <summary>
    /// Raised for LogOff actions and as the second half of LogRegRelogout.
    /// </summary>
    public event EventHandler HeadsetActionLogoff;

    /// <summary>
    /// Carries the ItemId of the current mode's default break reason; 0-like empty reasons are sent
    /// as they are.
    /// </summary>
    public event EventHandler<BreakCodeIdEventArgs> HeadsetActionPause;

    /// <summary>
    /// Raised for Ready actions and as the second half of BreakReady.
    /// </summary>
    public event EventHandler HeadsetActionReady;

    /// <summary>
    /// Forwarded from the engine's TestCallOver with empty arguments.
    /// </summary>
    public event EventHandler TestCallOver;

    /// <summary>
    /// Forwarded from the engine's MicrophoneMuteStateChanged with the same arguments.
    /// </summary>
    public event EventHandler<MutePressedEventArgs> MicrophoneMuteStateChanged;

    #endregion events

    #region Public Method

    /// <summary>
    /// Only the engine is changed here; the speakerVolume field follows through
    /// HandleSpeakerVolumeChanged when the engine reports the new volume, and that field is what
    /// UnregisterUser saves.
    /// </summary>
    public void ChangeSpeakerVolume(int outputVolume)
    {
      this.softphoneEngine.SpeakerVolume = outputVolume;
    }

    //Save Ringing Volume for later restore
    //All preset of Speakervolume for ringing Device in RegisterUserData and for this purpose this.speakerRingingVolume handled seperately
    public void ChangeSpeakerRingingVolume(int outputVolume)
    {
      this.softphoneEngine.SpeakerRingingVolume = outputVolume;
      // Unlike the speaker volume, the ringing volume has no engine change event wired in
      // RegisterEventHandler, so the field is the only record UnregisterUser can save.
      this.speakerRingingVolume = outputVolume;
    }

    public void ChangeMicrophoneVolume(int outputVolume)
    {
      // Engine exceptions are logged and swallowed, so a rejected microphone volume gives the
      // caller no error.
      try
      {
        this.softphoneEngine.MicrophoneVolume = outputVolume;
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Changes the network adapter of the softphone
    /// </summary>
    /// <param name="selectedIp"></param>
    public void ChangeNetworkAdapter(string selectedIp)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), selectedIp);
      // The cached softphoneNetworkAdress changes only when the engine raises
      // NetworkAdressChanged, whose handler also saves it at once.
      this.softphoneEngine.ChangeNetworkAdapter(selectedIp);
    }

    /// <summary>
    /// Gets the current microphone settings from the softphone configuration
    /// </summary>
    /// <returns></returns>
    public AudioDeviceSettings GetMicrophoneSettings()
    {
      // These getters read straight from the engine; nothing in this class caches the returned
      // settings objects.
      return this.softphoneEngine.GetMicrophoneSettings();
    }

    /// <summary>
    /// Gets the current speaker settings from the softphone configuration
    /// </summary>
    /// <returns></returns>
    public AudioDeviceSettings GetSpeakerSettings()
    {
      return this.softphoneEngine.GetSpeakerSettings();
    }

    /// <summary>
    /// Gets the current ringing settings from the softphone configuration
    /// </summary>
    /// <returns></returns>
    public AudioDeviceSettings GetRingingSettings()
    {
      return this.softphoneEngine.GetRingingSettings();
    }

    /// <summary>
    /// Changes the current microphone settings in the softphone configuration
    /// </summary>
    /// <param name="getAudioSettingsInfo"></param>
    public void ChangeMicrophoneSettings(AudioDeviceSettings getAudioSettingsInfo)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), ObjectLogger.ObjectToString(getAudioSettingsInfo));
      // The name is cached before the engine call so SaveMicrophoneName in UnregisterUser writes
      // the latest choice; DeviceName is dereferenced, so a null argument throws
      // NullReferenceException to the caller.
      this.MicrophoneDevice = getAudioSettingsInfo.DeviceName;
      this.softphoneEngine.ChangeMicrophoneSettings(getAudioSettingsInfo);
    }

    /// <summary>
    /// Changes the current speaker settings in the softphone configuration
    /// </summary>
    /// <param name="getAudioSettingsInfo"></param>
    public void ChangeSpeakerSettings(AudioDeviceSettings getAudioSettingsInfo)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), ObjectLogger.ObjectToString(getAudioSettingsInfo));
      // Cached for SaveSpeakerName; the engine may also report device changes later through
      // HandleSpeakerDeviceChanged.
      this.SpeakerDevice = getAudioSettingsInfo.DeviceName;
      this.softphoneEngine.ChangeSpeakerSettings(getAudioSettingsInfo);
    }

    /// <summary>
    /// Changes the current speaker settings in the softphone configuration
    /// </summary>
    /// <param name="getAudioSettingsInfo"></param>
    public void ChangeRingingSpeakerSettings(AudioDeviceSettings getAudioSettingsInfo)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), ObjectLogger.ObjectToString(getAudioSettingsInfo));
      // Cached for SaveRingingName; no engine event updates this name, so this call is the only
      // writer after the first load.
      this.RingingDevice = getAudioSettingsInfo.DeviceName;
      this.softphoneEngine.ChangeRingingSpeakerSettings(getAudioSettingsInfo);
    }

    /// <summary>
    /// Registers the user at the SIP server using the stored audio, network and headset settings.
    /// </summary>
    /// <param name="userData">User name to register. Make sure this SIP
    /// address is unique or your users will compete with each other</param>
    public void RegisterUser(SoftphoneUserData userData)
    {
      // Any failure is logged and swallowed; readBefore then stays false, so the next call reads
      // the registry again.
      try
      {
        Logger.Debug(Logger.GetMyFullName());

        // When no registration is required, the user name is replaced by an empty string and
        // RegisterName later reports the domain instead.
        this.currentPhoneLineInfo = new LineInfo(
          userData.RegistrationRequired ? userData.UserName : String.Empty,
          userData.Domain,
          userData.RegistrationRequired);
        // Without a server registration there is no engine status to wait for, so Registered is
        // signalled at once, even before the engine receives the settings below.
        if (!this.currentPhoneLineInfo.RegistrationRequired)
        {
          this.InvokeSipStatusChanged(new SipStatusEventArgs(SipStatus.Registered));
        }

        // The initializer runs in written order, and LoadSpeakerVolume must come before
        // LoadSpeakerRingingVolume because the ringing default is the speaker volume. Example with
        // an empty registry: speaker 100, ringing 100, microphone 100.
        // VoiceAnnouncementFeatureEnabled is taken from the field before LoadPlantronicsSettings
        // parses the stored string, so on the first registration it holds only what
        // ChangeVoiceAnnouncementFeatureEnabled set earlier.
        var softphoneSettings = new SoftphoneSettings()
        {
          UserData = userData,
          SpeakerVolume = this.LoadSpeakerVolume(),
          SpeakerRingingVolume = this.LoadSpeakerRingingVolume(),
          MicrophoneVolume = this.LoadMicrophoneVolume(),
          SpeakerName = this.LoadSpeakerName(),
          MicrophoneName = this.LoadMicrophoneName(),
          VoiceQualitySettings = this.LoadVoiceQualitySettings(),

          RtpStartPort = this.LoadRtpStartPort(),
          KeepAliveTimeRtp = this.LoadKeepAliveTimeRtp(),
          NetworkAdress = this.LoadNetworkAdress(),
          SipOverTcp = this.LoadSipOverTcp(),
          VoiceAnnouncementFeatureEnabled = this.voiceAnnouncementFeatureEnabled,
          RingingName = this.LoadRingingName(),
          RingingOnOtherDeviceEnabled = this.LoadRingingOnOtherDeviceEnabled()
        };

        // The engine learns the last used speaker and microphone names before it receives the full
        // settings in RegisterUserData.
        this.softphoneEngine.SetLastUsedDevices(softphoneSettings.SpeakerName, softphoneSettings.MicrophoneName);

        this.softphoneEngine.RegisterUserData(softphoneSettings);

        // Parses only the stored string for this user's mode; the other mode's actions keep
        // whatever they held.
        this.LoadPlantronicsSettings(userData.IsAcd);

        // Static, so it is shared by all instances: from now on every Load method in any instance
        // returns its cached field instead of the registry.
        readBefore = true;
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Reads de Speaker settings from registry
    /// </summary>
    private int LoadSpeakerVolume()
    {
      // After the first registration the cached field is returned, so engine-reported changes
      // since then are what the engine receives on re-registration.
      if (readBefore)
      {
        Logger.Debug("{0} ({1}) buffered", Logger.GetMyFullName(), this.speakerVolume);
        return this.speakerVolume;
      }

      // Assigned through the SpeakerVolume setter, which also raises SpeakerVolumeChanged; 100 is
      // used when no value is stored.
      this.SpeakerVolume = RegistryHelper.LoadRegistryValue(SpeakerDeviceVolume, 100, isNetworkDeployed);

      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.SpeakerVolume);

      return this.SpeakerVolume;
    }

    private void SaveSpeakerVolume()
    {
      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.speakerVolume);
      // A volume of 0 is not written, so the previously stored value survives; after turning the
      // speaker down to 0, the next start loads the old value, or 100 if none was ever stored.
      if (this.speakerVolume > 0)
      {
        RegistryHelper.SaveRegistryValue(SpeakerDeviceVolume, this.speakerVolume, isNetworkDeployed);
      }
    }

    /// <summary>
    /// Reads de Speaker ringing settings from registry
    /// </summary>
    private int LoadSpeakerRingingVolume()
    {
      // cached value?
      if (readBefore)
      {
        Logger.Debug("{0} ({1}) buffered", Logger.GetMyFullName(), this.speakerRingingVolume);
        return this.speakerRingingVolume;
      }

      // Defaults to the speakerVolume loaded a moment earlier in RegisterUser's initializer; for
      // example a stored speaker volume of 60 and no ringing value gives a ringing volume of 60.
      this.speakerRingingVolume = RegistryHelper.LoadRegistryValue(SpeakerRingingDeviceVolume, this.speakerVolume, isNetworkDeployed);

      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.speakerRingingVolume);

      return this.speakerRingingVolume;
    }

    private void SaveSpeakerRingingVolume()
    {
      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.speakerRingingVolume);
      // Saved without the zero check used for the other volumes, so a ringing volume of 0 is
      // persisted.
      RegistryHelper.SaveRegistryValue(SpeakerRingingDeviceVolume, this.speakerRingingVolume, isNetworkDeployed);
    }

    /// <summary>
    /// Reads de Microphone settings from registry
    /// </summary>
    private int LoadMicrophoneVolume()
    {
      if (readBefore)
      {
        Logger.Debug("{0} ({1}) buffered", Logger.GetMyFullName(), this.microphoneVolume);
        return this.microphoneVolume;
      }

      // Assigned through the MicrophoneVolume setter, which raises MicrophoneVolumeChanged; 100 is
      // used when no value is stored.
      this.MicrophoneVolume = RegistryHelper.LoadRegistryValue(MicrophoneDeviceVolume, 100, isNetworkDeployed);

      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.MicrophoneVolume);

      return this.MicrophoneVolume;
    }

    private void SaveMicrophoneVolume()
    {
      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.microphoneVolume);
      // Same zero rule as SaveSpeakerVolume: a microphone volume of 0 leaves the stored value
      // untouched.
      if (this.MicrophoneVolume > 0)
      {
        RegistryHelper.SaveRegistryValue(MicrophoneDeviceVolume, this.microphoneVolume, isNetworkDeployed);
      }
    }

    /// <summary>
    /// Reads de speaker DeviceName settings from registry
    /// </summary>
    private string LoadSpeakerName()
    {
      if (readBefore)
      {
        Logger.Debug("{0} ({1}) buffered", Logger.GetMyFullName(), this.speakerDevice);
        return this.speakerDevice;
      }

      // The literal "Default" is the fallback name handed to SetLastUsedDevices and the engine
      // when nothing is stored.
      this.speakerDevice = RegistryHelper.LoadRegistryValue(SpeakerDeviceName, "Default", isNetworkDeployed);

      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.speakerDevice);

      return this.speakerDevice;
    }

    private void SaveSpeakerName()
    {
      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.speakerDevice);
      // Writes the cached name, which ChangeSpeakerSettings and HandleSpeakerDeviceChanged keep
      // current.
      RegistryHelper.SaveRegistryValue(SpeakerDeviceName, this.speakerDevice, isNetworkDeployed);
    }

    /// <summary>
    /// Reads de ringing DeviceName settings from registry
    /// </summary>
    private string LoadRingingName()
    {
      if (readBefore)
      {
        Logger.Debug("{0} ({1}) buffered", Logger.GetMyFullName(), this.ringingDevice);
        return this.ringingDevice;
      }

      // Same "Default" fallback as the speaker and microphone names.
      this.ringingDevice = RegistryHelper.LoadRegistryValue(RingingDeviceName, "Default", isNetworkDeployed);

      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.ringingDevice);

      return this.ringingDevice;
    }

    private void SaveRingingName()
    {
      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.ringingDevice);
      RegistryHelper.SaveRegistryValue(RingingDeviceName, this.ringingDevice, isNetworkDeployed);
    }

    /// <summary>
    /// Reads de microphone devicename settings from registry
    /// </summary>
    private string LoadMicrophoneName()
    {
      if (readBefore)
      {
        Logger.Debug("{0} ({1}) buffered", Logger.GetMyFullName(), this.microphoneDevice);
        return this.microphoneDevice;
      }

      // Same "Default" fallback as the speaker name; the result also goes to SetLastUsedDevices.
      this.microphoneDevice = RegistryHelper.LoadRegistryValue(MicrophoneDeviceName, "Default", isNetworkDeployed);

      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.microphoneDevice);

      return this.microphoneDevice;
    }

    private void SaveMicrophoneName()
    {
      Logger.Debug("{0} ({1})", Logger.GetMyFullName(), this.microphoneDevice);
      RegistryHelper.SaveRegistryValue(MicrophoneDeviceName, this.microphoneDevice, isNetworkDeployed);
    }

    /// <summary>
    /// Load Quality settings from Registry
    ///   field voiceQualitySettings is used as a buffer,
    ///   it'll be initialized inside this method if readBefore is false
    /// </summary>
    /// <returns></returns>
    private VoiceQualitySettings LoadVoiceQualitySettings()
    {
      // Returns the cached object, which HandleVoiceQualitySettingsChanged or
      // ChangeVoiceQualitySettings may have replaced since the first load.
      if (readBefore)
      {
        return this.voiceQualitySettings;
      }

      Logger.Debug(Logger.GetMyFullName());

      // Each flag is read as an integer defaulting to 0 when absent.
      var nrEnabled = RegistryHelper.LoadRegistryValue(NoiseReductionEnabled, 0, isNetworkDeployed);
      var echoEnabled = RegistryHelper.LoadRegistryValue(EchoCancellationEnabled, 0, isNetworkDeployed);
      var agcEnabled = RegistryHelper.LoadRegistryValue(AutomaticGainControlEnabled, 0, isNetworkDeployed);

      // The constructor takes echo cancellation first, then noise reduction, then gain control, so
      // the arguments are reordered relative to the reads above.
      this.voiceQualitySettings = new VoiceQualitySettings(echoEnabled, nrEnabled, agcEnabled);

      return this.voiceQualitySettings;
    }

    private void SaveVoiceQualitySettings()
    {
      // Nothing is written if no settings were ever loaded or reported by the engine.
      if (this.VoiceQualitySettings == null)
      {
        return;
      }

      Logger.Debug(Logger.GetMyFullName());

      RegistryHelper.SaveRegistryValue(NoiseReductionEnabled, this.VoiceQualitySettings.NoiseReductionEnabled, isNetworkDeployed);
      RegistryHelper.SaveRegistryValue(EchoCancellationEnabled, this.VoiceQualitySettings.EchoCancellationEnabled, isNetworkDeployed);
      RegistryHelper.SaveRegistryValue(AutomaticGainControlEnabled, this.VoiceQualitySettings.AutomaticGainControlEnabled, isNetworkDeployed);
    }

    /// <summary>
    /// Load Ringing on Other Device from Registry
    ///   field ringingOnOtherDeviceEnabled is used as a buffer,
    ///   it'll be initialized inside this method if readBefore is false
    /// </summary>
    /// <returns></returns>
    private bool LoadRingingOnOtherDeviceEnabled()
    {
      if (readBefore)
      {
        return this.ringingOnOtherDeviceEnabled;
      }

      Logger.Debug(Logger.GetMyFullName());

      // Defaults to false; later changes come only from ChangeRingingOnOtherDeviceFeatureEnabled.
      this.ringingOnOtherDeviceEnabled = RegistryHelper.LoadRegistryValue(RingingOnOtherDevice, false, isNetworkDeployed);

      return this.ringingOnOtherDeviceEnabled;
    }

    private void SaveRingingOnOtherDeviceEnabled()
    {
      Logger.Debug(Logger.GetMyFullName());
      RegistryHelper.SaveRegistryValue(RingingOnOtherDevice, this.ringingOnOtherDeviceEnabled, isNetworkDeployed);
    }

    /// <summary>
    /// Load RTP start port from registry
    /// </summary>
    /// <returns></returns>
    private int LoadRtpStartPort()
    {
      if (readBefore)
      {
        return this.softphoneRtpStartPort;
      }

      Logger.Debug(Logger.GetMyFullName());

      // Falls back to the engine's DefaultRtpStartPort when nothing is stored.
      this.softphoneRtpStartPort = RegistryHelper.LoadRegistryValue(RtpStartPort, SoftphoneEngineBase.DefaultRtpStartPort, isNetworkDeployed);

      return this.softphoneRtpStartPort;
    }

    /// <summary>
    /// Load RTP keep alive time from registry
    /// </summary>
    /// <returns></returns>
    private int LoadKeepAliveTimeRtp()
    {
      if (readBefore)
      {
        return this.softphoneKeepAliveRtp;
      }

      Logger.Debug(Logger.GetMyFullName());

      // Falls back to the engine's DefaultKeepAliveTimeRtp when nothing is stored.
      this.softphoneKeepAliveRtp = RegistryHelper.LoadRegistryValue(KeepAliveTimeRtp, SoftphoneEngineBase.DefaultKeepAliveTimeRtp, isNetworkDeployed);

      return this.softphoneKeepAliveRtp;
    }

    private void SaveRtpStartPort()
    {
      Logger.Debug(Logger.GetMyFullName());
      // Writes the cached port, which HandleRtpStartPortChanged keeps in step with the engine and
      // saves at once.
      RegistryHelper.SaveRegistryValue(RtpStartPort, this.softphoneRtpStartPort, isNetworkDeployed);
    }

    /// <summary>
    /// Load SIP over TCP state from registry
    /// </summary>
    /// <returns></returns>
    private bool LoadSipOverTcp()
    {
      if (readBefore)
      {
        return this.useSipOverTcp;
      }

      Logger.Debug(Logger.GetMyFullName());

      // Defaults to false, meaning the engine is configured without SIP over TCP unless a value
      // was saved.
      this.useSipOverTcp = RegistryHelper.LoadRegistryValue(SipOverTcp, false, isNetworkDeployed);

      return this.useSipOverTcp;
    }

    private void SaveSipOverTcp()
    {
      Logger.Debug(Logger.GetMyFullName());
      RegistryHelper.SaveRegistryValue(SipOverTcp, this.useSipOverTcp, isNetworkDeployed);
    }

    /// <summary>
    /// Load network adress from registry
    /// </summary>
    /// <returns></returns>
    private string LoadNetworkAdress()
    {
      // Logged before the cache check, unlike the other Load methods, so each call leaves a trace.
      Logger.Debug(Logger.GetMyFullName());
      if (readBefore)
      {
        return this.softphoneNetworkAdress;
      }

      // "Auto" is the fallback network address value when nothing is stored.
      this.softphoneNetworkAdress = RegistryHelper.LoadRegistryValue(NetworkAdress, "Auto", isNetworkDeployed);

      return this.softphoneNetworkAdress;
    }

    private void SaveNetworkAdress()
    {
      Logger.Debug(Logger.GetMyFullName());
      RegistryHelper.SaveRegistryValue(NetworkAdress, this.softphoneNetworkAdress, isNetworkDeployed);
    }

    /// <summary>
    /// Setup Plantronics settings from registry
    /// </summary>
    private void LoadPlantronicsSettings(bool isAcd)
    {
      // Headset settings are parsed only on the first registration in the process; later
      // registrations keep the in-memory actions, including edits made through the Change methods.
      if (readBefore)
      {
        return;
      }

      Logger.Debug(Logger.GetMyFullName());

      // Only the key for the current mode is read. An absent key yields an empty string, which
      // splits into a single part and is ignored by SetupPlantronicsSettings, leaving all actions
      // as they were.
      if (isAcd)
      {
        var plantronicsSettingsAcd = RegistryHelper.LoadRegistryValue(PlantronicsSettingsAcd, string.Empty, isNetworkDeployed);
        this.SetupPlantronicsSettings(plantronicsSettingsAcd, true);
      }
      else
      {
        var plantronicsSettingsDialer = RegistryHelper.LoadRegistryValue(PlantronicsSettingsDialer, string.Empty, isNetworkDeployed);
        this.SetupPlantronicsSettings(plantronicsSettingsDialer, false);
      }

    }

    /// <summary>
    /// Save Plantronics settings to registry
    /// </summary>
    public void SavePlantronicsSettings(bool isAcdSession)
    {
      Logger.Debug(Logger.GetMyFullName());
      // Writes one mode only; UnregisterUser passes the engine's IsAcdUser, so Dialer actions
      // edited during an ACD session are not written there.
      if (isAcdSession)
      {
        RegistryHelper.SaveRegistryValue(PlantronicsSettingsAcd, this.GetPlantronicsSettings(true), isNetworkDeployed);
      }
      else
      {
        RegistryHelper.SaveRegistryValue(PlantronicsSettingsDialer, this.GetPlantronicsSettings(false), isNetworkDeployed);
      }

    }

    /// <summary>
    /// Get Plantronics Settings from ComboboxSelections
    /// </summary>
    /// <returns></returns>
    private string GetPlantronicsSettings(bool isAcd)
    {
      // The six parts are joined by ';' and each part uses ':' internally, in the order docking,
      // wearing, proximity, buttons, voice announcement, break reason, which is the order
      // SetupPlantronicsSettings reads back. With no docking, wearing or proximity sensor the
      // first three parts are empty and the string starts with ";;;".
      return string.Format(
        "{0};{1};{2};{3};{4};{5}",
        this.GetPlantronicsDocking(isAcd),
        this.GetPlantronicsWearing(isAcd),
        this.GetPlantronicsProximity(isAcd),
        this.GetPlantronicsButtons(),
        this.GetVoiceAnnouncementEnabled(),
        this.GetDefaultBreakReason(isAcd));
    }

    /// <summary>
    /// Set Plantronics Buttons
    /// </summary>
    /// <param name="plantronicsSettings"></param>
    /// <param name="isAcd"></param>
    private void SetPlantronicsButtons(string plantronicsSettings, bool isAcd)
    {
      try
      {
        // The talk action is reset to the None action first, so a short buttons part, a parse
        // failure or a Dialer session leaves no stale talk action behind.
        this.headsetButtonTalkFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        // Four ':'-separated fields are expected: talk enabled, talk function, volume enabled,
        // mute enabled; with fewer, the three enabled flags keep their current values.
        string[] data = plantronicsSettings.Split(new[] { ':' });

        if (data.Length < 4)
        {
          return;
        }

        // The talk feature is forced off outside ACD mode whatever was stored. Convert.ToBoolean
        // accepts "True" or "False" in any letter case and throws FormatException for other text,
        // which the catch logs, leaving the flags not yet assigned unchanged.
        this.buttonTalkFeatureEnabled = Convert.ToBoolean(data[0]) && isAcd;
        this.buttonVolumeFeatureEnabled = Convert.ToBoolean(data[2]);
        this.buttonMuteFeatureEnabled = Convert.ToBoolean(data[3]);

        // Dialer sessions use no talk action, so the lookup below is skipped and the None action
        // set above stays.
        if (!isAcd)
        {
          return;
        }

        // data[1] is converted to an integer and cast to HeadsetFunction, then matched against the
        // list filled by SetComboboxTexts; a match stores a new HeadsetAction built from the
        // entry, no match keeps the None action. If the list is still null the foreach throws and
        // the exception is logged.
        foreach (var voiceAnnouncementReason in this.actionListTalkButton)
        {
          if (voiceAnnouncementReason.Function == (HeadsetFunction)Convert.ToInt32(data[1]))
          {
            this.ChangeHeadsetButtonTalkFunction(new HeadsetAction(voiceAnnouncementReason.Name, voiceAnnouncementReason.Function));
          }
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    private void SetPlantronicsDefaultBreakReason(string plantronicsSetting, bool isAcd)
    {
      try
      {
        // The mode's reason is first reset to an empty BreakReason, so an empty, zero or
        // unparsable stored value leaves that empty reason in place.
        if (isAcd)
        {
          this.headsetBreakReasonAcd = new BreakReason(String.Empty);
        }
        else
        {
          this.headsetBreakReasonDialer = new BreakReason(String.Empty);
        }

        // Example: "" or "0" gives itemId 0 and returns; "7" stores new BreakReason(7); "x" makes
        // Convert.ToInt32 throw FormatException, which is logged with the empty reason kept.
        var itemId = string.IsNullOrEmpty(plantronicsSetting) ? 0 : Convert.ToInt32(plantronicsSetting);

        if (itemId == 0)
        {
          return;
        }

        if (isAcd)
        {
          this.headsetBreakReasonAcd = new BreakReason(itemId);
        }
        else
        {
          this.headsetBreakReasonDialer = new BreakReason(itemId);
        }
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    private void SetVoiceAnnouncement(string plantronicsSetting)
    {
      // An empty part keeps the current flag. Other non-Boolean text throws from
      // Convert.ToBoolean, and since there is no catch here, the exception ends
      // SetupPlantronicsSettings before the break reason is parsed.
      if (plantronicsSetting.Length < 1)
      {
        return;
      }

      this.voiceAnnouncementFeatureEnabled = Convert.ToBoolean(plantronicsSetting);
    }

    /// <summary>
    /// Get Plantronics Buttons from Combobox
    /// </summary>
    /// <returns></returns>
    private string GetPlantronicsButtons()
    {
      // Field order matches what SetPlantronicsButtons reads: talk enabled, talk function, volume
      // enabled, mute enabled. The booleans format as "True" or "False", which Convert.ToBoolean
      // reads back.
      return string.Format(
        "{0}:{1}:{2}:{3}",
        this.buttonTalkFeatureEnabled,
        this.HeadsetButtonTalkFunction,
        this.buttonVolumeFeatureEnabled,
        this.buttonMuteFeatureEnabled);
    }

    /// <summary>
    /// Get VoiceAnnouncement from Combobox
    /// </summary>
    /// <returns></returns>
    private string GetVoiceAnnouncementEnabled()
    {
      // bool.ToString yields "True" or "False", the form SetVoiceAnnouncement converts back.
      return VoiceAnnouncementEnabled.ToString();
    }

    /// <summary>
    /// Set Plantronics Proximity
    /// </summary>
    /// <param name="plantronicsSettings"></param>
    /// <param name="isAcd"></param>
    private void SetPlantronicsProximity(string plantronicsSettings, bool isAcd)
    {
      try
      {
        // An empty part, written when the headset reported no proximity sensor, splits into one
        // element and lands in the branch that sets all three actions of this mode to None.
        string[] data = plantronicsSettings.Split(new[] { ':' });
        if (data.Length < 3)
        {
          if (isAcd)
          {
            this.headsetProximityNearFunctionAcd = new HeadsetAction(
              Captions.Nichts_unternehmen,
              HeadsetFunction.None);
            this.headsetProximityFarFunctionAcd = new HeadsetAction(
              Captions.Nichts_unternehmen,
              HeadsetFunction.None);
            this.headsetProximityOutOfRangeFunctionAcd = new HeadsetAction(
              Captions.Nichts_unternehmen,
              HeadsetFunction.None);
          }
          else
          {
            this.headsetProximityNearFunctionDialer = new HeadsetAction(
              Captions.Nichts_unternehmen,
              HeadsetFunction.None);
            this.headsetProximityFarFunctionDialer = new HeadsetAction(
              Captions.Nichts_unternehmen,
              HeadsetFunction.None);
            this.headsetProximityOutOfRangeFunctionDialer = new HeadsetAction(
              Captions.Nichts_unternehmen,
              HeadsetFunction.None);
          }
        }
        else
        {
          if (isAcd)
          {
            // Each list entry is compared against all three stored values, so one entry can fill
            // several slots, and a slot with no matching entry keeps its previous action. The
            // Dialer branch below builds new HeadsetAction objects from the entry's Name and
            // Function instead of passing the entry on.
            foreach (var headsetAction in this.actionListAcd)
            {
              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[0]))
              {
                this.ChangeHeadsetProximityNearFunction(headsetAction, true);
              }

              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[1]))
              {
                this.ChangeHeadsetProximityFarFunction(headsetAction, true);
              }

              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[2]))
              {
                this.ChangeHeadsetProximityOutOfRangeFunction(headsetAction, true);
              }
            }
          }
          else
          {
            foreach (var headsetAction in this.actionListDialer)
            {
              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[0]))
              {
                this.ChangeHeadsetProximityNearFunction(
                  new HeadsetAction(headsetAction.Name, headsetAction.Function),
                  false);
              }

              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[1]))
              {
                this.ChangeHeadsetProximityFarFunction(
                  new HeadsetAction(headsetAction.Name, headsetAction.Function),
                  false);
              }

              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[2]))
              {
                this.ChangeHeadsetProximityOutOfRangeFunction(
                  new HeadsetAction(headsetAction.Name, headsetAction.Function),
                  false);
              }
            }
          }
        }
      }
      catch (Exception exception)
      {
        // Any failure, such as a null action list or a non-numeric field, resets the proximity
        // actions of both modes to None, not only those of the mode being parsed.
        Logger.ErrorException(exception);
        this.headsetProximityNearFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        this.headsetProximityFarFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        this.headsetProximityOutOfRangeFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        this.headsetProximityNearFunctionDialer = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        this.headsetProximityFarFunctionDialer = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        this.headsetProximityOutOfRangeFunctionDialer = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
      }
    }

    /// <summary>
    /// Get Plantronics Proximity from ComboBoxes
    /// </summary>
    /// <returns></returns>
    private string GetPlantronicsProximity(bool isAcd)
    {
      // An empty part is written when the headset reports no proximity sensor, and
      // SetPlantronicsProximity reads that back as three None actions.
      if (!this.HasProximity)
      {
        return string.Empty;
      }

      // The public accessors never return null, falling back to a None action, so a slot that was
      // never set still produces a field.
      if (!isAcd)
      {
        return string.Format(
          "{0}:{1}:{2}",
          this.HeadsetProximityNearFunctionDialer,
          this.HeadsetProximityFarFunctionDialer,
          this.HeadsetProximityOutOfRangeFunctionDialer);
      }

      return string.Format(
        "{0}:{1}:{2}",
        this.HeadsetProximityNearFunctionAcd,
        this.HeadsetProximityFarFunctionAcd,
        this.HeadsetProximityOutOfRangeFunctionAcd);
    }

    /// <summary>
    /// Get headset break reason from ComboBox
    /// </summary>
    /// <returns></returns>
    private string GetDefaultBreakReason(bool isAcd)
    {
      if (!isAcd)
      {
        // The accessors fall back to an empty BreakReason when the field is null, so the cast and
        // ItemId read always have an object; the id is formatted with the invariant culture.
        return ((BreakReason)this.HeadsetBreakReasonDialer).ItemId.ToString(System.Globalization.CultureInfo.InvariantCulture);
      }

      return ((BreakReason)this.HeadsetBreakReasonAcd).ItemId.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Set Plantronics Wearing
    /// </summary>
    /// <param name="plantronicsSettings"></param>
    /// <param name="isAcd"></param>
    private void SetPlantronicsWearing(string plantronicsSettings, bool isAcd)
    {
      try
      {
        // Two ':'-separated fields are expected: taken-on function first, taken-off second, the
        // order GetPlantronicsWearing writes.
        string[] data = plantronicsSettings.Split(new[] { ':' });
        if (data.Length < 2)
        {
          if (isAcd)
          {
            this.headsetTakenOffFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
            this.headsetTakenOnFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
          }
          else
          {
            this.headsetTakenOffFunctionDialer = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
            this.headsetTakenOnFunctionDialer = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
          }
        }
        else
        {
          if (isAcd)
          {
            // Matching works as in SetPlantronicsProximity: each entry is checked against both
            // stored values, and a slot without a match keeps its previous action.
            foreach (var headsetAction in this.actionListAcd)
            {
              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[0]))
              {
                this.ChangeHeadsetTakenOnFunction(headsetAction, true);
              }
              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[1]))
              {
                this.ChangeHeadsetTakenOffFunction(headsetAction, true);
              }
            }
          }
          else
          {
            foreach (var headsetAction in this.actionListDialer)
            {
              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[0]))
              {
                this.ChangeHeadsetTakenOnFunction(headsetAction, false);
              }
              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[1]))
              {
                this.ChangeHeadsetTakenOffFunction(headsetAction, false);
              }
            }
          }
        }
      }
      catch (Exception exception)
      {
        // A failure resets the wearing actions of both modes to None, not only those of the mode
        // being parsed.
        Logger.ErrorException(exception);
        this.headsetTakenOffFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        this.headsetTakenOnFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        this.headsetTakenOffFunctionDialer = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        this.headsetTakenOnFunctionDialer = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
      }
    }

    /// <summary>
    /// Get Plantronics wearing from ComboBoxes
    /// </summary>
    /// <returns></returns>
    private string GetPlantronicsWearing(bool isAcd)
    {
      // Without a wearing sensor an empty part is written, which SetPlantronicsWearing later turns
      // into two None actions for this mode.
      if (!this.HasWearingSensor)
      {
        return string.Empty;
      }

      if (!isAcd)
      {
        return string.Format(
          "{0}:{1}",
          this.HeadsetTakenOnFunctionDialer,
          this.HeadsetTakenOffFunctionDialer);
      }

      return string.Format(
        "{0}:{1}",
        this.HeadsetTakenOnFunctionAcd,
        this.HeadsetTakenOffFunctionAcd);
    }

    /// <summary>
    /// Get Plantronics docking from ComboBoxes
    /// </summary>
    /// <returns></returns>
    private string GetPlantronicsDocking(bool isAcd)
    {
      if (!this.HasDocking)
      {
        return string.Empty;
      }

      if (!isAcd)
      {
        // Docked comes first and undocked second, the order SetPlantronicsDocking reads.
        return string.Format("{0}:{1}", this.HeadsetDockedFunctionDialer, this.HeadsetUndockedFunctionDialer);
      }

      return string.Format("{0}:{1}", this.HeadsetDockedFunctionAcd, this.HeadsetUndockedFunctionAcd);
    }

    /// <summary>
    /// Set Plantronics Docking
    /// </summary>
    /// <param name="plantronicsSettings"></param>
    /// <param name="isAcd"></param>
    private void SetPlantronicsDocking(string plantronicsSettings, bool isAcd)
    {
      try
      {
        // Two ':'-separated fields are expected: docked function first, undocked second; fewer
        // fields, including the empty part written without a docking sensor, set both to None.
        string[] data = plantronicsSettings.Split(new[] { ':' });
        if (data.Length < 2)
        {
          if (isAcd)
          {
            this.headsetUnDockedFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
            this.headsetDockedFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
          }
          else
          {
            this.headsetUnDockedFunctionDialer = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
            this.headsetDockedFunctionDialer = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
          }
        }
        else
        {
          if (isAcd)
          {
            // Each entry is checked against both stored values; a slot without a matching entry
            // keeps its previous action.
            foreach (var headsetAction in this.actionListAcd)
            {
              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[0]))
              {
                this.ChangeHeadsetDockedFunction(headsetAction, true);
              }

              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[1]))
              {
                this.ChangeHeadsetUndockedFunction(headsetAction, true);
              }
            }
          }
          else
          {
            foreach (var headsetAction in this.actionListDialer)
            {
              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[0]))
              {
                this.ChangeHeadsetDockedFunction(headsetAction, false);
              }

              if (headsetAction.Function == (HeadsetFunction)Convert.ToInt32(data[1]))
              {
                this.ChangeHeadsetUndockedFunction(headsetAction, false);
              }
            }
          }
        }
      }
      catch (Exception exception)
      {
        // A failure resets the docking actions of both modes to None.
        Logger.ErrorException(exception);
        this.headsetUnDockedFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        this.headsetDockedFunctionAcd = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        this.headsetUnDockedFunctionDialer = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
        this.headsetDockedFunctionDialer = new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);
      }
    }

    /// <summary>
    /// Parse the Combobox settings serialized string
    /// </summary>
    /// <param name="settings"></param>
    /// <param name="isAcd"></param>
    private void SetupPlantronicsSettings(string settings, bool isAcd)
    {
      try
      {
        // At least four ';'-separated parts are required; an empty or shorter string leaves every
        // headset setting as it was. Example: ";;;True:0:True:False;False;3" gives None docking,
        // wearing and proximity actions, parses the button flags, turns the voice announcement off
        // and sets break reason 3.
        string[] data = settings.Split(new[] { ';' });
        if (data.Length < 4)
        {
          return;
        }

        // The parts are applied in a fixed order, and an exception from any step skips the steps
        // after it because they share this try block.
        this.SetPlantronicsDocking(data[0], isAcd);
        this.SetPlantronicsWearing(data[1], isAcd);
        this.SetPlantronicsProximity(data[2], isAcd);
        this.SetPlantronicsButtons(data[3], isAcd);
        this.SetVoiceAnnouncement(data[4]);
        // The sixth part is optional; without it the break reason of this mode is reset to an
        // empty BreakReason.
        this.SetPlantronicsDefaultBreakReason(data.Length > 5 ? data[5] : String.Empty, isAcd);
      }
      catch (Exception exception)
      {
        Logger.ErrorException(exception);
      }
    }

    #endregion Private Method

    #region public properties

    /// <summary>
    /// Check ApplicationDeployment
    /// </summary>
    /// <returns></returns>
    public static bool IsNetworkDeployed
    {
      get
      {
        // Reads the deployment state on every access, unlike the static isNetworkDeployed field
        // cached by GetNetworkDeployment and passed to RegistryHelper.
        return ApplicationDeployment.IsNetworkDeployed;
      }
    }

    #endregion

    #region private methods

    /// <summary>
    /// Check network deployment
    /// </summary>
    private static void GetNetworkDeployment()
    {
      try
      {
        // Stored in the static isNetworkDeployed, which is passed as the third argument to every
        // RegistryHelper call in this class; an InvalidDeploymentException is treated as not
        // network-deployed.
        isNetworkDeployed = ApplicationDeployment.IsNetworkDeployed;
      }
      catch (InvalidDeploymentException)
      {
        isNetworkDeployed = false;
      }
    }

    /// <summary>
    /// calls the Method to remove all Registrations and restarts the InternalSoftphone.
    /// </summary>
    /// <param name="username">The AGENT UserName</param>
    /// <param name="dialNumber">The number that the Dialer is signaled to dial after successfull initialization of the InternalSoftphone </param>
    /// <param name="sipProxyAddress"> The IP address of the SIP proxy server the dialer shall send RTP data to</param>
    /// <param name="sipPassword">Generated PWD for Password protection</param>
    public void ConnectDialer(string username, string dialNumber, string sipProxyAddress, string sipPassword)
    {
      Logger.Debug(Logger.GetMyFullName());
      // An existing pending incoming call only produces a warning; the dialer connection goes
      // ahead anyway.
      if (this.currentIncommingCall != null)
      {
        Logger.Warn(@"ConnectDialer currenty exits another call (state={0})", this.currentIncommingCall);
      }

      // The password is queued as DTMF digits that HandleCallEstablished sends once the call
      // connects, after which the job is cleared.
      this.dtmfJobOnConnect = new DtmfJob(sipPassword);
      // Spaces in the user name become underscores, so "A B" becomes "A_B". RegistrationRequired
      // is false, so RegisterUser stores an empty user name with the proxy address as domain and
      // already raises Registered.
      this.RegisterUser(new SoftphoneUserData(username.Replace(' ', '_'), sipProxyAddress, false));

      // Registered is raised a second time here, now after the engine has received the settings.
      if (this.SipStatusChanged != null)
      {
        this.SipStatusChanged(this, new SipStatusEventArgs(SipStatus.Registered));
      }

      Logger.Debug("InternalSoftphone.MakeCall {0}", sipProxyAddress);
      // The call is started right away, without waiting for any engine status.
      this.softphoneEngine.StartCall(dialNumber);
    }

    public void UnregisterUser()
    {
      // Queues the work on the thread pool and returns at once, so the settings are not yet saved
      // when this method returns, and an exception in the worker is not caught by this class.
      System.Threading.ThreadPool.QueueUserWorkItem(UnregisterUser);
    }

    private void UnregisterUser(object state)
    {
      // Nothing is saved without valid user data or while not registered, so changes made in those
      // states reach the registry only at a later unregistration.
      if (!this.softphoneEngine.HasValidSoftphoneUserData)
      {
        return;
      }

      if (!this.IsRegistered)
      {
        return;
      }

      Logger.Debug(Logger.GetMyFullName());
      // The engine is unregistered first and each cached value is persisted afterwards; IsAcdUser
      // is read at the end to choose which headset key to write.
      this.softphoneEngine.UnregisterUser();

      this.SaveSpeakerVolume();
      this.SaveSpeakerRingingVolume();
      this.SaveMicrophoneVolume();
      this.SaveSpeakerName();
      this.SaveRingingName();
      this.SaveMicrophoneName();
      this.SaveVoiceQualitySettings();
      this.SaveRtpStartPort();
      this.SaveRingingOnOtherDeviceEnabled();
      this.SaveSipOverTcp();
      this.SaveNetworkAdress();
      this.SavePlantronicsSettings(this.softphoneEngine.IsAcdUser);
    }

    public void RestartAudioSubsystem()
    {
      Logger.Debug(Logger.GetMyFullName());
      // The restart runs on a thread-pool thread, so AudioSubsystemResetted reaches subscribers on
      // that thread once the engine has finished.
      ThreadPool.QueueUserWorkItem(RestartAudioSubsystem);
    }

    private void RestartAudioSubsystem(object state)
    {
      this.softphoneEngine.RestartAudioSubsystem();
      this.AudioSubsystemResetted?.Invoke(this, EventArgs.Empty);
    }

    public void MakeTestCall(SoftphoneUserData softphoneUserData)
    {
      Logger.Debug(Logger.GetMyFullName());
      // Registers only if the engine is not yet initialized; RegisterUser swallows its own errors,
      // so the test call is attempted even if registration failed.
      if (!this.softphoneEngine.IsInitialized)
      {
        this.RegisterUser(softphoneUserData);
      }

      this.softphoneEngine.MakeTestCall();
    }

    public void StopTestCall()
    {
      Logger.Debug(Logger.GetMyFullName());
      this.softphoneEngine.StopTestCall();
    }

    public int GetRtpStartPort()
    {
      // Read from the engine, not from the cached softphoneRtpStartPort that is saved to the
      // registry.
      return this.softphoneEngine.RtpStartPort;
    }

    public bool GetSipOverTcp()
    {
      // Read from the engine, not from the cached useSipOverTcp that is saved to the registry.
      return this.softphoneEngine.UseSipOverTcp;
    }

    /// <summary>
    /// Change RtpStartPort
    /// </summary>
    /// <param name="rtpStartPort"></param>
    public void ChangeRtpStartPort(int rtpStartPort)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), rtpStartPort);
      // The cached field and the registry follow only when the engine raises RtpStartPortChanged.
      this.softphoneEngine.RtpStartPort = rtpStartPort;
    }

    /// <summary>
    /// Change SipOverTcp
    /// </summary>
    /// <param name="useSipOverTcp"></param>
    public void ChangeSipOverTcp(bool useSipOverTcp)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), useSipOverTcp);
      // The cached field and the registry follow only when the engine raises SipOverTcpChanged.
      this.softphoneEngine.UseSipOverTcp = useSipOverTcp;
    }

    /// <summary>
    /// Change HeadsetTakenOnFunction
    /// </summary>
    /// <param name="headsetAction"></param>
    public void ChangeHeadsetTakenOnFunction(HeadsetAction headsetAction, bool isAcdSession)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), headsetAction);
      // The Change methods only store the action for the selected mode; nothing is persisted until
      // SavePlantronicsSettings runs, and a null action turns the trigger off because the headset
      // handlers return on null.
      if (isAcdSession)
      {
        this.headsetTakenOnFunctionAcd = headsetAction;
      }
      else
      {
        this.headsetTakenOnFunctionDialer = headsetAction;
      }
    }

    /// <summary>
    /// Change HeadsetTakenOffFunction
    /// </summary>
    /// <param name="headsetAction"></param>
    public void ChangeHeadsetTakenOffFunction(HeadsetAction headsetAction, bool isAcdSession)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), headsetAction);
      // Same storage rule as the taken-on action; HandleHeadSetTakenOff reads the stored value at
      // event time.
      if (isAcdSession)
      {
        this.headsetTakenOffFunctionAcd = headsetAction;
      }
      else
      {
        this.headsetTakenOffFunctionDialer = headsetAction;
      }
    }

    /// <summary>
    /// Change HeadsetUnDockedFunction
    /// </summary>
    /// <param name="headsetAction"></param>
    public void ChangeHeadsetUndockedFunction(HeadsetAction headsetAction, bool isAcdSession)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), headsetAction);
      // Stored for the selected mode and read by HandleHeadsetUnDocked when the next undock event
      // arrives.
      if (isAcdSession)
      {
        this.headsetUnDockedFunctionAcd = headsetAction;
      }
      else
      {
        this.headsetUnDockedFunctionDialer = headsetAction;
      }
    }

    /// <summary>
    /// Change HeadsetDockedFunction
    /// </summary>
    /// <param name="headsetAction"></param>
    public void ChangeHeadsetDockedFunction(HeadsetAction headsetAction, bool isAcdSession)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), headsetAction);
      // Stored for the selected mode and read by HandleHeadsetDocked when the next dock event
      // arrives.
      if (isAcdSession)
      {
        this.headsetDockedFunctionAcd = headsetAction;
      }
      else
      {
        this.headsetDockedFunctionDialer = headsetAction;
      }
    }

    /// <summary>
    /// Change HeadsetProximityNearFunction
    /// </summary>
    /// <param name="headsetAction"></param>
    public void ChangeHeadsetProximityNearFunction(HeadsetAction headsetAction, bool isAcdSession)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), headsetAction);
      // Read by HandleHeadsetProximityChanged for Near events of the selected mode.
      if (isAcdSession)
      {
        this.headsetProximityNearFunctionAcd = headsetAction;
      }
      else
      {
        this.headsetProximityNearFunctionDialer = headsetAction;
      }
    }

    /// <summary>
    /// Change HeadsetProximityFarFunction
    /// </summary>
    /// <param name="headsetAction"></param>
    public void ChangeHeadsetProximityFarFunction(HeadsetAction headsetAction, bool isAcdSession)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), headsetAction);
      // Read by HandleHeadsetProximityChanged for Far events of the selected mode.
      if (isAcdSession)
      {
        this.headsetProximityFarFunctionAcd = headsetAction;
      }
      else
      {
        this.headsetProximityFarFunctionDialer = headsetAction;
      }
    }

    /// <summary>
    /// Change HeadsetProximityOutOfRangeFunction
    /// </summary>
    /// <param name="headsetAction"></param>
    public void ChangeHeadsetProximityOutOfRangeFunction(HeadsetAction headsetAction, bool isAcdSession)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), headsetAction);
      // Read by HandleHeadsetProximityChanged for OutOfRange events of the selected mode.
      if (isAcdSession)
      {
        this.headsetProximityOutOfRangeFunctionAcd = headsetAction;
      }
      else
      {
        this.headsetProximityOutOfRangeFunctionDialer = headsetAction;
      }
    }

    /// <summary>
    /// Change HeadsetButtonTalkFunction
    /// </summary>
    /// <param name="headsetAction"></param>
    public void ChangeHeadsetButtonTalkFunction(HeadsetAction headsetAction)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), headsetAction);
      // A single talk action serves both modes; HandleHeadsetTalkPressed runs it only while no
      // call connection exists.
      this.headsetButtonTalkFunctionAcd = headsetAction;
    }

    /// <summary>
    /// Change HeadsetBreakReason
    /// </summary>
    /// <param name="breakReason"></param>
    public void ChangeHeadsetBreakReason(object breakReason, bool isAcdSession)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), breakReason);
      if (isAcdSession)
      {
        // The 'as' cast stores null for anything that is not a BreakReason; the HeadsetBreakReason
        // accessors then fall back to an empty BreakReason.
        this.headsetBreakReasonAcd = breakReason as BreakReason;
      }
      else
      {
        this.headsetBreakReasonDialer = breakReason as BreakReason;
      }
    }

    /// <summary>
    /// Change ButtonTalkFeatureEnabled
    /// </summary>
    /// <param name="enabled"></param>
    public void ChangeButtonTalkFeatureEnabled(bool enabled)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), enabled);
      // Unlike SetPlantronicsButtons, this setter does not force the flag off for Dialer sessions.
      this.buttonTalkFeatureEnabled = enabled;
    }

    /// <summary>
    /// Change ButtonVolumeFeatureEnabled
    /// </summary>
    /// <param name="enabled"></param>
    public void ChangeButtonVolumeFeatureEnabled(bool enabled)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), enabled);
      // Checked by both volume button handlers before any change is made.
      this.buttonVolumeFeatureEnabled = enabled;
    }

    /// <summary>
    /// Change ButtonMuteFeatureEnabled
    /// </summary>
    /// <param name="enabled"></param>
    public void ChangeButtonMuteFeatureEnabled(bool enabled)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), enabled);
      // Checked by HandleHeadsetMutePressed, except for events whose sender is a
      // HeadsetConnection.
      this.buttonMuteFeatureEnabled = enabled;
    }

    /// <summary>
    /// ChangeVoiceAnnouncementFeatureEnabled
    /// </summary>
    /// <param name="enabled"></param>
    public void ChangeVoiceAnnouncementFeatureEnabled(bool enabled)
    {
      // Stored only; it reaches the engine through SoftphoneSettings on the next RegisterUser and
      // the registry through the headset settings string.
      this.voiceAnnouncementFeatureEnabled = enabled;
    }

    /// <summary>
    /// ChangeRingingOnOtherDeviceFeatureEnabled
    /// </summary>
    /// <param name="enabled"></param>
    public void ChangeRingingOnOtherDeviceFeatureEnabled(bool enabled)
    {
      // If called before the first RegisterUser, the registry load in
      // LoadRingingOnOtherDeviceEnabled overwrites it; afterwards the cached value is used and
      // saved by UnregisterUser.
      this.ringingOnOtherDeviceEnabled = enabled;
    }

    #endregion public methodes

    #region Public Plantronics Humanized Method

    /// <summary>
    /// Plays the ready voice announcement
    /// </summary>
    public void HandleHeadsetActionReadyInvoked(object sender, EventArgs e)
    {
      // Public handler with an EventHandler signature that ignores sender and e and only asks the
      // engine to play the ready announcement.
      this.softphoneEngine.PlayReady();
    }

    /// <summary>
    /// Plays the Pause voice announcement
    /// </summary>
    public void HandleHeadsetActionPauseInvoked(object sender, EventArgs e)
    {
      // Same pattern for the pause announcement; InvokeHeadsetActionPause also plays it after
      // raising HeadsetActionPause.
      this.softphoneEngine.PlayPause();
    }

    /// <summary>
    /// Plays the Logout/End voice announcement 
    /// </summary>
    public void HandleHeadsetActionLogoutInvoked(object sender, EventArgs e)
    {
      this.softphoneEngine.PlayLogOut();
    }

    /// <summary>
    /// Plays the Login/Start voice announcement 
    /// </summary>
    public void HandleHeadsetActionLoginInvoked(object sender, EventArgs e)
    {
      this.softphoneEngine.PlayLogIn();
    }

    #endregion

    /// <summary>
    /// The order matters: the deployment flag must be set before any registry access, and the
    /// headset adapter must exist before ResetSoftphone attaches handlers to it.
    /// </summary>
    public InternalSoftphone(Version applicationInfo)
    {
      Logger.Debug(Logger.GetMyFullName());

      GetNetworkDeployment();

      this.HeadsetStateAdapter = HeadsetStateAdapter.Attach();

      this.ResetSoftphone(applicationInfo);
    }

    /// <summary>
    /// Rebuilds the three lists of selectable actions. The Set parsers search these lists, so this
    /// must run before RegisterUser parses stored headset settings; otherwise they hit a null list,
    /// log the exception, and fall back to None actions where their catch does so.
    /// </summary>
    public void SetComboboxTexts()
    {
      // ACD entries cover HeadsetFunction None, LogIn, LogOff, CallAccept, CallEnd, Break and
      // Ready.
      this.actionListAcd = new List<HeadsetAction>();
      this.actionListAcd.Add(new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None));
      this.actionListAcd.Add(new HeadsetAction(Captions.Einbuchen_in_die_ACD, HeadsetFunction.LogIn));
      this.actionListAcd.Add(new HeadsetAction(Captions.Abmelden_von_der_ACD, HeadsetFunction.LogOff));
      this.actionListAcd.Add(new HeadsetAction(Captions.Anruf_annehmen, HeadsetFunction.CallAccept));
      this.actionListAcd.Add(new HeadsetAction(Captions.Anruf_auflegen, HeadsetFunction.CallEnd));
      this.actionListAcd.Add(new HeadsetAction(Captions.Pause, HeadsetFunction.Break));
      this.actionListAcd.Add(new HeadsetAction(Captions.Bereit, HeadsetFunction.Ready));

      // Dialer entries cover None, CallTarget, CallEnd, Break and Ready; LogIn, LogOff and
      // CallAccept are not offered here.
      this.actionListDialer = new List<HeadsetAction>();
      this.actionListDialer.Add(new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None));
      this.actionListDialer.Add(new HeadsetAction(Captions.Ziel_anrufen, HeadsetFunction.CallTarget));
      this.actionListDialer.Add(new HeadsetAction(Captions.Anruf_auflegen, HeadsetFunction.CallEnd));
      this.actionListDialer.Add(new HeadsetAction(Captions.Pause, HeadsetFunction.Break));
      this.actionListDialer.Add(new HeadsetAction(Captions.Einbuchen, HeadsetFunction.Ready));

      // Talk button entries cover None and the two combined functions LogRegRelogout and
      // BreakReady.
      this.actionListTalkButton = new List<HeadsetAction>();
      this.actionListTalkButton.Add(new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None));
      this.actionListTalkButton.Add(new HeadsetAction(Captions.Einbuchen_Abmelden_ACD, HeadsetFunction.LogRegRelogout));
      this.actionListTalkButton.Add(new HeadsetAction(Captions.Pause_Bereit, HeadsetFunction.BreakReady));
    }

    public void ResetSoftphone(Version applicationVersion = null)
    {
      Logger.Debug(Logger.GetMyFullName());
      // A null argument keeps the stored version; this also selects the ReInitSoftphone(false)
      // branch below, while a non-null one selects InitializeAndSetUpSoftphone.
      this.applicationVersion = applicationVersion ?? this.applicationVersion;
      if (this.softphoneEngine != null)
      {
        // Handlers are detached before re-initialization, so engine events raised during it are
        // not relayed, and are attached again at the end.
        this.DeregisterEventHandler();
        if (applicationVersion == null)
        {
          this.softphoneEngine.ReInitSoftphone(false); // re-init from old version
        }
        else
        {
          this.softphoneEngine.InitializeAndSetUpSoftphone(); // new version
        }
      }
      else
      {
        // First call only: the factory creates the engine for the given version.
        this.softphoneEngine = SoftphoneEngineFactory.Create(applicationVersion);
      }

      this.RegisterEventHandler();
    }

    private void RegisterEventHandler()
    {
      // Detaching first keeps each handler attached exactly once even when this runs repeatedly,
      // because removing a delegate that is not attached has no effect.
      this.DeregisterEventHandler();
      Logger.Debug("#{1} {0}", Logger.GetMyFullName(), 153);

      this.softphoneEngine.SpeakerLevelChanged += this.HandleSpeakerLevelChanged;
      this.softphoneEngine.MicrophoneLevelChanged += this.HandleMicrophoneLevelChanged;
      this.softphoneEngine.DtmfStarted += this.HandleDtmfStarted;
      this.softphoneEngine.ResetSoftphone += this.HandleResetSoftphone;
      this.softphoneEngine.SipStatusChanged += this.HandleSipStatusChanged;
      this.softphoneEngine.IncomingCall += this.HandleIncomingCall;
      this.softphoneEngine.CallEstablished += this.HandleCallEstablished;
      this.softphoneEngine.IncomingCallCancelled += this.HandleIncomingCallCancelled;

      this.softphoneEngine.SpeakerVolumeChanged += this.HandleSpeakerVolumeChanged;
      this.softphoneEngine.MicrophoneVolumeChanged += this.HandleMicrophoneVolumeChanged;
      this.softphoneEngine.MicrophoneMuteStateChanged += this.HandleMicrophoneMuteStateChanged;
      this.softphoneEngine.SpeakerDeviceChanged += this.HandleSpeakerDeviceChanged;
      this.softphoneEngine.MicrophoneDeviceChanged += this.HandleMicrophoneDeviceChanged;
      this.softphoneEngine.VoiceQualitySettingsChanged += this.HandleVoiceQualitySettingsChanged;
      this.softphoneEngine.TestCallOver += this.HandleTestCallOver;
      this.softphoneEngine.RtpStartPortChanged += this.HandleRtpStartPortChanged;
      this.softphoneEngine.SipOverTcpChanged += this.HandleSipOverTcpChanged;
      this.softphoneEngine.NetworkAdressChanged += this.HandleNetworkAdressChanged;
      this.softphoneEngine.HeadsetTakenOff += this.HandleHeadSetTakenOff;
      this.softphoneEngine.HeadsetTakenOn += this.HandleHeadSetTakenOn;
      this.softphoneEngine.HeadsetDocked += this.HandleHeadsetDocked;
      this.softphoneEngine.HeadsetUnDocked += this.HandleHeadsetUnDocked;
      this.softphoneEngine.HeadsetProximityChanged += this.HandleHeadsetProximityChanged;
      this.softphoneEngine.HeadsetTalkPressed += this.HandleHeadsetTalkPressed;
      this.softphoneEngine.HeadsetMutePressed += this.HandleHeadsetMutePressed;
      this.softphoneEngine.HeadsetVolumeUpPressed += this.HandleHeadsetVolumeUpPressed;
      this.softphoneEngine.HeadsetVolumeDownPressed += this.HandleHeadsetVolumeDownPressed;
      // The adapter's mute, accept and end-call signals use the same handlers as the engine's
      // headset events.
      this.HeadsetStateAdapter.HeadsetMuteStateChanged += this.HandleHeadsetMutePressed;
      this.HeadsetStateAdapter.HeadsetAcceptCall += this.HandleHeadsetAcceptCall;
      this.HeadsetStateAdapter.HeadsetEndCall += this.HandleHeadsetEndCall;
    }

    private void DeregisterEventHandler()
    {
      // Requires softphoneEngine to be non-null; ResetSoftphone and RegisterEventHandler call this
      // only once the engine exists.
      Logger.Debug("#{1} {0}", Logger.GetMyFullName(), 154);

      this.softphoneEngine.SpeakerLevelChanged -= this.HandleSpeakerLevelChanged;
      this.softphoneEngine.MicrophoneLevelChanged -= this.HandleMicrophoneLevelChanged;
      this.softphoneEngine.DtmfStarted -= this.HandleDtmfStarted;
      this.softphoneEngine.ResetSoftphone -= this.HandleResetSoftphone;
      this.softphoneEngine.SipStatusChanged -= this.HandleSipStatusChanged;
      this.softphoneEngine.IncomingCall -= this.HandleIncomingCall;
      this.softphoneEngine.CallEstablished -= this.HandleCallEstablished;
      this.softphoneEngine.IncomingCallCancelled -= this.HandleIncomingCallCancelled;

      this.softphoneEngine.SpeakerVolumeChanged -= this.HandleSpeakerVolumeChanged;
      this.softphoneEngine.MicrophoneVolumeChanged -= this.HandleMicrophoneVolumeChanged;
      this.softphoneEngine.MicrophoneMuteStateChanged -= this.HandleMicrophoneMuteStateChanged;
      this.softphoneEngine.SpeakerDeviceChanged -= this.HandleSpeakerDeviceChanged;
      this.softphoneEngine.MicrophoneDeviceChanged -= this.HandleMicrophoneDeviceChanged;
      this.softphoneEngine.VoiceQualitySettingsChanged -= this.HandleVoiceQualitySettingsChanged;
      this.softphoneEngine.TestCallOver -= this.HandleTestCallOver;
      this.softphoneEngine.RtpStartPortChanged -= this.HandleRtpStartPortChanged;
      this.softphoneEngine.SipOverTcpChanged -= this.HandleSipOverTcpChanged;
      this.softphoneEngine.NetworkAdressChanged -= this.HandleNetworkAdressChanged;

      this.softphoneEngine.HeadsetTakenOff -= this.HandleHeadSetTakenOff;
      this.softphoneEngine.HeadsetTakenOn -= this.HandleHeadSetTakenOn;
      this.softphoneEngine.HeadsetDocked -= this.HandleHeadsetDocked;
      this.softphoneEngine.HeadsetUnDocked -= this.HandleHeadsetUnDocked;
      this.softphoneEngine.HeadsetProximityChanged -= this.HandleHeadsetProximityChanged;
      this.softphoneEngine.HeadsetTalkPressed -= this.HandleHeadsetTalkPressed;
      this.softphoneEngine.HeadsetMutePressed -= this.HandleHeadsetMutePressed;
      this.softphoneEngine.HeadsetVolumeUpPressed -= this.HandleHeadsetVolumeUpPressed;
      this.softphoneEngine.HeadsetVolumeDownPressed -= this.HandleHeadsetVolumeDownPressed;
      this.HeadsetStateAdapter.HeadsetMuteStateChanged -= this.HandleHeadsetMutePressed;
      this.HeadsetStateAdapter.HeadsetAcceptCall -= this.HandleHeadsetAcceptCall;
      this.HeadsetStateAdapter.HeadsetEndCall -= this.HandleHeadsetEndCall;
    }

    /// <summary>
    /// Performs registered action when the headset is taken on head event occurs
    /// </summary>
    private void HandleHeadSetTakenOn(object sender, EventArgs e)
    {
      // Ignored until the engine has valid user data. IsAcdUser picks the mode at event time, and
      // a null action means nothing is configured for this trigger.
      if (!this.softphoneEngine.HasValidSoftphoneUserData)
      {
        return;
      }

      if (this.softphoneEngine.IsAcdUser)
      {
        if (this.headsetTakenOnFunctionAcd == null)
        {
          return;
        }

        Logger.Debug("{0}, {1}", Logger.GetMyFullName(), this.headsetTakenOnFunctionAcd.Function);
        this.SelectHeadsetAction(this.headsetTakenOnFunctionAcd);
      }
      else
      {
        if (this.headsetTakenOnFunctionDialer == null)
        {
          return;
        }

        Logger.Debug("{0}, {1}", Logger.GetMyFullName(), this.headsetTakenOnFunctionDialer.Function);
        this.SelectHeadsetAction(this.headsetTakenOnFunctionDialer);
      }
    }

    /// <summary>
    /// Performs the registered headset action
    /// </summary>
    /// <param name="headsetAction"></param>
    private void SelectHeadsetAction(HeadsetAction headsetAction)
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), headsetAction.Function);

      var action = headsetAction.Function;
      // Maps a HeadsetFunction to client events. CallAccept answers directly through the engine,
      // while CallEnd only raises DisregardCall. The combined functions raise two events in
      // sequence: BreakReady raises pause then ready, LogRegRelogout raises login then logoff.
      switch (action)
      {
        case HeadsetFunction.None:
          break;
        case HeadsetFunction.LogIn:
          this.InvokeHeadsetActionLogin();
          break;
        case HeadsetFunction.LogOff:
          this.InvokeHeadsetActionLogoff();
          break;
        case HeadsetFunction.CallAccept:
          this.AnswerCall();
          break;
        case HeadsetFunction.CallEnd:
          this.InvokeDisregardCall();
          break;
        case HeadsetFunction.Break:
          this.InvokeHeadsetActionPause();
          break;
        case HeadsetFunction.Ready:
          this.InvokeHeadsetActionReady();
          break;
        case HeadsetFunction.BreakReady:
          this.InvokeHeadsetActionPause();
          this.InvokeHeadsetActionReady();
          break;
        case HeadsetFunction.LogRegRelogout:
          this.InvokeHeadsetActionLogin();
          this.InvokeHeadsetActionLogoff();
          break;
        case HeadsetFunction.CallTarget:
          this.InvokeStartCall();
          break;
        default:
          return;
      }
    }

    /// <summary>
    /// Performs registered action when the headset is taken off head event occurs
    /// </summary>
    private void HandleHeadSetTakenOff(object sender, EventArgs e)
    {
      // Same gating as HandleHeadSetTakenOn: valid user data first, then the current mode's
      // taken-off action if one is set.
      if (!this.softphoneEngine.HasValidSoftphoneUserData)
      {
        return;
      }

      if (this.softphoneEngine.IsAcdUser)
      {
        if (this.headsetTakenOffFunctionAcd == null)
        {
          return;
        }

        Logger.Debug("{0}, {1}", Logger.GetMyFullName(), this.headsetTakenOffFunctionAcd.Function);
        this.SelectHeadsetAction(this.headsetTakenOffFunctionAcd);
      }
      else
      {
        if (this.headsetTakenOffFunctionDialer == null)
        {
          return;
        }

        Logger.Debug("{0}, {1}", Logger.GetMyFullName(), this.headsetTakenOffFunctionDialer.Function);
        this.SelectHeadsetAction(this.headsetTakenOffFunctionDialer);
      }
    }

    /// <summary>
    /// Performs registered action when the headset is undocked event occurs
    /// </summary>
    private void HandleHeadsetUnDocked(object sender, EventArgs e)
    {
      // Same gating as the wearing handlers, using the undocked action of the current mode.
      if (!this.softphoneEngine.HasValidSoftphoneUserData)
      {
        return;
      }

      if (this.softphoneEngine.IsAcdUser)
      {
        if (this.headsetUnDockedFunctionAcd == null)
        {
          return;
        }

        Logger.Debug("{0}, {1}", Logger.GetMyFullName(), this.headsetUnDockedFunctionAcd.Function);
        this.SelectHeadsetAction(this.headsetUnDockedFunctionAcd);
      }
      else
      {
        if (this.headsetUnDockedFunctionDialer == null)
        {
          return;
        }

        Logger.Debug("{0}, {1}", Logger.GetMyFullName(), this.headsetUnDockedFunctionDialer.Function);
        this.SelectHeadsetAction(this.headsetUnDockedFunctionDialer);
      }
    }

    /// <summary>
    /// Performs registered action when the headset is docked event occurs
    /// </summary>
    private void HandleHeadsetDocked(object sender, EventArgs e)
    {
      // Same gating as the wearing handlers, using the docked action of the current mode.
      if (!this.softphoneEngine.HasValidSoftphoneUserData)
      {
        return;
      }

      if (this.softphoneEngine.IsAcdUser)
      {
        if (this.headsetDockedFunctionAcd == null)
        {
          return;
        }

        Logger.Debug("{0}, {1}", Logger.GetMyFullName(), this.headsetDockedFunctionAcd.Function);
        this.SelectHeadsetAction(this.headsetDockedFunctionAcd);
      }
      else
      {
        if (this.headsetDockedFunctionDialer == null)
        {
          return;
        }
        Logger.Debug("{0}, {1}", Logger.GetMyFullName(), this.headsetDockedFunctionDialer.Function);
        this.SelectHeadsetAction(this.headsetDockedFunctionDialer);
      }
    }

    /// <summary>
    /// Performs registered action when the headset proximity event occurs
    /// </summary>
    /// <param name="args"></param>
    private void HandleHeadsetProximityChanged(object sender, HeadsetProximityEventArgs args)
    {
      // Logged before the user-data check, so proximity changes appear in the log even when they
      // are ignored.
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), args.HeadsetProximity);
      if (!this.softphoneEngine.HasValidSoftphoneUserData)
      {
        return;
      }

      // Each case logs the configured function, which may be null, then runs it only if set;
      // proximity values other than Far, Near and OutOfRange fall through without action.
      switch (args.HeadsetProximity)
      {
        case HeadsetProximity.Far:
          if (this.softphoneEngine.IsAcdUser)
          {
            Logger.Debug(
              "{0}, {1}",
              Logger.GetMyFullName(),
              this.headsetProximityFarFunctionAcd?.Function);
            if (this.headsetProximityFarFunctionAcd != null)
            {
              this.SelectHeadsetAction(this.headsetProximityFarFunctionAcd);
            }
          }
          else
          {
            Logger.Debug(
              "{0}, {1}",
              Logger.GetMyFullName(),
              this.headsetProximityFarFunctionDialer?.Function);
            if (this.headsetProximityFarFunctionDialer != null)
            {
              this.SelectHeadsetAction(this.headsetProximityFarFunctionDialer);
            }
          }

          break;
        case HeadsetProximity.Near:
          if (this.softphoneEngine.IsAcdUser)
          {
            Logger.Debug(
              "{0}, {1}",
              Logger.GetMyFullName(),
              this.headsetProximityNearFunctionAcd?.Function);
            if (this.headsetProximityNearFunctionAcd != null)
            {
              this.SelectHeadsetAction(this.headsetProximityNearFunctionAcd);
            }
          }
          else
          {
            Logger.Debug(
              "{0}, {1}",
              Logger.GetMyFullName(),
              this.headsetProximityNearFunctionDialer?.Function);
            if (this.headsetProximityNearFunctionDialer != null)
            {
              this.SelectHeadsetAction(this.headsetProximityNearFunctionDialer);
            }
          }

          break;
        case HeadsetProximity.OutOfRange:
          if (this.softphoneEngine.IsAcdUser)
          {
            Logger.Debug(
              "{0}, {1}",
              Logger.GetMyFullName(),
              this.headsetProximityOutOfRangeFunctionAcd?.Function);
            if (this.headsetProximityOutOfRangeFunctionAcd != null)
            {
              this.SelectHeadsetAction(this.headsetProximityOutOfRangeFunctionAcd);
            }
          }
          else
          {
            Logger.Debug(
              "{0}, {1}",
              Logger.GetMyFullName(),
              this.headsetProximityOutOfRangeFunctionDialer?.Function);
            if (this.headsetProximityOutOfRangeFunctionDialer != null)
            {
              this.SelectHeadsetAction(this.headsetProximityOutOfRangeFunctionDialer);
            }
          }

          break;
      }
    }

    /// <summary>
    /// Performs the volume down action for the headset speaker
    /// </summary>
    private void HandleHeadsetVolumeDownPressed(object sender, EventArgs e)
    {
      // Active only when the volume button feature is enabled.
      if (!this.buttonVolumeFeatureEnabled)
      {
        return;
      }

      Logger.Debug("{0}.{1}", Logger.GetMyFullName());

      // Steps down by 20 with a floor of 0: 55 becomes 35, 15 becomes 0.
      if (this.softphoneEngine.SpeakerVolume >= 20)
      {
        this.softphoneEngine.SpeakerVolume = this.softphoneEngine.SpeakerVolume - 20;
      }
      else
      {
        this.softphoneEngine.SpeakerVolume = 0;
      }
    }

    /// <summary>
    /// Performs the volume up action for the headset speaker
    /// </summary>
    private void HandleHeadsetVolumeUpPressed(object sender, EventArgs e)
    {
      if (!this.buttonVolumeFeatureEnabled)
      {
        return;
      }

      Logger.Debug("{0}.{1}", Logger.GetMyFullName());

      // Steps up by 20 with a ceiling of 100: 70 becomes 90, 85 becomes 100, and 80 reaches 100
      // through the first branch.
      if (this.softphoneEngine.SpeakerVolume <= 80)
      {
        this.softphoneEngine.SpeakerVolume = this.softphoneEngine.SpeakerVolume + 20;
      }
      else
      {
        this.softphoneEngine.SpeakerVolume = 100;
      }
    }

    /// <summary>
    /// Performs the registered headset action
    /// </summary>
    private void HandleHeadsetTalkPressed(object sender, EventArgs e)
    {
      // With no call connection (static PhoneCallConnectionId of 0) the configured talk action
      // runs first, independent of buttonTalkFeatureEnabled.
      if (SoftphoneEngineBase.PhoneCallConnectionId == 0 && this.headsetButtonTalkFunctionAcd != null)
      {
        this.SelectHeadsetAction(this.headsetButtonTalkFunctionAcd);
      }

      if (!this.buttonTalkFeatureEnabled)
      {
        return;
      }

      Logger.Debug("{0}", Logger.GetMyFullName());

      // With the feature on, a pending incoming call is answered; otherwise DisregardCall is
      // raised. Example: no call, talk action BreakReady, feature on gives pause, ready, then
      // DisregardCall.
      if (this.CurrentIncommingCall != null)
      {
        this.AnswerCall();
      }
      else
      {
        this.InvokeDisregardCall();
      }
    }

    /// <summary>
    /// Performs the Mute action for the headset microphone
    /// </summary>
    private void HandleHeadsetMutePressed(object sender, MutePressedEventArgs args)
    {
      // Button presses are filtered by the mute feature flag, but events whose sender is a
      // HeadsetConnection always pass. Mute true sets MicrophoneMuted to 1, false to 0.
      if (!this.buttonMuteFeatureEnabled && !(sender is HeadsetConnection))
      {
        return;
      }

      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), args.Mute);
      this.softphoneEngine.MicrophoneMuted = args.Mute ? 1 : 0;
    }

    /// <summary>
    /// Answers the call when the headset signals accept call
    /// </summary>
    private void HandleHeadsetAcceptCall(object sender, EventArgs args)
    {
      Logger.DebugM("");
      // Answers unconditionally, with no feature flag or user-data check, unlike the button
      // handlers.
      this.AnswerCall();
    }

    /// <summary>
    /// Disregards the call when the headset signals end call
    /// </summary>
    private void HandleHeadsetEndCall(object sender, EventArgs args)
    {
      Logger.DebugM("");
      // Raises DisregardCall unconditionally; nothing happens if no client has subscribed.
      this.InvokeDisregardCall();
    }

    private void HandleSipStatusChanged(object sender, SipStatusEventArgs args)
    {
      Logger.Debug("{0} SipStatus:{1}", Logger.GetMyFullName(), args.Status);
      // Relayed to subscribers with the engine's own arguments.
      this.InvokeSipStatusChanged(args);
    }

    private void HandleResetSoftphone(object sender, EventArgs e)
    {
      Logger.Debug(Logger.GetMyFullName());
      // Reuses the stored version, so the re-init branch depends on what the constructor received:
      // non-null means InitializeAndSetUpSoftphone, null means ReInitSoftphone(false).
      this.ResetSoftphone(this.applicationVersion);
    }

    #region humanized properties

    /// <summary>
    /// The Phonecall with the information about the current call with the call state
    /// </summary>
    private PhoneCallInfo CurrentIncommingCall
    {
      get
      {
        return this.currentIncommingCall;
      }

      set
      {
        // Every assignment raises AbleAnswerCallChanged, even when the value is unchanged or null;
        // writing the field directly skips that notification.
        Logger.DebugM(ObjectLogger.ObjectToString(value));
        this.currentIncommingCall = value;
        this.InvokeAbleAnswerCallChanged(value);
      }
    }

    public void HangUpCall()
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), this.currentPhoneLineInfo);
      // Passes the pending incoming call, which HandleCallEstablished sets to null once a call
      // connects.
      this.softphoneEngine.HangUpCall(this.currentIncommingCall);
    }

    /// <summary>
    /// flag state for has an incomming call
    /// </summary>
    public bool AbleAnswerCall
    {
      get
      {
        // True only between an incoming call and its establishment or a matching cancellation.
        return this.CurrentIncommingCall != null;
      }
    }

    public void AnswerCall()
    {
      Logger.Debug("{0}, {1}", Logger.GetMyFullName(), this.currentIncommingCall);
      // The engine call takes no call argument; currentIncommingCall is only logged here.
      this.softphoneEngine.AcceptCall();
    }

    public void HoldCall()
    {
      this.softphoneEngine.HoldCall();
    }

    public bool ClearCall()
    {
      // Returns the engine's result unchanged.
      return this.softphoneEngine.ClearConnection();
    }

    public void SetVoIPRecording(string file)
    {
      this.softphoneEngine.StartRecording(file);
    }

    public void StartPlaySound(Action callback = null)
    {
      this.softphoneEngine.StartPlaySound(callback);
    }

    public void StopPlaySound()
    {
      this.softphoneEngine.StopPlaySound();
    }

    public void StartDtmfSignal(DualToneMultiFrequencyTones tone)
    {
      Logger.Debug("InternalSoftphone.StartDTMFSignal {0}", tone);
      this.softphoneEngine.StartDtmfSignal(tone);
    }

    private void HandleDtmfStarted(object sender, DualToneMultiFrequencyEventArgs args)
    {
      // Forwarded with the engine's arguments but with this instance as sender.
      this.DtmfStarted?.Invoke(this, args);
    }

    /// <summary>
    /// The IP-Adressliste of all running IP Adresses
    /// </summary>
    /// <returns></returns>
    public IEnumerable<string> GetLocalAddressList()
    {
      return this.softphoneEngine.GetLocalAddressList();
    }

    /// <summary>
    /// The volume of the Speacker for ringing
    /// </summary>
    public int SpeakerRingingVolume
    {
      get
      {
        // Holds the value loaded from the registry or set by ChangeSpeakerRingingVolume.
        return this.speakerRingingVolume;
      }
    }

    public int SpeakerVolume
    {
      get
      {
        return this.speakerVolume;
      }

      private set
      {
        // Every assignment raises SpeakerVolumeChanged, including the first registry load and each
        // engine report.
        this.speakerVolume = value;
        this.SpeakerVolumeChanged?.Invoke(
          this,
          new AudioDeviceVolumeEventArgs(this.speakerVolume));
      }
    }

    private void HandleSpeakerVolumeChanged(object sender, LevelIndicatorEventArgs e)
    {
      // The engine's Level value becomes the cached speaker volume that SaveSpeakerVolume writes.
      this.SpeakerVolume = e.Level;
    }

    /// <summary>
    /// The Microphone if registered
    /// </summary>
    public int MicrophoneVolume
    {
       get
      {
        return this.microphoneVolume;
      }

      private set
      {
        // Every assignment raises MicrophoneVolumeChanged, including the first registry load.
        this.microphoneVolume = value;
        this.MicrophoneVolumeChanged?.Invoke(
          this,
          new AudioDeviceVolumeEventArgs(this.microphoneVolume));
      }

    }

    private void HandleMicrophoneVolumeChanged(object sender, LevelIndicatorEventArgs e)
    {
      // The engine's Level value becomes the cached microphone volume that SaveMicrophoneVolume
      // writes.
      this.MicrophoneVolume = e.Level;
    }

    private void HandleMicrophoneMuteStateChanged(object sender, MutePressedEventArgs eventArgs)
    {
      // Forwarded with this instance as sender; the engine's mute state itself is set in
      // HandleHeadsetMutePressed.
      this.MicrophoneMuteStateChanged?.Invoke(this, eventArgs);
    }

    private string SpeakerDevice
    {
      get
      {
        return this.speakerDevice;
      }

      set
      {
        this.speakerDevice = value;
      }
    }

    private string RingingDevice
    {
      get
      {
        return this.ringingDevice;
      }

      set
      {
        this.ringingDevice = value;
      }
    }

    private string MicrophoneDevice
    {
      get
      {
        return this.microphoneDevice;
      }

      set
      {
        this.microphoneDevice = value;
      }
    }

    private void HandleSpeakerDeviceChanged(object sender, DeviceNameEventArgs e)
    {
      // Engine-side device changes update the cached name, so UnregisterUser saves the device
      // actually in use.
      this.SpeakerDevice = e.Name;
    }

    private void HandleMicrophoneDeviceChanged(object sender, DeviceNameEventArgs e)
    {
      // Same as the speaker device: the cached name follows the engine for SaveMicrophoneName.
      this.MicrophoneDevice = e.Name;
    }

    private void HandleVoiceQualitySettingsChanged(object sender, EventArgs e)
    {
      // Takes a fresh object from the engine, which SaveVoiceQualitySettings writes at
      // unregistration.
      this.VoiceQualitySettings = this.softphoneEngine.GetVoiceQualitySettings();
    }

    private void HandleRtpStartPortChanged(object sender, EventArgs e)
    {
      // Cached and written to the registry at once, unlike most settings, which wait for
      // UnregisterUser.
      this.softphoneRtpStartPort = this.softphoneEngine.RtpStartPort;
      this.SaveRtpStartPort();
    }

    private void HandleSipOverTcpChanged(object sender, EventArgs e)
    {
      // Cached and written at once, like the RTP start port.
      this.useSipOverTcp = this.softphoneEngine.UseSipOverTcp;
      this.SaveSipOverTcp();
    }

    private void HandleNetworkAdressChanged(object sender, EventArgs e)
    {
      // Cached and written at once, and later returned by LoadNetworkAdress once readBefore is
      // set.
      this.softphoneNetworkAdress = this.softphoneEngine.CurrentAddress;
      this.SaveNetworkAdress();
    }

    private void HandleTestCallOver(object sender, EventArgs e)
    {
      // Forwarded with empty arguments and this instance as sender.
      this.TestCallOver?.Invoke(this, EventArgs.Empty);
    }

    private VoiceQualitySettings VoiceQualitySettings
    {
      get
      {
        return this.voiceQualitySettings;
      }

      set
      {
        this.voiceQualitySettings = value;
      }
    }

    /// <summary>
    /// Get and sets the current sip address from the softphone used for sending and receiving audio data
    /// </summary>
    public string CurrentAddress
    {
      get
      {
        return this.softphoneEngine.CurrentAddress;
      }

      set
      {
        // Passed to the engine; the cached softphoneNetworkAdress changes only when the engine
        // raises NetworkAdressChanged.
        this.softphoneEngine.CurrentAddress = value;
      }
    }

    /// <summary>
    /// The current registered name of the User on the server
    /// </summary>
    public string RegisterName
    {
      get
      {
        // Empty before the first RegisterUser; for lines without registration, such as
        // ConnectDialer's, the domain, which there is the proxy address, is returned.
        if (this.currentPhoneLineInfo == null)
        {
          return String.Empty;
        }

        if (!this.currentPhoneLineInfo.RegistrationRequired)
        {
          return this.currentPhoneLineInfo.Domain;
        }

        return this.currentPhoneLineInfo.RegisterName;
      }
    }

    /// <summary>
    /// Returns if the softphone is registered on the server
    /// </summary>
    public bool IsRegistered => this.softphoneEngine.IsRegistered;

    /// <summary>
    /// true if there is an active call 
    /// </summary>
    public bool HasActiveCall => this.softphoneEngine.HasActiveCall;

    /// <summary>
    /// list of the audio output device names
    /// </summary>
    public IList<string> OutputAudioDevices => this.softphoneEngine.OutputAudioDevices;

    /// <summary>
    /// list of the audio input device names
    /// </summary>
    public IList<string> InputAudioDevices => this.softphoneEngine.InputAudioDevices;

    /// <summary>
    /// flag is allready there an incomming call
    /// </summary>
    public bool AbleToConnectDialer { get; set; }

    /// <summary>
    /// true if no call connection is active
    /// </summary>
    public bool AbleToStartTestCall =>
      SoftphoneEngineBase.PhoneCallConnectionId == 0;

    public bool AbleToStopTestCall
    {
      // A test call can be stopped only while a connection exists and the engine marks it as a
      // test call.
      get { return SoftphoneEngineBase.PhoneCallConnectionId != 0 && this.softphoneEngine.TestCallActive; }
    }

    #endregion humanized properties

    #region humanized public Plantronics methods

    #region HeadsetActions

    /// <summary>
    /// Public acces to the comboboxvalues for all needed dopdowns
    /// </summary>
    public IEnumerable<HeadsetAction> ActionListAcd => this.actionListAcd;

    /// <summary>
    /// Public acces to the comboboxvalues for all needed dopdowns
    /// </summary>
    public IEnumerable<HeadsetAction> ActionListDialer => this.actionListDialer;

    /// <summary>
    /// Public acces to the comboboxvalues for talkbutton dopdown
    /// </summary>
    public IEnumerable<HeadsetAction> ActionListTalkButton => this.actionListTalkButton;

    /// <summary>
    /// Public accessor for headsetTakenOffFunctionAcd
    /// </summary>
    public HeadsetAction HeadsetTakenOffFunctionAcd => this.headsetTakenOffFunctionAcd ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetTakenOffFunctionDialer
    /// </summary>
    public HeadsetAction HeadsetTakenOffFunctionDialer => this.headsetTakenOffFunctionDialer ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetTakenOnFunctionAcd
    /// </summary>
    public HeadsetAction HeadsetTakenOnFunctionAcd => this.headsetTakenOnFunctionAcd ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetTakenOnFunctionDialer
    /// </summary>
    public HeadsetAction HeadsetTakenOnFunctionDialer => this.headsetTakenOnFunctionDialer ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetUndockedFunctionAcd
    /// </summary>
    public HeadsetAction HeadsetUndockedFunctionAcd => this.headsetUnDockedFunctionAcd ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetUndockedFunctionDialer
    /// </summary>
    public HeadsetAction HeadsetUndockedFunctionDialer => this.headsetUnDockedFunctionDialer ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetDockedFunctionAcd
    /// </summary>
    public HeadsetAction HeadsetDockedFunctionAcd => this.headsetDockedFunctionAcd ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetDockedFunctionDialer
    /// </summary>
    public HeadsetAction HeadsetDockedFunctionDialer => this.headsetDockedFunctionDialer ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetProximityNearFunctionAcd
    /// </summary>
    public HeadsetAction HeadsetProximityNearFunctionAcd => this.headsetProximityNearFunctionAcd ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetProximityNearFunctionDialer
    /// </summary>
    public HeadsetAction HeadsetProximityNearFunctionDialer => this.headsetProximityNearFunctionDialer ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetProximityFarFunctionAcd
    /// </summary>
    public HeadsetAction HeadsetProximityFarFunctionAcd => this.headsetProximityFarFunctionAcd ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetProximityFarFunctionDialer
    /// </summary>
    public HeadsetAction HeadsetProximityFarFunctionDialer => this.headsetProximityFarFunctionDialer ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetProximityOutOfRangeFunctionAcd
    /// </summary>
    public HeadsetAction HeadsetProximityOutOfRangeFunctionAcd => this.headsetProximityOutOfRangeFunctionAcd ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetProximityOutOfRangeFunctionDialer
    /// </summary>
    public HeadsetAction HeadsetProximityOutOfRangeFunctionDialer => this.headsetProximityOutOfRangeFunctionDialer ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetButtonTalkFunctionAcd
    /// </summary>
    public HeadsetAction HeadsetButtonTalkFunction => this.headsetButtonTalkFunctionAcd ?? new HeadsetAction(Captions.Nichts_unternehmen, HeadsetFunction.None);

    /// <summary>
    /// Public accessor for headsetBreakReasonAcd
    /// </summary>
    public object HeadsetBreakReasonAcd => this.headsetBreakReasonAcd ?? new BreakReason(String.Empty);

    /// <summary>
    /// Public accessor for headsetBreakReasonDialer
    /// </summary>
    public object HeadsetBreakReasonDialer => this.headsetBreakReasonDialer ?? new BreakReason(String.Empty);

    #endregion HeadsetActions

    /// <summary>
    /// Public accessor for has wearing sensor
    /// </summary>
    public bool HasWearingSensor => this.softphoneEngine.HasWearingSensor;

    /// <summary>
    /// Public accessor for has proxmity sensor
    /// </summary>
    public bool HasProximity => this.softphoneEngine.HasProximity;

    /// <summary>
    /// Public accessor for has docking sensor
    /// </summary>
    public bool HasDocking => this.softphoneEngine.HasDocking;

    /// <summary>
    /// Public accessor for has any button
    /// </summary>
    public bool ButtonVolumeFeatureEnabled => this.buttonVolumeFeatureEnabled;

    /// <summary>
    /// Public accessor for has any button
    /// </summary>
    public bool ButtonTalkFeatureEnabled => this.buttonTalkFeatureEnabled;

    /// <summary>
    /// Public accessor for has any button
    /// </summary>
    public bool ButtonMuteFeatureEnabled => this.buttonMuteFeatureEnabled;

    /// <summary>
    /// Public accessor for active voice announcement
    /// </summary>
    public bool VoiceAnnouncementEnabled => this.voiceAnnouncementFeatureEnabled;

    /// <summary>
    /// Public accessor for active ringing on other device
    /// </summary>
    public bool RingingOnOtherDeviceEnabled => this.ringingOnOtherDeviceEnabled;

    /// <summary>
    /// Public accessor for secure state
    /// </summary>
    public bool IsSecure
    {
      // Read from the engine on each access.
      get { return this.softphoneEngine.IsSecure; }
    }

    /// <summary>
    /// Public accessor certificate info
    /// </summary>
    public string CertificateInfo
    {
      // Fetched from the engine on each access; nothing is cached here.
      get { return this.softphoneEngine.GetCertificateInfo(); }
    }

    #endregion humanized methodes

    #region AbtoPhone events

    private void HandleIncomingCall(object sender, GEventArgs<PhoneCallInfo> args)
    {
      Logger.Debug(Logger.GetMyFullName());
      // A null item still clears the pending call below, but the headset adapter is told only
      // about real calls.
      if (args.Item != null)
      {
        this.HeadsetStateAdapter.StartCall();
      }

      // Through the property, so AbleAnswerCallChanged fires for both new and null calls.
      this.CurrentIncommingCall = args.Item;
    }

    private void HandleCallEstablished(object sender, GEventArgs<PhoneCallInfo> args)
    {
      Logger.Debug(Logger.GetMyFullName());

      // The headset adapter is told before the pending call is cleared and AbleAnswerCallChanged
      // fires.
      this.HeadsetStateAdapter.AcceptCall();

      this.CurrentIncommingCall = null;
      // Only connections made through ConnectDialer carry a DTMF job.
      if (this.dtmfJobOnConnect == null)
      {
        return;
      }

      // call established
      Thread.Sleep(1000);
      // After the one-second wait above, each character is mapped by
      // DualToneMultiFrequencyHelper.GetTone and sent with 300 ms between tones, all on the thread
      // that raised CallEstablished. Example: 6 digits take about 1000 + 6 × 300 = 2800 ms.
      var tones = this.dtmfJobOnConnect.Digits;
      foreach (var tone in tones.ToCharArray())
      {
        this.softphoneEngine.StartDtmfSignal(DualToneMultiFrequencyHelper.GetTone(tone));
        Thread.Sleep(300);
      }

      // Cleared so later calls send nothing; Registered is then raised again for the dialer
      // client.
      this.dtmfJobOnConnect = null;
      if (this.SipStatusChanged != null)
      {
        this.SipStatusChanged(this, new SipStatusEventArgs(SipStatus.Registered));
      }
    }

    private void HandleIncomingCallCancelled(object sender, GEventArgs<PhoneCallInfo> args)
    {
      // args.Item is dereferenced for logging and comparison, so the engine must supply a call
      // with line info.
      Logger.TraceM(ObjectLogger.ObjectToString(args.Item.PhoneLineInfo));

      // The adapter is told to end the call even when no call was pending or the line differs.
      this.HeadsetStateAdapter.EndCall();
      if (this.CurrentIncommingCall != null)
      {
        // Only a cancellation on the same line, matched by MId, clears the pending call; a
        // different line leaves it in place.
        if (args.Item.PhoneLineInfo.MId == this.CurrentIncommingCall.PhoneLineInfo.MId)
        {
          this.CurrentIncommingCall = null;
        }
        else
        {
          Logger.InfoM("abort because of different line");
          Logger.TraceM("PhoneLineInfo: {0}", ObjectLogger.ObjectToString(this.CurrentIncommingCall?.PhoneLineInfo));
        }
      }
      else
      {
        Logger.InfoM("abort because of no call");
      }
    }
    #endregion AbtoPhone events

    public void ChangeVoiceQualitySettings(VoiceQualitySettings settings)
    {
      // Ignored for null settings or before the engine is initialized, and in those cases the
      // cached VoiceQualitySettings is not updated either.
      if (settings == null)
      {
        return;
      }

      if (!this.softphoneEngine.IsInitialized)
      {
        return;
      }

      Logger.Debug("InternalSoftphone.ChangeVoiceQualitySettings {0}", settings);
      this.softphoneEngine.ChangeVoiceQualitySettings(settings);
      this.VoiceQualitySettings = settings;
      // The audio restart runs synchronously here, unlike the public RestartAudioSubsystem, and
      // AudioSubsystemResetted is not raised.
      this.softphoneEngine.RestartAudioSubsystem();
    }

    public VoiceQualitySettings GetVoiceQualitySettings()
    {
      // Read from the engine, not from the cached voiceQualitySettings field.
      return this.softphoneEngine.GetVoiceQualitySettings();
    }
    private void HandleMicrophoneLevelChanged(object sender, LevelIndicatorEventArgs levelIndicatorEventArgs)
    {
      // Forwarded with the same arguments and this instance as sender.
      this.MicrophoneLevelIndicatorChanged?.Invoke(this, levelIndicatorEventArgs);
    }

    private void HandleSpeakerLevelChanged(object sender, LevelIndicatorEventArgs levelIndicatorEventArgs)
    {
      this.SpeakerLevelIndicatorChanged?.Invoke(this, levelIndicatorEventArgs);
    }

    /// <summary>
    /// Invokes the AbleAnswerCallChanged-Eventhandler
    /// </summary>
    private void InvokeAbleAnswerCallChanged(PhoneCallInfo value)
    {
      Logger.Debug(Logger.GetMyFullName());
      // The value argument is not used; subscribers query AbleAnswerCall for the new state.
      this.InvokeEventHandler(this.AbleAnswerCallChanged, EventArgs.Empty);
    }

    private void InvokeStartCall()
    {
      // Like the other Invoke methods, this returns silently when no client has subscribed.
      if (this.StartCall == null)
      {
        return;
      }

      Logger.Debug(Logger.GetMyFullName());
      this.StartCall(this, EventArgs.Empty);
    }

    private void InvokeDisregardCall()
    {
      if (this.DisregardCall == null)
      {
        return;
      }

      Logger.Debug(Logger.GetMyFullName());
      this.DisregardCall(this, EventArgs.Empty);
    }

    private void InvokeHeadsetActionPause()
    {
      if (this.HeadsetActionPause == null)
      {
        return;
      }

      Logger.Debug(Logger.GetMyFullName());

      // Without valid user data nothing is raised. The break reason comes from the current mode,
      // an empty BreakReason when none is set, and the pause announcement plays after subscribers
      // have handled the event; with no subscriber it is not played either.
      if (!this.softphoneEngine.HasValidSoftphoneUserData)
      {
        return;
      }

      this.HeadsetActionPause(
        this,
        this.softphoneEngine.IsAcdUser ? new BreakCodeIdEventArgs(((BreakReason)this.HeadsetBreakReasonAcd).ItemId) : new BreakCodeIdEventArgs(((BreakReason)this.HeadsetBreakReasonDialer).ItemId));

      this.softphoneEngine.PlayPause();
    }

    private void InvokeHeadsetActionReady()
    {
      if (this.HeadsetActionReady == null)
      {
        return;
      }

      Logger.Debug(Logger.GetMyFullName());
      // Raised for Ready and for the second half of BreakReady; no announcement is played here.
      this.HeadsetActionReady(this, EventArgs.Empty);
    }

    private void InvokeHeadsetActionLogoff()
    {
      if (this.HeadsetActionLogoff == null)
      {
        return;
      }

      Logger.Debug(Logger.GetMyFullName());
      // Raised for LogOff and for the second half of LogRegRelogout.
      this.HeadsetActionLogoff(this, EventArgs.Empty);
    }

    private void InvokeHeadsetActionLogin()
    {
      if (this.HeadsetActionLogin == null)
      {
        return;
      }

      Logger.Debug(Logger.GetMyFullName());
      // Raised for LogIn and for the first half of LogRegRelogout.
      this.HeadsetActionLogin(this, EventArgs.Empty);
    }

    private void InvokeSipStatusChanged(SipStatusEventArgs args)
    {
      if (this.SipStatusChanged == null)
      {
        return;
      }

      // Also used by RegisterUser for lines that need no registration.
      this.SipStatusChanged(this, args);
    }

    /// <summary>
    /// Dispose the class with the probidiphone stuff
    /// </summary>
    public void Dispose()
    {
      // Repeated calls do nothing once the disposed flag is set.
      if (this.disposed)
      {
        return;
      }

      if (this.softphoneEngine != null)
      {
        // Releases the engine's resources; event handlers attached to it are not detached here.
        this.softphoneEngine.DisposeAbtoPhone();
      }

      if (this.HeadsetStateAdapter != null)
      {
        // Detaches the headset adapter attached in the constructor.
        HeadsetStateAdapter.Detach();
      }

      this.disposed = true;
    }

    public void StartClientExitProcedure()
    {
      if (this.softphoneEngine != null)
      {
        // Forwarded to the engine only if it exists; nothing else is done here.
        this.softphoneEngine.StartClientExitProcedure();
      }
    }
  }
}
