using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.App.ToolStrips;

namespace AgentClient.App.Forms
{
    partial class FormAudioSettings
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAudioSettings));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelSoftphoneSettings = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxAudio = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelAudio = new System.Windows.Forms.TableLayoutPanel();
            this.audioSettingsControlOutput = new AgentClient.App.Controls.AudioSettingsControl();
            this.buttonRestartAudioSubsystem = new System.Windows.Forms.Button();
            this.labelResetAudioSubsystem = new System.Windows.Forms.Label();
            this.pictureBoxBell = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelNetwork = new System.Windows.Forms.TableLayoutPanel();
            this.labelRtpPorts = new System.Windows.Forms.Label();
            this.buttonChangeAddress = new System.Windows.Forms.Button();
            this.labelIp = new System.Windows.Forms.Label();
            this.comboBoxIp = new System.Windows.Forms.ComboBox();
            this.buttonChangeRtpPorts = new System.Windows.Forms.Button();
            this.textBoxRtpStart = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelRtpEnd = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButtonUdp = new System.Windows.Forms.RadioButton();
            this.radioButtonTcp = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxPauseCode = new System.Windows.Forms.ComboBox();
            this.labelPauseCode = new System.Windows.Forms.Label();
            this.groupBoxDocking = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelUndock = new System.Windows.Forms.Label();
            this.labelDock = new System.Windows.Forms.Label();
            this.comboBoxDocked = new System.Windows.Forms.ComboBox();
            this.comboBoxUndocked = new System.Windows.Forms.ComboBox();
            this.groupBoxProximity = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxOutOfRangeProximity = new System.Windows.Forms.ComboBox();
            this.comboBoxNearProximity = new System.Windows.Forms.ComboBox();
            this.labelOutOfRangeProximity = new System.Windows.Forms.Label();
            this.labelNearProximity = new System.Windows.Forms.Label();
            this.comboBoxFarProximity = new System.Windows.Forms.ComboBox();
            this.labelFarProximity = new System.Windows.Forms.Label();
            this.groupBoxWearingSensor = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxHeadsetTakenOff = new System.Windows.Forms.ComboBox();
            this.labelTakenOff = new System.Windows.Forms.Label();
            this.comboBoxTakenOn = new System.Windows.Forms.ComboBox();
            this.labelTakenOn = new System.Windows.Forms.Label();
            this.audioSettingsControlRingingDevice = new AgentClient.App.Controls.AudioSettingsControl();
            this.groupBoxHeadsetButtons = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.labelInformation = new System.Windows.Forms.Label();
            this.groupBoxButtonTalk = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxButtonTalkFunction = new System.Windows.Forms.ComboBox();
            this.labelTalk = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxButtonVolume = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.labelVolume = new System.Windows.Forms.Label();
            this.groupBoxButtonMute = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.labelMute = new System.Windows.Forms.Label();
            this.labelAnnouncement = new System.Windows.Forms.Label();
            this.toolStripEx1 = new AgentClient.App.ToolStrips.ToolStripEx();
            this.buttonClose = new System.Windows.Forms.ToolStripButton();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanelSoftphoneSettings.SuspendLayout();
            this.tableLayoutPanelNetwork.SuspendLayout();
            this.groupBoxAudio.SuspendLayout();
            this.tableLayoutPanelAudio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBell)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxDocking.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxProximity.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBoxWearingSensor.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBoxHeadsetButtons.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBoxButtonTalk.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.groupBoxButtonVolume.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.groupBoxButtonMute.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.toolStripEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = global::AgentClient.App.Properties.Settings.Default.FormBackColor;
            this.tabControl1.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.tableLayoutPanelSoftphoneSettings);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelSoftphoneSettings
            // 
            resources.ApplyResources(this.tableLayoutPanelSoftphoneSettings, "tableLayoutPanelSoftphoneSettings");
            this.tableLayoutPanelSoftphoneSettings.Controls.Add(this.groupBoxAudio, 0, 1);
            this.tableLayoutPanelSoftphoneSettings.Name = "tableLayoutPanelSoftphoneSettings";
            // 
            // groupBoxAudio
            // 
            resources.ApplyResources(this.groupBoxAudio, "groupBoxAudio");
            this.groupBoxAudio.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelSoftphoneSettings.SetColumnSpan(this.groupBoxAudio, 3);
            this.groupBoxAudio.Controls.Add(this.tableLayoutPanelAudio);
            this.groupBoxAudio.Name = "groupBoxAudio";
            this.groupBoxAudio.TabStop = false;
            // 
            // tableLayoutPanelAudio
            // 
            resources.ApplyResources(this.tableLayoutPanelAudio, "tableLayoutPanelAudio");
            this.tableLayoutPanelAudio.Controls.Add(this.audioSettingsControlOutput, 0, 0);
            this.tableLayoutPanelAudio.Controls.Add(this.buttonRestartAudioSubsystem, 0, 2);
            this.tableLayoutPanelAudio.Controls.Add(this.labelResetAudioSubsystem, 1, 2);
            this.tableLayoutPanelAudio.Controls.Add(this.pictureBoxBell, 2, 0);
            this.tableLayoutPanelAudio.Name = "tableLayoutPanelAudio";
            // 
            // audioSettingsControlOutput
            // 
            this.audioSettingsControlOutput.AudioDeviceName = "Eingabegerät";
            resources.ApplyResources(this.audioSettingsControlOutput, "audioSettingsControlOutput");
            this.audioSettingsControlOutput.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelAudio.SetColumnSpan(this.audioSettingsControlOutput, 2);
            this.audioSettingsControlOutput.DataSource = null;
            this.audioSettingsControlOutput.DisplayMember = "";
            this.audioSettingsControlOutput.Name = "audioSettingsControlOutput";
            this.audioSettingsControlOutput.SelectedIndex = -1;
            this.audioSettingsControlOutput.SelectedVolumeValue = 0;
            this.audioSettingsControlOutput.TrackBarVolumeEnabled = true;
            this.audioSettingsControlOutput.VolumeName = "Lautstärke";
            // 
            // buttonRestartAudioSubsystem
            // 
            resources.ApplyResources(this.buttonRestartAudioSubsystem, "buttonRestartAudioSubsystem");
            this.buttonRestartAudioSubsystem.Name = "buttonRestartAudioSubsystem";
            this.buttonRestartAudioSubsystem.UseVisualStyleBackColor = true;
            this.buttonRestartAudioSubsystem.Click += new System.EventHandler(this.ButtonRestartAudioSubsystemClick);
            // 
            // labelResetAudioSubsystem
            // 
            resources.ApplyResources(this.labelResetAudioSubsystem, "labelResetAudioSubsystem");
            this.tableLayoutPanelAudio.SetColumnSpan(this.labelResetAudioSubsystem, 2);
            this.labelResetAudioSubsystem.ForeColor = System.Drawing.Color.Red;
            this.labelResetAudioSubsystem.Name = "labelResetAudioSubsystem";
            // 
            // pictureBoxBell
            // 
            resources.ApplyResources(this.pictureBoxBell, "pictureBoxBell");
            this.pictureBoxBell.Image = global::AgentClient.App.Properties.Resources.bell_24x24;
            this.pictureBoxBell.Name = "pictureBoxBell";
            this.pictureBoxBell.TabStop = false;
            // 
            // tableLayoutPanelNetwork
            // 
            resources.ApplyResources(this.tableLayoutPanelNetwork, "tableLayoutPanelNetwork");
            this.tableLayoutPanelNetwork.Name = "tableLayoutPanelNetwork";
            // 
            // labelRtpPorts
            // 
            resources.ApplyResources(this.labelRtpPorts, "labelRtpPorts");
            this.labelRtpPorts.Name = "labelRtpPorts";
            // 
            // buttonChangeAddress
            // 
            resources.ApplyResources(this.buttonChangeAddress, "buttonChangeAddress");
            this.buttonChangeAddress.Name = "buttonChangeAddress";
            // 
            // labelIp
            // 
            resources.ApplyResources(this.labelIp, "labelIp");
            this.labelIp.Name = "labelIp";
            // 
            // comboBoxIp
            // 
            resources.ApplyResources(this.comboBoxIp, "comboBoxIp");
            this.comboBoxIp.Name = "comboBoxIp";
            // 
            // buttonChangeRtpPorts
            // 
            resources.ApplyResources(this.buttonChangeRtpPorts, "buttonChangeRtpPorts");
            this.buttonChangeRtpPorts.Name = "buttonChangeRtpPorts";
            // 
            // textBoxRtpStart
            // 
            resources.ApplyResources(this.textBoxRtpStart, "textBoxRtpStart");
            this.textBoxRtpStart.Name = "textBoxRtpStart";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelRtpEnd
            // 
            resources.ApplyResources(this.labelRtpEnd, "labelRtpEnd");
            this.labelRtpEnd.Name = "labelRtpEnd";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // radioButtonUdp
            // 
            resources.ApplyResources(this.radioButtonUdp, "radioButtonUdp");
            this.radioButtonUdp.Name = "radioButtonUdp";
            // 
            // radioButtonTcp
            // 
            resources.ApplyResources(this.radioButtonTcp, "radioButtonTcp");
            this.radioButtonTcp.Name = "radioButtonTcp";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.comboBoxPauseCode, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelPauseCode, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxDocking, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxProximity, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxWearingSensor, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxHeadsetButtons, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelAnnouncement, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // comboBoxPauseCode
            // 
            resources.ApplyResources(this.comboBoxPauseCode, "comboBoxPauseCode");
            this.comboBoxPauseCode.FormattingEnabled = true;
            this.comboBoxPauseCode.Name = "comboBoxPauseCode";
            // 
            // labelPauseCode
            // 
            resources.ApplyResources(this.labelPauseCode, "labelPauseCode");
            this.labelPauseCode.Name = "labelPauseCode";
            // 
            // groupBoxDocking
            // 
            resources.ApplyResources(this.groupBoxDocking, "groupBoxDocking");
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxDocking, 2);
            this.groupBoxDocking.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxDocking.Name = "groupBoxDocking";
            this.groupBoxDocking.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.labelUndock, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelDock, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxDocked, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxUndocked, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // labelUndock
            // 
            resources.ApplyResources(this.labelUndock, "labelUndock");
            this.labelUndock.Name = "labelUndock";
            // 
            // labelDock
            // 
            resources.ApplyResources(this.labelDock, "labelDock");
            this.labelDock.Name = "labelDock";
            // 
            // comboBoxDocked
            // 
            resources.ApplyResources(this.comboBoxDocked, "comboBoxDocked");
            this.comboBoxDocked.FormattingEnabled = true;
            this.comboBoxDocked.Name = "comboBoxDocked";
            // 
            // comboBoxUndocked
            // 
            resources.ApplyResources(this.comboBoxUndocked, "comboBoxUndocked");
            this.comboBoxUndocked.FormattingEnabled = true;
            this.comboBoxUndocked.Name = "comboBoxUndocked";
            // 
            // groupBoxProximity
            // 
            resources.ApplyResources(this.groupBoxProximity, "groupBoxProximity");
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxProximity, 2);
            this.groupBoxProximity.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxProximity.Name = "groupBoxProximity";
            this.groupBoxProximity.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.comboBoxOutOfRangeProximity, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxNearProximity, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelOutOfRangeProximity, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.labelNearProximity, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxFarProximity, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelFarProximity, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // comboBoxOutOfRangeProximity
            // 
            resources.ApplyResources(this.comboBoxOutOfRangeProximity, "comboBoxOutOfRangeProximity");
            this.comboBoxOutOfRangeProximity.FormattingEnabled = true;
            this.comboBoxOutOfRangeProximity.Name = "comboBoxOutOfRangeProximity";
            // 
            // comboBoxNearProximity
            // 
            resources.ApplyResources(this.comboBoxNearProximity, "comboBoxNearProximity");
            this.comboBoxNearProximity.FormattingEnabled = true;
            this.comboBoxNearProximity.Name = "comboBoxNearProximity";
            // 
            // labelOutOfRangeProximity
            // 
            resources.ApplyResources(this.labelOutOfRangeProximity, "labelOutOfRangeProximity");
            this.labelOutOfRangeProximity.Name = "labelOutOfRangeProximity";
            // 
            // labelNearProximity
            // 
            resources.ApplyResources(this.labelNearProximity, "labelNearProximity");
            this.labelNearProximity.Name = "labelNearProximity";
            // 
            // comboBoxFarProximity
            // 
            resources.ApplyResources(this.comboBoxFarProximity, "comboBoxFarProximity");
            this.comboBoxFarProximity.FormattingEnabled = true;
            this.comboBoxFarProximity.Name = "comboBoxFarProximity";
            // 
            // labelFarProximity
            // 
            resources.ApplyResources(this.labelFarProximity, "labelFarProximity");
            this.labelFarProximity.Name = "labelFarProximity";
            // 
            // groupBoxWearingSensor
            // 
            resources.ApplyResources(this.groupBoxWearingSensor, "groupBoxWearingSensor");
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxWearingSensor, 2);
            this.groupBoxWearingSensor.Controls.Add(this.tableLayoutPanel4);
            this.groupBoxWearingSensor.Name = "groupBoxWearingSensor";
            this.groupBoxWearingSensor.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.comboBoxHeadsetTakenOff, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelTakenOff, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.comboBoxTakenOn, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelTakenOn, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.audioSettingsControlRingingDevice, 0, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // comboBoxHeadsetTakenOff
            // 
            resources.ApplyResources(this.comboBoxHeadsetTakenOff, "comboBoxHeadsetTakenOff");
            this.comboBoxHeadsetTakenOff.DropDownHeight = 120;
            this.comboBoxHeadsetTakenOff.FormattingEnabled = true;
            this.comboBoxHeadsetTakenOff.Name = "comboBoxHeadsetTakenOff";
            // 
            // labelTakenOff
            // 
            resources.ApplyResources(this.labelTakenOff, "labelTakenOff");
            this.labelTakenOff.Name = "labelTakenOff";
            // 
            // comboBoxTakenOn
            // 
            resources.ApplyResources(this.comboBoxTakenOn, "comboBoxTakenOn");
            this.comboBoxTakenOn.FormattingEnabled = true;
            this.comboBoxTakenOn.Name = "comboBoxTakenOn";
            // 
            // labelTakenOn
            // 
            resources.ApplyResources(this.labelTakenOn, "labelTakenOn");
            this.labelTakenOn.Name = "labelTakenOn";
            // 
            // audioSettingsControlRingingDevice
            // 
            this.audioSettingsControlRingingDevice.AudioDeviceName = "Eingabegerät";
            resources.ApplyResources(this.audioSettingsControlRingingDevice, "audioSettingsControlRingingDevice");
            this.tableLayoutPanel4.SetColumnSpan(this.audioSettingsControlRingingDevice, 2);
            this.audioSettingsControlRingingDevice.DataSource = null;
            this.audioSettingsControlRingingDevice.DisplayMember = "";
            this.audioSettingsControlRingingDevice.Name = "audioSettingsControlRingingDevice";
            this.audioSettingsControlRingingDevice.SelectedIndex = -1;
            this.audioSettingsControlRingingDevice.SelectedVolumeValue = 0;
            this.audioSettingsControlRingingDevice.TrackBarVolumeEnabled = true;
            this.audioSettingsControlRingingDevice.VolumeName = "Lautstärke";
            this.audioSettingsControlRingingDevice.VolumeSettingsVisible = false;
            // 
            // groupBoxHeadsetButtons
            // 
            resources.ApplyResources(this.groupBoxHeadsetButtons, "groupBoxHeadsetButtons");
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxHeadsetButtons, 2);
            this.groupBoxHeadsetButtons.Controls.Add(this.tableLayoutPanel5);
            this.groupBoxHeadsetButtons.Name = "groupBoxHeadsetButtons";
            this.groupBoxHeadsetButtons.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.labelInformation, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.groupBoxButtonTalk, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.groupBoxButtonVolume, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.groupBoxButtonMute, 0, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // labelInformation
            // 
            resources.ApplyResources(this.labelInformation, "labelInformation");
            this.tableLayoutPanel5.SetColumnSpan(this.labelInformation, 2);
            this.labelInformation.ForeColor = System.Drawing.Color.Red;
            this.labelInformation.Name = "labelInformation";
            // 
            // groupBoxButtonTalk
            // 
            resources.ApplyResources(this.groupBoxButtonTalk, "groupBoxButtonTalk");
            this.tableLayoutPanel5.SetColumnSpan(this.groupBoxButtonTalk, 2);
            this.groupBoxButtonTalk.Controls.Add(this.tableLayoutPanel6);
            this.groupBoxButtonTalk.Name = "groupBoxButtonTalk";
            this.groupBoxButtonTalk.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.comboBoxButtonTalkFunction, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.labelTalk, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // comboBoxButtonTalkFunction
            // 
            resources.ApplyResources(this.comboBoxButtonTalkFunction, "comboBoxButtonTalkFunction");
            this.comboBoxButtonTalkFunction.FormattingEnabled = true;
            this.comboBoxButtonTalkFunction.Name = "comboBoxButtonTalkFunction";
            // 
            // labelTalk
            // 
            resources.ApplyResources(this.labelTalk, "labelTalk");
            this.labelTalk.Name = "labelTalk";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBoxButtonVolume
            // 
            resources.ApplyResources(this.groupBoxButtonVolume, "groupBoxButtonVolume");
            this.tableLayoutPanel5.SetColumnSpan(this.groupBoxButtonVolume, 2);
            this.groupBoxButtonVolume.Controls.Add(this.tableLayoutPanel7);
            this.groupBoxButtonVolume.Name = "groupBoxButtonVolume";
            this.groupBoxButtonVolume.TabStop = false;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.labelVolume, 0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // labelVolume
            // 
            resources.ApplyResources(this.labelVolume, "labelVolume");
            this.labelVolume.Name = "labelVolume";
            // 
            // groupBoxButtonMute
            // 
            resources.ApplyResources(this.groupBoxButtonMute, "groupBoxButtonMute");
            this.tableLayoutPanel5.SetColumnSpan(this.groupBoxButtonMute, 2);
            this.groupBoxButtonMute.Controls.Add(this.tableLayoutPanel8);
            this.groupBoxButtonMute.Name = "groupBoxButtonMute";
            this.groupBoxButtonMute.TabStop = false;
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.labelMute, 0, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // labelMute
            // 
            resources.ApplyResources(this.labelMute, "labelMute");
            this.labelMute.Name = "labelMute";
            // 
            // labelAnnouncement
            // 
            resources.ApplyResources(this.labelAnnouncement, "labelAnnouncement");
            this.labelAnnouncement.Name = "labelAnnouncement";
            // 
            // toolStripEx1
            // 
            this.toolStripEx1.BackgroundImage = global::AgentClient.App.Properties.Resources.BackgroundImage;
            resources.ApplyResources(this.toolStripEx1, "toolStripEx1");
            this.toolStripEx1.ClickThrough = true;
            this.toolStripEx1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonClose});
            this.toolStripEx1.Name = "toolStripEx1";
            this.toolStripEx1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // buttonClose
            // 
            this.buttonClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.Image = global::AgentClient.App.Properties.Resources.check_green_24x24;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Margin = new System.Windows.Forms.Padding(0, 0, 2, 1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Click += new System.EventHandler(this.ToolStripButtonCloseClick);
            // 
            // FormAudioSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::AgentClient.App.Properties.Settings.Default.FormBackColor;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStripEx1);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAudioSettings";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanelSoftphoneSettings.ResumeLayout(false);
            this.tableLayoutPanelSoftphoneSettings.PerformLayout();
            this.groupBoxAudio.ResumeLayout(false);
            this.groupBoxAudio.PerformLayout();
            this.tableLayoutPanelAudio.ResumeLayout(false);
            this.tableLayoutPanelAudio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBell)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxDocking.ResumeLayout(false);
            this.groupBoxDocking.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBoxProximity.ResumeLayout(false);
            this.groupBoxProximity.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBoxWearingSensor.ResumeLayout(false);
            this.groupBoxWearingSensor.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBoxHeadsetButtons.ResumeLayout(false);
            this.groupBoxHeadsetButtons.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.groupBoxButtonTalk.ResumeLayout(false);
            this.groupBoxButtonTalk.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.groupBoxButtonVolume.ResumeLayout(false);
            this.groupBoxButtonVolume.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.groupBoxButtonMute.ResumeLayout(false);
            this.groupBoxButtonMute.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.toolStripEx1.ResumeLayout(false);
            this.toolStripEx1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.ComponentModel.IContainer components = null;

        private ComboBox comboBoxIp;
        private Label labelIp;
        private Button buttonChangeAddress;
        private PictureBox pictureBoxBell;
        private AudioSettingsControl audioSettingsControlOutput;
        private GroupBox groupBoxAudio;
        private Label labelResetAudioSubsystem;
        private Button buttonRestartAudioSubsystem;
        private TableLayoutPanel tableLayoutPanelSoftphoneSettings;
        private TableLayoutPanel tableLayoutPanelAudio;
        private TableLayoutPanel tableLayoutPanelNetwork;
        private ToolStripEx toolStripEx1;
        private ToolStripButton buttonClose;
        private Button buttonChangeRtpPorts;
        private Label labelRtpPorts;
        private TextBox textBoxRtpStart;
        private Label label1;
        private Label labelRtpEnd;
        private TabControl tabControl1;
        private TabPage tabPage1;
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
        private Label labelVolume;
        private Label labelTalk;
        private Label labelMute;
        private Label labelInformation;
        private GroupBox groupBoxButtonTalk;
        private TableLayoutPanel tableLayoutPanel6;
        private ComboBox comboBoxButtonTalkFunction;
        private Label label2;
        private GroupBox groupBoxButtonVolume;
        private TableLayoutPanel tableLayoutPanel7;
        private GroupBox groupBoxButtonMute;
        private TableLayoutPanel tableLayoutPanel8;
        private Label labelAnnouncement;
        private ComboBox comboBoxPauseCode;
        private Label labelPauseCode;
        private Label label3;
        private RadioButton radioButtonUdp;
        private RadioButton radioButtonTcp;
        private AudioSettingsControl audioSettingsControlRingingDevice;
    }
}
