namespace AgentClient.Core.Lync
{
    using System;
    using System.Timers;

    using Acd;
    using Acd.ConfigData;
    using Acd.StateChangingMessages;
    using CrossCutting.Logger;

    using global::Microsoft.Lync.Model;

    /// <summary>
    ///     Lync integration for consideration of Skype-state (for calls over Skype)
    /// </summary>
    public class LyncIntegration
    {
        /// <summary>
        /// While the agent stays busy in Lync, the busy state is re-sent to the ACD at this
        /// interval in milliseconds, here once a minute.
        /// </summary>
        private const int RefreshSkypeStateInterval = 60000;

        /// <summary>
        /// Retry delay in milliseconds before looking again for a Lync client that was not running
        /// at activation.
        /// </summary>
        private const int CheckHostPresenceInterval = 60000;

        private Client lyncClient;

        /// <summary>
        ///     Information to be used to send ACD commands
        /// </summary>
        private AcdAgent acdAgent;

        /// <summary>
        /// Set only after InitLyncHost has run, so Deactivate does nothing unless Activate was
        /// called first.
        /// </summary>
        private bool isActivated = false;

        /// <summary>
        ///     Configuration information
        /// </summary>
        private ConfigController configController;

        private StateController stateController;

        /// <summary>
        ///     Invoked, when Lync client has changed it's state
        /// </summary>
        public event EventHandler LyncStateChanged;

        /// <summary>
        /// Runs only while Lync reports Busy; each tick repeats the busy message to the ACD.
        /// </summary>
        private Timer KeepStateTimer;

        /// <summary>
        /// Created only when no Lync client was found; it fires once per start because AutoReset is
        /// false.
        /// </summary>
        private Timer CheckHostPresenceTimer;
        #region Construction / initialization / destruction

        /// <summary>
        ///     Create an instance
        /// </summary>
        /// <param name="acdAgent">Information to be used to send ACD commands</param>
        /// <param name="configController">Configuration information</param>
        /// <param name="stateController">State of the agent for the Lync integration</param>
        public LyncIntegration(AcdAgent acdAgent, ConfigController configController, StateController stateController)
        {
            this.acdAgent = acdAgent;
            this.configController = configController;
            this.stateController = stateController;
        }

        /// <summary>
        ///     Activate the Lync support class
        /// </summary>
        public void Activate()
        {
            // isActivated is set even when InitLyncHost falls back to waiting for the host, so
            // Deactivate still stops the keep-state timer.
            Logger.TraceM("Lync integration is configured to be used.");
            InitLyncHost();
            isActivated = true;
        }

        /// <summary>
        ///     Stopping the integration for Lync
        /// </summary>
        public void Deactivate()
        {
            // Deactivate removes the Lync event handlers and stops the keep-state and host presence
            // timers; Activate sets them up again.
            if (isActivated)
            {
                Logger.TraceM("Lync integration is not configured any longer.");
                isActivated = false;

                if (lyncClient != null)
                {
                    lyncClient.StateChanged -= HandleStateChanged;
                    lyncClient.Self.Contact.ContactInformationChanged -= HandleContactInformationChanged;
                }

                if (CheckHostPresenceTimer != null)
                {
                    CheckHostPresenceTimer.Stop();
                    CheckHostPresenceTimer.Elapsed -= HandleCheckHostPresenceTimerElapsed;
                }

                if (KeepStateTimer != null)
                {
                    KeepStateTimer.Elapsed -= HandleKeepStateTimerElapsed;
                    KeepStateTimer.Stop();
                    KeepStateTimer.Dispose();
                }
            }
        }

        /// <summary>
        ///     Release unmanaged resources
        /// </summary>
        public void Dispose()
        {
            // The contact information handler is not removed here, only the client state handler.
            if (lyncClient != null)
            {
                lyncClient.StateChanged -= HandleStateChanged;
            }

            if (KeepStateTimer != null)
            {
                KeepStateTimer.Stop();
                KeepStateTimer.Elapsed -= HandleKeepStateTimerElapsed;
                KeepStateTimer.Dispose();
            }

            if (CheckHostPresenceTimer != null)
            {
                CheckHostPresenceTimer.Stop();
                CheckHostPresenceTimer.Elapsed -= HandleCheckHostPresenceTimerElapsed;
                CheckHostPresenceTimer.Dispose();
            }
        }

        #endregion

        #region Utilities for outstation integration

        /// <summary>
        ///     Initialize the communication with the local installed Lync host process
        /// </summary>
        /// <remarks>
        ///     Note, that the Lync host process must be running before this method is called
        /// </remarks>
        /// <returns>Initialized successfully?</returns>
        private bool InitLyncHost()
        {
            // Any failure other than a missing client is logged and leaves the integration without
            // Lync events and without a retry.
            try
            {
                // false means an already running Lync client is attached instead of a new one
                // being started in-process; a missing client throws ClientNotFoundException.
                lyncClient = LyncClient.GetClient(false);

                // Register for the client state changes.
                lyncClient.StateChanged -= HandleStateChanged;
                // Removing before adding keeps a single subscription when this method runs again
                // from the retry timer.
                lyncClient.StateChanged += HandleStateChanged;

                // Register for changes in contact information.
                lyncClient.Self.Contact.ContactInformationChanged -= HandleContactInformationChanged;
                lyncClient.Self.Contact.ContactInformationChanged += HandleContactInformationChanged;

                // Created stopped; it starts only once the availability is Busy.
                KeepStateTimer = new Timer(RefreshSkypeStateInterval);
                KeepStateTimer.Elapsed += HandleKeepStateTimerElapsed;
                // Availability is read once here because Lync raises ContactInformationChanged
                // only on later changes; e is null for this call.
                KeepStateTimer.Stop();

                // Evaluate the current availability synchronously now
                HandleContactInformationChanged(this, null);
            }
            catch (Microsoft.Lync.Model.ClientNotFoundException)
            {
                // The retry timer runs InitLyncHost once more after one minute; each failure
                // creates a new one-shot timer, so retries go on until the client is found.
                Logger.InfoM("Host not found. Waiting...");

                CheckHostPresenceTimer = new Timer(CheckHostPresenceInterval);
                CheckHostPresenceTimer.Elapsed += HandleCheckHostPresenceTimerElapsed;
                CheckHostPresenceTimer.AutoReset = false;
                CheckHostPresenceTimer.Start();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }

            // The result is always true, whether the client was found or not.
            return true;
        }

        private void HandleCheckHostPresenceTimerElapsed(object sender, ElapsedEventArgs e)
        {
            InitLyncHost();
        }

        private void HandleKeepStateTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // acdAgent is the lock object, so the periodic busy message never interleaves with
            // other code that locks the same agent.
            lock (acdAgent)
            {
                InformAcd(true);
            }
        }

        /// <summary>
        ///     Callback method for the state change of the Lync client
        /// </summary>
        /// <param name="sender">The object where the event handler is attached</param>
        /// <param name="e">The event data</param>
        private void HandleStateChanged(object sender, ClientStateChangedEventArgs e)
        {
            ClientState oldState = e.OldState;
            ClientState newState = e.NewState;

            Logger.InfoM("Old state: {0}, new state: {1}", oldState, newState);

            // Raised on the Lync SDK's thread, not the UI thread.
            LyncStateChanged?.Invoke(this, e);
        }

        /// <summary>
        ///     Callback method for the contact related state change of the Lync client
        /// </summary>
        /// <param name="sender">The object where the event handler is attached</param>
        /// <param name="e">The event data</param>
        private void HandleContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            // 0 is the value that gets logged when reading the availability throws.
            ContactAvailability contactAvailability = 0;

            try
            {
                // The availability arrives as an object and is cast to the enum; a null or
                // non-enum value throws and only gets logged.
                contactAvailability =
                    (ContactAvailability)
                    lyncClient.Self.Contact.GetContactInformation(ContactInformationType.Availability);

                if (stateController != null)
                {
                    // Only Busy counts as busy; any other availability, Away or DoNotDisturb
                    // included, reports the agent as free to the ACD.
                    if (contactAvailability == ContactAvailability.Busy)
                    {
                        // Busy for phone-calls
                        InformAcd(true);

                        // Start the repeating timer
                        KeepStateTimer.Start();

                        // The agent is busy because of Lync-activities
                        stateController.LyncBusy = true;
                    }
                    else
                    {
                        // Idle for phone-calls
                        InformAcd(false);

                        // Stop the repeating timer
                        KeepStateTimer.Stop();

                        // The agent is available for Lync
                        stateController.LyncBusy = false;
                    }
                }
                else
                {
                    Logger.WarnM("The StateController is null. The Lync's availability change is not handled!");
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
                Logger.InfoM("Availability: {0}", contactAvailability);
            }
        }

        /// <summary>
        ///     Send message to the acd with new state for the agent
        /// </summary>
        /// <param name="busy">Busy or not</param>
        private void InformAcd(bool busy)
        {
            // The busy flag is passed to the ACD as a TAPI call count: 1 when busy in Lync, 0 when
            // free.
            if (acdAgent != null)
            {
                if (busy)
                {
                    // Send message to inform the server, that lync switched to busy
                    acdAgent.Send(new ChangeTapiCallsCount(acdAgent.GetAgentId, 1, null));
                }
                else
                {
                    // Send messsage to inform the server, that lync switched to available
                    acdAgent.Send(new ChangeTapiCallsCount(acdAgent.GetAgentId, 0, null));
                }
            }
            else
            {
                Logger.WarnM("Cannot send message to the ACD. The agent variable is not set.");
            }
        }

        #endregion
    }
}
