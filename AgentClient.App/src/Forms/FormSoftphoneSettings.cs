/*
 * Shows and edits softphone settings in a two-tab dialog: call audio devices and volumes, the
 * network address, RTP ports and SIP transport, voice-quality flags, and headset sensor, button
 * and break-reason actions, plus optional non-voice ringing through an audio player. The private
 * constructor builds the controls, sets the captions and starts an audio-device notificator. The
 * internal constructor chains to it, stores the softphone and session data, reads each current
 * value into the controls and only then attaches most change handlers, so later user edits go
 * straight back to the softphone, one call per change. Softphone events and device notifications
 * may come from other threads and are marshalled to the UI thread with Invoke. OnClosing detaches
 * handlers and stops the notificator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.App.Resources;
using AgentClient.App.ToolStrips;
using AgentClient.Core.Audio;
using AgentClient.Core.BindingListView;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;
using System.Linq;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Instances are created only through the internal constructor below; the parameterless
    /// constructor is private and holds the setup that needs no softphone. Every edit is written to
    /// the softphone as soon as it happens, with no OK or Cancel step, so closing the dialog does
    /// not roll a change back.
    /// </summary>
    internal class FormSoftphoneSettings : Form
    {
        /// <summary>
        /// Optional player for the non-voice ringing sound. Its section and handlers are set up
        /// only in an ACD session that has a player. OnClosing saves its settings whenever it is
        /// not null.
        /// </summary>
        private readonly AudioPlayer audioPlayer;
        /// <summary>
        /// Source of every value the dialog shows and target of every change handler; it also
        /// raises the level, reset and test-call events the form listens to.
        /// </summary>
        private readonly ISoftphone softphone;
        /// <summary>
        /// Chooses the ACD or dialer slot for each headset action and for the break reason, and
        /// shows the talk-button group. Together with audioPlayer it decides whether the non-voice
        /// section appears.
        /// </summary>
        private readonly bool isAcdSession;
        /// <summary>
        /// Passed as is to RegisterUser and MakeTestCall; the form never reads its contents.
        /// </summary>
        private readonly SoftphoneUserData softphoneUserData;
        /// <summary>
        /// Created in the private constructor, so every instance has one. Device arrivals and
        /// removals reach OnDeviceChanged until OnClosing stops it.
        /// </summary>
        private readonly AudioDeviceNotificator notificator;
        
        /// <summary>
        /// Runs before the body of the internal constructor, so softphone, audioPlayer and
        /// isAcdSession still hold their defaults here, and nothing in this constructor may read
        /// them.
        /// </summary>
        private FormSoftphoneSettings()
        {
            // Must run first, because every control touched below, and every handler wired in the
            // designer code, is created inside InitializeComponent.
            InitializeComponent();
            
            // The form re-renders whenever it is attached to a new parent, so it paints correctly
            // after being reparented.
            ParentChanged += (sender, args) => Refresh();

            // These DevExpress localizers are static and process-wide, so this assignment affects
            // every grid and editor in the application, not only this form.
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new DevExpressGridLocalizer();
            DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpressLocalizer();

            //Text
            Text = AgentClient.Core.Resources.Captions.Softphone_Einstellungen;
            // These caption assignments run after ApplyResources inside InitializeComponent, so
            // these texts replace whatever the resource file put on the controls.
            buttonChangeAddress.Text = AgentClient.Core.Resources.Captions.Change;
            buttonChangeRtpPorts.Text = AgentClient.Core.Resources.Captions.Change;
            buttonClose.Text = AgentClient.Core.Resources.Captions.Schließen;
            buttonRegister.Text = AgentClient.Core.Resources.Captions.Registrieren;
            buttonRestartAudioSubsystem.Text = AgentClient.Core.Resources.Captions.Audiogeräte_neu_einlesen;
            buttonUnregister.Text = AgentClient.Core.Resources.Captions.Deregistrieren;
            checkBoxCall.Text = AgentClient.Core.Resources.Captions.aktivieren;
            checkBoxMute.Text = AgentClient.Core.Resources.Captions.aktivieren;
            checkBoxRingingOnOtherDevice.Text = AgentClient.Core.Resources.Captions.RingOnOtherOutputDevice;
            checkBoxVoiceAnnouncement.Text = AgentClient.Core.Resources.Captions.aktivieren;
            checkBoxVolume.Text = AgentClient.Core.Resources.Captions.aktivieren;
            chkbACG.Text = AgentClient.Core.Resources.Captions.Automatische_Lautstärkeregelung;
            chkbAEC.Text = AgentClient.Core.Resources.Captions.Echo_Unterdrückung;
            chkbDenoise.Text = AgentClient.Core.Resources.Captions.Rauschunterdrückung;
            groupBoxAudio.Text = AgentClient.Core.Resources.Captions.Anruf;
            groupBoxNonVoice.Text = AgentClient.Core.Resources.Captions.NonVoiceSignalisierung;
            groupBoxButtonMute.Text = AgentClient.Core.Resources.Captions.Taste_für_Stummschalten;
            groupBoxButtonTalk.Text = AgentClient.Core.Resources.Captions.Taste_für_Anrufannahme_beendigung;
            groupBoxButtonVolume.Text = AgentClient.Core.Resources.Captions.Tasten_für_Lautstärke;
            groupBoxDocking.Text = AgentClient.Core.Resources.Captions.Dockingstation;
            groupBoxHeadsetButtons.Text = AgentClient.Core.Resources.Captions.Tastenbelegung;
            groupBoxNetwork.Text = AgentClient.Core.Resources.Captions.Netzwerk;
            groupBoxProximity.Text = AgentClient.Core.Resources.Captions.Entfernungsmessung;
            groupBoxVoice.Text = AgentClient.Core.Resources.Captions.Sprachqualität;
            groupBoxWearingSensor.Text = AgentClient.Core.Resources.Captions.Tragesensor;
            label1.Text = AgentClient.Core.Resources.Captions.bis;
            label2.Text = AgentClient.Core.Resources.Captions.zusätzliche_Funktion_bei_Tastendruck;
            label3.Text = AgentClient.Core.Resources.Captions.SIP_Signalisierung_über;
            labelAnnouncement.Text = AgentClient.Core.Resources.Captions.Statusansagen;
            labelDock.Text = AgentClient.Core.Resources.Captions.Andocken_an_die_Station;
            labelFarProximity.Text = AgentClient.Core.Resources.Captions.Mittlere_Entfernung;
            labelInformation.Text = AgentClient.Core.Resources.Captions.Beachten_Sie_dass_die_Einstellungen;
            labelIp.Text = AgentClient.Core.Resources.Captions.Ip_Adresse;
            labelMute.Text = AgentClient.Core.Resources.Captions.Stumm_an_aus;
            labelNearProximity.Text = AgentClient.Core.Resources.Captions.Geringe_Entfernung;
            labelOutOfRangeProximity.Text = AgentClient.Core.Resources.Captions.Ausser_Reichweite;
            labelPauseCode.Text = AgentClient.Core.Resources.Captions.Default_Pausengrund;
            labelResetAudioSubsystem.Text = AgentClient.Core.Resources.Captions.Die_Audiogeräte_wurden_neu_eingelesen;
            labelRtpPorts.Text = AgentClient.Core.Resources.Captions.Rtp_Ports;
            labelTakenOff.Text = AgentClient.Core.Resources.Captions.Beim_Abnehmen_des_Headsets;
            labelTakenOn.Text = AgentClient.Core.Resources.Captions.Beim_Aufsetzen_des_Headsets;
            labelTalk.Text = AgentClient.Core.Resources.Captions.Anruf_annehmen_auflegen;
            labelUndock.Text = AgentClient.Core.Resources.Captions.Abdocken_von_der_Station;
            labelVolume.Text = AgentClient.Core.Resources.Captions.Lautstärke_erhöhen_verringern;
            radioButtonTcp.Text = AgentClient.Core.Resources.Captions.Tcp;
            radioButtonUdp.Text = AgentClient.Core.Resources.Captions.Udp;
            tabPage1.Text = AgentClient.Core.Resources.Captions.Allgemeine_Einstellungen;
            tabPage2.Text = AgentClient.Core.Resources.Captions.Plantronicsanbindung;
            // Start and stop share one caption. Which of the two is visible is decided later by
            // HandleTestCallOver and by the test-call click handlers.
            toolStripButtonStopTestCall.Text = AgentClient.Core.Resources.Captions.Testanruf;
            toolStripButtonStartTestCall.Text = AgentClient.Core.Resources.Captions.Testanruf;
            toolStripButtonStartTestCall.ToolTipText = AgentClient.Core.Resources.Captions.Ein_Testanruf_kann_nurgetätigt_werden;
	        // The designer gives every audio control the same placeholder device caption, so each
	        // control that shows a device list gets its own caption here.
	        audioSettingsControlOutput.AudioDeviceName = AgentClient.Core.Resources.Captions.Ausgabegerät;
	        audioSettingsControlOutput.VolumeName = string.Format("{0} {1}", AgentClient.Core.Resources.Captions.Lautstärke, AgentClient.Core.Resources.Captions.Gespräch);
	        audioSettingsControlInput.AudioDeviceName = AgentClient.Core.Resources.Captions.Eingabegerät;
	        audioSettingsControlInput.VolumeName = string.Format("{0} {1}", AgentClient.Core.Resources.Captions.Lautstärke, AgentClient.Core.Resources.Captions.Gespräch);
	        // The ringing row on the general tab shows only a volume slider. The ringing device is
	        // chosen in audioSettingsControlRingingDevice on the headset tab.
	        audioSettingsControlRinging.AudioDeviceVisible = false;
	        audioSettingsControlRinging.VolumeName = string.Format("{0} {1}", AgentClient.Core.Resources.Captions.Lautstärke, AgentClient.Core.Resources.Captions.Anrufsignalisierung);
	        audioSettingsControlNonVoiceRinging.AudioDeviceName = AgentClient.Core.Resources.Captions.Ausgabegerät;
	        audioSettingsControlNonVoiceRinging.VolumeName = AgentClient.Core.Resources.Captions.Lautstärke;
            // The ringing-device control gets only a device caption, because the designer hides
            // its volume part.
            audioSettingsControlRingingDevice.AudioDeviceName = AgentClient.Core.Resources.Captions.Ausgabegerät;

            // Plugging or removing an audio device triggers a reload of the audio subsystem while
            // the dialog is open. The subscriptions are removed and the notificator is stopped in
            // OnClosing.
            notificator = new AudioDeviceNotificator();
            // Arrival and removal share one handler, so both trigger the same reload with the
            // notice shown.
            notificator.DeviceAvailable += OnDeviceChanged;
            notificator.DeviceUnavailable += OnDeviceChanged;
            // Notifications may arrive before the internal constructor stores the softphone and
            // player. RestartAudioSubsystem calls both through the null-conditional operator, so
            // such an early reload skips them.
            notificator.Start();


            // This runs before any optional group is hidden. The ACD-less branch in the public
            // constructor then subtracts from this height.
            updateFormHeight();
        }

        /// <summary>
        /// Sets the form height to 960 pixels, capped at the working area of the screen the form is
        /// on. For example, a 768-pixel working area gives 768 and a 1040-pixel one gives 960. If
        /// no screen is found, the cap is int.MaxValue, so the height is 960. The width is the
        /// form's minimum width (Windows raises a width of 0 to it; Mono does not).
        /// </summary>
        private void updateFormHeight()
        {
            // Target height in pixels. The working area of the form's screen can only lower it.
            int desiredHeight = 960;
            // Screen.FromControl returns the display that contains the largest part of the form.
            Screen screen = Screen.FromControl(this);
            int screenHeight = screen == null ? int.MaxValue : screen.WorkingArea.Height;
            
            int minHeight = screenHeight;
            minHeight = Math.Min(minHeight, desiredHeight);
            
            Size = new Size(MinimumSize.Width, minHeight);
        }

        /// <summary>
        /// Returns the height a control occupies including its vertical margins. For example, a
        /// 120-pixel group with 3-pixel top and bottom margins gives 126. A null control counts as
        /// 0.
        /// </summary>
        private int GetFullHeight(Control control)
        {
            int height = 0;
            if (control != null)
            {
                height += control.Size.Height;
                height += control.Margin.Vertical;
            }
            return height;
        }

		/// <summary>
		/// The softphone is dereferenced unconditionally further down, so callers must pass a
		/// non-null instance. A null audioPlayer only hides the non-voice section.
		/// </summary>
		internal FormSoftphoneSettings(ISoftphone softphone, bool isAcdSession, IEnumerable<BreakReason> breakReasons, SoftphoneUserData softphoneUserData, AudioPlayer audioPlayer = null)
			: this()
        {
            // The fields are assigned first because SetupAudioDeviceComboBoxes,
            // SetupPlatronicsSettings, the break-reason setup and the close handling all read
            // them.
            this.audioPlayer = audioPlayer;
            this.softphone = softphone;
            this.isAcdSession = isAcdSession;
            this.softphoneUserData = softphoneUserData;

            // The non-voice ringing section exists only in an ACD session that has an audio
            // player. In every other case the section is hidden and the layout is shrunk.
            if (isAcdSession && audioPlayer != null)
            {
                // Settings are loaded before the volume and device are read from the player, so
                // the controls show the persisted values.
                audioPlayer.LoadSettings();

                // Unlike the handlers of the other audio controls, these two are attached before
                // the initial volume and device are assigned below.
                audioSettingsControlNonVoiceRinging.SelectedDeviceChanged += HandleNonVoiceDeviceChanged;
                audioSettingsControlNonVoiceRinging.SelectedVolumeValueChanged += HandleNonVoiceVolumeChanged;
                // The player stores volume as a fraction and the control uses 0 to 100. For
                // example, 0.75 is shown as 75. The cast truncates, so 0.755 becomes 75.
                audioSettingsControlNonVoiceRinging.SelectedVolumeValue = (int)(100f * audioPlayer.Volume);

                // The saved device is applied only when one is stored. Otherwise the control keeps
                // its default selection.
                if (!String.IsNullOrEmpty(audioPlayer.DeviceName))
                {
                    audioSettingsControlNonVoiceRinging.SelectedItem = audioPlayer.DeviceName;
                }
            }
            else
            {
                // The ringing volume row and its icon are hidden together with the non-voice
                // group. Outside an ACD session with a player, the general tab therefore offers no
                // ringing volume.
                audioSettingsControlNonVoiceRinging.Visible = false;
                audioSettingsControlRinging.Visible = false;
                pictureBoxBell.Visible = false;
                pictureBoxRinging.Visible = false;
                groupBoxNonVoice.Visible = false;
                // The group box and the form both lose the height of the hidden control, so no
                // empty band is left where the non-voice settings were.
                int reducedHeight = audioSettingsControlNonVoiceRinging.Height;
				groupBoxAudio.Height -= reducedHeight;
				// The form height set by updateFormHeight in the private constructor shrinks by
				// the same amount. For example, 960 minus a 90-pixel control gives 870.
				Height -= reducedHeight;
				// PerformLayout makes the table panels reflow at once around the hidden rows and
				// the smaller group box.
				PerformLayout();
            }

            if (softphone != null)
            {
                // The ringing control receives the softphone and its start and stop sound methods
                // as delegates, so its own code can play and stop a sample.
                audioSettingsControlRinging.SetPlaySound(softphone, softphone.StartPlaySound, softphone.StopPlaySound);    
            }
		    // Filling the RTP start box here raises TextBoxRtpStartTextChanged, which is wired in
		    // InitializeComponent. For a digit-only value it computes the same end port that
		    // SetupAddressComboBox writes next.
		    SetupAddressComboBox();
            // The device lists are bound before SetAudioSettingsInfo below selects devices by
            // name, because a name can match an entry only once the list is bound.
            SetupAudioDeviceComboBoxes();
            // This initialises the test-call buttons from the softphone's current state before the
            // TestCallOver event is wired.
            HandleTestCallOver(this, EventArgs.Empty);
            // The initial values are pushed into the controls before their change handlers are
            // attached below, so filling the form does not send the same settings back to the
            // softphone.
            SetAudioSettingsInfo(audioSettingsControlInput, softphone.GetMicrophoneSettings());
            SetAudioSettingsInfo(audioSettingsControlOutput, softphone.GetSpeakerSettings());
            // The ringing volume is a plain number on the softphone, not a device setting, because
            // this row has no device list.
            audioSettingsControlRinging.SelectedVolumeValue = softphone.SpeakerRingingVolume;
			// The ringing device settings go to the separate device-only control on the headset
			// tab. Its volume value is loaded too, although its slider is hidden.
			SetAudioSettingsInfo(audioSettingsControlRingingDevice, softphone.GetRingingSettings());
            // The microphone icon reflects the mute state once at load. No handler updates it
            // later.
            pictureBoxMicrophone.Image = softphone.GetMicrophoneSettings().Muted ? Properties.Resources.stumm_an : Properties.Resources.stumm_aus;
            SetupVoiceQualitySettings();
            // Assigning the checkboxes in there raises the handlers wired in InitializeComponent
            // whenever a value differs from the designer default, so those values are written back
            // to the softphone unchanged. The combo handlers are attached inside, each after its
            // initial selection.
            SetupPlatronicsSettings();

		    // The transport radio buttons are wired only after SetupAddressComboBox has checked
		    // one of them, so the initial check is not sent back as a change.
		    radioButtonTcp.CheckedChanged += HandleUseSipOverTcpCheckedChanged;
		    radioButtonUdp.CheckedChanged += HandleUseSipOverTcpCheckedChanged;

			// These softphone events may arrive on other threads. The level and reset handlers
			// marshal to the UI thread themselves.
			softphone.SpeakerLevelIndicatorChanged += HandleSpeakerLevelIndicatorChanged;
		    softphone.MicrophoneLevelIndicatorChanged += HandleMicrophoneLevelIndicatorChanged;
		    softphone.AudioSubsystemResetted += HandleAudioSubsystemResetted;
		    softphone.TestCallOver += HandleTestCallOver;

			// The device handlers use the sender only for logging. They read the settings from the
			// named control itself, so each handler stays tied to its own control.
			audioSettingsControlInput.SelectedDeviceChanged += HandleMicrophoneDeviceChanged;
			audioSettingsControlInput.SelectedVolumeValueChanged += HandleMicrophoneVolumeChanged;
			audioSettingsControlOutput.SelectedDeviceChanged += HandleSpeakerDeviceChanged;
			audioSettingsControlOutput.SelectedVolumeValueChanged += HandleSpeakerVolumeChanged;
			audioSettingsControlRinging.SelectedVolumeValueChanged += HandleSpeakerRingingVolumeChanged;
            audioSettingsControlRingingDevice.SelectedDeviceChanged += HandleRingingDeviceChanged;

            // Break reasons are set up last. Their combo handler is attached inside, after the
            // initial selection.
            SetupBreakCodeResons(breakReasons);

            // The audio devices are re-read on open without showing the "devices reloaded" notice.
            RestartAudioSubsystem(false);
		}

        /// <summary>
        /// Fills the default break reason list and selects the reason saved for the current session
        /// type, ACD or dialer.
        /// </summary>
        private void SetupBreakCodeResons(IEnumerable<BreakReason> breakReasons)
        {
            // Called off the UI thread, Invoke blocks until this same method has run on the UI
            // thread, and that run takes the else branch.
            if (InvokeRequired)
            {
                Invoke(new System.Action<IEnumerable<BreakReason>>(SetupBreakCodeResons), breakReasons);
            }
            else
            {
                // The saved reason is matched by ItemId only, so it is read from the ACD or dialer
                // slot according to the session type.
                int savedValue = isAcdSession ? ((BreakReason) softphone.HeadsetBreakReasonAcd).ItemId : ((BreakReason) softphone.HeadsetBreakReasonDialer).ItemId;
            
                // The leading entry with an empty description lets the agent choose no default
                // break reason.
                var source = new BindingListEx<BreakReason> { new BreakReason(string.Empty) };

                // The reasons are enumerated once and appended in their given order after the
                // empty entry; a null sequence throws here. For example, reasons with ItemIds 1
                // and 2 and a saved ItemId of 2 give the list empty, 1, 2, store reason 2 on the
                // softphone and select index 2.
                foreach (var breakReason in breakReasons)
                {
                    source.Add(breakReason);
                    // When a listed reason has the saved ItemId, that list instance is stored back
                    // on the softphone. The SelectedItem assignment below then finds the same
                    // object in the data source. If no reason matches, the stored one is left as
                    // is and may not be selectable.
                    if (breakReason.ItemId.Equals(savedValue))
                    {
                        softphone.ChangeHeadsetBreakReason(breakReason, isAcdSession);
                    }
                }

                // DataSource is set before SelectedItem because the combo can only select an
                // object that is in its bound list. If the stored reason is not found, the combo
                // keeps the first position that binding gave it, the empty entry. A null stored
                // reason clears the selection.
                comboBoxPauseCode.DataSource = source;
                comboBoxPauseCode.SelectedItem = isAcdSession ? softphone.HeadsetBreakReasonAcd : softphone.HeadsetBreakReasonDialer;
                // Each entry shows its Description, so the leading entry appears blank.
                comboBoxPauseCode.DisplayMember = "Description";
                // The handler is attached after DataSource and SelectedItem are set, so binding
                // the list does not overwrite the stored reason.
                comboBoxPauseCode.SelectedIndexChanged += ComboBoxPauseCodeSelectedIndexChanged;
            }
        }

	    /// <summary>
	    /// Populates the headset tab. Each sensor group is shown only if the headset reports that
	    /// sensor. Each visible group's height is summed to size the tab's scroll area.
	    /// </summary>
	    private void SetupPlatronicsSettings()
	    {
			// The running total is used only on the UI-thread branch. A marshalled call starts its
			// own total at zero.
			int softphoneSettingsHeight = 0;
			if (InvokeRequired)
			{
				Invoke(new System.Action(SetupPlatronicsSettings));
			}
			else
			{
				checkBoxVolume.Checked = softphone.ButtonVolumeFeatureEnabled;
				checkBoxCall.Checked = softphone.ButtonTalkFeatureEnabled;
				// The talk-button group applies only to ACD sessions.
				groupBoxButtonTalk.Visible = isAcdSession;
				checkBoxMute.Checked = softphone.ButtonMuteFeatureEnabled;
				checkBoxVoiceAnnouncement.Checked = softphone.VoiceAnnouncementEnabled;
                checkBoxRingingOnOtherDevice.Checked = softphone.RingingOnOtherDeviceEnabled;

                // This syncs the visibility of the ringing-device selector with the restored
                // checkbox. It also sends the restored value back to the softphone.
                checkBox1_CheckedChanged(this, EventArgs.Empty);

				// Enabled and Visible are switched together. A hidden sensor group gets no
				// selection handlers, because its combos are never bound or wired.
				if (!softphone.HasWearingSensor)
				{
					groupBoxWearingSensor.Enabled = false;
					groupBoxWearingSensor.Visible = false;
				}
				else
				{
					// Each combo gets its own list instance, so the combos do not share a binding
					// position and selecting in one does not move another.
					var sourceTakenOff = new BindingListEx<HeadsetAction>();

					// Each sensor combo goes through the same steps: copy the ACD or dialer action
					// list, bind it, select the stored action for that session type, set the
					// display member, then attach the handler.
					if (isAcdSession)
					{
						foreach (var headsetAction in softphone.ActionListAcd)
						{
							sourceTakenOff.Add(headsetAction);
						}

						comboBoxHeadsetTakenOff.DataSource = sourceTakenOff;
						// SelectedItem looks up the stored action in the new list. An action that
						// is not in the list leaves the first entry selected, and a null action
						// clears the selection.
						comboBoxHeadsetTakenOff.SelectedItem = softphone.HeadsetTakenOffFunctionAcd;
					}
					else
					{
						foreach (var headsetAction in softphone.ActionListDialer)
						{
							sourceTakenOff.Add(headsetAction);
						}

						comboBoxHeadsetTakenOff.DataSource = sourceTakenOff;
						comboBoxHeadsetTakenOff.SelectedItem = softphone.HeadsetTakenOffFunctionDialer;
					}

					// Name is the property shown in the drop-down. Setting it after binding
					// changes only the display, not the selection.
					comboBoxHeadsetTakenOff.DisplayMember = "Name";
					// The change handler is attached after the initial selection, so loading does
					// not report a change to the softphone.
					comboBoxHeadsetTakenOff.SelectedIndexChanged += ComboBoxHeadsetTakenOffSelectedIndexChanged;


					// The taken-on combo repeats the same steps with its own list and its own
					// stored action.
					var sourceTakenOn = new BindingListEx<HeadsetAction>();

					if (isAcdSession)
					{
						foreach (var headsetAction in softphone.ActionListAcd)
						{
							sourceTakenOn.Add(headsetAction);
						}

						comboBoxTakenOn.DataSource = sourceTakenOn;
						comboBoxTakenOn.SelectedItem = softphone.HeadsetTakenOnFunctionAcd;
					}
					else
					{
						foreach (var headsetAction in softphone.ActionListDialer)
						{
							sourceTakenOn.Add(headsetAction);
						}

						comboBoxTakenOn.DataSource = sourceTakenOn;
						comboBoxTakenOn.SelectedItem = softphone.HeadsetTakenOnFunctionDialer;
					}

					comboBoxTakenOn.DisplayMember = "Name";
					comboBoxTakenOn.SelectedIndexChanged += ComboBoxHeadsetTakenOnSelectedIndexChanged;
					groupBoxWearingSensor.Enabled = true;
					groupBoxWearingSensor.Visible = true;
					// Only visible sensor groups add to the scroll height. Hidden groups
					// contribute nothing.
					softphoneSettingsHeight += GetFullHeight(groupBoxWearingSensor);
				}

				// The docking group follows the same pattern with two combos, one for docking and
				// one for undocking.
				if (!softphone.HasDocking)
				{
					groupBoxDocking.Enabled = false;
					groupBoxDocking.Visible = false;
				}
				else
				{
					var sourceDocked = new BindingListEx<HeadsetAction>();

					if (isAcdSession)
					{
						foreach (var headsetAction in softphone.ActionListAcd)
						{
							sourceDocked.Add(headsetAction);
						}

						comboBoxDocked.DataSource = sourceDocked;
						comboBoxDocked.SelectedItem = softphone.HeadsetDockedFunctionAcd;
					}
					else
					{
						foreach (var headsetAction in softphone.ActionListDialer)
						{
							sourceDocked.Add(headsetAction);
						}

						comboBoxDocked.DataSource = sourceDocked;
						comboBoxDocked.SelectedItem = softphone.HeadsetDockedFunctionDialer;
					}

					comboBoxDocked.DisplayMember = "Name";
					comboBoxDocked.SelectedIndexChanged += ComboBoxHeadsetDockedSelectedIndexChanged;

					var sourceUndocked = new BindingListEx<HeadsetAction>();

					if (isAcdSession)
					{
						foreach (var headsetAction in softphone.ActionListAcd)
						{
							sourceUndocked.Add(headsetAction);
						}

						comboBoxUndocked.DataSource = sourceUndocked;
						comboBoxUndocked.SelectedItem = softphone.HeadsetUndockedFunctionAcd;
					}
					else
					{
						foreach (var headsetAction in softphone.ActionListDialer)
						{
							sourceUndocked.Add(headsetAction);
						}

						comboBoxUndocked.DataSource = sourceUndocked;
						comboBoxUndocked.SelectedItem = softphone.HeadsetUndockedFunctionDialer;
					}

					comboBoxUndocked.DisplayMember = "Name";
					comboBoxUndocked.SelectedIndexChanged += ComboBoxHeadsetUndockedSelectedIndexChanged;
					groupBoxDocking.Enabled = true;
					groupBoxDocking.Visible = true;
					softphoneSettingsHeight += GetFullHeight(groupBoxDocking);
				}

				// Proximity has three combos, for near, far and out of range, each built the same
				// way.
				if (!softphone.HasProximity)
				{
					groupBoxProximity.Enabled = false;
					groupBoxProximity.Visible = false;
				}
				else
				{
					var sourceNearProximity = new BindingListEx<HeadsetAction>();

					if (isAcdSession)
					{
						foreach (var headsetAction in softphone.ActionListAcd)
						{
							sourceNearProximity.Add(headsetAction);
						}

						comboBoxNearProximity.DataSource = sourceNearProximity;
						comboBoxNearProximity.SelectedItem = softphone.HeadsetProximityNearFunctionAcd;
					}
					else
					{
						foreach (var headsetAction in softphone.ActionListDialer)
						{
							sourceNearProximity.Add(headsetAction);
						}

						comboBoxNearProximity.DataSource = sourceNearProximity;
						comboBoxNearProximity.SelectedItem = softphone.HeadsetProximityNearFunctionDialer;
					}

					comboBoxNearProximity.DisplayMember = "Name";
					comboBoxNearProximity.SelectedIndexChanged += ComboBoxHeadsetNearProximitySelectedIndexChanged;

					var sourceFarProximity = new BindingListEx<HeadsetAction>();

					if (isAcdSession)
					{
						foreach (var headsetAction in softphone.ActionListAcd)
						{
							sourceFarProximity.Add(headsetAction);
						}

						comboBoxFarProximity.DataSource = sourceFarProximity;
						comboBoxFarProximity.SelectedItem = softphone.HeadsetProximityFarFunctionAcd;
					}
					else
					{
						foreach (var headsetAction in softphone.ActionListDialer)
						{
							sourceFarProximity.Add(headsetAction);
						}

						comboBoxFarProximity.DataSource = sourceFarProximity;
						comboBoxFarProximity.SelectedItem = softphone.HeadsetProximityFarFunctionDialer;
					}

					comboBoxFarProximity.DisplayMember = "Name";
					comboBoxFarProximity.SelectedIndexChanged += ComboBoxHeadsetFarProximitySelectedIndexChanged;

					var sourceOutOfRange = new BindingListEx<HeadsetAction>();

					if (isAcdSession)
					{
						foreach (var headsetAction in softphone.ActionListAcd)
						{
							sourceOutOfRange.Add(headsetAction);
						}

						comboBoxOutOfRangeProximity.DataSource = sourceOutOfRange;
						comboBoxOutOfRangeProximity.SelectedItem = softphone.HeadsetProximityOutOfRangeFunctionAcd;
					}
					else
					{
						foreach (var headsetAction in softphone.ActionListDialer)
						{
							sourceOutOfRange.Add(headsetAction);
						}

						comboBoxOutOfRangeProximity.DataSource = sourceOutOfRange;
						comboBoxOutOfRangeProximity.SelectedItem = softphone.HeadsetProximityOutOfRangeFunctionDialer;
					}

					comboBoxOutOfRangeProximity.DisplayMember = "Name";
					comboBoxOutOfRangeProximity.SelectedIndexChanged += ComboBoxHeadsetOutOfRangeProximitySelectedIndexChanged;
					groupBoxProximity.Enabled = true;
					groupBoxProximity.Visible = true;
					softphoneSettingsHeight += GetFullHeight(groupBoxProximity);
				}

				// The talk-button actions come from a single list that is the same for ACD and
				// dialer sessions.
				var source = new BindingListEx<HeadsetAction>();

				// This list is filled and wired even in dialer sessions, where its group was
				// hidden above.
				foreach (var cbofunction in softphone.ActionListTalkButton)
				{
					source.Add(cbofunction);
				}

				comboBoxButtonTalkFunction.DataSource = source;
				comboBoxButtonTalkFunction.SelectedItem = softphone.HeadsetButtonTalkFunction;
				comboBoxButtonTalkFunction.DisplayMember = "Name";
				comboBoxButtonTalkFunction.SelectedIndexChanged += ComboBoxButtonTalkFunctionSelectedIndexChanged;

				// The button group, the announcement row and the pause-code row are always
				// counted. The result becomes the minimum scroll height, while the existing
				// minimum width is kept.
				softphoneSettingsHeight += GetFullHeight(groupBoxHeadsetButtons);
				// Example: a visible wearing group 150 pixels tall, the button group at 300, the
				// checkbox at 20 and the combo at 21, each with 3-pixel margins, add up to 156 +
				// 306 + 26 + 27 = 515 as the scroll height.
				softphoneSettingsHeight += GetFullHeight(checkBoxVoiceAnnouncement);
				softphoneSettingsHeight += GetFullHeight(comboBoxPauseCode);
				// AutoScrollMinSize is a Size struct, so it is read, rebuilt with the new height
				// and written back. The tab shows a vertical scroll bar whenever it is shorter
				// than this height.
				var scrollableSize = tabPage2.AutoScrollMinSize;
				scrollableSize = new Size(scrollableSize.Width, softphoneSettingsHeight);
				tabPage2.AutoScrollMinSize = scrollableSize;
			}
        }

        /// <summary>
        /// Sets the start and stop buttons from the softphone. If neither action is possible, the
        /// start button stays visible but disabled, so the toolbar is never empty.
        /// </summary>
        private void HandleTestCallOver(object sender, EventArgs e)
        {
            // The try also covers the Invoke call, so an exception on either thread ends in the
            // log and does not reach the raiser of the event.
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new System.Action<object, EventArgs>(HandleTestCallOver), sender, e);
                    return;
                }
                // Example: if the softphone can start but not stop, only start shows and is
                // enabled. If it can stop but not start, only stop shows. With neither possible,
                // the block below leaves start visible but disabled.
                toolStripButtonStartTestCall.Visible = softphone.AbleToStartTestCall;
                toolStripButtonStartTestCall.Enabled = softphone.AbleToStartTestCall;
                toolStripButtonStopTestCall.Visible = softphone.AbleToStopTestCall;
                toolStripButtonStopTestCall.Enabled = softphone.AbleToStopTestCall;

                if (!softphone.AbleToStartTestCall && !softphone.AbleToStopTestCall)
                {
                    toolStripButtonStartTestCall.Visible = true;
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Detaches every handler attached in the constructor so the softphone and the controls no
        /// longer call into the closed form. The audio player settings are saved first.
        /// </summary>
        protected override void OnClosing(CancelEventArgs args)
        {
            // The player's settings, including the device and volume set by the non-voice
            // handlers, are saved here whenever a player was passed in.
            if (audioPlayer != null)
            {
                audioPlayer.SaveSettings();

                audioSettingsControlNonVoiceRinging.SelectedDeviceChanged -= HandleNonVoiceDeviceChanged;
                audioSettingsControlNonVoiceRinging.SelectedVolumeValueChanged -= HandleNonVoiceVolumeChanged;
            }

		    radioButtonTcp.CheckedChanged -= HandleUseSipOverTcpCheckedChanged;
		    radioButtonUdp.CheckedChanged -= HandleUseSipOverTcpCheckedChanged;

			// After this, no level update from the softphone reaches the meters of the closing
			// form.
			softphone.SpeakerLevelIndicatorChanged -= HandleSpeakerLevelIndicatorChanged;
			softphone.MicrophoneLevelIndicatorChanged -= HandleMicrophoneLevelIndicatorChanged;

			audioSettingsControlInput.SelectedDeviceChanged -= HandleMicrophoneDeviceChanged;
			audioSettingsControlInput.SelectedVolumeValueChanged -= HandleMicrophoneVolumeChanged;
			audioSettingsControlOutput.SelectedDeviceChanged -= HandleSpeakerDeviceChanged;
			audioSettingsControlOutput.SelectedVolumeValueChanged -= HandleSpeakerVolumeChanged;
            audioSettingsControlRingingDevice.SelectedDeviceChanged -= HandleRingingDeviceChanged;
			audioSettingsControlRinging.SelectedVolumeValueChanged -= HandleSpeakerRingingVolumeChanged;

		    comboBoxTakenOn.SelectedIndexChanged -= ComboBoxHeadsetTakenOnSelectedIndexChanged;
		    comboBoxHeadsetTakenOff.SelectedIndexChanged -= ComboBoxHeadsetTakenOffSelectedIndexChanged;

		    softphone.AudioSubsystemResetted -= HandleAudioSubsystemResetted;
		    softphone.TestCallOver -= HandleTestCallOver;

			// base.OnClosing raises the Closing event to its subscribers. The handlers above are
			// already detached at that point.
			base.OnClosing(args);

            // The device notificator is stopped after base.OnClosing so device changes can still
            // be handled until the close proceeds.
            if (notificator != null)
            {
                notificator.DeviceAvailable -= OnDeviceChanged;
                notificator.DeviceUnavailable -= OnDeviceChanged;
                notificator.Stop();
            }
        }
        
        /// <summary>
        /// Sends all three voice-quality flags together whenever any of them changes.
        /// </summary>
        private void HandleVoiceQualitySettingChanged(object sender, EventArgs args)
        {
            try
            {
                // The sender is whichever of the three boxes changed. A sender that is not a
                // CheckBox is ignored.
                var checkBox = sender as CheckBox;
                // CheckedChanged also fires while the designer code and SetupVoiceQualitySettings
                // set the boxes during construction. The Created check ensures that only changes
                // after the handle exists reach the softphone.
                if (checkBox != null && checkBox.Created)
                {
                    // All three flags are re-read from the boxes. For example, unticking echo
                    // cancellation while the other two stay ticked sends 0, 1, 1 for echo, noise
                    // and gain.
                    softphone.ChangeVoiceQualitySettings(GetVoiceQualitySettings());
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// The softphone expects 1 for enabled and 0 for disabled rather than bool.
        /// </summary>
        private VoiceQualitySettings GetVoiceQualitySettings()
        {
			var settings = new VoiceQualitySettings();
            settings.EchoCancellationEnabled = chkbAEC.Checked ? 1 : 0;
            settings.NoiseReductionEnabled = chkbDenoise.Checked ? 1 : 0;
            settings.AutomaticGainControlEnabled = chkbACG.Checked ? 1 : 0;
			return settings;
        }

        /// <summary>
        /// Loads the flags into the boxes, the reverse of GetVoiceQualitySettings. A stored 2 shows
        /// as unchecked and, once any box changes, is sent back as 0.
        /// </summary>
        private void SetupVoiceQualitySettings()
        {
			var settings = softphone.GetVoiceQualitySettings();
            // Any value other than 1 is shown as unchecked.
            chkbAEC.Checked = settings.EchoCancellationEnabled == 1;
            chkbDenoise.Checked = settings.NoiseReductionEnabled == 1;
            chkbACG.Checked = settings.AutomaticGainControlEnabled == 1;
        }

        /// <summary>
        /// Level updates can arrive from an audio thread. A disposed form is skipped, and otherwise
        /// the call is marshalled to the UI thread synchronously.
        /// </summary>
        private void HandleMicrophoneLevelIndicatorChanged(object sender, LevelIndicatorEventArgs args)
        {
			try
			{
				// The disposed check comes before Invoke because Invoke on a disposed control
				// throws ObjectDisposedException.
				if (IsDisposed) return;
				if (InvokeRequired)
				{
					// Invoke passes sender and args as the two arguments of the delegate and waits
					// until the UI thread has run it.
					Invoke(new StandardAction<LevelIndicatorEventArgs>(HandleMicrophoneLevelIndicatorChanged), sender, args);
					return;
				}
			    audioSettingsControlInput.SetLevelIndicatorValue(args.Level);
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

		/// <summary>
		/// Same pattern as the microphone level handler: skip when disposed, marshal, then update
		/// the meters.
		/// </summary>
		private void HandleSpeakerLevelIndicatorChanged(object sender, LevelIndicatorEventArgs args)
		{
			try
			{
				if (IsDisposed) return;
				if (InvokeRequired)
				{
					Invoke(new StandardAction<LevelIndicatorEventArgs>(HandleSpeakerLevelIndicatorChanged), sender, args);
					return;
				}
                // The speaker level drives both the call meter and the ringing meter.
                audioSettingsControlOutput.SetLevelIndicatorValue(args.Level);
                audioSettingsControlRinging.SetLevelIndicatorValue(args.Level);
            }
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

        /// <summary>
        /// Applies the non-voice output device chosen in the form to the audio player. The selected
        /// name is logged only when the selection is a string.
        /// </summary>
        private void HandleNonVoiceDeviceChanged(object sender, EventArgs args)
        {
            try
            {
                // The sender is used only for the log line. The settings are read from the
                // non-voice control itself.
                var control = sender as AudioSettingsControl;
                if (control?.SelectedItem is string)
                {
                    Logger.InfoM("device selected: '{0}'", control.SelectedItem);
                }

                var settings = GetAudioSettingsInfo(audioSettingsControlNonVoiceRinging);
                // Only the device name reaches the player. The volume read with it is not used
                // here.
                audioPlayer.DeviceName = settings.DeviceName;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleNonVoiceVolumeChanged(object sender, EventArgs e)
        {
            try
            {
                // Converts the 0 to 100 slider value into the player's fraction. For example, 40
                // becomes 0.4. A sample is played so the agent hears the new level.
                audioPlayer.Volume = GetOutputVolume(audioSettingsControlNonVoiceRinging) / 100.0f;
                audioPlayer.PlaySound(false);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleSpeakerDeviceChanged(object sender, EventArgs args)
        {
            try
            {
                var control = sender as AudioSettingsControl;
                if (control?.SelectedItem is string)
                {
                    Logger.InfoM("device selected: '{0}'", control.SelectedItem);
                }

                // The device and the volume are sent together from the output control, whichever
                // control raised the event.
                softphone.ChangeSpeakerSettings(GetAudioSettingsInfo(audioSettingsControlOutput));
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

		/// <summary>
		/// The volume sent with the ringing device comes from this control's hidden slider, which
		/// holds what GetRingingSettings loaded. The ringing volume slider the agent sees is sent
		/// separately by HandleSpeakerRingingVolumeChanged.
		/// </summary>
		private void HandleRingingDeviceChanged(object sender, EventArgs e)
		{
			try
			{
				var control = sender as AudioSettingsControl;
				if (control?.SelectedItem is string)
				{
					Logger.InfoM("device selected: '{0}'", control.SelectedItem);
				}

				softphone.ChangeRingingSpeakerSettings(GetAudioSettingsInfo(audioSettingsControlRingingDevice));
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		/// <summary>
		/// Only the volume is sent here, not the device.
		/// </summary>
		private void HandleSpeakerVolumeChanged(object sender, EventArgs e)
		{
			try
			{
				softphone.ChangeSpeakerVolume(GetOutputVolume(audioSettingsControlOutput));
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

	    /// <summary>
	    /// The ringing slider's value goes to the softphone as a plain volume, without a device.
	    /// </summary>
	    private void HandleSpeakerRingingVolumeChanged(object sender, EventArgs e)
	    {
		    try
		    {
			    softphone.ChangeSpeakerRingingVolume(GetOutputVolume(audioSettingsControlRinging));
		    }
		    catch (Exception exception)
		    {
			    Logger.ErrorException(exception);
		    }
	    }

	    /// <summary>
	    /// Sends the input control's device and volume together, as the speaker handler does for
	    /// output.
	    /// </summary>
	    private void HandleMicrophoneDeviceChanged(object sender, EventArgs args)
		{
			try
			{
                var control = sender as AudioSettingsControl;
                if (control?.SelectedItem is string)
                {
                    Logger.InfoM("device selected: '{0}'", control.SelectedItem);
                }

                softphone.ChangeMicrophoneSettings(GetAudioSettingsInfo(audioSettingsControlInput));
            }
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		private void HandleMicrophoneVolumeChanged(object sender, EventArgs e)
		{
			try
			{
				softphone.ChangeMicrophoneVolume(GetInputVolume(audioSettingsControlInput));
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}

		/// <summary>
		/// When nothing or a non-string item is selected, the device name "NaS" is sent in place of
		/// null.
		/// </summary>
		private static AudioDeviceSettings GetAudioSettingsInfo(AudioSettingsControl control)
		{
            var selectedItem = control.SelectedItem as string;
		    // The second constructor argument is always false in the settings this form builds.
		    return new AudioDeviceSettings(control.SelectedVolumeValue, false, selectedItem ?? "NaS");
        }

        /// <summary>
        /// Both volume helpers return the control's value unchanged. Input and output only name
        /// which softphone call uses it.
        /// </summary>
        private static int GetOutputVolume(AudioSettingsControl audioSettingsControl)
		{
			return audioSettingsControl.SelectedVolumeValue;
		}
		
        private static int GetInputVolume(AudioSettingsControl audioSettingsControl)
		{
			return audioSettingsControl.SelectedVolumeValue;
		}

		/// <summary>
		/// The device is selected by name. If the name is not in the control's list, the selection
		/// is left to the control.
		/// </summary>
		private static void SetAudioSettingsInfo(AudioSettingsControl control, AudioDeviceSettings deviceSettings)
		{
			control.SelectedItem = deviceSettings.DeviceName;
			control.SelectedVolumeValue = deviceSettings.Volume;
		}
		
		/// <summary>
		/// Called at construction and after every audio subsystem reset, so the lists reflect the
		/// current devices.
		/// </summary>
		private void SetupAudioDeviceComboBoxes()
		{
			// Rebinding replaces each list. This method selects no device afterwards, so the entry
			// chosen after a reset is left to the control.
			audioSettingsControlInput.DataSource = softphone.InputAudioDevices;
			audioSettingsControlOutput.DataSource = softphone.OutputAudioDevices;
		    // The ringing device uses the same output device list as call audio.
		    audioSettingsControlRingingDevice.DataSource = softphone.OutputAudioDevices;

            // The non-voice list is filled only when a player exists. Otherwise its section is
            // hidden.
            if (audioPlayer != null)
			    audioSettingsControlNonVoiceRinging.DataSource = audioPlayer.GetAudioDevices();
		}

		/// <summary>
		/// A reset can be reported from another thread, so the device lists are rebuilt on the UI
		/// thread.
		/// </summary>
		private void HandleAudioSubsystemResetted(object sender, EventArgs e)
		{
			// Invoke waits for the UI thread. The try block sits in the UI branch, so a failure
			// while rebinding is logged there.
			if (InvokeRequired)
			{
				Invoke(new System.Action<object, EventArgs>(HandleAudioSubsystemResetted), sender, e);
			}
			else
			{
				try
				{
					SetupAudioDeviceComboBoxes();
				}
				catch (Exception exception)
				{
					Logger.ErrorException(exception);
				}
			}
		}

	    /// <summary>
	    /// Sends the selected local address. A null selection is passed as null.
	    /// </summary>
	    private void OnButtonChangeAddressClick(object sender, EventArgs args)
	    {
		    try
		    {
			    softphone.ChangeNetworkAdapter(comboBoxIp.SelectedItem as string);
		    }
		    catch (Exception exception)
		    {
			    Logger.ErrorException(exception);
			    // On failure the combo is reloaded from the softphone so it shows the address
			    // still in use. By then the transport handlers are attached, so re-checking a
			    // radio button here sends the transport again.
			    SetupAddressComboBox();
		    }
	    }

	    /// <summary>
	    /// Loads the local address list, the RTP start port and the SIP transport from the
	    /// softphone.
	    /// </summary>
	    private void SetupAddressComboBox()
        {
            // The address list is fetched on every call, including the reload after a failed
            // address change.
            var addressList = softphone.GetLocalAddressList();

            // Clearing first matters because this method runs again after a failed address change;
            // without it the addresses would be listed twice.
            comboBoxIp.Items.Clear();
            foreach (var address in addressList)
            {
                comboBoxIp.Items.Add(address);
            }
            // If the current address is not in the list, IndexOf returns -1 and the combo has no
            // selection.
            comboBoxIp.SelectedIndex = comboBoxIp.Items.IndexOf(softphone.CurrentAddress);

            var rtpStartPort = softphone.GetRtpStartPort();
            // Formatted with the invariant culture, the same culture ButtonChangeRtpPortsClick
            // parses with.
            textBoxRtpStart.Text = rtpStartPort.ToString(CultureInfo.InvariantCulture);
            // The displayed range always spans 100 ports above the start. For example, a start of
            // 10000 shows 10100.
            labelRtpEnd.Text = (rtpStartPort + 100).ToString(CultureInfo.InvariantCulture);

            var sipOverTcp = softphone.GetSipOverTcp();
            // Both radio buttons sit in the same panel, so checking one unchecks the other and
            // exactly one transport stays selected.
            if (sipOverTcp)
            {
                radioButtonTcp.Checked = true;
            }
            else
            {
                radioButtonUdp.Checked = true;
            }
        }

        private void OnButtonRegisterClick(object sender, EventArgs args)
        {
            // The press is logged before the try, so it is recorded even when registration fails.
            Logger.TraceUserPressed(this, buttonRegister);
            try
            {
            	softphone?.RegisterUser(softphoneUserData);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void ButtonUnregisterClick(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, buttonUnregister);
            try
            {
                softphone?.UnregisterUser();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

		/// <summary>
		/// Reloads devices in both the audio player and the softphone. The red notice is shown only
		/// when messageVisible is true.
		/// </summary>
		private void RestartAudioSubsystem(bool messageVisible)
		{
			if (InvokeRequired)
			{
				Invoke(new System.Action<bool>(RestartAudioSubsystem), true);
			}
			else
			{
				try
				{
					// The player's devices are reloaded before the softphone's. With no player,
					// only the softphone reloads.
					audioPlayer?.RestartAudioSubsystem();

				    softphone?.RestartAudioSubsystem();

					// The notice changes only after both reloads return. An exception skips this
					// line and leaves the label as it was.
					labelResetAudioSubsystem.Visible = messageVisible;
				}
				catch (Exception exception)
				{
					Logger.ErrorException(exception);
				}
			}
		}

		private void ButtonRestartAudioSubsystemClick(object sender, EventArgs e)
		{
			Logger.TraceUserPressed(this, buttonRestartAudioSubsystem);
			// A manual reload always shows the notice.
			RestartAudioSubsystem(true);
		}
        
		/// <summary>
		/// This may run on the notificator's thread. RestartAudioSubsystem marshals to the UI
		/// thread.
		/// </summary>
		private void OnDeviceChanged(object sender, StringEventArgs eventArgs)
		{
		    // The device name in eventArgs is not used; any change reloads everything.
		    Logger.DebugM("Reload by device change.");
		    RestartAudioSubsystem(true);
		}

		/// <summary>
		/// Saves the headset settings for the current session type and ends a running test call.
		/// The speaker volume is handed back to the ringing control before closing.
		/// </summary>
		private void ToolStripButtonCloseClick(object sender, EventArgs e)
		{
            // There is no try block here, so an exception from saving or from stopping the call
            // propagates and Close is not reached.
            Logger.TraceUserPressed(this, buttonClose);
            // Headset settings are saved for the current session type only.
            softphone.SavePlantronicsSettings(isAcdSession);

            // A visible stop button means a test call is in progress.
            if (toolStripButtonStopTestCall.Visible)
                softphone.StopTestCall();

            audioSettingsControlRinging.SetOldSpeakervolume(softphone,audioSettingsControlOutput.SelectedVolumeValue);
            // Close runs OnClosing, which detaches the handlers and stops the notificator.
            Close();
		}

        private void ToolStripButtonStartTestCallClick(object sender, EventArgs e)
        {
            try
            {
                Logger.TraceUserPressed(this, toolStripButtonStartTestCall);
                // The buttons are switched only if MakeTestCall does not throw. On an exception
                // the toolbar stays as it was.
                softphone.MakeTestCall(softphoneUserData);

                // The buttons are set directly instead of being re-read from AbleToStartTestCall.
                // A later TestCallOver event brings them back in line with the softphone.
                toolStripButtonStartTestCall.Visible = false;
                toolStripButtonStartTestCall.Enabled = false;
                toolStripButtonStopTestCall.Visible = true;
                toolStripButtonStopTestCall.Enabled = true;
                audioSettingsControlRinging.ReinitializeStuff();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void ToolStripButtonStopTestCallClick(object sender, EventArgs e)
        {
            try
            {
                Logger.TraceUserPressed(this, toolStripButtonStopTestCall);
                // Stop mirrors start: the buttons switch only if StopTestCall returns normally.
                softphone.StopTestCall();

                toolStripButtonStartTestCall.Visible = true;
                toolStripButtonStartTestCall.Enabled = true;
                toolStripButtonStopTestCall.Visible = false;
                toolStripButtonStopTestCall.Enabled = false;
                audioSettingsControlRinging.ReinitializeStuff();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// The start port is sent only if it parses and is not zero. Otherwise the click does
        /// nothing.
        /// </summary>
        private void ButtonChangeRtpPortsClick(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, buttonChangeRtpPorts);
            int basePort;
            // Examples: 10000 is sent, while 0 and an empty box are ignored. Text too large for
            // Int32 fails TryParse and is ignored as well. Only the start port is sent; the end
            // port shown is derived from it.
            if (int.TryParse(textBoxRtpStart.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out basePort) && basePort != 0)
                softphone.ChangeRtpStartPort(basePort);
        }

        private void HandleUseSipOverTcpCheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler. Switching fires it twice, once for each
            // button, and both calls send the same TCP state.
            softphone.ChangeSipOverTcp(radioButtonTcp.Checked);
        }

        /// <summary>
        /// Strips non-digit characters, for example from pasted text. Writing the cleaned text
        /// raises this event again, and that second pass updates the end port. A digit string too
        /// large for Int32 makes Convert.ToInt32 throw; the exception is logged and the end label
        /// keeps its old value.
        /// </summary>
        private void TextBoxRtpStartTextChanged(object sender, EventArgs e)
        {
            try
            {
                // Example: pasting 12a34 gives 1234, which is written back. That write raises this
                // event again, the text now equals its cleaned form, and the end label becomes
                // 1334.
                var numberString = ExtractNumbers(textBoxRtpStart.Text);
                if (!textBoxRtpStart.Text.Equals(numberString))
                {
                    textBoxRtpStart.Text = numberString;
                }
                else
                {
                    // An emptied box clears the end label instead of showing 100.
                    labelRtpEnd.Text = string.IsNullOrEmpty(textBoxRtpStart.Text) ? string.Empty : (Convert.ToInt32(textBoxRtpStart.Text) + 100).ToString(CultureInfo.InvariantCulture);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void TextBoxRtpStartKeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks typed non-digits but lets control keys such as Backspace through. Pasted text
            // is cleaned in TextChanged.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                // Setting Handled stops the character from reaching the text box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns only the characters for which char.IsNumber is true, in their original order. An
        /// empty input gives an empty string.
        /// </summary>
        private static string ExtractNumbers(string strValue)
        {
            var retVal = string.Empty;
            // TextBox.Text is never null, so this check only short-cuts empty input. A null
            // argument throws here.
            if (strValue.Length == 0)
                return string.Empty;

            // char.IsNumber accepts more than the char.IsDigit used by the key filter, for example
            // superscript digits and Roman numeral characters, so such pasted characters are kept.
            foreach (var c in strValue)
                if (char.IsNumber(c))
                    retVal += c.ToString(CultureInfo.InvariantCulture);
            return (retVal == string.Empty)
                ? string.Empty
                : retVal;
        }
        
        /// <summary>
        /// Each headset combo handler sends its selected action for the session type chosen at
        /// construction. A selection that is not a HeadsetAction is sent as null.
        /// </summary>
        private void ComboBoxHeadsetTakenOffSelectedIndexChanged(object sender, EventArgs e)
        {
            softphone.ChangeHeadsetTakenOffFunction(comboBoxHeadsetTakenOff.SelectedItem as HeadsetAction, isAcdSession);
        }

        private void ComboBoxHeadsetTakenOnSelectedIndexChanged(object sender, EventArgs e)
        {
            softphone.ChangeHeadsetTakenOnFunction(comboBoxTakenOn.SelectedItem as HeadsetAction, isAcdSession);
        }
        
        private void ComboBoxHeadsetDockedSelectedIndexChanged(object sender, EventArgs e)
        {
            softphone.ChangeHeadsetDockedFunction(comboBoxDocked.SelectedItem as HeadsetAction, isAcdSession);
        }

        private void ComboBoxHeadsetUndockedSelectedIndexChanged(object sender, EventArgs e)
        {
            softphone.ChangeHeadsetUndockedFunction(comboBoxUndocked.SelectedItem as HeadsetAction, isAcdSession);
        }
        
        private void ComboBoxHeadsetNearProximitySelectedIndexChanged(object sender, EventArgs e)
        {
            softphone.ChangeHeadsetProximityNearFunction(comboBoxNearProximity.SelectedItem as HeadsetAction, isAcdSession);
        }

        private void ComboBoxHeadsetFarProximitySelectedIndexChanged(object sender, EventArgs e)
        {
            softphone.ChangeHeadsetProximityFarFunction(comboBoxFarProximity.SelectedItem as HeadsetAction, isAcdSession);
        }

        private void ComboBoxHeadsetOutOfRangeProximitySelectedIndexChanged(object sender, EventArgs e)
        {
            softphone.ChangeHeadsetProximityOutOfRangeFunction(comboBoxOutOfRangeProximity.SelectedItem as HeadsetAction, isAcdSession);
        }

        private void ComboBoxButtonTalkFunctionSelectedIndexChanged(object sender, EventArgs e)
        {
            // The talk-button function carries no session flag, unlike the other headset actions.
            softphone.ChangeHeadsetButtonTalkFunction(comboBoxButtonTalkFunction.SelectedItem as HeadsetAction);
        }

        /// <summary>
        /// The leading empty entry is a real BreakReason object, so choosing it sends that object,
        /// not null.
        /// </summary>
        private void ComboBoxPauseCodeSelectedIndexChanged(object sender, EventArgs e)
        {
            softphone.ChangeHeadsetBreakReason(comboBoxPauseCode.SelectedItem as BreakReason, isAcdSession);
        }

        /// <summary>
        /// Wired to CheckStateChanged in InitializeComponent. For these two-state boxes it fires on
        /// the same changes as CheckedChanged.
        /// </summary>
        private void CheckBoxCallCheckStateChanged(object sender, EventArgs args)
        {
            softphone.ChangeButtonTalkFeatureEnabled(checkBoxCall.Checked);
        }

        private void CheckBoxVolumeCheckStateChanged(object sender, EventArgs e)
        {
            softphone.ChangeButtonVolumeFeatureEnabled(checkBoxVolume.Checked);
        }
        private void CheckBoxMuteCheckStateChanged(object sender, EventArgs e)
        {
            softphone.ChangeButtonMuteFeatureEnabled(checkBoxMute.Checked);
        }

        private void CheckBoxVoiceAnnouncementCheckedChanged(object sender, EventArgs e)
        {
            softphone.ChangeVoiceAnnouncementFeatureEnabled(checkBoxVoiceAnnouncement.Checked);
        }

        /// <summary>
        /// The ringing-device selector is shown only while ringing on another device is enabled.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            audioSettingsControlRingingDevice.Visible = checkBoxRingingOnOtherDevice.Checked;
            softphone.ChangeRingingOnOtherDeviceFeatureEnabled(checkBoxRingingOnOtherDevice.Checked);
        }

        /// <summary>
        /// The designer-managed controls follow. They are created in InitializeComponent and exist
        /// only after it returns.
        /// </summary>
        private GroupBox groupBoxNetwork;
        private ComboBox comboBoxIp;
        private Label labelIp;
        private Button buttonChangeAddress;
        private PictureBox pictureBox1;
        private PictureBox pictureBoxMicrophone;
        private PictureBox pictureBoxBell;
        private AudioSettingsControl audioSettingsControlInput;
        private AudioSettingsControl audioSettingsControlOutput;
        private AudioSettingsControl audioSettingsControlNonVoiceRinging;
        private GroupBox groupBoxAudio;
        private GroupBox groupBoxVoice;
        private CheckBox chkbDenoise;
        private CheckBox chkbAEC;
        private CheckBox chkbACG;
        private TableLayoutPanel tableLayoutPanelSoftphoneSettings;
        private TableLayoutPanel tableLayoutPanelAudio;
        private TableLayoutPanel tableLayoutPanelNetwork;
        private ToolStripEx toolStripEx1;
        private ToolStripButton buttonRegister;
        private ToolStripButton buttonUnregister;
        private ToolStripButton buttonClose;
        private ToolStripButton toolStripButtonStartTestCall;
        private ToolStripButton toolStripButtonStopTestCall;
        private Button buttonChangeRtpPorts;
        private Label labelRtpPorts;
        private TextBox textBoxRtpStart;
        private Label label1;
        /// <summary>
        /// Shows the start port plus 100. SetupAddressComboBox and TextBoxRtpStartTextChanged write
        /// it, and it is never parsed back.
        /// </summary>
        private Label labelRtpEnd;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelTakenOff;
        private ComboBox comboBoxHeadsetTakenOff;
        private Label labelTakenOn;
        private ComboBox comboBoxTakenOn;
        private GroupBox groupBoxDocking;
        private TableLayoutPanel tableLayoutPanel2;
        private Label labelUndock;
        private Label labelDock;
        private ComboBox comboBoxDocked;
        private ComboBox comboBoxUndocked;
        private GroupBox groupBoxProximity;
        private TableLayoutPanel tableLayoutPanel3;
        private ComboBox comboBoxFarProximity;
        private Label labelFarProximity;
        private Label labelOutOfRangeProximity;
        private Label labelNearProximity;
        private ComboBox comboBoxOutOfRangeProximity;
        private ComboBox comboBoxNearProximity;
        private GroupBox groupBoxWearingSensor;
        private TableLayoutPanel tableLayoutPanel4;
        private GroupBox groupBoxHeadsetButtons;
        private TableLayoutPanel tableLayoutPanel5;
        private CheckBox checkBoxMute;
        private CheckBox checkBoxVolume;
        private Label labelVolume;
        private Label labelTalk;
        private Label labelMute;
        private CheckBox checkBoxCall;
        private Label labelInformation;
        private GroupBox groupBoxButtonTalk;
        private TableLayoutPanel tableLayoutPanel6;
        private ComboBox comboBoxButtonTalkFunction;
        private Label label2;
        private GroupBox groupBoxButtonVolume;
        private TableLayoutPanel tableLayoutPanel7;
        private GroupBox groupBoxButtonMute;
        private TableLayoutPanel tableLayoutPanel8;
        private CheckBox checkBoxVoiceAnnouncement;
        private Label labelAnnouncement;
        private ComboBox comboBoxPauseCode;
        private Label labelPauseCode;
        private Label label3;
        private RadioButton radioButtonUdp;
        private RadioButton radioButtonTcp;
        private AudioSettingsControl audioSettingsControlRingingDevice;
        private CheckBox checkBoxRingingOnOtherDevice;
        private GroupBox groupBoxNonVoice;
        private TableLayoutPanel tableLayoutPanelNonVoice;
        /// <summary>
        /// Red notice that RestartAudioSubsystem shows or hides.
        /// </summary>
        private Label labelResetAudioSubsystem;
        private Button buttonRestartAudioSubsystem;
        private AudioSettingsControl audioSettingsControlRinging;
        private PictureBox pictureBoxRinging;
        private IContainer components = null;

        /// <summary>
        /// Frees only the components container. The softphone, the audio player and the notificator
        /// are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are freed only when disposing is true. A call from a finalizer
            // passes false and skips them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, suspends layout, applies sizes, positions and texts from the
        /// form's resources, then resumes layout. The click, key, text and some checkbox handlers
        /// are attached here and are therefore live from construction on, unlike the handlers
        /// attached in the internal constructor. The captions set afterwards in the constructor
        /// replace the resource texts.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormSoftphoneSettings));
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            tableLayoutPanelSoftphoneSettings = new TableLayoutPanel();
            labelResetAudioSubsystem = new Label();
            buttonRestartAudioSubsystem = new Button();
            groupBoxNonVoice = new GroupBox();
            tableLayoutPanelNonVoice = new TableLayoutPanel();
            pictureBoxBell = new PictureBox();
            audioSettingsControlNonVoiceRinging = new AudioSettingsControl();
            groupBoxNetwork = new GroupBox();
            tableLayoutPanelNetwork = new TableLayoutPanel();
            labelRtpPorts = new Label();
            buttonChangeAddress = new Button();
            labelIp = new Label();
            comboBoxIp = new ComboBox();
            buttonChangeRtpPorts = new Button();
            textBoxRtpStart = new TextBox();
            label1 = new Label();
            labelRtpEnd = new Label();
            label3 = new Label();
            radioButtonUdp = new RadioButton();
            radioButtonTcp = new RadioButton();
            groupBoxAudio = new GroupBox();
            tableLayoutPanelAudio = new TableLayoutPanel();
            audioSettingsControlRinging = new AudioSettingsControl();
            audioSettingsControlInput = new AudioSettingsControl();
            pictureBoxMicrophone = new PictureBox();
            audioSettingsControlOutput = new AudioSettingsControl();
            pictureBox1 = new PictureBox();
            pictureBoxRinging = new PictureBox();
            groupBoxVoice = new GroupBox();
            chkbACG = new CheckBox();
            chkbDenoise = new CheckBox();
            chkbAEC = new CheckBox();
            tabPage2 = new TabPage();
            tableLayoutPanel1 = new TableLayoutPanel();
            comboBoxPauseCode = new ComboBox();
            labelPauseCode = new Label();
            checkBoxVoiceAnnouncement = new CheckBox();
            groupBoxDocking = new GroupBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            labelUndock = new Label();
            labelDock = new Label();
            comboBoxDocked = new ComboBox();
            comboBoxUndocked = new ComboBox();
            groupBoxProximity = new GroupBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            comboBoxOutOfRangeProximity = new ComboBox();
            comboBoxNearProximity = new ComboBox();
            labelOutOfRangeProximity = new Label();
            labelNearProximity = new Label();
            comboBoxFarProximity = new ComboBox();
            labelFarProximity = new Label();
            groupBoxWearingSensor = new GroupBox();
            tableLayoutPanel4 = new TableLayoutPanel();
            comboBoxHeadsetTakenOff = new ComboBox();
            labelTakenOff = new Label();
            comboBoxTakenOn = new ComboBox();
            labelTakenOn = new Label();
            audioSettingsControlRingingDevice = new AudioSettingsControl();
            checkBoxRingingOnOtherDevice = new CheckBox();
            groupBoxHeadsetButtons = new GroupBox();
            tableLayoutPanel5 = new TableLayoutPanel();
            labelInformation = new Label();
            groupBoxButtonTalk = new GroupBox();
            tableLayoutPanel6 = new TableLayoutPanel();
            comboBoxButtonTalkFunction = new ComboBox();
            labelTalk = new Label();
            checkBoxCall = new CheckBox();
            label2 = new Label();
            groupBoxButtonVolume = new GroupBox();
            tableLayoutPanel7 = new TableLayoutPanel();
            labelVolume = new Label();
            checkBoxVolume = new CheckBox();
            groupBoxButtonMute = new GroupBox();
            tableLayoutPanel8 = new TableLayoutPanel();
            labelMute = new Label();
            checkBoxMute = new CheckBox();
            labelAnnouncement = new Label();
            toolStripEx1 = new ToolStripEx();
            buttonRegister = new ToolStripButton();
            buttonUnregister = new ToolStripButton();
            buttonClose = new ToolStripButton();
            toolStripButtonStartTestCall = new ToolStripButton();
            toolStripButtonStopTestCall = new ToolStripButton();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tableLayoutPanelSoftphoneSettings.SuspendLayout();
            groupBoxNonVoice.SuspendLayout();
            tableLayoutPanelNonVoice.SuspendLayout();
            ((ISupportInitialize)pictureBoxBell).BeginInit();
            groupBoxNetwork.SuspendLayout();
            tableLayoutPanelNetwork.SuspendLayout();
            groupBoxAudio.SuspendLayout();
            tableLayoutPanelAudio.SuspendLayout();
            ((ISupportInitialize)pictureBoxMicrophone).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            ((ISupportInitialize)pictureBoxRinging).BeginInit();
            groupBoxVoice.SuspendLayout();
            tabPage2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            groupBoxDocking.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            groupBoxProximity.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            groupBoxWearingSensor.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            groupBoxHeadsetButtons.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            groupBoxButtonTalk.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            groupBoxButtonVolume.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            groupBoxButtonMute.SuspendLayout();
            tableLayoutPanel8.SuspendLayout();
            toolStripEx1.SuspendLayout();
            SuspendLayout();
            // tabControl1
            tabControl1.BackColor = Properties.Settings.Default.FormBackColor;
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            // tabPage1
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.Controls.Add(tableLayoutPanelSoftphoneSettings);
            tabPage1.Name = "tabPage1";
            tabPage1.UseVisualStyleBackColor = true;
            // tableLayoutPanelSoftphoneSettings
            resources.ApplyResources(tableLayoutPanelSoftphoneSettings, "tableLayoutPanelSoftphoneSettings");
            tableLayoutPanelSoftphoneSettings.Controls.Add(labelResetAudioSubsystem, 1, 4);
            tableLayoutPanelSoftphoneSettings.Controls.Add(buttonRestartAudioSubsystem, 0, 4);
            tableLayoutPanelSoftphoneSettings.Controls.Add(groupBoxNonVoice, 0, 2);
            tableLayoutPanelSoftphoneSettings.Controls.Add(groupBoxNetwork, 0, 0);
            tableLayoutPanelSoftphoneSettings.Controls.Add(groupBoxAudio, 0, 1);
            tableLayoutPanelSoftphoneSettings.Controls.Add(groupBoxVoice, 0, 5);
            tableLayoutPanelSoftphoneSettings.Name = "tableLayoutPanelSoftphoneSettings";
            // labelResetAudioSubsystem
            resources.ApplyResources(labelResetAudioSubsystem, "labelResetAudioSubsystem");
            tableLayoutPanelSoftphoneSettings.SetColumnSpan(labelResetAudioSubsystem, 2);
            labelResetAudioSubsystem.ForeColor = Color.Red;
            labelResetAudioSubsystem.Name = "labelResetAudioSubsystem";
            // buttonRestartAudioSubsystem
            resources.ApplyResources(buttonRestartAudioSubsystem, "buttonRestartAudioSubsystem");
            buttonRestartAudioSubsystem.Name = "buttonRestartAudioSubsystem";
            buttonRestartAudioSubsystem.UseVisualStyleBackColor = true;
            buttonRestartAudioSubsystem.Click += ButtonRestartAudioSubsystemClick;
            // groupBoxNonVoice
            resources.ApplyResources(groupBoxNonVoice, "groupBoxNonVoice");
            tableLayoutPanelSoftphoneSettings.SetColumnSpan(groupBoxNonVoice, 3);
            groupBoxNonVoice.Controls.Add(tableLayoutPanelNonVoice);
            groupBoxNonVoice.Name = "groupBoxNonVoice";
            groupBoxNonVoice.TabStop = false;
            // tableLayoutPanelNonVoice
            resources.ApplyResources(tableLayoutPanelNonVoice, "tableLayoutPanelNonVoice");
            tableLayoutPanelNonVoice.Controls.Add(pictureBoxBell, 0, 0);
            tableLayoutPanelNonVoice.Controls.Add(audioSettingsControlNonVoiceRinging, 0, 0);
            tableLayoutPanelNonVoice.Name = "tableLayoutPanelNonVoice";
            // pictureBoxBell
            resources.ApplyResources(pictureBoxBell, "pictureBoxBell");
            pictureBoxBell.Image = Properties.Resources.bell_24x24;
            pictureBoxBell.Name = "pictureBoxBell";
            pictureBoxBell.TabStop = false;
            // audioSettingsControlNonVoiceRinging
            audioSettingsControlNonVoiceRinging.AudioDeviceName = "Eingabegerät";
            audioSettingsControlNonVoiceRinging.AudioDeviceVisible = true;
            resources.ApplyResources(audioSettingsControlNonVoiceRinging, "audioSettingsControlNonVoiceRinging");
            tableLayoutPanelNonVoice.SetColumnSpan(audioSettingsControlNonVoiceRinging, 2);
            audioSettingsControlNonVoiceRinging.DataSource = null;
            audioSettingsControlNonVoiceRinging.DisplayMember = "";
            audioSettingsControlNonVoiceRinging.Name = "audioSettingsControlNonVoiceRinging";
            audioSettingsControlNonVoiceRinging.SelectedIndex = -1;
            audioSettingsControlNonVoiceRinging.SelectedVolumeValue = 0;
            audioSettingsControlNonVoiceRinging.TrackBarVolumeEnabled = true;
            audioSettingsControlNonVoiceRinging.VolumeName = "Lautstärke";
            // groupBoxNetwork
            resources.ApplyResources(groupBoxNetwork, "groupBoxNetwork");
            groupBoxNetwork.BackColor = Color.Transparent;
            tableLayoutPanelSoftphoneSettings.SetColumnSpan(groupBoxNetwork, 3);
            groupBoxNetwork.Controls.Add(tableLayoutPanelNetwork);
            groupBoxNetwork.Name = "groupBoxNetwork";
            groupBoxNetwork.TabStop = false;
            // tableLayoutPanelNetwork
            resources.ApplyResources(tableLayoutPanelNetwork, "tableLayoutPanelNetwork");
            tableLayoutPanelNetwork.BackColor = Color.Transparent;
            tableLayoutPanelNetwork.Controls.Add(labelRtpPorts, 0, 1);
            tableLayoutPanelNetwork.Controls.Add(buttonChangeAddress, 5, 0);
            tableLayoutPanelNetwork.Controls.Add(labelIp, 0, 0);
            tableLayoutPanelNetwork.Controls.Add(comboBoxIp, 2, 0);
            tableLayoutPanelNetwork.Controls.Add(buttonChangeRtpPorts, 5, 1);
            tableLayoutPanelNetwork.Controls.Add(textBoxRtpStart, 2, 1);
            tableLayoutPanelNetwork.Controls.Add(label1, 3, 1);
            tableLayoutPanelNetwork.Controls.Add(labelRtpEnd, 4, 1);
            tableLayoutPanelNetwork.Controls.Add(label3, 0, 2);
            tableLayoutPanelNetwork.Controls.Add(radioButtonUdp, 2, 2);
            tableLayoutPanelNetwork.Controls.Add(radioButtonTcp, 3, 2);
            tableLayoutPanelNetwork.Name = "tableLayoutPanelNetwork";
            // labelRtpPorts
            resources.ApplyResources(labelRtpPorts, "labelRtpPorts");
            labelRtpPorts.Name = "labelRtpPorts";
            // buttonChangeAddress
            resources.ApplyResources(buttonChangeAddress, "buttonChangeAddress");
            buttonChangeAddress.Name = "buttonChangeAddress";
            buttonChangeAddress.UseVisualStyleBackColor = true;
            buttonChangeAddress.Click += OnButtonChangeAddressClick;
            // labelIp
            resources.ApplyResources(labelIp, "labelIp");
            labelIp.Name = "labelIp";
            // comboBoxIp
            tableLayoutPanelNetwork.SetColumnSpan(comboBoxIp, 3);
            resources.ApplyResources(comboBoxIp, "comboBoxIp");
            comboBoxIp.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxIp.FormattingEnabled = true;
            comboBoxIp.Name = "comboBoxIp";
            // buttonChangeRtpPorts
            resources.ApplyResources(buttonChangeRtpPorts, "buttonChangeRtpPorts");
            buttonChangeRtpPorts.Name = "buttonChangeRtpPorts";
            buttonChangeRtpPorts.UseVisualStyleBackColor = true;
            buttonChangeRtpPorts.Click += ButtonChangeRtpPortsClick;
            // textBoxRtpStart
            resources.ApplyResources(textBoxRtpStart, "textBoxRtpStart");
            textBoxRtpStart.Name = "textBoxRtpStart";
            textBoxRtpStart.TextChanged += TextBoxRtpStartTextChanged;
            textBoxRtpStart.KeyPress += TextBoxRtpStartKeyPress;
            // label1
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // labelRtpEnd
            resources.ApplyResources(labelRtpEnd, "labelRtpEnd");
            labelRtpEnd.Name = "labelRtpEnd";
            // label3
            resources.ApplyResources(label3, "label3");
            tableLayoutPanelNetwork.SetColumnSpan(label3, 2);
            label3.Name = "label3";
            // radioButtonUdp
            resources.ApplyResources(radioButtonUdp, "radioButtonUdp");
            radioButtonUdp.Name = "radioButtonUdp";
            radioButtonUdp.TabStop = true;
            radioButtonUdp.UseVisualStyleBackColor = true;
            // radioButtonTcp
            resources.ApplyResources(radioButtonTcp, "radioButtonTcp");
            tableLayoutPanelNetwork.SetColumnSpan(radioButtonTcp, 2);
            radioButtonTcp.Name = "radioButtonTcp";
            radioButtonTcp.TabStop = true;
            radioButtonTcp.UseVisualStyleBackColor = true;
            // groupBoxAudio
            resources.ApplyResources(groupBoxAudio, "groupBoxAudio");
            groupBoxAudio.BackColor = Color.Transparent;
            tableLayoutPanelSoftphoneSettings.SetColumnSpan(groupBoxAudio, 3);
            groupBoxAudio.Controls.Add(tableLayoutPanelAudio);
            groupBoxAudio.Name = "groupBoxAudio";
            groupBoxAudio.TabStop = false;
            // tableLayoutPanelAudio
            resources.ApplyResources(tableLayoutPanelAudio, "tableLayoutPanelAudio");
            tableLayoutPanelAudio.Controls.Add(audioSettingsControlRinging, 0, 2);
            tableLayoutPanelAudio.Controls.Add(audioSettingsControlInput, 0, 3);
            tableLayoutPanelAudio.Controls.Add(pictureBoxMicrophone, 3, 3);
            tableLayoutPanelAudio.Controls.Add(audioSettingsControlOutput, 0, 1);
            tableLayoutPanelAudio.Controls.Add(pictureBox1, 2, 1);
            tableLayoutPanelAudio.Controls.Add(pictureBoxRinging, 2, 2);
            tableLayoutPanelAudio.Name = "tableLayoutPanelAudio";
            // audioSettingsControlRinging
            audioSettingsControlRinging.AudioDeviceName = "Eingabegerät";
            audioSettingsControlRinging.AudioDeviceVisible = false;
            resources.ApplyResources(audioSettingsControlRinging, "audioSettingsControlRinging");
            tableLayoutPanelAudio.SetColumnSpan(audioSettingsControlRinging, 2);
            audioSettingsControlRinging.DataSource = null;
            audioSettingsControlRinging.DisplayMember = "";
            audioSettingsControlRinging.Name = "audioSettingsControlRinging";
            audioSettingsControlRinging.SelectedIndex = -1;
            audioSettingsControlRinging.SelectedVolumeValue = 100;
            audioSettingsControlRinging.TrackBarVolumeEnabled = true;
            audioSettingsControlRinging.VolumeName = "Lautstärke Row 2";
            // audioSettingsControlInput
            audioSettingsControlInput.AudioDeviceName = "Eingabegerät";
            audioSettingsControlInput.AudioDeviceVisible = true;
            resources.ApplyResources(audioSettingsControlInput, "audioSettingsControlInput");
            tableLayoutPanelAudio.SetColumnSpan(audioSettingsControlInput, 2);
            audioSettingsControlInput.DataSource = null;
            audioSettingsControlInput.DisplayMember = "";
            audioSettingsControlInput.Name = "audioSettingsControlInput";
            audioSettingsControlInput.SelectedIndex = -1;
            audioSettingsControlInput.SelectedVolumeValue = 100;
            audioSettingsControlInput.TrackBarVolumeEnabled = true;
            audioSettingsControlInput.VolumeName = "Lautstärke Row 3";
            // pictureBoxMicrophone
            resources.ApplyResources(pictureBoxMicrophone, "pictureBoxMicrophone");
            pictureBoxMicrophone.Image = Properties.Resources.stumm_aus;
            pictureBoxMicrophone.Name = "pictureBoxMicrophone";
            pictureBoxMicrophone.TabStop = false;
            // audioSettingsControlOutput
            audioSettingsControlOutput.AudioDeviceName = "Eingabegerät";
            audioSettingsControlOutput.AudioDeviceVisible = true;
            resources.ApplyResources(audioSettingsControlOutput, "audioSettingsControlOutput");
            audioSettingsControlOutput.BackColor = Color.Transparent;
            tableLayoutPanelAudio.SetColumnSpan(audioSettingsControlOutput, 2);
            audioSettingsControlOutput.DataSource = null;
            audioSettingsControlOutput.DisplayMember = "";
            audioSettingsControlOutput.Name = "audioSettingsControlOutput";
            audioSettingsControlOutput.SelectedIndex = -1;
            audioSettingsControlOutput.SelectedVolumeValue = 0;
            audioSettingsControlOutput.TrackBarVolumeEnabled = true;
            audioSettingsControlOutput.VolumeName = "Lautstärke Row 1";
            // pictureBox1
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Image = Properties.Resources.lautsprecher_25x25;
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // pictureBoxRinging
            resources.ApplyResources(pictureBoxRinging, "pictureBoxRinging");
            pictureBoxRinging.Image = Properties.Resources.bell_24x24;
            pictureBoxRinging.Name = "pictureBoxRinging";
            pictureBoxRinging.TabStop = false;
            // groupBoxVoice
            resources.ApplyResources(groupBoxVoice, "groupBoxVoice");
            groupBoxVoice.BackColor = Color.Transparent;
            tableLayoutPanelSoftphoneSettings.SetColumnSpan(groupBoxVoice, 3);
            groupBoxVoice.Controls.Add(chkbACG);
            groupBoxVoice.Controls.Add(chkbDenoise);
            groupBoxVoice.Controls.Add(chkbAEC);
            groupBoxVoice.Name = "groupBoxVoice";
            groupBoxVoice.TabStop = false;
            // chkbACG
            resources.ApplyResources(chkbACG, "chkbACG");
            chkbACG.Checked = true;
            chkbACG.CheckState = CheckState.Checked;
            chkbACG.Name = "chkbACG";
            chkbACG.UseVisualStyleBackColor = true;
            chkbACG.CheckedChanged += HandleVoiceQualitySettingChanged;
            // chkbDenoise
            resources.ApplyResources(chkbDenoise, "chkbDenoise");
            chkbDenoise.Checked = true;
            chkbDenoise.CheckState = CheckState.Checked;
            chkbDenoise.Name = "chkbDenoise";
            chkbDenoise.UseVisualStyleBackColor = true;
            chkbDenoise.CheckedChanged += HandleVoiceQualitySettingChanged;
            // chkbAEC
            resources.ApplyResources(chkbAEC, "chkbAEC");
            chkbAEC.Checked = true;
            chkbAEC.CheckState = CheckState.Checked;
            chkbAEC.Name = "chkbAEC";
            chkbAEC.UseVisualStyleBackColor = true;
            chkbAEC.CheckedChanged += HandleVoiceQualitySettingChanged;
            // tabPage2
            resources.ApplyResources(tabPage2, "tabPage2");
            tabPage2.Controls.Add(tableLayoutPanel1);
            tabPage2.Name = "tabPage2";
            tabPage2.UseVisualStyleBackColor = true;
            // tableLayoutPanel1
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(comboBoxPauseCode, 1, 5);
            tableLayoutPanel1.Controls.Add(labelPauseCode, 0, 5);
            tableLayoutPanel1.Controls.Add(checkBoxVoiceAnnouncement, 1, 4);
            tableLayoutPanel1.Controls.Add(groupBoxDocking, 0, 0);
            tableLayoutPanel1.Controls.Add(groupBoxProximity, 0, 2);
            tableLayoutPanel1.Controls.Add(groupBoxWearingSensor, 0, 1);
            tableLayoutPanel1.Controls.Add(groupBoxHeadsetButtons, 0, 3);
            tableLayoutPanel1.Controls.Add(labelAnnouncement, 0, 4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // comboBoxPauseCode
            resources.ApplyResources(comboBoxPauseCode, "comboBoxPauseCode");
            comboBoxPauseCode.FormattingEnabled = true;
            comboBoxPauseCode.Name = "comboBoxPauseCode";
            // labelPauseCode
            resources.ApplyResources(labelPauseCode, "labelPauseCode");
            labelPauseCode.Name = "labelPauseCode";
            // checkBoxVoiceAnnouncement
            resources.ApplyResources(checkBoxVoiceAnnouncement, "checkBoxVoiceAnnouncement");
            checkBoxVoiceAnnouncement.Name = "checkBoxVoiceAnnouncement";
            checkBoxVoiceAnnouncement.UseVisualStyleBackColor = true;
            checkBoxVoiceAnnouncement.CheckedChanged += CheckBoxVoiceAnnouncementCheckedChanged;
            // groupBoxDocking
            resources.ApplyResources(groupBoxDocking, "groupBoxDocking");
            tableLayoutPanel1.SetColumnSpan(groupBoxDocking, 2);
            groupBoxDocking.Controls.Add(tableLayoutPanel2);
            groupBoxDocking.Name = "groupBoxDocking";
            groupBoxDocking.TabStop = false;
            // tableLayoutPanel2
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(labelUndock, 0, 1);
            tableLayoutPanel2.Controls.Add(labelDock, 0, 0);
            tableLayoutPanel2.Controls.Add(comboBoxDocked, 1, 0);
            tableLayoutPanel2.Controls.Add(comboBoxUndocked, 1, 1);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // labelUndock
            resources.ApplyResources(labelUndock, "labelUndock");
            labelUndock.Name = "labelUndock";
            // labelDock
            resources.ApplyResources(labelDock, "labelDock");
            labelDock.Name = "labelDock";
            // comboBoxDocked
            resources.ApplyResources(comboBoxDocked, "comboBoxDocked");
            comboBoxDocked.FormattingEnabled = true;
            comboBoxDocked.Name = "comboBoxDocked";
            // comboBoxUndocked
            resources.ApplyResources(comboBoxUndocked, "comboBoxUndocked");
            comboBoxUndocked.FormattingEnabled = true;
            comboBoxUndocked.Name = "comboBoxUndocked";
            // groupBoxProximity
            resources.ApplyResources(groupBoxProximity, "groupBoxProximity");
            tableLayoutPanel1.SetColumnSpan(groupBoxProximity, 2);
            groupBoxProximity.Controls.Add(tableLayoutPanel3);
            groupBoxProximity.Name = "groupBoxProximity";
            groupBoxProximity.TabStop = false;
            // tableLayoutPanel3
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(comboBoxOutOfRangeProximity, 1, 2);
            tableLayoutPanel3.Controls.Add(comboBoxNearProximity, 1, 0);
            tableLayoutPanel3.Controls.Add(labelOutOfRangeProximity, 0, 2);
            tableLayoutPanel3.Controls.Add(labelNearProximity, 0, 0);
            tableLayoutPanel3.Controls.Add(comboBoxFarProximity, 1, 1);
            tableLayoutPanel3.Controls.Add(labelFarProximity, 0, 1);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // comboBoxOutOfRangeProximity
            resources.ApplyResources(comboBoxOutOfRangeProximity, "comboBoxOutOfRangeProximity");
            comboBoxOutOfRangeProximity.FormattingEnabled = true;
            comboBoxOutOfRangeProximity.Name = "comboBoxOutOfRangeProximity";
            // comboBoxNearProximity
            resources.ApplyResources(comboBoxNearProximity, "comboBoxNearProximity");
            comboBoxNearProximity.FormattingEnabled = true;
            comboBoxNearProximity.Name = "comboBoxNearProximity";
            // labelOutOfRangeProximity
            resources.ApplyResources(labelOutOfRangeProximity, "labelOutOfRangeProximity");
            labelOutOfRangeProximity.Name = "labelOutOfRangeProximity";
            // labelNearProximity
            resources.ApplyResources(labelNearProximity, "labelNearProximity");
            labelNearProximity.Name = "labelNearProximity";
            // comboBoxFarProximity
            resources.ApplyResources(comboBoxFarProximity, "comboBoxFarProximity");
            comboBoxFarProximity.FormattingEnabled = true;
            comboBoxFarProximity.Name = "comboBoxFarProximity";
            // labelFarProximity
            resources.ApplyResources(labelFarProximity, "labelFarProximity");
            labelFarProximity.Name = "labelFarProximity";
            // groupBoxWearingSensor
            resources.ApplyResources(groupBoxWearingSensor, "groupBoxWearingSensor");
            tableLayoutPanel1.SetColumnSpan(groupBoxWearingSensor, 2);
            groupBoxWearingSensor.Controls.Add(tableLayoutPanel4);
            groupBoxWearingSensor.Name = "groupBoxWearingSensor";
            groupBoxWearingSensor.TabStop = false;
            // tableLayoutPanel4
            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.Controls.Add(comboBoxHeadsetTakenOff, 1, 1);
            tableLayoutPanel4.Controls.Add(labelTakenOff, 0, 1);
            tableLayoutPanel4.Controls.Add(comboBoxTakenOn, 1, 0);
            tableLayoutPanel4.Controls.Add(labelTakenOn, 0, 0);
            tableLayoutPanel4.Controls.Add(audioSettingsControlRingingDevice, 0, 3);
            tableLayoutPanel4.Controls.Add(checkBoxRingingOnOtherDevice, 0, 2);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            // comboBoxHeadsetTakenOff
            resources.ApplyResources(comboBoxHeadsetTakenOff, "comboBoxHeadsetTakenOff");
            comboBoxHeadsetTakenOff.DropDownHeight = 120;
            comboBoxHeadsetTakenOff.FormattingEnabled = true;
            comboBoxHeadsetTakenOff.Name = "comboBoxHeadsetTakenOff";
            // labelTakenOff
            resources.ApplyResources(labelTakenOff, "labelTakenOff");
            labelTakenOff.Name = "labelTakenOff";
            // comboBoxTakenOn
            resources.ApplyResources(comboBoxTakenOn, "comboBoxTakenOn");
            comboBoxTakenOn.FormattingEnabled = true;
            comboBoxTakenOn.Name = "comboBoxTakenOn";
            // labelTakenOn
            resources.ApplyResources(labelTakenOn, "labelTakenOn");
            labelTakenOn.Name = "labelTakenOn";
            // audioSettingsControlRingingDevice
            audioSettingsControlRingingDevice.AudioDeviceName = "Eingabegerät";
            audioSettingsControlRingingDevice.AudioDeviceVisible = false;
            resources.ApplyResources(audioSettingsControlRingingDevice, "audioSettingsControlRingingDevice");
            tableLayoutPanel4.SetColumnSpan(audioSettingsControlRingingDevice, 2);
            audioSettingsControlRingingDevice.DataSource = null;
            audioSettingsControlRingingDevice.DisplayMember = "";
            audioSettingsControlRingingDevice.Name = "audioSettingsControlRingingDevice";
            audioSettingsControlRingingDevice.SelectedIndex = -1;
            audioSettingsControlRingingDevice.SelectedVolumeValue = 0;
            audioSettingsControlRingingDevice.TrackBarVolumeEnabled = true;
            audioSettingsControlRingingDevice.VolumeName = "Lautstärke";
            audioSettingsControlRingingDevice.VolumeSettingsVisible = false;
            // checkBoxRingingOnOtherDevice
            resources.ApplyResources(checkBoxRingingOnOtherDevice, "checkBoxRingingOnOtherDevice");
            tableLayoutPanel4.SetColumnSpan(checkBoxRingingOnOtherDevice, 2);
            checkBoxRingingOnOtherDevice.Name = "checkBoxRingingOnOtherDevice";
            checkBoxRingingOnOtherDevice.UseVisualStyleBackColor = true;
            checkBoxRingingOnOtherDevice.CheckedChanged += checkBox1_CheckedChanged;
            // groupBoxHeadsetButtons
            resources.ApplyResources(groupBoxHeadsetButtons, "groupBoxHeadsetButtons");
            tableLayoutPanel1.SetColumnSpan(groupBoxHeadsetButtons, 2);
            groupBoxHeadsetButtons.Controls.Add(tableLayoutPanel5);
            groupBoxHeadsetButtons.Name = "groupBoxHeadsetButtons";
            groupBoxHeadsetButtons.TabStop = false;
            // tableLayoutPanel5
            resources.ApplyResources(tableLayoutPanel5, "tableLayoutPanel5");
            tableLayoutPanel5.Controls.Add(labelInformation, 0, 0);
            tableLayoutPanel5.Controls.Add(groupBoxButtonTalk, 0, 1);
            tableLayoutPanel5.Controls.Add(groupBoxButtonVolume, 0, 2);
            tableLayoutPanel5.Controls.Add(groupBoxButtonMute, 0, 3);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            // labelInformation
            resources.ApplyResources(labelInformation, "labelInformation");
            tableLayoutPanel5.SetColumnSpan(labelInformation, 2);
            labelInformation.ForeColor = Color.Red;
            labelInformation.Name = "labelInformation";
            // groupBoxButtonTalk
            resources.ApplyResources(groupBoxButtonTalk, "groupBoxButtonTalk");
            tableLayoutPanel5.SetColumnSpan(groupBoxButtonTalk, 2);
            groupBoxButtonTalk.Controls.Add(tableLayoutPanel6);
            groupBoxButtonTalk.Name = "groupBoxButtonTalk";
            groupBoxButtonTalk.TabStop = false;
            // tableLayoutPanel6
            resources.ApplyResources(tableLayoutPanel6, "tableLayoutPanel6");
            tableLayoutPanel6.Controls.Add(comboBoxButtonTalkFunction, 1, 1);
            tableLayoutPanel6.Controls.Add(labelTalk, 0, 0);
            tableLayoutPanel6.Controls.Add(checkBoxCall, 1, 0);
            tableLayoutPanel6.Controls.Add(label2, 0, 1);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            // comboBoxButtonTalkFunction
            resources.ApplyResources(comboBoxButtonTalkFunction, "comboBoxButtonTalkFunction");
            comboBoxButtonTalkFunction.FormattingEnabled = true;
            comboBoxButtonTalkFunction.Name = "comboBoxButtonTalkFunction";
            // labelTalk
            resources.ApplyResources(labelTalk, "labelTalk");
            labelTalk.Name = "labelTalk";
            // checkBoxCall
            resources.ApplyResources(checkBoxCall, "checkBoxCall");
            checkBoxCall.Name = "checkBoxCall";
            checkBoxCall.UseVisualStyleBackColor = true;
            checkBoxCall.CheckStateChanged += CheckBoxCallCheckStateChanged;
            // label2
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // groupBoxButtonVolume
            resources.ApplyResources(groupBoxButtonVolume, "groupBoxButtonVolume");
            tableLayoutPanel5.SetColumnSpan(groupBoxButtonVolume, 2);
            groupBoxButtonVolume.Controls.Add(tableLayoutPanel7);
            groupBoxButtonVolume.Name = "groupBoxButtonVolume";
            groupBoxButtonVolume.TabStop = false;
            // tableLayoutPanel7
            resources.ApplyResources(tableLayoutPanel7, "tableLayoutPanel7");
            tableLayoutPanel7.Controls.Add(labelVolume, 0, 0);
            tableLayoutPanel7.Controls.Add(checkBoxVolume, 1, 0);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            // labelVolume
            resources.ApplyResources(labelVolume, "labelVolume");
            labelVolume.Name = "labelVolume";
            // checkBoxVolume
            resources.ApplyResources(checkBoxVolume, "checkBoxVolume");
            checkBoxVolume.Name = "checkBoxVolume";
            checkBoxVolume.UseVisualStyleBackColor = true;
            checkBoxVolume.CheckStateChanged += CheckBoxVolumeCheckStateChanged;
            // groupBoxButtonMute
            resources.ApplyResources(groupBoxButtonMute, "groupBoxButtonMute");
            tableLayoutPanel5.SetColumnSpan(groupBoxButtonMute, 2);
            groupBoxButtonMute.Controls.Add(tableLayoutPanel8);
            groupBoxButtonMute.Name = "groupBoxButtonMute";
            groupBoxButtonMute.TabStop = false;
            // tableLayoutPanel8
            resources.ApplyResources(tableLayoutPanel8, "tableLayoutPanel8");
            tableLayoutPanel8.Controls.Add(labelMute, 0, 0);
            tableLayoutPanel8.Controls.Add(checkBoxMute, 1, 0);
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            // labelMute
            resources.ApplyResources(labelMute, "labelMute");
            labelMute.Name = "labelMute";
            // checkBoxMute
            resources.ApplyResources(checkBoxMute, "checkBoxMute");
            checkBoxMute.Name = "checkBoxMute";
            checkBoxMute.UseVisualStyleBackColor = true;
            checkBoxMute.CheckStateChanged += CheckBoxMuteCheckStateChanged;
            // labelAnnouncement
            resources.ApplyResources(labelAnnouncement, "labelAnnouncement");
            labelAnnouncement.Name = "labelAnnouncement";
            // toolStripEx1
            toolStripEx1.BackgroundImage = Properties.Resources.BackgroundImage;
            resources.ApplyResources(toolStripEx1, "toolStripEx1");
            toolStripEx1.ClickThrough = true;
            toolStripEx1.GripStyle = ToolStripGripStyle.Hidden;
            toolStripEx1.ImageScalingSize = new Size(20, 20);
            toolStripEx1.Items.AddRange(new ToolStripItem[] { buttonRegister, buttonUnregister, buttonClose, toolStripButtonStartTestCall, toolStripButtonStopTestCall });
            toolStripEx1.Name = "toolStripEx1";
            toolStripEx1.RenderMode = ToolStripRenderMode.System;
            // buttonRegister
            buttonRegister.BackColor = Color.Transparent;
            resources.ApplyResources(buttonRegister, "buttonRegister");
            buttonRegister.Image = Properties.Resources.Led_Green_Embedded_17;
            buttonRegister.Margin = new Padding(3, 0, 0, 1);
            buttonRegister.Name = "buttonRegister";
            buttonRegister.Click += OnButtonRegisterClick;
            // buttonUnregister
            buttonUnregister.BackColor = Color.Transparent;
            buttonUnregister.Image = Properties.Resources.Led_Red_Embedded_17;
            resources.ApplyResources(buttonUnregister, "buttonUnregister");
            buttonUnregister.Margin = new Padding(2, 0, 0, 1);
            buttonUnregister.Name = "buttonUnregister";
            buttonUnregister.Click += ButtonUnregisterClick;
            // buttonClose
            buttonClose.Alignment = ToolStripItemAlignment.Right;
            buttonClose.BackColor = Color.Transparent;
            buttonClose.Image = Properties.Resources.check_green_24x24;
            resources.ApplyResources(buttonClose, "buttonClose");
            buttonClose.Margin = new Padding(0, 0, 2, 1);
            buttonClose.Name = "buttonClose";
            buttonClose.Click += ToolStripButtonCloseClick;
            // toolStripButtonStartTestCall
            toolStripButtonStartTestCall.Image = Properties.Resources.annehmen;
            resources.ApplyResources(toolStripButtonStartTestCall, "toolStripButtonStartTestCall");
            toolStripButtonStartTestCall.Margin = new Padding(3, 0, 0, 1);
            toolStripButtonStartTestCall.Name = "toolStripButtonStartTestCall";
            toolStripButtonStartTestCall.Click += ToolStripButtonStartTestCallClick;
            // toolStripButtonStopTestCall
            toolStripButtonStopTestCall.Image = Properties.Resources.auflegen;
            resources.ApplyResources(toolStripButtonStopTestCall, "toolStripButtonStopTestCall");
            toolStripButtonStopTestCall.Margin = new Padding(3, 0, 0, 1);
            toolStripButtonStopTestCall.Name = "toolStripButtonStopTestCall";
            toolStripButtonStopTestCall.Click += ToolStripButtonStopTestCallClick;
            // FormSoftphoneSettings
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Properties.Settings.Default.FormBackColor;
            Controls.Add(tabControl1);
            Controls.Add(toolStripEx1);
            DoubleBuffered = true;
            ForeColor = Color.Black;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSoftphoneSettings";
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tableLayoutPanelSoftphoneSettings.ResumeLayout(false);
            tableLayoutPanelSoftphoneSettings.PerformLayout();
            groupBoxNonVoice.ResumeLayout(false);
            groupBoxNonVoice.PerformLayout();
            tableLayoutPanelNonVoice.ResumeLayout(false);
            tableLayoutPanelNonVoice.PerformLayout();
            ((ISupportInitialize)pictureBoxBell).EndInit();
            groupBoxNetwork.ResumeLayout(false);
            groupBoxNetwork.PerformLayout();
            tableLayoutPanelNetwork.ResumeLayout(false);
            tableLayoutPanelNetwork.PerformLayout();
            groupBoxAudio.ResumeLayout(false);
            groupBoxAudio.PerformLayout();
            tableLayoutPanelAudio.ResumeLayout(false);
            tableLayoutPanelAudio.PerformLayout();
            ((ISupportInitialize)pictureBoxMicrophone).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            ((ISupportInitialize)pictureBoxRinging).EndInit();
            groupBoxVoice.ResumeLayout(false);
            groupBoxVoice.PerformLayout();
            tabPage2.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBoxDocking.ResumeLayout(false);
            groupBoxDocking.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            groupBoxProximity.ResumeLayout(false);
            groupBoxProximity.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            groupBoxWearingSensor.ResumeLayout(false);
            groupBoxWearingSensor.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            groupBoxHeadsetButtons.ResumeLayout(false);
            groupBoxHeadsetButtons.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            groupBoxButtonTalk.ResumeLayout(false);
            groupBoxButtonTalk.PerformLayout();
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel6.PerformLayout();
            groupBoxButtonVolume.ResumeLayout(false);
            groupBoxButtonVolume.PerformLayout();
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel7.PerformLayout();
            groupBoxButtonMute.ResumeLayout(false);
            groupBoxButtonMute.PerformLayout();
            tableLayoutPanel8.ResumeLayout(false);
            tableLayoutPanel8.PerformLayout();
            toolStripEx1.ResumeLayout(false);
            toolStripEx1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
