 /*
  * A settings panel for one audio device, with a device picker, a 0–100 volume trackbar and a
  * 0–1000 level bar. Moving the trackbar raises SelectedVolumeValueChanged. After SetPlaySound has
  * supplied a softphone and start and stop delegates, it also plays a test sound at the chosen
  * speaker volume. The fields isPlaying, wasAborted, newVolume and oldSpeakerVolume coordinate
  * PlaySound with the playback-finished callback: a move during playback stops the sound, the
  * callback restarts it at the newest volume, and the last unaborted finish restores the earlier
  * speaker volume. Setting DataSource reselects the current device by exact name or simplified
  * name, falling back to "Default".
  */
 using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;
using AgentClient.Core.Annotations;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.SoftphoneInterface;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace AgentClient.App.Controls
{
    public class AudioSettingsControl : UserControl
    {
        StartPlaySound startPlaySound;
        StopPlaySound stopPlaySound;
        ISoftphone softphone;
        /// <summary>
        /// Volume to restart playback with after a stop caused by a trackbar move.
        /// </summary>
        int newVolume;
        /// <summary>
        /// Speaker volume captured before a fresh test sound, restored when playback ends without
        /// an abort.
        /// </summary>
        int oldSpeakerVolume;
        /// <summary>
        /// True from a start until a finish callback that was not aborted.
        /// </summary>
        bool isPlaying;
        /// <summary>
        /// Tells HandlePlaybackFinished to restart at newVolume instead of ending playback.
        /// </summary>
        bool wasAborted;

        public AudioSettingsControl()
        {
            this.InitializeComponent();

            // SelectedVolumeValue clamps against this Maximum of 100.
            this.trackBarVolume.SetRange(0, 100);
            this.trackBarVolume.TickFrequency = 10;
            //--- event 
            this.trackBarVolume.ValueChanged += this.HandleVolumeTrackBarValueChanged;

            this.progressBarCurrentVolume.Minimum = 0;
            // SetLevelIndicatorValue clamps incoming values to this 0–1000 range.
            this.progressBarCurrentVolume.Maximum = 1000;

            this.comboBoxDevices.EditValueChanged += this.HandleSelectedIndexChanged;

            this.labelVolume.Text = Captions.Lautstärke;
            this.labelDeviceName.Text = Captions.Eingabegerät;
        }

        #region Event management
        public event EventHandler SelectedVolumeValueChanged;
        public event EventHandler SelectedDeviceChanged;

        #endregion


        void HandleSelectedIndexChanged(object sender, EventArgs args)
        {
            this.SelectedDeviceChanged?.Invoke(this, EventArgs.Empty);
        }

        void HandleVolumeTrackBarValueChanged(object sender, EventArgs args)
        {

            // Changes made before the trackbar's handle exists, such as values set during setup,
            // raise no event and play no sound.
            if (sender is Control && !((Control)sender).Created) return;


            this.SelectedVolumeValueChanged?.Invoke(this, EventArgs.Empty);

            this.PlaySound(this.trackBarVolume.Value);

        }

        /// <summary>
        /// Until this is called with all three values non-null, PlaySound does nothing.
        /// </summary>
        public void SetPlaySound(ISoftphone softphone, StartPlaySound startPlaySound, StopPlaySound stopPlaySound)
        {
            this.startPlaySound = startPlaySound;
            this.stopPlaySound = stopPlaySound;
            this.softphone = softphone;
        }
        public void SetOldSpeakervolume(ISoftphone phone, int vol)
        {
            // Sets the volume directly on the given phone and touches none of the playback fields.
            phone.ChangeSpeakerVolume(vol);
        }
        public void ReinitializeStuff()
        {
            // Afterwards a pending HandlePlaybackFinished takes the restart branch with the stored
            // newVolume.
            this.isPlaying = false;
            this.wasAborted = true;
        }

        /// <summary>
        /// Example: speaker at 70, move to 40, so 70 is saved, volume is set to 40 and the sound
        /// starts. A move to 60 during playback records 60 and stops the sound. The callback sets
        /// 60 and restarts, and the next callback sets isPlaying to false and restores 70. Several
        /// moves during one playback overwrite newVolume, so only the last one is used.
        /// </summary>
        void PlaySound(int value)
        {
            if (this.startPlaySound != null && this.stopPlaySound != null && this.softphone != null)
            {
                if (this.isPlaying)
                {
                    this.wasAborted = true;
                    this.newVolume = value;
                    this.stopPlaySound();
                }
                else
                {
                    this.oldSpeakerVolume = this.softphone.SpeakerVolume;
                    this.softphone.ChangeSpeakerVolume(value);
                    this.startPlaySound(this.HandlePlaybackFinished);
                    this.isPlaying = true;
                }
            }
        }

        void HandlePlaybackFinished()
        {
            if (this.wasAborted)
            {
                this.softphone.ChangeSpeakerVolume(this.newVolume);
                this.startPlaySound(this.HandlePlaybackFinished);
                this.isPlaying = true;
                this.wasAborted = false;
            }
            else
            {
                this.isPlaying = false;
                this.softphone.ChangeSpeakerVolume(this.oldSpeakerVolume);
            }

        }


        [UsedImplicitly]
        public int SelectedVolumeValue
        {
            get { return this.trackBarVolume.Value; }
            set
            {
                // An equal value returns early so ValueChanged is not raised. Otherwise the value
                // is clamped to 0..Maximum, so 150 becomes 100 and -5 becomes 0.
                if (this.trackBarVolume.Value == value)
                    return;
                if (value < 0)
                    value = 0;
                if (value > this.trackBarVolume.Maximum)
                    value = this.trackBarVolume.Maximum;
                this.trackBarVolume.Value = value;
            }
        }

        internal void SetLevelIndicatorValue(int volumeValue)
        {
            // Callers may run off the UI thread; Invoke re-enters this method on the UI thread and
            // blocks until it finishes.
            if (this.InvokeRequired)
            {
                this.Invoke(new StandardParameterAction<int>(this.SetLevelIndicatorValue), volumeValue);
            }
            else
            {
                // The equality test runs before clamping, so 1200 with the bar already at 1000
                // still clamps and assigns 1000 again.
                if (this.progressBarCurrentVolume.Value == volumeValue)
                    return;
                if (volumeValue < 0)
                    volumeValue = 0;
                if (volumeValue > 1000)
                    volumeValue = 1000;
                this.progressBarCurrentVolume.Value = volumeValue;
            }
        }

        internal object SelectedItem
        {
            get { return this.comboBoxDevices.EditValue; }
            set { this.comboBoxDevices.EditValue = value; }
        }

        [UsedImplicitly]
        public int SelectedIndex
        {
            get { return this.comboBoxDevices.ItemIndex; }
            set { this.comboBoxDevices.ItemIndex = value; }
        }


        [Category("Appearance")]
        [Description("Gibt an, ob es sich um ein Ein- oder Ausgabegerät handelt")]
        [UsedImplicitly]
        public string AudioDeviceName
        {
            get { return this.labelDeviceName.Text; }
            set { this.labelDeviceName.Text = value; }
        }

        [Category("Appearance")]
        [Description("Gibt an, ob es sich um ein Ein- oder Ausgabegerät handelt")]
        [UsedImplicitly]
        public bool AudioDeviceVisible
        {
            get { return this.labelDeviceName.Visible && this.comboBoxDevices.Visible; }
            set
            {
                this.labelDeviceName.Visible = value;
                this.comboBoxDevices.Visible = value;
            }
        }

        [Category("Appearance")]
        [Description("Gibt an, ob es sich um ein Ein- oder Ausgabegerät handelt")]
        [UsedImplicitly]
        public string VolumeName
        {
            get { return this.labelVolume.Text; }
            set { this.labelVolume.Text = value; }
        }

        [Category("Appearance")]
        [Description("Gibt an ob die Lautstärke veränderbar ist.")]
        [UsedImplicitly]
        public bool TrackBarVolumeEnabled
        {
            get { return this.trackBarVolume.Enabled; }
            set { this.trackBarVolume.Enabled = value; }
        }

        [UsedImplicitly]
        [DefaultValue(true)]
        [Category("Appearance")]
        [Description("Gibt an ob die Lautstärke veränderbar ist.")]
        public bool VolumeSettingsVisible
        {
            get { return this.trackBarVolume.Visible; }
            set
            {
                this.trackBarVolume.Visible = value;
                this.labelVolume.Visible = value;
                this.labelMin.Visible = value;
                this.labelMax.Visible = value;
                this.progressBarCurrentVolume.Visible = value;
            }
        }

        [UsedImplicitly]
        public IList<string> DataSource
        {
            // Returns null when the current source is not an IList<string>.
            get { return this.comboBoxDevices.Properties.DataSource as IList<string>; }
            set
            {
                this.comboBoxDevices.Properties.DataSource = value;
                if (value != null)
                {
                    // One visible drop-down row per device.
                    this.comboBoxDevices.Properties.DropDownRows = value.Count;
                    // A string selection is kept by name match; any other selection, including
                    // null, switches to "Default" when present. If nothing matches, the selection
                    // is left unchanged.
                    if (this.SelectedItem is string)
                    {
                        var index = this.FindDeviceIndex(this.SelectedItem as string, value);
                        if (index >= 0)
                        {
                            this.SelectedItem = value[index];
                        }
                    }
                    else
                    {
                        var index = value.IndexOf("Default");
                        if (index >= 0)
                        {
                            this.SelectedItem = value[index];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries an exact match, then cuts the name at its last "-" and takes the first device
        /// containing the rest, then falls back to "Default", and returns -1 otherwise. Example:
        /// "Mic (USB)-3" is missing, so "Mic (USB)" is searched and matches "Mic (USB)-5". A "-" at
        /// position 0 skips the second step.
        /// </summary>
        int FindDeviceIndex(string deviceName, IList<string> devices)
        {
            var index = devices.IndexOf(deviceName);
            if ((index < 0))
            {
                var lastPos = deviceName.LastIndexOf("-");
                if (lastPos > 0)
                {
                    string simplifiedDeviceName = deviceName.Remove(lastPos);
                    for (int i = 0; i < devices.Count; i++)
                    {
                        if (devices[i].Contains(simplifiedDeviceName))
                        {
                            index = i;
                            break;
                        }
                    }
                }
            }
            if ((index < 0))
            {
                index = devices.IndexOf("Default");
            }
            return index;
        }

        [UsedImplicitly]
        public string DisplayMember
        {
            get { return this.comboBoxDevices.Properties.DisplayMember; }
            set { this.comboBoxDevices.Properties.DisplayMember = value; }
        }
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the child controls are disposed, and this runs whether
            // or not disposing is true.
            this.trackBarVolume.ValueChanged -= this.HandleVolumeTrackBarValueChanged;
            this.comboBoxDevices.EditValueChanged -= this.HandleSelectedIndexChanged;


            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components = null;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AudioSettingsControl));
            this.trackBarVolume = new System.Windows.Forms.TrackBar();
            this.labelMin = new DevExpress.XtraEditors.LabelControl();
            this.labelMax = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxDevices = new DevExpress.XtraEditors.LookUpEdit();
            this.labelVolume = new DevExpress.XtraEditors.LabelControl();
            this.progressBarCurrentVolume = new System.Windows.Forms.ProgressBar();
            this.labelDeviceName = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanelAudioSettings = new System.Windows.Forms.TableLayoutPanel();
            ((ISupportInitialize)(this.trackBarVolume)).BeginInit();
            ((ISupportInitialize)(this.comboBoxDevices.Properties)).BeginInit();
            this.tableLayoutPanelAudioSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // trackBarVolume
            // 
            resources.ApplyResources(this.trackBarVolume, "trackBarVolume");
            this.trackBarVolume.Name = "trackBarVolume";
            // 
            // labelMin
            // 
            this.labelMin.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelMin.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelMin, "labelMin");
            this.labelMin.Name = "labelMin";
            // 
            // labelMax
            // 
            this.labelMax.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelMax.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelMax, "labelMax");
            this.labelMax.Name = "labelMax";
            // 
            // comboBoxDevices
            // 
            this.tableLayoutPanelAudioSettings.SetColumnSpan(this.comboBoxDevices, 3);
            resources.ApplyResources(this.comboBoxDevices, "comboBoxDevices");
            this.comboBoxDevices.Name = "comboBoxDevices";
            this.comboBoxDevices.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxDevices.Properties.Buttons"))))});
            this.comboBoxDevices.Properties.ShowFooter = false;
            this.comboBoxDevices.Properties.ShowHeader = false;
            // 
            // labelVolume
            // 
            this.labelVolume.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelVolume.Appearance.Options.UseForeColor = true;
            this.tableLayoutPanelAudioSettings.SetColumnSpan(this.labelVolume, 2);
            resources.ApplyResources(this.labelVolume, "labelVolume");
            this.labelVolume.Name = "labelVolume";
            // 
            // progressBarCurrentVolume
            // 
            resources.ApplyResources(this.progressBarCurrentVolume, "progressBarCurrentVolume");
            this.progressBarCurrentVolume.Name = "progressBarCurrentVolume";
            this.progressBarCurrentVolume.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // labelDeviceName
            // 
            this.labelDeviceName.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelDeviceName.Appearance.Options.UseForeColor = true;
            this.tableLayoutPanelAudioSettings.SetColumnSpan(this.labelDeviceName, 2);
            resources.ApplyResources(this.labelDeviceName, "labelDeviceName");
            this.labelDeviceName.Name = "labelDeviceName";
            // 
            // tableLayoutPanelAudioSettings
            // 
            resources.ApplyResources(this.tableLayoutPanelAudioSettings, "tableLayoutPanelAudioSettings");
            this.tableLayoutPanelAudioSettings.Controls.Add(this.labelVolume, 0, 2);
            this.tableLayoutPanelAudioSettings.Controls.Add(this.progressBarCurrentVolume, 1, 4);
            this.tableLayoutPanelAudioSettings.Controls.Add(this.labelMax, 2, 4);
            this.tableLayoutPanelAudioSettings.Controls.Add(this.labelMin, 0, 4);
            this.tableLayoutPanelAudioSettings.Controls.Add(this.trackBarVolume, 1, 3);
            this.tableLayoutPanelAudioSettings.Controls.Add(this.comboBoxDevices, 0, 1);
            this.tableLayoutPanelAudioSettings.Controls.Add(this.labelDeviceName, 0, 0);
            this.tableLayoutPanelAudioSettings.Name = "tableLayoutPanelAudioSettings";
            // 
            // AudioSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelAudioSettings);
            this.DoubleBuffered = true;
            this.Name = "AudioSettingsControl";
            ((ISupportInitialize)(this.trackBarVolume)).EndInit();
            ((ISupportInitialize)(this.comboBoxDevices.Properties)).EndInit();
            this.tableLayoutPanelAudioSettings.ResumeLayout(false);
            this.tableLayoutPanelAudioSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TrackBar trackBarVolume;
        private DevExpress.XtraEditors.LabelControl labelMin;
        private DevExpress.XtraEditors.LabelControl labelMax;
        private DevExpress.XtraEditors.LookUpEdit comboBoxDevices;
        private DevExpress.XtraEditors.LabelControl labelVolume;
        private System.Windows.Forms.ProgressBar progressBarCurrentVolume;
        private DevExpress.XtraEditors.LabelControl labelDeviceName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAudioSettings;
    }
}
