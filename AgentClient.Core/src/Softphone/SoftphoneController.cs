/*
 * Base for controllers that wrap one ISoftphone and republish its state as events and properties.
 * Assigning Softphone moves the event subscriptions to the new instance, copies its registration
 * state, updates Available and raises SoftphoneChanged for subclasses. A controller can follow a
 * master controller, which pauses it and makes it take over the master's softphone whenever the
 * master's changes. Most call operations go through the Softphone property, which yields null
 * unless the license type is VoIP.
 */
using System;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Softphone
{
    public abstract class SoftphoneController : ControllerBase, ISoftphoneController
    {
        #region fields
        private bool dialerConnected;
        private ISoftphone softphone;
        private bool paused;
        private bool ableToConnectDialer;
        private readonly LicenseType licenseType;

        [SurpressFieldLog]
        private readonly string sipPassword;

        private bool available;
        private bool isRegistered;
        private SoftphoneController masterSoftphoneController;
        #endregion

        #region events

        public event EventHandler AvailableChanged;

        public event EventHandler RegisteredChanged;

        public event EventHandler AbleToAnswerCallChanged;

        public event EventHandler<DualToneMultiFrequencyEventArgs> DtmfStarted;

        protected event EventHandler SoftphoneChanged;
        #endregion

        #region constructor

        protected SoftphoneController(IAgentInfo agentInfo, string sipPassword, LicenseType licenseType)
        {
            AgentInfo = agentInfo;
            this.sipPassword = sipPassword;
            this.licenseType = licenseType;
        }

        #endregion

        #region properties

        /// <summary>
        /// The getter hides the softphone unless the license is VoIP. The setter, and members that
        /// read the field directly such as AbleToCloseClient and StartDtmfSignal, use the stored
        /// instance in every case.
        /// </summary>
        public ISoftphone Softphone
        {
            get
            {
                if (licenseType == LicenseType.Voip)
                    return softphone;
                return null;
            }
            internal set
            {
                // Handlers are removed from the old instance first, so assigning the same
                // softphone again does not subscribe twice.
                if (softphone != null)
                {
                    softphone.AbleAnswerCallChanged -= HandleSoftphoneAbleAnswerCallChanged;
                    softphone.SipStatusChanged -= HandleSipStatusChanged;
                    softphone.DtmfStarted -= HandleDtmfStarted;
                }
                softphone = value;
                if (softphone != null)
                {
                    softphone.AbleAnswerCallChanged += HandleSoftphoneAbleAnswerCallChanged;
                    // Copies the current registration before attaching SipStatusChanged; later
                    // changes arrive through HandleSipStatusChanged.
                    IsRegistered = softphone.IsRegistered;
                    softphone.SipStatusChanged += HandleSipStatusChanged;
                    softphone.DtmfStarted += HandleDtmfStarted;
                    Available = true;
                    Logger.Debug("{0} softphone setted.", this);
                }
                else
                    Available = false;
                // Raised on every assignment, including null or the same instance;
                // DialerSoftphoneController uses it to recheck registration.
                if (SoftphoneChanged != null)
                    SoftphoneChanged(this, EventArgs.Empty);
            }
        }

        public void HandleDtmfStarted(object sender, DualToneMultiFrequencyEventArgs args)
        {
            Logger.Debug("SoftphoneController.HandleDtmfStarted {0}", args.Tone);
            InvokeEventHandler(DtmfStarted, args);
        }

        /// <summary>
        /// Only Registered counts as registered; any other status sets IsRegistered to false, which
        /// raises RegisteredChanged if it was true.
        /// </summary>
        void HandleSipStatusChanged(object sender, SipStatusEventArgs args)
        {
            IsRegistered = args.Status == SipStatus.Registered;
            Logger.Debug("{0} Registered:{1}", Logger.GetMyFullName(), IsRegistered);
        }
        
        protected virtual void HandleSoftphoneAbleAnswerCallChanged(object sender, EventArgs args)
        {
            InvokeEventHandler(AbleToAnswerCallChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the field, not the license-gated property: closing is allowed when no softphone is
        /// set or when it has no active call.
        /// </summary>
        public bool AbleToCloseClient
        {
            get
            {
                bool isTalking = true;

                if (softphone != null)
                {
                    isTalking = softphone.HasActiveCall;
                }
                else
                {
                    isTalking = false;
                }

                return !isTalking;
            }
        }

        public bool AbleToAnswerCall { get { return Softphone != null && Softphone.AbleAnswerCall; } }

        public AutomaticCallAnswering AutoAnswer { get; set; }

        /// <summary>
        /// Only stores the flag and logs; subclasses check it before acting, for example
        /// DialerSoftphoneController skips auto-answer and registration while paused.
        /// </summary>
        public bool Paused
        {
            get { return paused; }
            set
            {
                if (paused == value)
                    return;
                paused = value;
                Logger.Debug("{0}.AutoCallAnswerPaused changed={1}", this, value);
            }
        }

        public void AnswerCall()
        {
            if (Softphone != null && Softphone.AbleAnswerCall)
                Softphone.AnswerCall();
        }

        public void UnregisterUser()
        {
            if (Softphone == null)
                return;
            Logger.Trace("{0}.UnregisterUser", this);
            Softphone.UnregisterUser();
        }

        public bool IsRegistered
        {
            get { return isRegistered; }
            // Raises RegisteredChanged only on a real change.
            private set
            {
                if (isRegistered == value)
                    return;
                isRegistered = value;
                if (RegisteredChanged != null)
                    RegisteredChanged(this, EventArgs.Empty);
            }
        }

        public bool IsSecure
        {
            get { return softphone.IsSecure; }
        }

        public string CertificateInfo
        {
            get { return softphone.CertificateInfo; }
        }

        public bool DialerConnected
        {
            get { return dialerConnected; }
            // Changes here also raise RegisteredChanged, so listeners to that event see both SIP
            // registration and dialer connection changes.
            internal set
            {
                if (dialerConnected == value) 
                    return;

                dialerConnected = value;

                if (RegisteredChanged != null)
                    RegisteredChanged(this, EventArgs.Empty);
            }
        }

        public bool AbleToConnectDialer
        {
            get { return ableToConnectDialer; }
            set
            {
                if (ableToConnectDialer == value) 
                    return;

                ableToConnectDialer = value;

                InvokePropertyChanged("AbleToConnectDialer");
            }
        }

        /// <summary>
        /// True exactly while a softphone instance is assigned; only the Softphone setter changes
        /// it.
        /// </summary>
        public bool Available
        {
            get
            {
                return available;
            }
            private set
            {
                if (available == value)
                    return;
                available = value;
                if (AvailableChanged != null)
                    AvailableChanged(this, EventArgs.Empty);
            }
        }

        protected internal IAgentInfo AgentInfo { get; set; }
        protected internal string SipPassword { get { return sipPassword; } }

        public string RegisterName
        {
            get { return softphone.RegisterName; }
        }

        public SoftphoneController MasterSoftphoneController
        {
            get { return masterSoftphoneController; }
            // Any assignment, even null, pauses this controller, and this setter never clears the
            // pause. It then follows the master's SoftphoneChanged and copies the master's
            // Softphone, which is null unless the master has a VoIP license.
            set
            {
                Paused = true;
                if (masterSoftphoneController != null)
                {
                    masterSoftphoneController.SoftphoneChanged -= HandleMasterSoftphoneChanged;
                }
                masterSoftphoneController = value;
                if (masterSoftphoneController != null)
                {
                    masterSoftphoneController.SoftphoneChanged += HandleMasterSoftphoneChanged;
                    Softphone = masterSoftphoneController.Softphone;
                }
            }
        }

        /// <summary>
        /// Keeps this controller's softphone equal to the master's after each change on the master.
        /// </summary>
        void HandleMasterSoftphoneChanged(object sender, EventArgs args)
        {
            Logger.Trace("SoftphoneController.HandleMasterSoftphoneChanged");
            if (masterSoftphoneController != null)
                Softphone = masterSoftphoneController.Softphone;
        }

        #endregion

        #region methods

        public void StartDtmfSignal(DualToneMultiFrequencyTones tone)
        {
            // Uses the field, so tones are sent whatever the license type.
            if (softphone != null)
                softphone.StartDtmfSignal(tone);
        }

        public void HoldCall()
        {
            if (Softphone != null)
                Softphone.HoldCall();
        }

        #endregion
    }
}
