/*
 * Lets the user choose the output device and volume used by an AudioPlayer, and rescans audio
 * devices on request or when devices appear or disappear. The public constructor chains to the
 * private one, which builds the controls and sets the captions. It then links the output control's
 * events to handlers that write the device name and volume into the player. It also starts a
 * device notificator whose events restart the audio subsystem and refill the device list. Handlers
 * that can run off the UI thread re-enter themselves through Invoke. On closing, settings are
 * saved, handlers are detached and the notificator is stopped.
 */
using System.Windows.Forms;
using AgentClient.App.Controls;

namespace AgentClient.App.Forms
{
    using System;
    using AgentClient.App.Resources;
    using AgentClient.Core.Audio;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Resources;
    using AgentClient.CrossCutting;
    using CrossCutting.Logger;
    using CrossCutting.SoftphoneInterface;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Localization;

    internal partial class FormAudioSettings : Form
    {
        /// <summary>
        /// Supplied by the public constructor; every handler reads or writes device and volume
        /// through it, so the private constructor alone leaves the form unusable.
        /// </summary>
        private readonly AudioPlayer audioPlayer;
        /// <summary>
        /// Only created in the public constructor, which is why OnClosing checks it for null.
        /// </summary>
        private readonly AudioDeviceNotificator notificator;

        /// <summary>
        /// Sets every visible caption from Captions at runtime, overriding the texts applied from
        /// the designer resources.
        /// </summary>
        private FormAudioSettings()
        {
            this.InitializeComponent();

            this.ParentChanged += (_, __) => this.Refresh();
            GridLocalizer.Active = new DevExpressGridLocalizer();
            Localizer.Active = new DevExpressLocalizer();

            this.Text = Captions.AudioEinstellungen;
            this.buttonChangeAddress.Text = Captions.Change;
            this.buttonChangeRtpPorts.Text = Captions.Change;
            this.buttonClose.Text = Captions.Schließen;
            this.buttonRestartAudioSubsystem.Text = Captions.Audiogeräte_neu_einlesen;
            this.groupBoxAudio.Text = Captions.Audio;
            this.groupBoxButtonMute.Text = Captions.Taste_für_Stummschalten;
            this.groupBoxButtonTalk.Text = Captions.Taste_für_Anrufannahme_beendigung;
            this.groupBoxButtonVolume.Text = Captions.Tasten_für_Lautstärke;
            this.groupBoxDocking.Text = Captions.Dockingstation;
            this.groupBoxHeadsetButtons.Text = Captions.Tastenbelegung;
            this.groupBoxProximity.Text = Captions.Entfernungsmessung;
            this.groupBoxWearingSensor.Text = Captions.Tragesensor;
            this.label1.Text = Captions.bis;
            this.label2.Text = Captions.zusätzliche_Funktion_bei_Tastendruck;
            this.label3.Text = Captions.SIP_Signalisierung_über;
            this.labelAnnouncement.Text = Captions.Statusansagen;
            this.labelDock.Text = Captions.Andocken_an_die_Station;
            this.labelFarProximity.Text = Captions.Mittlere_Entfernung;
            this.labelInformation.Text = Captions.Beachten_Sie_dass_die_Einstellungen;
            this.labelIp.Text = Captions.Ip_Adresse;
            this.labelMute.Text = Captions.Stumm_an_aus;
            this.labelNearProximity.Text = Captions.Geringe_Entfernung;
            this.labelOutOfRangeProximity.Text = Captions.Ausser_Reichweite;
            this.labelPauseCode.Text = Captions.Default_Pausengrund;
            this.labelResetAudioSubsystem.Text = Captions.Die_Audiogeräte_wurden_neu_eingelesen;
            this.labelRtpPorts.Text = Captions.Rtp_Ports;
            this.labelTakenOff.Text = Captions.Beim_Abnehmen_des_Headsets;
            this.labelTakenOn.Text = Captions.Beim_Aufsetzen_des_Headsets;
            this.labelTalk.Text = Captions.Anruf_annehmen_auflegen;
            this.labelUndock.Text = Captions.Abdocken_von_der_Station;
            this.labelVolume.Text = Captions.Lautstärke_erhöhen_verringern;
            this.radioButtonTcp.Text = Captions.Tcp;
            this.radioButtonUdp.Text = Captions.Udp;
            this.tabPage1.Text = Captions.Allgemeine_Einstellungen;

            this.audioSettingsControlOutput.VolumeName = Captions.Lautstärke;
            this.audioSettingsControlOutput.AudioDeviceName = Captions.Ausgabegerät_NonVoiceSignalisierung;
        }

        /// <summary>
        /// The player's volume is a fraction while the control uses whole numbers: 0.75 becomes 75,
        /// and 0.757 is truncated to 75.
        /// </summary>
        internal FormAudioSettings(AudioPlayer audioPlayer, bool isAcdSession)
            : this()
        {
            this.audioPlayer = audioPlayer;

            this.audioSettingsControlOutput.SelectedDeviceChanged += this.HandleSpeakerDeviceChanged;
            this.audioSettingsControlOutput.SelectedVolumeValueChanged += this.HandleSpeakerVolumeChanged;
            this.audioSettingsControlOutput.SelectedVolumeValue = (int)(audioPlayer.Volume * 100);

            this.notificator = new AudioDeviceNotificator();
            this.notificator.DeviceAvailable += this.OnDeviceChanged;
            this.notificator.DeviceUnavailable += this.OnDeviceChanged;
            this.notificator.Start();

            if (!string.IsNullOrEmpty(audioPlayer.DeviceName))
            {
                this.audioSettingsControlOutput.SelectedItem = audioPlayer.DeviceName;
            }

            // RestartAudioSubsystem shows the "devices reloaded" label and fills the list. Hiding
            // the label afterwards means it only appears after a later restart, from the button or
            // a device change.
            this.RestartAudioSubsystem();
            this.SetupOutputDeviceComboBox();
            this.labelResetAudioSubsystem.Visible = false;
        }

        /// <summary>
        /// Settings are saved before the handlers are removed. Detaching and stopping the
        /// notificator keeps device events from reaching a closed form.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs args)
        {
            this.audioPlayer.SaveSettings();

            this.audioSettingsControlOutput.SelectedDeviceChanged -= this.HandleSpeakerDeviceChanged;
            this.audioSettingsControlOutput.SelectedVolumeValueChanged -= this.HandleSpeakerVolumeChanged;

            if (this.notificator != null)
            {
                this.notificator.DeviceAvailable -= this.OnDeviceChanged;
                this.notificator.DeviceUnavailable -= this.OnDeviceChanged;
                this.notificator.Stop();
            }

            base.OnClosing(args);
        }

        /// <summary>
        /// Checks IsDisposed first so a late event does not touch destroyed controls. A call from
        /// another thread is re-sent to the UI thread with the same arguments and then returns.
        /// Errors are logged and not rethrown.
        /// </summary>
        private void HandleSpeakerLevelIndicatorChanged(object sender, LevelIndicatorEventArgs args)
        {
            try
            {
                if (this.IsDisposed)
                    return;

                if (this.InvokeRequired)
                {
                    this.Invoke(new StandardAction<LevelIndicatorEventArgs>(this.HandleSpeakerLevelIndicatorChanged), sender, args);
                    return;
                }

                this.audioSettingsControlOutput.SetLevelIndicatorValue(args.Level);
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Logs only when the selection is a string. The player still gets the name from
        /// GetAudioSettingsInfo, which is null when the selected item is not a string.
        /// </summary>
        private void HandleSpeakerDeviceChanged(object sender, EventArgs args)
        {
            try
            {
                var control = sender as AudioSettingsControl;
                if (control?.SelectedItem is string value)
                {
                    Logger.InfoM("device selected: '{0}'", control.SelectedItem);
                }

                var audioSettings = GetAudioSettingsInfo(this.audioSettingsControlOutput);
                this.audioPlayer.DeviceName = audioSettings.DeviceName;
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Reverses the constructor's scaling, so 75 becomes 0.75. The player's sound is then
        /// played once the new volume is set.
        /// </summary>
        private void HandleSpeakerVolumeChanged(object sender, EventArgs e)
        {
            try
            {
                this.audioPlayer.Volume = GetOutputVolume(this.audioSettingsControlOutput) / 100f;
                this.audioPlayer.PlaySound(false);
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// The device name is null when nothing, or a non-string item, is selected. The volume is
        /// taken from the control as is.
        /// </summary>
        private static AudioDeviceSettings GetAudioSettingsInfo(AudioSettingsControl control)
        {
            string deviceName = control.SelectedItem as string;
            return new AudioDeviceSettings(control.SelectedVolumeValue, false, deviceName);
        }

        private static int GetOutputVolume(AudioSettingsControl audioSettingsControl)
        {
            return audioSettingsControl.SelectedVolumeValue;
        }

        /// <summary>
        /// Replaces the control's DataSource with a fresh device list from the player. A call from
        /// a worker thread is marshalled to the UI thread first.
        /// </summary>
        private void SetupOutputDeviceComboBox()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.SetupOutputDeviceComboBox));
            }
            else
                this.audioSettingsControlOutput.DataSource = this.audioPlayer.GetAudioDevices();
        }

        /// <summary>
        /// Can be reached from notificator events on other threads, so it re-invokes itself on the
        /// UI thread. If the player's restart throws, the label and the device list stay as they
        /// were and the error is only logged.
        /// </summary>
        private void RestartAudioSubsystem()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.RestartAudioSubsystem));
            }
            else
            {
                try
                {
                    this.audioPlayer.RestartAudioSubsystem();
                    this.labelResetAudioSubsystem.Visible = true;
                    this.SetupOutputDeviceComboBox();
                }
                catch (Exception exc)
                {
                    Logger.ErrorException(exc);
                }
            }
        }

        /// <summary>
        /// Logs the user action before restarting, so the trace shows the press even if the restart
        /// fails.
        /// </summary>
        private void ButtonRestartAudioSubsystemClick(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, this.buttonRestartAudioSubsystem);
            this.RestartAudioSubsystem();
        }

        private void ToolStripButtonCloseClick(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, this.buttonClose);
            this.Close();
        }

        /// <summary>
        /// Both device-available and device-unavailable events land here. The device name in the
        /// event args is ignored, and each change triggers a full restart and list refresh.
        /// </summary>
        private void OnDeviceChanged(object sender, StringEventArgs eventArgs)
        {
            Logger.DebugM("Reload by device change.");
            this.RestartAudioSubsystem();
        }
    }
}
