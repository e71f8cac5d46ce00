/*
 * Declares the contract a softphone engine offers inside this assembly: speaker, ringing and
 * microphone volumes and device settings, network and SIP transport setup, registration, call
 * control, test calls, DTMF, recording, prompt sounds and headset sensor and button input. Callers
 * act through the methods and hear about results through the events, such as incoming or
 * established calls, SIP status changes and headset presses. Each Get*Settings method is paired
 * with a Change*Settings method, and these pairs let callers read settings and write them back.
 */
using AgentClient.CrossCutting.SoftphoneInterface;
using System;
using System.Collections.Generic;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Softphone.Information;

namespace AgentClient.Softphone.Engine
{
    /// <summary>
    /// Being internal, it can only be implemented or used within this assembly and its friend
    /// assemblies.
    /// </summary>
    internal interface ISoftphoneEngineBase
	{
		int SpeakerVolume { get; set; }

		/// <summary>
		/// Ringing has its own volume apart from SpeakerVolume, matching the separate
		/// GetRingingSettings and ChangeRingingSpeakerSettings pair.
		/// </summary>
		int SpeakerRingingVolume { get; set; }

		int MicrophoneVolume { get; set; }

		#region Properties

		string CurrentAddress { get; set; }
		bool IsRegistered { get; }
		bool HasActiveCall { get; }
		IList<string> OutputAudioDevices { get; }
		IList<string> InputAudioDevices { get; }
		bool TestCallActive { get; }
		bool HasWearingSensor { get; }
		bool HasProximity { get; }
		bool HasDocking { get; }

		#endregion Properties

		#region Methods

		void ChangeNetworkAdapter(string selectedIp);

		AudioDeviceSettings GetMicrophoneSettings();

		AudioDeviceSettings GetSpeakerSettings();

        AudioDeviceSettings GetRingingSettings();

        void ChangeMicrophoneSettings(AudioDeviceSettings getAudioSettingsInfo);

		void ChangeSpeakerSettings(AudioDeviceSettings getAudioSettingsInfo);

        void ChangeRingingSpeakerSettings(AudioDeviceSettings getAudioSettingsInfo);

        void RegisterUserData(SoftphoneSettings settings);

		/// <summary>
		/// Takes the same PhoneCallInfo type that IncomingCall and CallEstablished carry in
		/// GEventArgs, so a caller can hang up a call with the object those events gave it.
		/// </summary>
		void HangUpCall(PhoneCallInfo currentIncommingCall);

		void SetLastUsedDevices(string speakerName, string microphoneName);

		void StartCall(string dialNumber);

		bool HasValidSoftphoneUserData { get; }

		void UnregisterUser();

		bool IsAcdUser { get; }

		void RestartAudioSubsystem();

		bool IsInitialized { get; }

		void MakeTestCall();

		void StopTestCall();

		void AcceptCall();

		IList<string> GetLocalAddressList();

		string GetCertificateInfo();

		bool IsSecure { get; }

		void StartDtmfSignal(DualToneMultiFrequencyTones tone);

		int RtpStartPort { get; set; }

		bool UseSipOverTcp { get; set; }

		VoiceQualitySettings GetVoiceQualitySettings();

		void ChangeVoiceQualitySettings(IVoiceQualitySettings settings);

		void DisposeAbtoPhone();

		void PlayReady();

		void PlayPause();

		void PlayLogOut();

		void PlayLogIn();
		void InitializeAndSetUpSoftphone();


		/// <summary>
		/// C# applies an optional parameter's default at the call site from the declared signature.
		/// A call made through this interface without an argument therefore passes false, whatever
		/// default the implementing class declares.
		/// </summary>
		void ReInitSoftphone(bool force = false);

		event EventHandler<LevelIndicatorEventArgs> SpeakerLevelChanged;

		event EventHandler<LevelIndicatorEventArgs> MicrophoneLevelChanged;

		event EventHandler<LevelIndicatorEventArgs> SpeakerVolumeChanged;

		event EventHandler<LevelIndicatorEventArgs> MicrophoneVolumeChanged;

		event EventHandler<DeviceNameEventArgs> SpeakerDeviceChanged;

		event EventHandler<DeviceNameEventArgs> MicrophoneDeviceChanged;

		/// <summary>
		/// Typed as int, not bool, so the values that mean muted are set by the implementation.
		/// </summary>
		int MicrophoneMuted { get; set; }

		event EventHandler<MutePressedEventArgs> MicrophoneMuteStateChanged;

		event EventHandler VoiceQualitySettingsChanged;

		event EventHandler TestCallOver;

		event EventHandler RtpStartPortChanged;

		event EventHandler SipOverTcpChanged;

		event EventHandler NetworkAdressChanged;

		event EventHandler<GEventArgs<PhoneCallInfo>> IncomingCall;

		event EventHandler<GEventArgs<PhoneCallInfo>> CallEstablished;

		event EventHandler<GEventArgs<PhoneCallInfo>> IncomingCallCancelled;

		/// <summary>
		/// Outgoing Tone sent
		/// </summary>
		event EventHandler<DualToneMultiFrequencyEventArgs> DtmfStarted;

		event EventHandler ResetSoftphone;

		event EventHandler<SipStatusEventArgs> SipStatusChanged;

		event EventHandler HeadsetTakenOff;

		event EventHandler HeadsetTakenOn;

		event EventHandler HeadsetDocked;

		event EventHandler HeadsetUnDocked;

		event EventHandler<HeadsetProximityEventArgs> HeadsetProximityChanged;

		event EventHandler<MutePressedEventArgs> HeadsetMutePressed;

		event EventHandler HeadsetTalkPressed;

		event EventHandler HeadsetVolumeDownPressed;

		event EventHandler HeadsetVolumeUpPressed;
		void StartRecording(string file);
		void StartPlaySound(Action callback);
		void StopPlaySound();
		void StartClientExitProcedure();
		void HoldCall();
		bool ClearConnection();

		#endregion Methods
	}
}
