/*
 * Tracks which voice recording themes are active for the agent and forwards start, stop and
 * subject requests to an IVoiceRecordingProxy. The current VoiceRecodingSetting becomes one
 * ThemeVoiceRecordingState per theme. Active ids arrive either as a full list in multi recording
 * state messages from the broker or one at a time through HandleVoiceRecStatus. Each update reruns
 * RefreshStates, which marks matching states active and raises StatesChanged. A group features
 * change swaps the setting and rebuilds the states while keeping the active id list, and Dispose
 * undoes the registration and subscription made by the broker constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.Acd;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.VoiceRecording
{
    public class VoiceRecordingController
        : ControllerBase, IDisposable
    {
        /// <summary>
        /// Set only by the broker constructor; it stays null for the other two, and then
        /// IsOwnedByAcd is false and Dispose has nothing to deregister.
        /// </summary>
        readonly IIncomingMessageBroker broker;
        bool disposed = false;

        /// <summary>
        /// Also null outside the broker constructor, which makes HideAutomaticRecordings false and
        /// FreeTxtInputForRecordingSubject 0.
        /// </summary>
        readonly IGroupFeaturesProvider groupFeaturesProvider;

        [ExtendFieldLog]
        VoiceRecodingSetting recordingSetting;
        /// <summary>
        /// One entry per theme of the current setting; rebuilt whenever RecordingSetting is
        /// assigned.
        /// </summary>
        readonly List<ThemeVoiceRecordingState> states;
        /// <summary>
        /// Holds the ids reported as recording. They are matched against theme ids, and a multi
        /// recording state message replaces the whole list.
        /// </summary>
        List<int> activeRecordingIds;

        readonly IVoiceRecordingProxy voiceRecordingProxy;

        /// <summary>
        /// Last single status received; it starts as None, so AbleToStopRecording is false until a
        /// Record status arrives.
        /// </summary>
        VoiceRecordingState lastRecordingState;

        /// <summary>
        /// Runs the settings constructor first, so the states already exist before the message
        /// handler and the features event are hooked up.
        /// </summary>
        internal VoiceRecordingController(
            IIncomingMessageBroker broker,
            StateController stateController) : this(stateController.GroupFeatures.VoiceRecordingSetting)
        {
            this.voiceRecordingProxy = stateController;
            this.broker = broker;
            // From here on each multi recording state message replaces the active id list.
            broker.RegisterMessageHandler(PowerMessageId.AcdTransitMultiRecordingStates, HandleVoiceRecordingStates);

            groupFeaturesProvider = stateController;
            groupFeaturesProvider.GroupFeaturesChanged += HandleGroupFeaturesChanged;
        }

        internal VoiceRecordingController(IVoiceRecordingProxy voiceRecordingProxy,
                                          VoiceRecodingSetting settings)
            : this(settings)
        {
            this.voiceRecordingProxy = voiceRecordingProxy;
        }

        /// <summary>
        /// Fields are created before RecordingSetting is assigned because its setter clears states
        /// and RefreshStates reads activeRecordingIds.
        /// </summary>
        internal VoiceRecordingController(VoiceRecodingSetting settings)
        {
            lastRecordingState = new VoiceRecordingState(VoiceRecordingStateValues.None);
            activeRecordingIds = new List<int>();
            states = new List<ThemeVoiceRecordingState>();
            RecordingSetting = settings;
        }



        public event EventHandler StatesChanged;

        /// <summary>
        /// The finalizer calls Dispose, so handlers still registered at collection time are
        /// removed.
        /// </summary>
        ~VoiceRecordingController()
        {
            Dispose();
        }

        /// <summary>
        /// Swapping the setting rebuilds the states but keeps activeRecordingIds, so themes still
        /// listed as active stay marked active.
        /// </summary>
        void HandleGroupFeaturesChanged(object sender, AcdGroupFeaturesEventArgs args)
        {
            RecordingSetting = args.GroupFeatures.VoiceRecordingSetting;
        }

        void HandleVoiceRecordingStates(object sender, PowerMessage message)
        {
            // The cast only works because this handler is registered solely for the multi
            // recording state message id.
            VoiceRecordingStates recordingstate = (VoiceRecordingStates) message;
            // Copies the message's ids so later changes to the message list do not reach this
            // controller.
            activeRecordingIds = new List<int>(recordingstate.ActiveRecordings);
            RefreshStates();

        }

        /// <summary>
        /// Marks every theme inactive and forgets all active ids, but leaves lastRecordingState
        /// untouched.
        /// </summary>
        internal void ResetStates()
        {
            Logger.Debug("VoiceRecordingController.ResetStates");
            foreach (var state in states)
                state.RecordingActive = false;
            activeRecordingIds.Clear();
            InvokeStatesChanged();
        }


        internal void HandleVoiceRecStatus(object sender, VoiceRecordingStateEventArgs args)
        {
            HandleVoiceRecStatus(args.VoiceRecordingState);
        }

        internal void HandleVoiceRecStatus(VoiceRecordingState recordingState)
        {
            Logger.Debug("VoiceRecordingController.HandleVoiceRecStatus");
            lastRecordingState = recordingState;
            if (recordingState.Active)
            {
                // The Contains check keeps an id from being listed twice when the same active
                // status arrives again.
                if (!activeRecordingIds.Contains(recordingState.RecordingId))
                    activeRecordingIds.Add(recordingState.RecordingId);
            }
            else
            {
                // Removing an id that is not listed does nothing; List.Remove takes out only the
                // first match.
                activeRecordingIds.Remove(recordingState.RecordingId);
            }

            RefreshStates();
        }

        /// <summary>
        /// True only when the broker given to the constructor is an AcdAgent; a null broker gives
        /// false.
        /// </summary>
        public bool IsOwnedByAcd
        {
            get
            {
                AcdAgent acdAgent = broker as AcdAgent;
                return acdAgent != null;
            }
        }

        void RefreshStates()
        {
            // Example: with active ids 3 and 7 and themes 3 and 5, theme 3 becomes active and
            // theme 5 inactive.
            foreach (ThemeVoiceRecordingState state in states)
                state.RecordingActive = activeRecordingIds.Contains(state.RecordingThemeId);
            InvokeStatesChanged();
        }

        /// <summary>
        /// Does nothing without subscribers, including during construction, before anyone can
        /// subscribe.
        /// </summary>
        void InvokeStatesChanged()
        {
            if (StatesChanged == null)
                return;
            InvokeEventHandler(StatesChanged, EventArgs.Empty);
        }

        public int ActiveRecordingCount
        {
            get { return activeRecordingIds.Count; }
        }

        /// <summary>
        /// Returns false without sending anything when no theme is configured; otherwise starts the
        /// first theme in dictionary order.
        /// </summary>
        public bool StartFirstRecording()
        {
            VoiceRecordingTheme theme = recordingSetting.GetFirstTheme();

            if (theme == null)
                return false;

            Start(theme.RecordingThemeId);

            return true;
        }

        public void Start(int themeId)
        {
            // Without a proxy, as with the settings-only constructor, the request is dropped
            // silently.
            if (voiceRecordingProxy == null)
                return;
            Logger.Debug("VoiceRecordingController.Start {0}", themeId);

            voiceRecordingProxy.StartVoiceRecording(themeId);
        }

        public bool StopFirstRecording()
        {
            VoiceRecordingTheme theme = recordingSetting.GetFirstTheme();

            if (theme == null)
                return false;

            // Builds a fresh state wrapper around the first theme instead of using the tracked one
            // in states.
            this.Stop(new ThemeVoiceRecordingState(theme));

            return true;
        }
        public VoiceRecordingTheme AutomaticRecordingTheme
        {
            get { return recordingSetting.AutomaticRecordingTheme; }
        }

        /// <summary>
        /// Scans every state and keeps the last whose id matches the automatic theme. With no
        /// automatic theme the placeholder id 0 is compared, so the result is null unless a state
        /// has id 0.
        /// </summary>
        public ThemeVoiceRecordingState GetAutomaticRecordingThemeState()
        {
            ThemeVoiceRecordingState automaticRecordingState = null;
            VoiceRecordingTheme automaticRecordingTheme = AutomaticRecordingTheme;
            foreach (var item in states)
            {
                if (item.RecordingThemeId == automaticRecordingTheme.RecordingThemeId)
                {
                    automaticRecordingState = item;
                }
            }
            return automaticRecordingState;
        }

        public void Stop(ThemeVoiceRecordingState theme)
        {
            if (voiceRecordingProxy == null)
                return;
            Logger.Debug("VoiceRecordingController.Stop {0}", theme.RecordingThemeId);

            voiceRecordingProxy.StopVoiceRecording(theme);
        }

        public void StoreRecordingSubject(string firstSubject)
        {
            FirstFreeTextInput = firstSubject;
            voiceRecordingProxy.StoreRecordingSubject(firstSubject);
        }

        /// <summary>
        /// The two subjects reach the proxy joined by an underscore, e.g. "A" and "B" become "A_B";
        /// each part is also kept in its own property.
        /// </summary>
        public void StoreRecordingSubject(string firstSubject, string secondSubject)
        {
            FirstFreeTextInput = firstSubject;
            SecondFreeTextInput = secondSubject;
            voiceRecordingProxy.StoreRecordingSubject(firstSubject + "_" + secondSubject);
        }

        /// <summary>
        /// Clears the states before the null check, so assigning null leaves an empty list;
        /// otherwise it adds one state per theme and reapplies the current active ids.
        /// </summary>
        VoiceRecodingSetting RecordingSetting
        {
            set 
            {
                recordingSetting = value;
                states.Clear();
                if (recordingSetting == null)
                    return;
                foreach (var theme in recordingSetting.VoiceRecordingThemes.Values)
                    states.Add(new ThemeVoiceRecordingState(theme));
                RefreshStates();
            }
        }

        /// <summary>
        /// Returns the internal list itself when nothing is hidden, but a new filtered list without
        /// Automatic themes when hiding is on.
        /// </summary>
        public List<ThemeVoiceRecordingState> States
        {
            get
            {
                if (!HideAutomaticRecordings) return states;
                List<ThemeVoiceRecordingState> hideList = new List<ThemeVoiceRecordingState>();
                foreach (var item in states)
                {
                    if (item.RecordingMode != RecordingModeValues.Automatic) hideList.Add(item);
                }

                return hideList;
            }
        }

        public bool AbleToStopRecording
        {
            // MultiRecording is true whenever at least one theme exists, so this is true only with
            // no themes configured and a last status of Record.
            get { return !recordingSetting.MultiRecording && lastRecordingState.AbleToStopRecording; }
        }

        public int FreeTxtInputForRecordingSubject
        {
            get
            {
                // Falls back to 0 when there is no provider or the provider has no group features
                // yet.
                return groupFeaturesProvider == null
                           ? 0
                           : groupFeaturesProvider.GroupFeatures != null
                                 ? groupFeaturesProvider.GroupFeatures.FreeTxtInputForRecordingSubject
                                 : 0;
            }
        }

        public VoiceRecordingTheme GetFirstTheme
        {
            get { return recordingSetting.GetFirstTheme(); }
        }

        /// <summary>
        /// Returns null for an unknown id instead of letting KeyNotFoundException escape.
        /// </summary>
        public VoiceRecordingTheme GetTheme(int id)
        {
            VoiceRecordingTheme theme = null;
            try
            {
                theme = recordingSetting.VoiceRecordingThemes[id];
            }
            catch (KeyNotFoundException)
            {
                theme = null;
            }
            return theme;
        }

        public void Dispose()
        {
            try
            {
                // The disposed flag makes repeated calls, including the one from the finalizer, do
                // nothing after the first successful call.
                if (disposed) return;

                if (broker != null)
                {
                    broker.DeregisterMessageHandler(PowerMessageId.AcdTransitMultiRecordingStates,
                        HandleVoiceRecordingStates);
                }
                if (groupFeaturesProvider != null)

                    groupFeaturesProvider.GroupFeaturesChanged -= HandleGroupFeaturesChanged;

                disposed = true;
            }
            catch (Exception ex)
            {
                // Failures while unhooking are logged and swallowed, and disposed stays false, so
                // a later call tries again.
                Logger.ErrorException(ex);
            }
        }

        public int ThemesCount
        {
            get
            {
                // Zero when no setting has been assigned.
                return recordingSetting != null ? recordingSetting.VoiceRecordingThemes.Count : 0;
            }
        }

        public bool HideAutomaticRecordings
        {
            // Read from the provider's current group features on every call, not from the stored
            // setting's HideAutomaticRecordings.
            get
            {
                return groupFeaturesProvider == null
                           ? false
                           : groupFeaturesProvider.GroupFeatures != null
                                 ? groupFeaturesProvider.GroupFeatures.HideAutomaticRecordings
                                 : false;
            }
        }

        public int VisibleActiveRecordingCount
        {
            get
            {
                int count = 0;
                foreach (var item in activeRecordingIds)
                {
                    if (HideAutomaticRecordings)
                    {
                        // While hiding, ids with no configured theme and ids of Automatic themes
                        // are skipped. Example: active ids 2 and 9, theme 2 Automatic and 9
                        // unknown gives 0, or 2 when not hiding.
                        if (!recordingSetting.VoiceRecordingThemes.ContainsKey(item) ||
                            recordingSetting.VoiceRecordingThemes[item].RecordingMode == RecordingModeValues.Automatic) continue;
                    }
                    count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Set by StoreRecordingSubject; the second subject only by its two-argument overload.
        /// </summary>
        public string FirstFreeTextInput { get; set; }

        public string SecondFreeTextInput { get; set; }
    }
}
