/*
 * Holds one recording theme's configuration: its id, name, recording mode, blinking settings,
 * whether free text input is required and whether the recording may be deleted. One constructor
 * builds it from a theme entry of the group setting and the other builds an empty default. Only
 * RecordingMode can change after construction; VoiceRecodingSetting uses that to mark the
 * automatic theme.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.VoiceRecording
{
    public class VoiceRecordingTheme
    {
        readonly int recordingThemeId;
        readonly string recordingThemeName;
        RecordingModeValues recordingMode;
        readonly bool textInputRequired;

        readonly BlinkingConfig blinkingConfig;

        /// <summary>
        /// Default theme used by VoiceRecodingSetting when no automatic theme exists: id 0, empty
        /// name, Manually mode, all blinking values 0.
        /// </summary>
        internal VoiceRecordingTheme()
        {
            recordingThemeId = 0;
            recordingThemeName = string.Empty;
            recordingMode = RecordingModeValues.Manually;
            blinkingConfig = new BlinkingConfig(0, 0, 0);
            textInputRequired = false;
            AbleToDeleteRecord = false;
        }

        internal VoiceRecordingTheme(DataItems dataItems)
        {
            recordingThemeId = dataItems[0].GetInt();
            recordingThemeName = dataItems[1].GetString();

            // The third item is read twice with different GetInt arguments: one value gives the
            // recording mode, the other the first blinking value.
            recordingMode = (RecordingModeValues) dataItems[2].GetInt(1);
            blinkingConfig = new BlinkingConfig(dataItems[2].GetInt(0), 
                dataItems[3].GetInt(), 
                dataItems[4].GetInt());
            // Item 5 is not read; items 6 and 7 give the text input flag and the delete
            // permission.
            textInputRequired = dataItems[6].GetBool();
            AbleToDeleteRecord = dataItems[7].GetBool();
        }

    
        public int RecordingThemeId
        {
            get { return recordingThemeId; }
        }

        public string RecordingThemeName
        {
            get { return recordingThemeName; }
        }
  
  public RecordingModeValues RecordingMode
        {
            get { return recordingMode; }
            set { recordingMode = value; }
        }

        public BlinkingConfig BlinkingConfig
        {
            get { return blinkingConfig; }
        }

        public bool FlashingConfigured
        {
            // True only when the blinking config's BlinkingPeriodAfterCertainEvent is greater than
            // zero.
            get { return blinkingConfig.BlinkingPeriodAfterCertainEvent > 0; }
        }

        public bool TextInputRequired
        {
            get { return textInputRequired; }
        }

        public bool AbleToDeleteRecord { get; private set; }

        public override string ToString()
        {
            // Example: a theme named "Sales" with id 4 prints as "Sales (4)".
            return string.Format("{0} ({1})", recordingThemeName, recordingThemeId);
        }
    }
}
