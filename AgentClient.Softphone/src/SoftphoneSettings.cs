/*
 * Plain container for softphone configuration that callers fill in and read back. Each property
 * reads and writes its own private field with no validation, conversion or change notification.
 * Until they are set, the numbers are 0, the flags are false and the strings are null.
 */
using AgentClient.CrossCutting.SoftphoneInterface;

namespace AgentClient.Softphone
{
  public class SoftphoneSettings
  {
    /// <summary>
    /// Backing fields for the properties below; nothing else in this class touches them.
    /// </summary>
    private SoftphoneUserData userData;
    private int speakerVolume;
    private int speakerRingingVolume;
    private int microphoneVolume;
    private string speakerName;
    private string microphoneName;
    private VoiceQualitySettings voiceQualitySettings;
    private int rtpStartPort;
    private int keepAliveTimeRtp;
    private string networkAdress;
    private bool sipOverTcp;
    private string ringingName;
    private bool ringingOnOtherDeviceEnabled;
    private bool voiceAnnouncementFeatureEnabled;

    /// <summary>
    /// The setter replaces the stored user data as a whole; this class never merges or inspects it.
    /// </summary>
    public SoftphoneUserData UserData
    {
      get
      {
        return this.userData;
      }
      set
      {
        this.userData = value;
      }
    }

    /// <summary>
    /// Volumes are stored exactly as given; negative or very large values are neither clamped nor
    /// rejected here.
    /// </summary>
    public int SpeakerVolume
    {
      get
      {
        return this.speakerVolume;
      }
      set
      {
        this.speakerVolume = value;
      }
    }

    public int SpeakerRingingVolume
    {
      get
      {
        return this.speakerRingingVolume;
      }
      set
      {
        this.speakerRingingVolume = value;
      }
    }

    public int MicrophoneVolume
    {
      get
      {
        return this.microphoneVolume;
      }
      set
      {
        this.microphoneVolume = value;
      }
    }

    /// <summary>
    /// Device names are kept as plain strings, and an empty or null name is accepted unchanged.
    /// </summary>
    public string SpeakerName
    {
      get
      {
        return this.speakerName;
      }
      set
      {
        this.speakerName = value;
      }
    }

    public string MicrophoneName
    {
      get
      {
        return this.microphoneName;
      }
      set
      {
        this.microphoneName = value;
      }
    }

    public VoiceQualitySettings VoiceQualitySettings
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
    /// Any int is accepted here, including values outside the port range 0 to 65535.
    /// </summary>
    public int RtpStartPort
    {
      get
      {
        return this.rtpStartPort;
      }
      set
      {
        this.rtpStartPort = value;
      }
    }

    /// <summary>
    /// Stored unconverted; nothing in this class fixes its unit or range.
    /// </summary>
    public int KeepAliveTimeRtp
    {
      get
      {
        return this.keepAliveTimeRtp;
      }
      set
      {
        this.keepAliveTimeRtp = value;
      }
    }

    public string NetworkAdress
    {
      get
      {
        return this.networkAdress;
      }
      set
      {
        this.networkAdress = value;
      }
    }

    public bool SipOverTcp
    {
      get
      {
        return this.sipOverTcp;
      }
      set
      {
        this.sipOverTcp = value;
      }
    }

    public string RingingName
    {
      get
      {
        return this.ringingName;
      }
      set
      {
        this.ringingName = value;
      }
    }

    public bool RingingOnOtherDeviceEnabled
    {
      get
      {
        return this.ringingOnOtherDeviceEnabled;
      }
      set
      {
        this.ringingOnOtherDeviceEnabled = value;
      }
    }

    public bool VoiceAnnouncementFeatureEnabled
    {
      get
      {
        return this.voiceAnnouncementFeatureEnabled;
      }
      set
      {
        this.voiceAnnouncementFeatureEnabled = value;
      }
    }
  }
}
