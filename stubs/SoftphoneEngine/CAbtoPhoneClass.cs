// Stand-in for the phone object of the SIP softphone SDK (CAbtoPhoneClass), with the members the
// softphone engine of AgentClient.Softphone calls and the events it handles. No SIP server or sound
// card is reached: once initialised, applying a configuration that names a user registers it; a
// call placed is reported ringing, then connected (as if answered at once) until it is hung up; a
// file "plays" silently for a second. Events come in order from a worker thread, as the SDK's do.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace AgentClient.Softphone
{
    public class CAbtoPhoneClass : IDisposable
    {
        private const int Line = 1;

        private Task events = Task.FromResult(0);
        private string appliedConfig;
        private bool initialized;
        private string registeredAs;
        private int lastConnectionId;
        private int connectionId;
        private Timer playback;

        public CAbtoPhoneClass()
        {
            this.appliedConfig = this.Config.StoreAsStr();
        }

        public event Action<string> OnInitialized;
        public event Action<string> OnRegistered;
        public event Action<string> OnUnRegistered;
        public event Action<string> OnPhoneNotify;
        public event Action<string> OnPlayFinished;
        public event Action<string, int> OnIncomingCall;
        public event Action<string, int> OnEstablishedCall;
        public event Action<string, int, int> OnClearedCall;
        public event Action<string, string, int, int> OnEstablishedConnection;
        public event Action<int, int> OnClearedConnection;
        public event Action<int, int, string> OnRemoteAlerting;
        public event Action<int> OnLineSwiched;
        public event Action<int, int> OnVolumeUpdated;

        public CConfig Config { get; } = new CConfig();

        public int PlaybackVolume { get; set; } = 100;

        public int RecordVolume { get; set; } = 100;

        public int PlaybackMuted { get; set; }

        public int RecordMuted { get; set; }

        public void Initialize()
        {
            this.initialized = true;
            this.Raise(() => this.OnInitialized?.Invoke("Initialized"));
            this.ApplyConfig();
        }

        /// <summary>Takes the configuration; registers the user it names, or removes the registration.</summary>
        public void ApplyConfig()
        {
            this.appliedConfig = this.Config.StoreAsStr();
            var user = this.Config.RegExpire > 0 && !string.IsNullOrEmpty(this.Config.RegUser) ? this.Config.RegUser + "@" + this.Config.RegDomain : null;
            if (!this.initialized || user == this.registeredAs)
            {
                return;
            }

            if (this.registeredAs != null)
            {
                this.Raise(() => this.OnRegistered?.Invoke("Registration removed: 200 OK"));
            }

            this.registeredAs = user;
            if (user != null)
            {
                this.Raise(() => this.OnRegistered?.Invoke("Registration success: 200 OK"));
            }
        }

        /// <summary>Drops the changes made to Config since it was last applied.</summary>
        public void CancelConfig()
        {
            this.Config.LoadFromStr(this.appliedConfig);
        }

        public void StartCall(string address)
        {
            var id = this.connectionId = Interlocked.Increment(ref this.lastConnectionId);
            var from = this.Config.RegUser + "@" + this.Config.RegDomain;
            this.Raise(() => this.OnRemoteAlerting?.Invoke(id, 180, "Ringing"));
            this.Raise(() => this.OnEstablishedConnection?.Invoke(from, address, id, Line));
            this.Raise(() => this.OnEstablishedCall?.Invoke(address, Line));
        }

        public void HangUp(int connection)
        {
            if (connection != 0 && Interlocked.CompareExchange(ref this.connectionId, 0, connection) == connection)
            {
                this.Raise(() => this.OnClearedConnection?.Invoke(connection, Line));
                this.Raise(() => this.OnClearedCall?.Invoke("Call cleared", 0, Line));
            }
        }

        public void HangUpLastCall()
        {
            this.HangUp(this.connectionId);
        }

        public bool IsPhoneBusy()
        {
            return this.connectionId != 0;
        }

        public string GetSIPHeaderValue(string header)
        {
            return header == "Call-ID" && this.connectionId != 0 ? this.connectionId + "@" + this.Config.RegDomain : string.Empty;
        }

        /// <summary>No call is ever offered to the stand-in, so there is none to answer or reject.</summary>
        public void AnswerCallLine(int lineId)
        {
        }

        public void RejectCall()
        {
        }

        public void SetCurrentLine(int lineId)
        {
        }

        public void PlayFile(string file)
        {
            this.StopPlayback();
            this.playback = new Timer(_ => this.Raise(() => this.OnPlayFinished?.Invoke(file)), null, 1000, Timeout.Infinite);
        }

        public void StopPlayback()
        {
            this.playback?.Dispose();
        }

        /// <summary>No audio flows: tones, recording, holding, mixing and restarts change nothing here.</summary>
        public void SendTone(string tone)
        {
        }

        public void StartRecording(string file)
        {
        }

        public void HoldRetrieveCurrentCall()
        {
        }

        public void SetConnectionContribution(int connection, int playback, int record)
        {
        }

        public void RestartAudioSubsystem()
        {
        }

        public void SyncDevicesList()
        {
        }

        public void RestartNetworkSubsystem(bool force)
        {
        }

        public void Dispose()
        {
            this.StopPlayback();
        }

        private void Raise(Action report)
        {
            lock (this.Config)
            {
                this.events = this.events.ContinueWith(_ => report());
            }
        }
    }
}
