/*
 * Checks for and installs ClickOnce updates in the background when the application is
 * network-deployed. CheckForUpdate starts a shared timer once, which calls it again after 60 s and
 * then hourly, and it checks only when the last check is over 30 minutes old. A positive
 * synchronous check starts an asynchronous check, whose completion handler begins the download.
 * While a download runs, UpdateIsRunning suppresses timer re-checks. When the download finishes,
 * the error is reported, or a one-time notice says the new version applies after restart. All
 * state is static and shared across callers.
 */
using System;
using System.Deployment.Application;
using System.ComponentModel;
using AgentClient.CrossCutting.Logger;
using System.Threading;
using AgentClient.Core.Common;

namespace AgentClient.Core
{
    public static class ClickOnceUpdate
    {
        /// <summary>
        /// Created by the first network-deployed call, with the agent passed then as its state. A
        /// null agent there makes every tick skip the check.
        /// </summary>
        private static Timer updateTimer = null;
        private static Agent currentAgent = null;
        /// <summary>
        /// Replaced on every CheckForUpdate call, so a timer-driven call, which passes null, clears
        /// the progress callback.
        /// </summary>
        private static UpdateProgressChanged currentUpdateMethod = null;
        /// <summary>
        /// Set once the restart notice is shown, so later successful updates in the same process
        /// show nothing.
        /// </summary>
        private static bool HasRestartMessageShow = false;
        private static bool UpdateIsRunning = false;
        public static void CheckForUpdate(Agent agent, UpdateProgressChanged updateMethod)
        {
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                Logger.Debug("{0} IsNetworkDeployed", Logger.GetMyFullName());
                currentUpdateMethod = updateMethod;
                // A null agent keeps the previously stored one for error reports.
                if (agent != null)
                    currentAgent = agent;
                if (updateTimer == null)
                {
                    TimerCallback timerDelegate = new TimerCallback(HandleTimerCheckForUpdate);

                    // timer create and begin if off 60 s
                    // interval one hour 
                    updateTimer = new Timer(state: agent, period: 60 * 60 * 1000, dueTime: 60 * 1000, callback: timerDelegate);
                }
                ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
                // Subscribed on every call. HandleCheckForUpdate removes one subscription when the
                // asynchronous check completes.
                ad.CheckForUpdateCompleted += HandleCheckForUpdate;
                try
                {
                    Logger.Debug("{0} LastCheck {1}", Logger.GetMyFullName(), ad.TimeOfLastUpdateCheck);
                    // Example: a last check 20 minutes ago skips checking, while one 45 minutes
                    // ago runs it.
                    if (DateTime.Now.Subtract(ad.TimeOfLastUpdateCheck).TotalMinutes > 30)
                    {
                        HasUpdate = ad.CheckForUpdate();
                        if (HasUpdate)
                            ad.CheckForUpdateAsync();
                        // Removing before adding keeps this class's progress handler subscribed at
                        // most once.
                        ad.CheckForUpdateProgressChanged -= HandleCheckForUpdateProgressChanged;
                        ad.CheckForUpdateProgressChanged += HandleCheckForUpdateProgressChanged;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                    if (currentAgent != null)
                        currentAgent.SendErrorReport(ex.Message, true);
                }

            }
        }

        private static void HandleCheckForUpdateProgressChanged(object sender, DeploymentProgressChangedEventArgs e)
        {
            if (currentUpdateMethod != null)
                currentUpdateMethod.Invoke(sender, e);
        }

        private static void HandleTimerCheckForUpdate(object state)
        {
            Logger.Debug(Logger.GetMyFullName());
            // Re-checks only while UpdateIsRunning is false. It is set when a download starts and
            // cleared when it completes.
            if (state is Agent && !UpdateIsRunning)
                CheckForUpdate(state as Agent, null);
        }

        /// <summary>
        /// Runs when the asynchronous check finishes. If an update is available, it marks the
        /// download as running and starts it, and HandleUpdateCompleted later clears the flag.
        /// InvalidOperationException is only logged as a warning; other errors are also reported
        /// through the agent.
        /// </summary>
        private static void HandleCheckForUpdate(object sender, CheckForUpdateCompletedEventArgs e)
        {
            Logger.Trace(Logger.GetMyFullName());
            try
            {
                ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
                ad.CheckForUpdateCompleted -= HandleCheckForUpdate;
                if (e.UpdateAvailable)
                {
                    Logger.DebugM("UpdateAvailable={0} Version={1}", e.UpdateAvailable, e.AvailableVersion);
                    UpdateIsRunning = true;
                    ad.UpdateCompleted += HandleUpdateCompleted;
                    ad.UpdateAsync();
                }
            }
            catch (InvalidOperationException)
            {
                Logger.Warn(Logger.GetMyFullName());
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                if (currentAgent != null)
                    currentAgent.SendErrorReport(ex.Message, true);
            }
            Logger.Trace(Logger.GetMyFullName());
        }

        public static event EventHandler ClickOnceNeedRestart;

        public static bool HasUpdate { get; private set; }

        /// <summary>
        /// On error, the failure is logged and reported and the pending update is cancelled. On
        /// success, the notice runs on a separate thread, so this handler does not wait for the
        /// user to close it.
        /// </summary>
        private static void HandleUpdateCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                ApplicationDeployment ad = sender as System.Deployment.Application.ApplicationDeployment;
                if (ad != null)
                {
                    ad.UpdateCompleted -= HandleUpdateCompleted;
                }
                else
                {
                    Logger.WarnM("Sender is of type " + sender.GetType() + " and not ApplicationDeployment");
                }
                // Cleared on both success and failure, which lets the timer re-check again.
                UpdateIsRunning = false;
                if (e.Error != null)
                {
                    Logger.ErrorException(e.Error);
                    if (currentAgent != null)
                        currentAgent.SendErrorReport(e.Error.Message, true);
                    ApplicationDeployment.CurrentDeployment.UpdateAsyncCancel();

                }
                else
                {
                    if (HasRestartMessageShow)
                        return;
                    HasRestartMessageShow = true;
                    Thread messageThread = new Thread(() =>
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Die neue Version ist nach dem nächsten Programmstart verfügbar.", AgentClient.Core.Resources.Captions.Neue_Version, System.Windows.Forms.MessageBoxButtons.OK);
                    });
                    messageThread.Start();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
    }
}
