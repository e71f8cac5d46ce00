/*
 * Wraps one VoiceRecordingTheme for display and adds the one piece of mutable state the theme
 * lacks: whether that theme is recording now. VoiceRecordingController sets RecordingActive when
 * active ids change. The display properties derive the caption text and the LED image from that
 * flag, and every other property reads through to the wrapped theme.
 */
using System.Drawing;
using AgentClient.Core.Annotations;
using AgentClient.Core.Enums;
using AgentClient.Core.Properties;
using AgentClient.Core.Resources;

namespace AgentClient.Core.VoiceRecording
{
    public class ThemeVoiceRecordingState
    {
        private readonly VoiceRecordingTheme theme;
        /// <summary>
        /// Starts false; only assembly-internal code can change it, through the internal setter of
        /// RecordingActive.
        /// </summary>
        private bool recordingActive;

        public ThemeVoiceRecordingState(VoiceRecordingTheme theme)
        {
            this.theme = theme;
        }

        public string RecordingThemeName
        {
            get { return theme.RecordingThemeName; }
        }

        [UsedImplicitly]
        public string DisplayRecordingThemeName
        {
            // While recording, the theme name goes into the Stop caption as format argument {0};
            // otherwise it goes into the Start caption.
            get { return string.Format(recordingActive ? Captions.Stop : Captions.Start, RecordingThemeName); }
        }

        public int RecordingThemeId
        {
            get { return theme.RecordingThemeId; }
        }

        public BlinkingConfig BlinkingConfig
        {
            get { return theme.BlinkingConfig; }
        }

        public bool FlashingConfigured
        {
            get { return theme.FlashingConfigured; }
        }

        public bool TextInputRequired
        {
            get { return theme.TextInputRequired; }
        }

        public RecordingModeValues RecordingMode
        {
            get { return theme.RecordingMode; }
        }

        public bool RecordingActive
        {
            get { return recordingActive; }
            internal set { recordingActive = value; }
        }

        [UsedImplicitly]
        public Image DisplayRecordingActive
        {
            // Chooses the red LED resource while recording and the green one otherwise.
            get { return recordingActive ? Properties.Resources.Led_Red_Embedded_17 : Properties.Resources.Led_Green_Embedded_17; }
        }

        public bool AbleToDeleteRecord
        {
            get { return theme.AbleToDeleteRecord; }
        }
    }
}
