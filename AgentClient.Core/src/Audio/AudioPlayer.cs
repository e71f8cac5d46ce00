using AgentClient.CrossCutting.Logger;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using System;
using System.IO;
using AgentClient.CrossCutting.Helper;
using System.Deployment.Application;

namespace AgentClient.Core.Audio
{
    /// <summary>
    /// Plays the non-voice ring sound on a WaveOut device, once or in a loop, and keeps the device
    /// and volume in the registry.
    /// </summary>
    public class AudioPlayer
    {

        private const string NonVoiceRing_Device = "NonVoiceRing_Device";
        private const string NonVoiceRing_Volume = "NonVoiceRing_Volume";


        private string deviceName;
        private string soundFilename;
        private float volume = 0;
        private WaveOut waveOut = null;
        private WaveFileReader wavReader = null;
        private VolumeSampleProvider volumeSampleProvider = null;
        private System.Collections.Generic.Dictionary<string, int> deviceDictionary = new System.Collections.Generic.Dictionary<string, int>();
        private bool repeating = false;

        /// <summary>
        /// Any failure here, e.g. a missing wav file, is only logged, leaving fields null for later
        /// calls to trip over.
        /// </summary>
        public AudioPlayer()
        {
            try
            {
                // default values
                this.deviceName = "Default";
                this.soundFilename = AppDomain.CurrentDomain.BaseDirectory + "NonVoiceRing01.wav";

                // load values
                this.wavReader = new NAudio.Wave.WaveFileReader(soundFilename);
                this.volumeSampleProvider = new VolumeSampleProvider(wavReader.ToSampleProvider());

                waveOut = new WaveOut();
                // -1 is the WaveOut mapper, meaning the system default device.
                waveOut.DeviceNumber = -1;
                waveOut.Init(volumeSampleProvider);
                // Removing before adding keeps the handler from being attached twice.
                waveOut.PlaybackStopped -= this.waveOut_PlaybackStopped;
                waveOut.PlaybackStopped += this.waveOut_PlaybackStopped;

                this.BuildDeviceDictionary();
                // Runs after the device dictionary is built, since the DeviceName setter looks
                // names up in it.
                this.LoadSettings();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }


        /// <summary>
        /// Gets/Sets the audio device on which the soundfile should be played.
        /// </summary>
        public string DeviceName
        {
            get { return this.deviceName; }
            set
            {
                this.deviceName = value;
                // Names not in the dictionary, "Default" included, map to -1; Init must follow so
                // the new device number takes effect.
                this.waveOut.DeviceNumber = this.GetDeviceId(this.deviceName);

                this.waveOut.Init(volumeSampleProvider);
            }
        }


        /// <summary>
        /// Gets/Sets the soundfile.
        /// </summary>
        public string SoundFilename
        {
            get { return this.soundFilename; }
            set { this.soundFilename = value; }
        }

        /// <summary>
        /// Gets/Sets the device whole audio volume as a value between 0.0 and 1.0.
        /// </summary>
        public float Volume 
        {
            get { return this.volume; }
            set
            {
                // Changes the gain of the current sample provider; PlaySound(deviceName, file)
                // makes a new provider that does not take this value.
                this.volume = value;
                this.volumeSampleProvider.Volume = this.volume;
            }
        }


        /// <summary>
        /// Rebuilds the list of available audio devices.
        /// </summary>
        public void RestartAudioSubsystem()
        {
            this.BuildDeviceDictionary();
        }

        /// <summary>
        /// Plays a sound ONCE at the provided device.
        /// </summary>
        /// <param name="soundFilename">The full qualified filename of the .wav-soundfile.</param>
        /// <param name="deviceName">The wav device on which to play the sound. Possible devices are enumerated by "Default" and GetAudioDevices().<see cref="AudioPlayer.GetAudioDevices"/></param>
        public void PlaySound(string deviceName, string soundFilename)
        {
            // Replaces the reader and provider used by later PlaySound(bool) calls, so the looped
            // sound is then this file.
            this.wavReader = new NAudio.Wave.WaveFileReader(soundFilename);
            this.volumeSampleProvider = new VolumeSampleProvider(wavReader.ToSampleProvider());

            this.waveOut.DeviceNumber = this.GetDeviceId(deviceName);

            this.waveOut.Init(volumeSampleProvider);
            this.waveOut.Play();
        }

        /// <summary>
        /// Plays the sound once or in a loop.
        /// </summary>
        /// <param name="repeating">When true the sound is played in a loop.</param>
        public void PlaySound(bool repeating = false) 
        {
            this.repeating = repeating;
            // Rewinds so each play starts at the beginning; the stop event then replays while
            // repeating is true.
            this.wavReader.Seek(0, SeekOrigin.Begin);
            waveOut.Play();
        }

        /// <summary>
        /// Ends the current playing or a looping music.
        /// </summary>
        public void StopPlaying()
        {
            this.repeating = false;
        }

        /// <summary>
        /// Lists all WaveOut device names.
        /// The names returned by the MMDevice GetAudioDevices method only work with WASAPI ("Default"), not with the WaveOut audio device...
        /// </summary>
        public System.Collections.Generic.List<string> GetAudioDevices()
        {
            // "Default" is always first, followed by the WaveOut names as keys of the dictionary.
            System.Collections.Generic.List<string> devices = new System.Collections.Generic.List<string>(this.deviceDictionary.Count);
            devices.Add("Default");
            foreach (System.Collections.Generic.KeyValuePair<string,int> nameValuePair in this.deviceDictionary)
            {
                devices.Add(nameValuePair.Key);
            }
            return devices;
        }

        /// <summary>
        /// Saves the current settings to the registry.
        /// </summary>
        public void SaveSettings()
        {
            bool isNetworkDeployment = ApplicationDeployment.IsNetworkDeployed;
            // Stored in tenths of a percent, e.g. volume 0.755 saves 755 and logs "75%".
            int volumePercentage = (int)(1000 * this.volume);

            Logger.InfoM("Speichere AudioDevice-Einstellungen. Device: " + this.deviceName + " Volume: " + volumePercentage / 10 + "%");

            RegistryHelper.SaveRegistryValue(NonVoiceRing_Device, deviceName, isNetworkDeployment);
            RegistryHelper.SaveRegistryValue(NonVoiceRing_Volume, volumePercentage, isNetworkDeployment);
        }

        /// <summary>
        /// Loads the last saved settings from the registry.
        /// </summary>
        public void LoadSettings()
        {
            bool isNetworkDeployment = ApplicationDeployment.IsNetworkDeployed;
            int volumePercentage = 0;

            Logger.InfoM("Lade AudioDevice-Einstellungen...");

            try
            {
                // Setting DeviceName reinitialises the output; a missing value gives an empty
                // name, which maps to the default device.
                this.DeviceName = RegistryHelper.LoadRegistryValue(NonVoiceRing_Device, String.Empty, isNetworkDeployment);
                // Without a saved volume the ring keeps its full gain.
                volumePercentage = RegistryHelper.LoadRegistryValue(NonVoiceRing_Volume, 1000, isNetworkDeployment);
                // Goes through Volume so the sample provider takes the saved gain as well.
                this.Volume = volumePercentage / 1000f;

                Logger.InfoM(" Device: " + this.deviceName + " Volume: " + volumePercentage / 10 + "%");
            }
            catch(Exception e)
            {
                Logger.ErrorException("Fehler beim laden der NonVoice-Ringing Einstellungen", e);
            }
        }


        /// <summary>
        /// WaveOut product names can repeat, so later duplicates get their index appended, e.g. a
        /// second "Speakers" at 2 becomes "Speakers (2)"; names stay tied to indices only until the
        /// next rebuild.
        /// </summary>
        private void BuildDeviceDictionary()
        {
            this.deviceDictionary = new System.Collections.Generic.Dictionary<string, int>(WaveOut.DeviceCount);
            for (int n = 0; n < WaveOut.DeviceCount; n++)
            {
                WaveOutCapabilities cap = WaveOut.GetCapabilities(n);
                string name = cap.ProductName;
                try
                {
                    if (this.deviceDictionary.ContainsKey(name))
                    {
                        name += " (" + n + ")";
                        this.deviceDictionary.Add(name, n);
                        Logger.InfoM("Namen mit Id ergänzt. Name: " + name + " Device ID: " + n);
                    }
                    else
                        this.deviceDictionary.Add(name, n);
                }
                catch (ArgumentException ae)
                {
                    name += " (" + n + ")";
                    this.deviceDictionary.Add(name, n);
                    Logger.ErrorException(ae);
                    Logger.InfoM("Namen mit Id ergänzt. Name: " + name + " Device ID: " + n);
                }
                catch(Exception e)
                {
                    Logger.ErrorException(e);
                }
            }
        }

        private int GetDeviceId(string name)
        {
            int id = -1; //default audio device
            if (this.deviceDictionary.ContainsKey(name))
            {
                id = deviceDictionary[name];
            }

            return id;
        }


        /// <summary>
        /// Loops the music again and again.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void waveOut_PlaybackStopped(object sender, StoppedEventArgs args)
        {
            if (this.repeating)
            {
                PlaySound(true);
            }
        }
    }
}
