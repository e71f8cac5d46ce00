/*
 * Connects the softphone to a headset through one of two Spokes SDK singletons, trying Spokes 2
 * first and falling back to Spokes 3. It turns headset events into the base engine's Fire*
 * notifications. The PlantronicsRegistered setter attaches the full handler set for whichever
 * version SpokesMajor names. Capability flags filled by PlantronicsDeviceCapabilitiesChanged gate
 * the wear, proximity and docking handlers. headsetIsWorn, kept by those handlers, decides on an
 * incoming call whether ringing goes to ringingDevice, and every call into the headset SDK picks
 * spokes2 or spokes3 by SpokesMajor.
 */
using AgentClient.CrossCutting.Logger;
using AgentClient.Softphone.Information;
using System;
using Interop.Plantronics;
using AgentClient.Softphone.Plantronics;
using AgentClient.Softphone.Plantronics3;
using ButtonPressArgs = AgentClient.Softphone.Plantronics.ButtonPressArgs;
using MuteChangedArgs = AgentClient.Softphone.Plantronics.MuteChangedArgs;
using AttachedArgs = AgentClient.Softphone.Plantronics.AttachedArgs;
using AgentClient.Core.Enums;

namespace AgentClient.Softphone.Engine
{
    /// <summary>
    /// Headset-aware engine built by SoftphoneEngineFactory, which builds SoftphoneEngineNoSpokes
    /// instead if this constructor throws.
    /// </summary>
    internal class SoftphoneEngine : SoftphoneEngineBase
    {
        #region fields

        // Plantronics SPOKES SDK 2
        private Plantronics.Spokes spokes2;

        // Plantronics SPOKES SDK 3
        private Plantronics3.Spokes spokes3;

        /// <summary>
        /// Spokes major version in use, 2 or 3. ConnectToSpokes sets it before each Connect
        /// attempt, and every branch choosing between spokes2 and spokes3 reads it. It stays 3 when
        /// neither instance connects, so the else branches then act on spokes3.
        /// </summary>
        private int SpokesMajor;
        /// <summary>
        /// Version whose handlers the PlantronicsRegistered setter removes before applying a new
        /// value; written by RegisterSpokes2Handler and DeregisterSpokes3Handler.
        /// </summary>
        private int SpokesHandlerRegisteredMajor;

        /// <summary>
        /// Backing field for PlantronicsRegistered; assign through the property so that handlers
        /// are attached and detached with it.
        /// </summary>
        bool plantronicsRegistered;

        // Device capabilities
        private bool hasWearingSensor;

        /// <summary>
        /// False until PlantronicsDeviceCapabilitiesChanged runs; while false, DevicePutOn and
        /// DeviceTakenOff return at once and OnIncomingCall never redirects ringing.
        /// </summary>
        public override bool HasWearingSensor => hasWearingSensor;

        private bool hasProximity;

        /// <summary>
        /// False until capabilities arrive; while false, all four proximity handlers ignore their
        /// events.
        /// </summary>
        public override bool HasProximity => hasProximity;

        private bool hasDocking;

        /// <summary>
        /// False until capabilities arrive; while false, DeviceDocked and DeviceUnDocked ignore
        /// their events.
        /// </summary>
        public override bool HasDocking => hasDocking;

        /// <summary>
        /// Kept by DevicePutOn and DeviceTakenOff; it starts false, so with a wearing sensor and no
        /// put-on event yet, OnIncomingCall sends ringing to ringingDevice.
        /// </summary>
        private bool headsetIsWorn;

        /// <summary>
        /// Shared by both button handlers as the time of the last accepted press, used to drop
        /// repeats of the same button within 2 seconds.
        /// </summary>
        private DateTime lastButtonPressedTime;
        /// <summary>
        /// Last accepted Spokes 2 button, compared with each new press to detect repeats.
        /// </summary>
        private HeadsetButton lastButtonPressed2;
        /// <summary>
        /// Last accepted Spokes 3 button, used like lastButtonPressed2.
        /// </summary>
        private DeviceHeadsetButton lastButtonPressed3;

        #endregion

        #region methods

        internal SoftphoneEngine(Version applicationInfo) : base(applicationInfo)
        {
            CrossCutting.Logger.Logger.Debug(CrossCutting.Logger.Logger.GetMyFullName());

            // Headset setup runs before softphone setup; an exception from either leaves this
            // constructor, and the factory then falls back to the engine without Spokes.
            InitializeAndSetUpSpokes();
            InitializeAndSetUpSoftphone();
        }

        /// <summary>
        /// Initializes and instantiates all related properties and objects used for the plantronics functions.
        /// </summary>
        private void InitializeAndSetUpSpokes()
        {
            // Both singletons get the capabilities handler before connecting, so whichever one
            // connects can report capabilities; DisposeAbtoPhone later removes it from both.
            spokes2 = Plantronics.Spokes.Instance;
            spokes2.CapabilitiesChanged += PlantronicsDeviceCapabilitiesChanged;

            spokes3 = Plantronics3.Spokes.Instance;
            spokes3.CapabilitiesChanged += PlantronicsDeviceCapabilitiesChanged;

            // Connecting also registers the version-specific event handlers through the
            // PlantronicsRegistered setter.
            ConnectToSpokes();
        }

        private void ConnectToSpokes()
        {
            // Must be set before assigning PlantronicsRegistered, because the setter picks which
            // handlers to register from SpokesMajor.
            SpokesMajor = 2;

            // A true result from Connect makes the setter call RegisterSpokes2Handler; false leads
            // on to the Spokes 3 attempt.
            PlantronicsRegistered = spokes2.Connect(UserAgentProxyName);
            if (!PlantronicsRegistered)
            {
                // Switched before the second assignment so a successful spokes3.Connect registers
                // the Spokes 3 handlers.
                SpokesMajor = 3;

                PlantronicsRegistered = spokes3.Connect(UserAgentProxyName);
            }
        }

        /// <summary>
        /// Indicates if operation in registered mode.
        /// </summary>
        private bool PlantronicsRegistered
        {
            get
            {
                return plantronicsRegistered;
            }

            set
            {
                // When already registered, the old handlers are removed first, so assigning true
                // again does not subscribe each handler twice and make it fire twice.
                if (plantronicsRegistered)
                {
                    switch (SpokesHandlerRegisteredMajor)
                    {
                        case 2:
                            DeregisterSpokes2Handler();
                            break;
                        case 3:
                            DeregisterSpokes3Handler();
                            break;
                        default:
                            // An unknown version removes no handlers and is only logged.
                            CrossCutting.Logger.Logger.InfoM("Keine gültige Spokes Version. Deregister: " + SpokesHandlerRegisteredMajor);
                            break;
                    }
                }

                plantronicsRegistered = value;

                // Assigning false leaves the handlers removed and registers nothing new.
                if (!plantronicsRegistered)
                {
                    return;
                }

                // Example: spokes2.Connect returns false, SpokesMajor becomes 3, spokes3.Connect
                // returns true, so this switch takes case 3 and calls RegisterSpokes3Handler.
                switch (SpokesMajor)
                {
                    case 2:
                        RegisterSpokes2Handler();
                        break;
                    case 3:
                        RegisterSpokes3Handler();
                        break;
                    default:
                        // An unknown version registers nothing and is only logged.
                        CrossCutting.Logger.Logger.InfoM("Keine gültige Spokes Version. Register: " + SpokesMajor);
                        break;
                }
            }
        }

        /// <summary>
        /// Also removes CapabilitiesChanged, which InitializeAndSetUpSpokes added, so capability
        /// updates from spokes2 stop after this call.
        /// </summary>
        private void DeregisterSpokes2Handler()
        {
            spokes2.ButtonPress -= HeadsetButtonPressed2;
            spokes2.MuteChanged -= HeadsetMuteChanged;
            spokes2.PutOn -= DevicePutOn;
            spokes2.TakenOff -= DeviceTakenOff;
            spokes2.Near -= HeadsetProximityNear;
            spokes2.Far -= HeadsetProximityFar;
            spokes2.InRange -= HeadsetProximityInRange;
            spokes2.OutOfRange -= HeadsetProximityOutOfRange;
            spokes2.Docked -= DeviceDocked;
            spokes2.UnDocked -= DeviceUnDocked;
            spokes2.Attached -= PlantronicsDeviceAttached;
            spokes2.Detached -= PlantronicsDeviceDetached;
            spokes2.CapabilitiesChanged -= PlantronicsDeviceCapabilitiesChanged;
        }

        /// <summary>
        /// Mirrors DeregisterSpokes2Handler for spokes3, using the Spokes 3 button, mute and
        /// attached handlers.
        /// </summary>
        private void DeregisterSpokes3Handler()
        {
            SpokesHandlerRegisteredMajor = 3;

            spokes3.ButtonPress -= HeadsetButtonPressed3;
            spokes3.MuteChanged -= HeadsetMuteChanged3;
            spokes3.PutOn -= DevicePutOn;
            spokes3.TakenOff -= DeviceTakenOff;
            spokes3.Near -= HeadsetProximityNear;
            spokes3.Far -= HeadsetProximityFar;
            spokes3.InRange -= HeadsetProximityInRange;
            spokes3.OutOfRange -= HeadsetProximityOutOfRange;
            spokes3.Docked -= DeviceDocked;
            spokes3.UnDocked -= DeviceUnDocked;
            spokes3.Attached -= PlantronicsDeviceAttached3;
            spokes3.Detached -= PlantronicsDeviceDetached;
            spokes3.CapabilitiesChanged -= PlantronicsDeviceCapabilitiesChanged;
        }

        /// <summary>
        /// Subscribes every Spokes 2 device event. Wear, proximity, dock and detach handlers are
        /// shared with Spokes 3; only button, mute and attached handlers differ by argument type.
        /// </summary>
        private void RegisterSpokes2Handler()
        {
            SpokesHandlerRegisteredMajor = 2;

            spokes2.ButtonPress += HeadsetButtonPressed2;
            spokes2.MuteChanged += HeadsetMuteChanged;
            spokes2.PutOn += DevicePutOn;
            spokes2.TakenOff += DeviceTakenOff;
            spokes2.Near += HeadsetProximityNear;
            spokes2.Far += HeadsetProximityFar;
            spokes2.InRange += HeadsetProximityInRange;
            spokes2.OutOfRange += HeadsetProximityOutOfRange;
            spokes2.Docked += DeviceDocked;
            spokes2.UnDocked += DeviceUnDocked;
            spokes2.Attached += PlantronicsDeviceAttached;
            spokes2.Detached += PlantronicsDeviceDetached;
        }

        /// <summary>
        /// Mirrors RegisterSpokes2Handler for spokes3, with the handlers that take Plantronics3
        /// argument types.
        /// </summary>
        private void RegisterSpokes3Handler()
        {
            spokes3.ButtonPress += HeadsetButtonPressed3;
            spokes3.MuteChanged += HeadsetMuteChanged3;
            spokes3.PutOn += DevicePutOn;
            spokes3.TakenOff += DeviceTakenOff;
            spokes3.Near += HeadsetProximityNear;
            spokes3.Far += HeadsetProximityFar;
            spokes3.InRange += HeadsetProximityInRange;
            spokes3.OutOfRange += HeadsetProximityOutOfRange;
            spokes3.Docked += DeviceDocked;
            spokes3.UnDocked += DeviceUnDocked;
            spokes3.Attached += PlantronicsDeviceAttached3;
            spokes3.Detached += PlantronicsDeviceDetached;
        }

        #endregion

        public override void DisposeAbtoPhone()
        {
            // Only the instance matching SpokesMajor is detached and disconnected; the other
            // Spokes instance, never connected, only loses its capabilities handler.
            if (SpokesMajor == 2)
            {
                // unsubscribe from device status events
                DeregisterSpokes2Handler();
                spokes3.CapabilitiesChanged -= PlantronicsDeviceCapabilitiesChanged;

                // disconnect
                spokes2.Disconnect();
                spokes2 = null;
            }
            else
            {
                // unsubscribe from device status events
                DeregisterSpokes3Handler();
                spokes2.CapabilitiesChanged -= PlantronicsDeviceCapabilitiesChanged;

                // disconnect
                spokes3.Disconnect();
                spokes3 = null;
            }

            // Base disposal runs last, after the headset handlers are detached, so those handlers
            // no longer fire and reach into abtoPhone during teardown.
            base.DisposeAbtoPhone();
        }

        #region virtual methods

        #region events

        #region abto phone events

        protected override void OnIncomingCall(string adressFrom, int lineId)
        {
            // Runs for each incoming call; the call is either rejected or rung and announced.
            CrossCutting.Logger.Logger.Debug("{0} from: {1}, LineId: {2}", CrossCutting.Logger.Logger.GetMyFullName(), adressFrom, lineId);

            // Line wird abgelehnt
            if (rejectLineId == lineId)
            {
                CrossCutting.Logger.Logger.Debug("SoftphoneEngine.RejectCall");
                rejectLineId = 0;
                abtoPhone.RejectCall();
            }
            // Line bekommt Event
            else
            {
                // Makes this line current in abtoPhone and records it, so later call operations
                // act on it.
                abtoPhone.SetCurrentLine(lineId);
                currentLineId = lineId;

                CrossCutting.Logger.Logger.Debug("SoftphoneEngine.PlayRingtone");
                
                // Ringing moves to ringingDevice only when the feature is on, the headset can
                // sense wearing and is not worn; DevicePutOn or OnEstablishedCall switch playback
                // back to speakerDevice.
                if (ringingOnOtherDeviceEnabled && hasWearingSensor && !headsetIsWorn)
                {
                    abtoPhone.Config.ActivePlaybackDevice = ringingDevice.Name;
                    abtoPhone.ApplyConfig();
                }

                // Ring volume is set before the ringtone file starts playing.
                SetRingigVolume();
                abtoPhone.PlayFile("telephone-ring.wav");
                
                var eventArgs = new PhoneCallInfo(new LineInfo(lineId), adressFrom, CallDirection.Incoming);

                // Opens the audio link on the Spokes instance that connected, so the headset is
                // ready when the call is answered.
                if (SpokesMajor == 2)
                {
                    spokes2.ConnectAudioLinkToDevice(true);
                }
                else
                {
                    spokes3.ConnectAudioLinkToDevice(true);
                }

                // The call is announced only after ringing has started and the audio link has been
                // requested.
                FireIncomingCall(eventArgs);
            }
        }

        protected override void OnEstablishedCall(string message, int lineId)
        {
            try
            {
                // Call-ID is read only for the log line that follows.
                string callId = abtoPhone.GetSIPHeaderValue("Call-ID");
                CrossCutting.Logger.Logger.DebugM("{0} LineId: {1} Call-ID (SIP): {2}", message, lineId, callId);

                // The established call is reported as Incoming, with the message passed as its
                // address.
                PhoneCallInfo eventArgs = new PhoneCallInfo(new LineInfo(lineId), message, CallDirection.Incoming);

                abtoPhone.SetConnectionContribution(phoneCallConnectionId, 100, 100);
                CrossCutting.Logger.Logger.Debug("SoftphoneEngine.StopRingtone");
                // Stops the ringtone started in OnIncomingCall before the call volume is applied.
                abtoPhone.StopPlayback();
                SetCalligVolume();
                stopRingtone = true;
                // wird auf laut gestellt falls während des Ringens stumm oder von anderem Device entgegegnommen wird
                SpeakerMuted = Disabled;
                if (ringingOnOtherDeviceEnabled && hasWearingSensor) // Wenn vorher das Ringing auf einem anderen Gerät war, dann soll auch das Sprechen auf Rechner/Lautsprecher liegen.
                {
                    abtoPhone.Config.ActivePlaybackDevice = speakerDevice.Name;
                }

                // Applies the playback device change and any other pending config before listeners
                // are told the call is up.
                abtoPhone.ApplyConfig();
                // Inside the try: if any earlier step throws, the catch only logs and
                // FireCallEstablished is not raised.
                FireCallEstablished(eventArgs);
            }
            catch (Exception ex)
            {
                CrossCutting.Logger.Logger.ErrorException(ex);
            }
        }

        #endregion

        #region plantronics events

        /// <summary>
        /// Occurs when the headset is put on.
        /// </summary>
        private void DevicePutOn(object sender, EventArgs e)
        {
            // Without a wearing sensor, wear events are ignored and headsetIsWorn keeps its value.
            if (!hasWearingSensor)
            {
                return;
            }

            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.DevicePutOn >>> Device wearing state: is worn");
            headsetIsWorn = true;

            // Putting the headset on moves playback back from ringingDevice to speakerDevice
            // whenever the feature is on, whether or not a call is ringing.
            if (ringingOnOtherDeviceEnabled)
            {
                CrossCutting.Logger.Logger.Debug("{0} set Device {1}", CrossCutting.Logger.Logger.GetMyFullName(), speakerDevice);
                abtoPhone.Config.ActivePlaybackDevice = speakerDevice.Name;
                abtoPhone.ApplyConfig();
            }

            FireHeadsetTakenOn();
        }

        /// <summary>
        /// Occurs when the headset is taken off.
        /// </summary>
        private void DeviceTakenOff(object sender, EventArgs e)
        {
            if (!hasWearingSensor)
            {
                return;
            }

            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.DeviceTakenOff >>> Device wearing state: taken off");

            // From here on an incoming call rings on ringingDevice when the feature is on.
            headsetIsWorn = false;
            FireHeadsetTakenOff();
        }

        /// <summary>
        /// Occurs when device goes from FAR state to NEAR state.
        /// </summary>
        private void HeadsetProximityNear(object sender, EventArgs e)
        {
            // Proximity events are ignored until capabilities report proximity support.
            if (!hasProximity)
            {
                return;
            }

            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.HeadsetProximityNear >>> Device is near");
            FireHeadsetProximityChanged(HeadsetProximity.Near);
        }

        /// <summary>
        /// Occurs when device goes from NEAR state to FAR state.
        /// </summary>
        private void HeadsetProximityFar(object sender, EventArgs e)
        {
            if (!hasProximity)
            {
                return;
            }

            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.HeadsetProximityFar >>> Device is far");
            FireHeadsetProximityChanged(HeadsetProximity.Far);
        }

        /// <summary>
        /// Occurs when device comes in contact with headset.
        /// </summary>
        private void HeadsetProximityInRange(object sender, EventArgs e)
        {
            if (!hasProximity)
            {
                return;
            }

            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.HeadsetProximityInRange >>> Device is in range");
            FireHeadsetProximityChanged(HeadsetProximity.Far);
        }

        /// <summary>
        /// Occurs when device loses contact with headset.
        /// </summary>
        private void HeadsetProximityOutOfRange(object sender, EventArgs e)
        {
            if (!hasProximity)
            {
                return;
            }

            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.HeadsetProximityOutOfRange >>> Device is out of range");
            FireHeadsetProximityChanged(HeadsetProximity.OutOfRange);
        }

        /// <summary>
        /// Occurs when the docking station is docked.
        /// </summary>
        private void DeviceDocked(object sender, EventArgs e)
        {
            // Dock events are ignored until capabilities report docking support.
            if (!hasDocking)
            {
                return;
            }

            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.DeviceDocked >>> Device is docked");
            FireHeadsetDocked();
        }

        /// <summary>
        /// Occurs when the docking station is undocked.
        /// </summary>
        private void DeviceUnDocked(object sender, EventArgs e)
        {
            if (!hasDocking)
            {
                return;
            }

            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.DeviceUnDocked >>> Device is undocked");
            FireHeadsetUnDocked();
        }

        /// <summary>
        /// Occurs when a device is attached.
        /// </summary>
        private static void PlantronicsDeviceAttached(object sender, AttachedArgs e)
        {
            // Static, log-only handler for Spokes 2 attach events; it changes no engine state.
            CrossCutting.Logger.Logger.Debug($"SoftphoneEngine.PlantronicsDeviceAttached >>> Device was attached: {e.Device.ProductName}");
        }

        /// <summary>
        /// Occurs when a device is attached.
        /// </summary>
        private static void PlantronicsDeviceAttached3(object sender, Plantronics3.AttachedArgs e)
        {
            // Log-only Spokes 3 variant, reading the device from the m_device field.
            CrossCutting.Logger.Logger.Debug($"SoftphoneEngine.PlantronicsDeviceAttached >>> Device was attached: {e.m_device.ProductName}");
        }

        /// <summary>
        /// Occurs when a device is detached.
        /// </summary>
        private void PlantronicsDeviceDetached(object sender, EventArgs e)
        {
            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.PlantronicsDeviceDetached >>> Device was detached");
            // Losing the headset restarts the audio subsystem so that audio can go on without it.
            RestartAudioSubsystem();
        }

        /// <summary>
        /// Occurs when a device's capabilities are updated.
        /// </summary>
        private void PlantronicsDeviceCapabilitiesChanged(object sender, EventArgs e)
        {
            string capabilities = string.Empty;

            // Reads from the instance SpokesMajor names, whatever the sender, because both
            // instances report to this one handler.
            if (SpokesMajor == 2)
            {
                // Refreshes all three capability flags at once; each later device event checks
                // them.
                capabilities = spokes2.DeviceCapabilities.ToString();
                hasProximity = spokes2.DeviceCapabilities.HasProximity;
                hasDocking = spokes2.DeviceCapabilities.HasDocking;
                hasWearingSensor = spokes2.DeviceCapabilities.HasWearingSensor;
            }
            else
            {
                capabilities = spokes3.DeviceCapabilities.ToString();
                hasProximity = spokes3.DeviceCapabilities.HasProximity;
                hasDocking = spokes3.DeviceCapabilities.HasDocking;
                hasWearingSensor = spokes3.DeviceCapabilities.HasWearingSensor;
            }

            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.PlantronicsDeviceCapabilitiesChanged >>> Device capabilities updated:\r\n" + capabilities);
        }

        /// <summary>
        /// Occurs when the headset's mute status is changed.  For example, when the button is pressed.
        /// </summary>
        private void HeadsetMuteChanged(object sender, MuteChangedArgs args)
        {
            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.HeadsetMuteChanged >>> Device muted:\r\n" + args.MuteOn.ToString());
            // Passes the headset's own mute state on, as reported by Spokes 2.
            FireHeadsetMutePressed(args.MuteOn);
        }

        /// <summary>
        /// Occurs when the headset's mute status is changed.  For example, when the button is pressed.
        /// </summary>
        private void HeadsetMuteChanged3(object sender, Plantronics3.MuteChangedArgs args)
        {
            CrossCutting.Logger.Logger.Debug("SoftphoneEngine.HeadsetMuteChanged >>> Device muted:\r\n" + args.m_muteon.ToString());
            // Same as HeadsetMuteChanged, reading the Spokes 3 m_muteon field.
            FireHeadsetMutePressed(args.m_muteon);
        }

        /// <summary>
        /// Occurs when the user presses a button.
        /// </summary>
        private void HeadsetButtonPressed2(object sender, ButtonPressArgs args)
        {
            // Volume up and down always pass; any other button passes only if it differs from the
            // last one or 2 seconds have passed. Example: Talk at 0 s is handled, Talk at 1.5 s is
            // dropped, Talk at 2.0 s is handled.
            if (args.HeadsetButton == HeadsetButton.HeadsetButton_VolumeUp ||
                args.HeadsetButton == HeadsetButton.HeadsetButton_VolumeDown ||
                lastButtonPressed2 != args.HeadsetButton || (DateTime.Now - lastButtonPressedTime).TotalSeconds >= 2)
            {
                CrossCutting.Logger.Logger.Debug("SoftphoneEngine.HeadsetButtonPressed >>> Device button pressed:\r\n" + args.HeadsetButton);
                // Stored only for accepted presses, so a dropped repeat does not restart the
                // 2-second window.
                lastButtonPressed2 = args.HeadsetButton;
                lastButtonPressedTime = DateTime.Now;

                // Mute reports the headset's actual state from GetMute rather than guessing a
                // toggle; the Mute case in the switch below then does nothing more.
                if (args.HeadsetButton == HeadsetButton.HeadsetButton_Mute)
                {
                    bool muted = spokes2.GetMute();
                    FireHeadsetMutePressed(muted);
                }

                switch (args.HeadsetButton)
                {
                    case HeadsetButton.HeadsetButton_Talk:
                        {
                            FireHeadsetTalkPressed();
                            break;
                        }
                    case HeadsetButton.HeadsetButton_VolumeDown:
                    case HeadsetButton.HeadsetButton_VolumeDownHeld:
                        {
                            FireHeadsetVolumeDownPressed();
                            break;
                        }
                    case HeadsetButton.HeadsetButton_VolumeUp:
                    case HeadsetButton.HeadsetButton_VolumeUpHeld:
                        {
                            FireHeadsetVolumeUpPressed();
                            break;
                        }
                    // Unknown and Audio presses open the audio link only when it is not already
                    // active.
                    case HeadsetButton.HeadsetButton_Unknown:
                    case HeadsetButton.HeadsetButton_Audio:
                        {
                            if (!spokes2.IsAudioLinkToDeviceActive())
                            {
                                spokes2.ConnectAudioLinkToDevice(true);
                            }
                            break;
                        }
                    case HeadsetButton.HeadsetButton_Mute:
                        {
                            break;
                        }
                    // A held mute button is accepted by the debounce but triggers nothing.
                    case HeadsetButton.HeadsetButton_MuteHeld:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Occurs when the user presses a button.
        /// </summary>
        private void HeadsetButtonPressed3(object sender, Plantronics3.ButtonPressArgs args)
        {
            // Same debounce and dispatch as HeadsetButtonPressed2, with Spokes 3 button types and
            // spokes3; it shares lastButtonPressedTime with that handler.
            if (args.headsetButton == DeviceHeadsetButton.DeviceHeadsetButton_VolumeUp ||
                args.headsetButton == DeviceHeadsetButton.DeviceHeadsetButton_VolumeDown ||
                lastButtonPressed3 != args.headsetButton || (DateTime.Now - lastButtonPressedTime).TotalSeconds >= 2)
            {
                CrossCutting.Logger.Logger.Debug("SoftphoneEngine.HeadsetButtonPressed >>> Device button pressed:\r\n" + args.headsetButton);
                lastButtonPressed3 = args.headsetButton;
                lastButtonPressedTime = DateTime.Now;

                if (args.headsetButton == DeviceHeadsetButton.DeviceHeadsetButton_Mute)
                {
                    // As in the Spokes 2 handler, the mute state is read from the device before
                    // the switch.
                    bool muted = spokes3.GetMute();
                    FireHeadsetMutePressed(muted);
                }

                switch (args.headsetButton)
                {
                    case DeviceHeadsetButton.DeviceHeadsetButton_Talk:
                        {
                            FireHeadsetTalkPressed();
                            break;
                        }
                    case DeviceHeadsetButton.DeviceHeadsetButton_VolumeDown:
                    case DeviceHeadsetButton.DeviceHeadsetButton_VolumeDownHeld:
                        {
                            FireHeadsetVolumeDownPressed();
                            break;
                        }
                    case DeviceHeadsetButton.DeviceHeadsetButton_VolumeUp:
                    case DeviceHeadsetButton.DeviceHeadsetButton_VolumeUpHeld:
                        {
                            FireHeadsetVolumeUpPressed();
                            break;
                        }
                    case DeviceHeadsetButton.DeviceHeadsetButton_Unknown:
                    case DeviceHeadsetButton.DeviceHeadsetButton_Audio:
                        {
                            // Requests the link only when it is inactive, so repeated Audio
                            // presses have no effect while it is up.
                            if (!spokes3.IsAudioLinkToDeviceActive())
                            {
                                spokes3.ConnectAudioLinkToDevice(true);
                            }
                            break;
                        }
                    case DeviceHeadsetButton.DeviceHeadsetButton_Mute:
                        {
                            break;
                        }
                    case DeviceHeadsetButton.DeviceHeadsetButton_MuteHeld:
                        {
                            break;
                        }
                }
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
