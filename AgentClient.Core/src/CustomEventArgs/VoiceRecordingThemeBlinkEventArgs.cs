/*
 * Pairs a blinking configuration with a recording theme id for event handlers.
 */
using System;
using AgentClient.Core.Dialer.AgentStates;

namespace AgentClient.Core.CustomEventArgs
{
    public class VoiceRecordingThemeBlinkEventArgs : EventArgs
    {
        private readonly int themeId;
        private readonly BlinkingConfig blinkingConfig;

        /// <summary>
        /// The config is held as given, with no conversion, unlike
        /// ClientInTaskbarBlinkingEventArgs, which turns its frequency into 1000 divided by it;
        /// handlers here read the raw values.
        /// </summary>
        public VoiceRecordingThemeBlinkEventArgs(BlinkingConfig blinkingConfig, int recordingThemeId)
        {
            this.blinkingConfig = blinkingConfig;
            this.themeId = recordingThemeId;
        }

        public BlinkingConfig BlinkingConfig
        {
            get
            {
                return this.blinkingConfig;
            }
        }

        public int ThemeId
        {
            get
            {
                return this.themeId;
            }
        }
    }
}
