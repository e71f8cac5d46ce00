/*
 * Declares the contract the client uses to drive a softphone: SIP registration, live calls and
 * test calls, audio devices and volumes, network options, voice processing and headset behaviour.
 * State is reported through get-only properties and events. Every property is get-only except
 * CurrentAddress and AbleToConnectDialer, so all other settings are altered through the Change*,
 * Register, Connect and call methods.
 */
namespace AgentClient.CrossCutting.SoftphoneInterface
{
  using System;
  using System.Collections.Generic;

  public interface ISoftphone
  {
    /// <summary>
    /// The event carries only EventArgs, so any value a handler needs has to be read back from the
    /// properties, such as AbleAnswerCall.
    /// </summary>
    event EventHandler AbleAnswerCallChanged;

    event EventHandler<SipStatusEventArgs> SipStatusChanged;

    event EventHandler<LevelIndicatorEventArgs> SpeakerLevelIndicatorChanged;

    event EventHandler<LevelIndicatorEventArgs> MicrophoneLevelIndicatorChanged;

    event EventHandler AudioSubsystemResetted;

    event EventHandler TestCallOver;

    event EventHandler StartCall;

    event EventHandler DisregardCall;

    event EventHandler HeadsetActionLogin;

    event EventHandler HeadsetActionLogoff;

    /// <summary>
    /// Unlike the other headset action events, pause passes a BreakCodeIdEventArgs payload instead
    /// of plain EventArgs.
    /// </summary>
    event EventHandler<BreakCodeIdEventArgs> HeadsetActionPause;

    event EventHandler HeadsetActionReady;

    event EventHandler<DualToneMultiFrequencyEventArgs> DtmfStarted;

    void SetComboboxTexts();

    void AnswerCall();

    void HangUpCall();

    bool ClearCall();

    bool AbleAnswerCall { get; }

    bool HasActiveCall { get; }

    /// <summary>
    /// Dispose is declared directly rather than inherited from IDisposable, so a variable typed as
    /// ISoftphone cannot go in a using statement and callers must call Dispose themselves.
    /// </summary>
    void Dispose();

    IEnumerable<string> GetLocalAddressList();

    int SpeakerVolume { get; }

    int SpeakerRingingVolume { get; }

    int MicrophoneVolume { get; }

    /// <summary>
    /// This is one of only two settable properties; the others can only be read.
    /// </summary>
    string CurrentAddress { get; set; }

    string RegisterName { get; }

    bool IsRegistered { get; }

    IList<string> OutputAudioDevices { get; }

    IList<string> InputAudioDevices { get; }

    bool AbleToConnectDialer { get; set; }

    bool AbleToStartTestCall { get; }

    bool AbleToStopTestCall { get; }

    /// <summary>
    /// Each headset setting comes as an Acd and a Dialer variant. The matching Change method
    /// chooses between them with its isAcdSession flag, for example true for the Acd variant.
    /// </summary>
    IEnumerable<HeadsetAction> ActionListAcd { get; }

    IEnumerable<HeadsetAction> ActionListDialer { get; }

    IEnumerable<HeadsetAction> ActionListTalkButton { get; }

    HeadsetAction HeadsetTakenOffFunctionAcd { get; }

    HeadsetAction HeadsetTakenOffFunctionDialer { get; }

    HeadsetAction HeadsetTakenOnFunctionAcd { get; }

    HeadsetAction HeadsetTakenOnFunctionDialer { get; }

    HeadsetAction HeadsetUndockedFunctionAcd { get; }

    HeadsetAction HeadsetUndockedFunctionDialer { get; }

    HeadsetAction HeadsetDockedFunctionAcd { get; }

    HeadsetAction HeadsetDockedFunctionDialer { get; }

    HeadsetAction HeadsetProximityNearFunctionAcd { get; }

    HeadsetAction HeadsetProximityNearFunctionDialer { get; }

    HeadsetAction HeadsetProximityFarFunctionAcd { get; }

    HeadsetAction HeadsetProximityFarFunctionDialer { get; }

    HeadsetAction HeadsetProximityOutOfRangeFunctionAcd { get; }

    HeadsetAction HeadsetProximityOutOfRangeFunctionDialer { get; }

    /// <summary>
    /// The talk button has a single setting, so ChangeHeadsetButtonTalkFunction takes no
    /// isAcdSession flag.
    /// </summary>
    HeadsetAction HeadsetButtonTalkFunction { get; }

    /// <summary>
    /// Break reasons are typed object, so callers and implementations must agree on the concrete
    /// type outside this contract.
    /// </summary>
    object HeadsetBreakReasonAcd { get; }

    object HeadsetBreakReasonDialer { get; }

    bool HasWearingSensor { get; }

    bool HasProximity { get; }

    bool HasDocking { get; }

    bool ButtonVolumeFeatureEnabled { get; }

    bool ButtonTalkFeatureEnabled { get; }

    bool ButtonMuteFeatureEnabled { get; }

    bool VoiceAnnouncementEnabled { get; }

    bool RingingOnOtherDeviceEnabled { get; }

    bool IsSecure { get; }

    string CertificateInfo { get; }

    /// <summary>
    /// Voice quality is read and written as one VoiceQualitySettings object through this get and
    /// change pair.
    /// </summary>
    void ChangeVoiceQualitySettings(VoiceQualitySettings settings);

    VoiceQualitySettings GetVoiceQualitySettings();

    void StartDtmfSignal(DualToneMultiFrequencyTones tone);

    void ResetSoftphone(Version applicationInfo);

    event EventHandler<AudioDeviceVolumeEventArgs> SpeakerVolumeChanged;

    event EventHandler<AudioDeviceVolumeEventArgs> MicrophoneVolumeChanged;

    event EventHandler<MutePressedEventArgs> MicrophoneMuteStateChanged;

    /// <summary>
    /// Volumes are plain ints and this contract sets no range, so any limits rest with the
    /// implementation.
    /// </summary>
    void ChangeSpeakerVolume(int outputVolume);

    void ChangeSpeakerRingingVolume(int outputVolume);

    void ChangeMicrophoneVolume(int outputVolume);

    void ChangeNetworkAdapter(string selectedIp);

    AudioDeviceSettings GetMicrophoneSettings();

    AudioDeviceSettings GetSpeakerSettings();

    AudioDeviceSettings GetRingingSettings();

    void ChangeMicrophoneSettings(AudioDeviceSettings getAudioSettingsInfo);

    void ChangeSpeakerSettings(AudioDeviceSettings getAudioSettingsInfo);

    void ChangeRingingSpeakerSettings(AudioDeviceSettings getAudioSettingsInfo);

    /// <summary>
    /// RegisterUser and MakeTestCall take the same SoftphoneUserData type, so one user record can
    /// be passed to both.
    /// </summary>
    void RegisterUser(SoftphoneUserData softphoneUserData);

    /// <summary>
    /// Unlike RegisterUser, connecting the dialer receives its name, proxy address and password as
    /// separate strings.
    /// </summary>
    void ConnectDialer(string name, string customerName, string sipProxyAddress, string sipPassword);

    void UnregisterUser();

    void RestartAudioSubsystem();

    void MakeTestCall(SoftphoneUserData softphoneUserData);

    void StopTestCall();

    /// <summary>
    /// The RTP start port and SIP over TCP each use a getter method and a Change method instead of
    /// a property.
    /// </summary>
    int GetRtpStartPort();

    bool GetSipOverTcp();

    void ChangeRtpStartPort(int rtpStartPort);

    void ChangeSipOverTcp(bool useSipOverTcp);

    void ChangeHeadsetTakenOffFunction(HeadsetAction function, bool isAcdSession);

    void ChangeHeadsetTakenOnFunction(HeadsetAction headsetAction, bool isAcdSession);

    void ChangeHeadsetUndockedFunction(HeadsetAction function, bool isAcdSession);

    void ChangeHeadsetDockedFunction(HeadsetAction headsetAction, bool isAcdSession);

    void ChangeHeadsetProximityNearFunction(HeadsetAction headsetAction, bool isAcdSession);

    void ChangeHeadsetProximityFarFunction(HeadsetAction headsetAction, bool isAcdSession);

    void ChangeHeadsetProximityOutOfRangeFunction(HeadsetAction headsetAction, bool isAcdSession);

    void ChangeHeadsetButtonTalkFunction(HeadsetAction headsetAction);

    void ChangeHeadsetBreakReason(object breakReason, bool isAcdSession);

    void ChangeButtonTalkFeatureEnabled(bool enabled);

    void ChangeButtonVolumeFeatureEnabled(bool enabled);

    void ChangeButtonMuteFeatureEnabled(bool enabled);

    void ChangeVoiceAnnouncementFeatureEnabled(bool enabled);

    void ChangeRingingOnOtherDeviceFeatureEnabled(bool enabled);

    /// <summary>
    /// These handlers have the EventHandler signature of object and EventArgs, so they can be
    /// attached to matching events directly.
    /// </summary>
    void HandleHeadsetActionReadyInvoked(object sender, EventArgs e);

    void HandleHeadsetActionPauseInvoked(object sender, EventArgs e);

    void HandleHeadsetActionLogoutInvoked(object sender, EventArgs e);

    void HandleHeadsetActionLoginInvoked(object sender, EventArgs e);

    void SavePlantronicsSettings(bool isAcdSession);

    void HoldCall();

    void SetVoIPRecording(string file);

    void StartPlaySound(Action callback);

    void StopPlaySound();

    void StartClientExitProcedure();
  }
}
