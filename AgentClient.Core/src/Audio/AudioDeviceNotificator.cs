/*
 * Turns Windows endpoint notifications into DeviceAvailable and DeviceUnavailable events that
 * carry the device's friendly name instead of its id. Start creates the enumerator and a
 * NotificationClient, registers it and subscribes to the client's internal events. Each internal
 * event goes through SendEvent, which asks the same enumerator for the name and raises the
 * matching public event. Stop undoes the registration and the subscriptions and does nothing
 * unless Start got as far as creating the client.
 */
using System;
using NAudio.CoreAudioApi;
using AgentClient.CrossCutting.Logger;
using NAudio.CoreAudioApi.Interfaces;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.Core.Audio
{
    public class AudioDeviceNotificator
    {
        /// <summary>
        /// Set in Start and reused by GetDeviceName for id lookups, so name resolution only works
        /// after Start has succeeded.
        /// </summary>
        MMDeviceEnumerator deviceEnum;
        NotificationClient notificationClient;

        public event EventHandler<StringEventArgs> DeviceAvailable;
        public event EventHandler<StringEventArgs> DeviceUnavailable;

        public AudioDeviceNotificator()
        {
        }

        /// <summary>
        /// If the enumerator is not supported (no Windows audio endpoints, as under Mono) the error is
        /// logged and no events follow; Stop then has nothing to unregister.
        /// </summary>
        public void Start()
        {
            try {
                this.deviceEnum = new MMDeviceEnumerator();
                this.notificationClient = new NotificationClient();
                this.deviceEnum.RegisterEndpointNotificationCallback(this.notificationClient);
                notificationClient.DeviceAvailableInternal += OnDeviceAvailableInternal;
                notificationClient.DeviceUnavailableInternal += OnDeviceUnavailableInternal;
            }
            catch(Exception notSuppEx) when (notSuppEx is NotSupportedException || notSuppEx is DllNotFoundException)
            {
                Logger.ErrorException(notSuppEx);
            }
        }

        public void Stop()
        {
            // A null client means Start never ran or failed while creating the enumerator or the
            // client.
            if (this.notificationClient == null)
                return;
            this.deviceEnum.UnregisterEndpointNotificationCallback(notificationClient);
            notificationClient.DeviceAvailableInternal -= OnDeviceAvailableInternal;
            notificationClient.DeviceUnavailableInternal -= OnDeviceUnavailableInternal;
        }

        /// <summary>
        /// Returns an empty string when the enumerator yields no device; SendEvent treats that as a
        /// reason to raise no event.
        /// </summary>
        private string GetDeviceName(string id)
        {
            MMDevice mmDevice = deviceEnum.GetDevice(id);

            return mmDevice != null ? mmDevice.FriendlyName : string.Empty;
        }

        /// <summary>
        /// A failed name lookup is retried exactly once, with isRetry true. A second failure is
        /// only logged, so subscribers never see an event for that device.
        /// </summary>
        private void SendEvent(string deviceId, bool isAvailable, bool isRetry = false)
        {
            try
            {
                var deviceName = GetDeviceName(deviceId);
                if (!string.IsNullOrEmpty(deviceName))
                {
                    if (isAvailable)
                    {
                        DeviceAvailable?.Invoke(this, new StringEventArgs(deviceName));
                    }
                    else
                    {
                        DeviceUnavailable?.Invoke(this, new StringEventArgs(deviceName));
                    }
                }
            }
            catch(Exception e)
            {
                if(isRetry)
                {
                    Logger.ErrorException(e);
                }
                else
                {
                    Logger.WarnM("Retry asking for devicename.");
                    SendEvent(deviceId, isAvailable, true);
                }
            }
        }

        /// <summary>
        /// The string value carries the device id, and only the public events replace it with the
        /// friendly name.
        /// </summary>
        private void OnDeviceAvailableInternal(object sender, StringEventArgs eventArgs)
        {
            this.SendEvent(eventArgs.StringValue, true);
        }

        private void OnDeviceUnavailableInternal(object sender, StringEventArgs eventArgs)
        {
            this.SendEvent(eventArgs.StringValue, false);
        }
    }
}
