// Stand-in for the configuration object of the SIP softphone SDK (CConfig): the settings the
// softphone engine of AgentClient.Softphone writes and reads, the device, network and codec lists
// it picks from, and the text form it stores and loads ("Name=Value" lines, as in phone.ini).
// No sound card or network is used: the lists hold the default device, one device each and loopback.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace AgentClient.Softphone
{
    public class CConfig
    {
        public enum LogLevelType
        {
            eLogExtended
        }

        public enum SignallingTransportType
        {
            eTransportUDP,
            eTransportTCP,
            eTransportTLSv1
        }

        private List<string> codecs = new List<string> { "G.711 a-law", "G.711 mu-law" };

        public int AutoAnswerEnabled { get; set; }
        public int LocalAudioEnabled { get; set; }
        public LogLevelType LogLevel { get; set; }
        public string LogPath { get; set; }
        public int DmpCreateEnabled { get; set; }
        public int MP3RecordingEnabled { get; set; }
        public int KeepAliveTimeSIP { get; set; }
        public int KeepAliveTimeRTP { get; set; }
        public int RegExpire { get; set; }
        public int RtpStartPort { get; set; }
        public int ListenPort { get; set; }
        public int DialToneEnabled { get; set; }
        public int RingToneEnabled { get; set; }
        public string UserAgent { get; set; }
        public int VideoCallEnabled { get; set; }
        public string ActiveVideoDevice { get; set; }
        public int VolumeUpdateSubscribed { get; set; }
        public int SamplesPerSecond { get; set; }
        public string StunServer { get; set; }
        public int ComfortNoiseOnMutedMicEnabled { get; set; }
        public int EchoCancelationEnabled { get; set; }
        public int NoiseReductionEnabled { get; set; }
        public int AutoGainControlEnabled { get; set; }
        public int EncryptedCallEnabled { get; set; }
        public bool IntenalVolumeImplEnabled { get; set; }
        public SignallingTransportType SignallingTransport { get; set; }
        public bool TlsForceSipScheme { get; set; }
        public bool TlsVerifyServerEnabled { get; set; }
        public string ProxyDomain { get; set; }
        public string AdditionalDnsServer { get; set; }
        public string LicenseUserId { get; set; }
        public string LicenseKey { get; set; }
        public string RegAuthId { get; set; }
        public string RegDomain { get; set; }
        public string RegPass { get; set; }
        public string RegUser { get; set; }
        public string ActiveNetworkInterface { get; set; } = "Auto";
        public string ActivePlaybackDevice { get; set; } = "Default";
        public string ActiveRecordDevice { get; set; } = "Default";

        public IList<string> PlaybackDevice { get; } = new[] { "Default", "Stand-in speaker" };
        public int PlaybackDeviceCount => this.PlaybackDevice.Count;
        public IList<string> RecordDevice { get; } = new[] { "Default", "Stand-in microphone" };
        public int RecordDeviceCount => this.RecordDevice.Count;
        public IList<string> NetworkInterface { get; } = new[] { "127.0.0.1" };
        public int NetworkInterfaceCount => this.NetworkInterface.Count;
        public int CodecCount => this.codecs.Count;

        public string get_CodecName(int index)
        {
            return this.codecs[index];
        }

        /// <summary>Takes the codecs named in order ("a|b") as the codec list.</summary>
        public void SetCodecOrder(string order, int unused)
        {
            this.codecs = order.Split('|').ToList();
        }

        /// <summary>Every setting as a "Name=Value" line.</summary>
        public string StoreAsStr()
        {
            return string.Join("\n", Settings().Select(p => p.Name + "=" + Convert.ToString(p.GetValue(this), CultureInfo.InvariantCulture)));
        }

        /// <summary>Sets each setting a "Name=Value" line names; other lines are left alone.</summary>
        public void LoadFromStr(string text)
        {
            foreach (var line in text.Split('\n'))
            {
                var parts = line.Split(new[] { '=' }, 2);
                var setting = Settings().FirstOrDefault(p => p.Name == parts[0]);
                if (setting == null || parts.Length < 2)
                {
                    continue;
                }

                var type = setting.PropertyType;
                setting.SetValue(this, type.IsEnum ? Enum.Parse(type, parts[1]) : Convert.ChangeType(parts[1], type, CultureInfo.InvariantCulture));
            }
        }

        private static IEnumerable<PropertyInfo> Settings()
        {
            return typeof(CConfig).GetProperties().Where(p => p.CanWrite);
        }
    }
}
