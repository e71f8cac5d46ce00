/*
 * Holds the recording themes configured for a group, keyed by theme id. The parsing constructor
 * reads three data items: the id of the automatic theme, the list of theme entries and the flag
 * that hides automatic recordings. Each theme whose id matches the first item gets its mode
 * switched to Automatic. The other members answer lookups over the parsed dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.VoiceRecording
{
    public class VoiceRecodingSetting
    {
        readonly Dictionary<int, VoiceRecordingTheme> voiceRecordingThemes;
        readonly bool hideAutomaticRecordings;
        /// <summary>
        /// Empty setting: no themes and hideAutomaticRecordings left false.
        /// </summary>
        internal VoiceRecodingSetting()
        {
            voiceRecordingThemes = new Dictionary<int, VoiceRecordingTheme>();
        }

        internal VoiceRecodingSetting(DataItems dataItems)
        {
            voiceRecordingThemes = new Dictionary<int, VoiceRecordingTheme>();
            int automaticRecordingThemeId = dataItems[0].GetInt();
            DataItems recordingSettings = dataItems[1];
            foreach (DataItems recordingItem in recordingSettings)
            {
                // Empty entries in the list are skipped, so they never become themes with default
                // values.
                if (recordingItem.IsEmpty) continue;
                VoiceRecordingTheme theme = new VoiceRecordingTheme(recordingItem);
                // Example: an automatic id of 4 marks only the theme with id 4 as Automatic; every
                // other theme keeps the mode parsed from its own data.
                if (automaticRecordingThemeId == theme.RecordingThemeId) theme.RecordingMode = RecordingModeValues.Automatic;
                // Add throws ArgumentException if two entries share a theme id, which aborts the
                // whole constructor.
                voiceRecordingThemes.Add(theme.RecordingThemeId, theme);
            }
            hideAutomaticRecordings = dataItems[2].GetBool();
        }

        internal Dictionary<int, VoiceRecordingTheme> VoiceRecordingThemes
        {
            get { return voiceRecordingThemes; }
        }

        internal bool MultiRecording
        {
            // True as soon as one theme is configured.
            get { return voiceRecordingThemes.Count >= 1; }
        }

        internal bool HasAutomaticRecordingTheme
        {
            get { return voiceRecordingThemes.Values.Any(entry => entry.RecordingMode == RecordingModeValues.Automatic); }
        }

        /// <summary>
        /// Returns the first Automatic theme in dictionary enumeration order, or a new default
        /// theme with id 0 when there is none, so callers never get null.
        /// </summary>
        internal VoiceRecordingTheme AutomaticRecordingTheme
        {
            get
            {
                VoiceRecordingTheme theme = voiceRecordingThemes.Values.FirstOrDefault(entry => entry.RecordingMode == RecordingModeValues.Automatic);
                return theme != null ? theme : new VoiceRecordingTheme();
            }
        }

        internal bool HideAutomaticRecordings
        {
            get { return hideAutomaticRecordings; }
        }
  
        /// <summary>
        /// Returns the first value in the dictionary's enumeration order, or null when there are no
        /// themes.
        /// </summary>
        internal VoiceRecordingTheme GetFirstTheme()
        {
            var enumerator = voiceRecordingThemes.Values.GetEnumerator();
            return enumerator.MoveNext() ? enumerator.Current : null;
        }
    }
}
