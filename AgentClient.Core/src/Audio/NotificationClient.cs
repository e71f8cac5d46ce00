/*
 * Receives Core Audio device notifications through NAudio's IMMNotificationClient. It turns device
 * state changes into two events: one when a device becomes active, one when it is disabled, not
 * present or unplugged. The other callbacks do nothing.
 */
namespace AgentClient.Core.Audio
{
  using System;
  using System.Threading;

  using NAudio.CoreAudioApi.Interfaces;

  using AgentClient.Core.CustomEventArgs;

  /// <summary>Check this from a non UI thread. </summary>
  /// <remarks>https://docs.microsoft.com/en-us/windows/win32/coreaudio/device-events</remarks>
  internal class NotificationClient : IMMNotificationClient
  {
    public event EventHandler<StringEventArgs> DeviceAvailableInternal;
    public event EventHandler<StringEventArgs> DeviceUnavailableInternal;

    public NotificationClient()
    {
      // A major OS version below 6 makes construction throw NotSupportedException.
      if (Environment.OSVersion.Version.Major < 6)
      {
        throw new NotSupportedException("This functionality is only supported on Windows Vista or newer.");
      }
    }

    public void OnDefaultDeviceChanged(NAudio.CoreAudioApi.DataFlow dataFlow, NAudio.CoreAudioApi.Role deviceRole, string defaultDeviceId)
    {
    }

    public void OnDeviceAdded(string deviceId)
    {
    }

    public void OnDeviceRemoved(string deviceId)
    {
    }

    public void OnDeviceStateChanged(string deviceId, NAudio.CoreAudioApi.DeviceState newState)
    {
      StringEventArgs arguments = new StringEventArgs(deviceId);
      WaitCallback callback = null;
      switch (newState)
      {
        case NAudio.CoreAudioApi.DeviceState.Active:
          // The events are raised on a thread-pool thread, so subscribers run outside the
          // notification callback and do not hold it up.
          callback = state =>
            {
              this.DeviceAvailableInternal?.Invoke(this, arguments);
            };

          break;
        case NAudio.CoreAudioApi.DeviceState.Disabled:
        case NAudio.CoreAudioApi.DeviceState.NotPresent:
        case NAudio.CoreAudioApi.DeviceState.Unplugged:
          callback = state =>
            {
              this.DeviceUnavailableInternal?.Invoke(this, arguments);
            };

          break;
        // The combined Active|Disabled value, like any other state not listed, queues nothing.
        case NAudio.CoreAudioApi.DeviceState.Active | NAudio.CoreAudioApi.DeviceState.Disabled:
          break;
      }

      if (callback != null)
      {
        ThreadPool.QueueUserWorkItem(callback);
      }
    }

    public void OnPropertyValueChanged(string deviceId, NAudio.CoreAudioApi.PropertyKey propertyKey)
    {
    }
  }
}
