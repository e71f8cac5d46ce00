/*
 * Resolves a configured audio endpoint name into an NAudio device for either capture or playback,
 * and logs the result. Assigning Name runs SetDevice and then Log. The literal "None" clears the
 * device, "Default" takes the default multimedia endpoint, and any other name is matched by prefix
 * against the friendly names of active endpoints. UserFriendlyName and WinVolume read from the
 * resolved device, falling back to the stored name or 0 when nothing was found.
 */
using System;
using AgentClient.CrossCutting.Logger;
using NAudio.CoreAudioApi;

namespace AgentClient.Core.Audio
{
    public class AudioDeviceInfo
    {
        private const string noneDevice = "None";
        private const string defaultDevice = "Default";

        /// <summary>
        /// The constructor starts with the "None" name and no device without calling SetDevice, so
        /// IsDefault stays false until Name is assigned.
        /// </summary>
        public AudioDeviceInfo(bool record)
        {
            isRecord = record;
            device = null;
            name = noneDevice;
        }

        /// <summary>
        /// Fixed at construction; SetDevice uses it to choose the Capture or the Render data flow.
        /// </summary>
        readonly bool isRecord;

        public bool IsDefault { get; private set; }

        string name;
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                SetDevice();
                Log();
            }
        }

        MMDevice device;

        public string UserFriendlyName
        {
            get
            {
                // If "Default" resolved to an endpoint called "Speakers", this returns
                // "(Default)Speakers"; an unresolved name is shown as the configured text itself.
                string ret = device == null ? name : device.FriendlyName;
                if (IsDefault)
                {
                    ret = "(Default)" + ret;
                }
                return ret;
            }
        }

        public int WinVolume
        {
            get
            {
                int ret = 0;
                try
                {
                    if (device != null)
                    {
                        float volume = device.AudioSessionManager.AudioSessionControl.SimpleAudioVolume.Volume;
                        // Scales the session volume from 0.0–1.0 to a percentage by truncation, so
                        // 0.755 becomes 75.
                        ret = (int) (volume*100);
                    }
                }
                catch (FormatException e)
                {
                    Logger.ErrorException(e);
                }

                return ret;
            }
        }

        void SetDevice()
        {
            DataFlow flow = isRecord ? DataFlow.Capture : DataFlow.Render;
            MMDeviceEnumerator enumerator = new MMDeviceEnumerator();
            // "None" and "Default" are compared exactly and case-sensitively, so "default" falls
            // through to the prefix search.
            if (name == noneDevice)
            {
                IsDefault = false;
                device = null;
            }
            else if (name == defaultDevice)
            {
                IsDefault = true;
                device = enumerator.GetDefaultAudioEndpoint(flow, Role.Multimedia);
            }
            else
            {
                IsDefault = false;
                device = null;
                string truncName = name;
                if (truncName.Length > 32)
                {
                    // Prior to Win 7, device names were truncated to 31 chars in DirectSound names
                    truncName = truncName.Substring(0, 31);
                }
                MMDeviceCollection devices = enumerator.EnumerateAudioEndPoints(flow, DeviceState.Active);
                foreach (MMDevice idevice in devices)
                {
                    // The first active endpoint whose friendly name starts with the (possibly
                    // shortened) name wins; if none matches, device stays null and IsDefault stays
                    // false.
                    if (idevice.FriendlyName.StartsWith(truncName))
                    {
                        device = idevice;
                        break;
                    }
                }
            }
        }

        public void Log()
        {
            // The volume is logged only for a resolved device, since WinVolume would only report 0
            // without one.
            if (device == null)
            {
                Logger.Info("AudioDeviceInfo: Name={0}, no device", UserFriendlyName);
            }
            else
            {
                Logger.Info("AudioDeviceInfo: Name={0}, WinVolume={1}", UserFriendlyName, WinVolume);
            }
        }
    }
}
