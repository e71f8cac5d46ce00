using AgentClient.CrossCutting.Logger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Threading;
using ComThreading = System.Threading;
using DllImports = AgentClient.CrossCutting.DllImports;
using SysTimers = System.Timers;

namespace ScreenRecording
{
    /// <summary>
    /// This class records an video from your screen as video or pictures.
    /// </summary>
    public class ScreenRecorder : IDisposable
    {
        private readonly SysTimers.Timer screenshotTimer;
        private bool recordingPause;
        private BackgroundWorker backgroundWorker;
        private MouseHooks mouseHooks;
        private readonly VideoCreator videoCreator;
        private readonly ScreenshotCreatorBase screenshotCreatorBase;
        private readonly RecordingConfiguration config;
        private readonly RunningWindowsAndProcesses runningWindowsAndProcesses;

        public ScreenRecorder (RecordingConfiguration config, string picturePath, string videopath)
        {
            // The new GUID names both the picture folder and the video, so each recorder writes to
            // its own paths.
            this.Guid = System.Guid.NewGuid();
            this.FileName = this.Guid.ToString();

            this.PicturePath = string.Format("{0}\\{1}", picturePath, this.FileName);
            this.VideoPath = string.Format("{0}\\{1}", videopath, this.FileName);
            this.VideoName = this.FileName;
           
            this.config = config;
            this.videoCreator = new VideoCreator(config, this.VideoName, this.VideoPath, this.PicturePath);
            this.screenshotTimer = new SysTimers.Timer();
            this.screenshotTimer.Elapsed += ScreenshotInterval;

            // The whole setup is built even with a null configuration, but Framerate and the
            // creator's option getters still dereference it and will throw.
            if (config != null)
            {
                this.runningWindowsAndProcesses = new RunningWindowsAndProcesses(config.ApplicationList);
                // The cursor is sampled every 100 ms, independent of the frame rate.
                this.mouseHooks = new MouseHooks(100);
                this.screenshotCreatorBase = new ScreenshotCreator(config, this.PicturePath, config.RegionSelection, mouseHooks, this.runningWindowsAndProcesses);
            }
            else
            {
                this.runningWindowsAndProcesses = new RunningWindowsAndProcesses(new ApplicationList(ApplicationList.ApplicationListType.Whitelist, new List<string>()));
                this.mouseHooks = new MouseHooks(100);
                this.screenshotCreatorBase = new ScreenshotCreator(null, this.PicturePath, new System.Drawing.Rectangle(0,0,0,0), mouseHooks, this.runningWindowsAndProcesses);
            }
        }

        ~ScreenRecorder()
        {
            this.Dispose();
        }

        static internal int LastUsedCodec ;

        #region Public avi-video provider

        internal static readonly List<int> Codecs;
       
        static ScreenRecorder()
        {
            Codecs = new List<int>();
            try
            {
                // Each FourCC is registered in this order; a failure leaves the list partly filled
                // without any error.
                Codecs.Add(DllImports.DllImportAvifil32.MmioFourcc('x', 'v', 'i', 'd'));
                Codecs.Add(DllImports.DllImportAvifil32.MmioFourcc('m', 'p', '4', '2'));
            }
            catch (Exception)
            {
                // intentionally ignored
            }
        }
        #endregion

        #region Events
        public event ScreenRecorderErrorEventHandler VideoFailed;
        public event ScreenRecorderReadyEventHandler VideoReady;
        #endregion

        #region Public Properties

        private Guid Guid { get; set;  }

        private string FileName { get; set; }
        
        /// <summary>
        /// Name of the video.
        /// </summary>
        public string VideoName { get; private set; }

        /// <summary>
        /// Path to which pictures will be saved to.
        /// </summary>
        public string PicturePath { get; private set; }

        /// <summary>
        /// Path to which the video will be saved to.
        /// </summary>
        public string VideoPath { get; private set; }

        /// <summary>
        /// Write-only; only setting it to true raises VideoReady.
        /// </summary>
        private bool VideoFinished
        {
            set
            {
                if (!value) return;

                VideoReady?.Invoke(this, new ScreenRecorderReadyEventArgs(this.videoCreator.Type)); 
            }
        }

        /// <summary>
        /// With no subscriber, errors are dropped except access violations, which make the creator
        /// build a zip. Any failure while reporting is swallowed.
        /// </summary>
        public void InvokeError(ScreenRecorderErrorEventArgs args)
        {
            try
            {
                if (this.VideoFailed != null)
                {
                    this.VideoFailed(this, args);
                }
                else if (args.Exception.GetType() == typeof(AccessViolationException))
                {
                    this.videoCreator.CreateZip();
                }
            }
            catch (Exception)
            {
                // intentionally ignored
            }
        }

        #endregion

        #region Public Methods

        public int Framerate
        {
            get
            {
                return this.config.Framerate;
            }
        }

        private void ScreenshotInterval(object sender, EventArgs e)
        {
            // While a window is dragged or a taskbar thumbnail is hovered, the last good frame is
            // saved again at quality 80 instead of a new capture, and a fresh window scan is
            // queued.
            if (mouseHooks.MovingWindow || mouseHooks.MouseOverTooltip)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(runningWindowsAndProcesses.CheckRunningWindowsClick);

                    EncoderParameters encoderParameters = new EncoderParameters(1);
                    EncoderParameter encoderParameter = new EncoderParameter(ScreenshotCreatorBase.Encoder, 80L);
                    encoderParameters.Param[0] = encoderParameter;

                    screenshotCreatorBase.BackupImage.Save(PicturePath + "\\" + screenshotCreatorBase.BitmapNumber + ".jpg",
                        screenshotCreatorBase.JgpEncoder, encoderParameters);
                    // Frames are numbered files such as 1.jpg, 2.jpg. ImageSorter orders them
                    // numerically, so 10.jpg comes after 9.jpg.
                    screenshotCreatorBase.BitmapNumber++;
                }
                catch (Exception exception)
                {
                    this.InvokeError(new ScreenRecorderErrorEventArgs(exception));
                }
            }
            else
            {
                try
                {
                    // Capture runs on the pool, so with a slow capture several frames can be in
                    // progress at once.
                    ThreadPool.QueueUserWorkItem(screenshotCreatorBase.DoScreenshotAndSaveImage);
                }
                catch (Exception exception)
                {
                    this.InvokeError(new ScreenRecorderErrorEventArgs(exception));
                }
            }

        }

        public void StartVideo()
        {
            // Numbering restarts at 1 only on a fresh start; after PauseVideo it continues so
            // earlier frames are not overwritten.
            if (!recordingPause)
            {
                screenshotCreatorBase.BitmapNumber = 1;
            }
            // Example: 25 fps gives a 40 ms interval.
            screenshotTimer.Interval = (1000d) / this.Framerate;
            screenshotTimer.Enabled = true;
        }

        public void CreateVideo()
        {
            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += this.CreateVideoAsync;
            this.backgroundWorker.RunWorkerCompleted += this.RunWorkerCompleted;
            this.backgroundWorker.RunWorkerAsync();
            // The worker starts before the timer stops, so one more frame may be queued while
            // encoding begins.
            this.screenshotTimer.Enabled = false;
        }

        public void CancelVideo()
        {
            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += CancelVideoAsync;
            this.backgroundWorker.RunWorkerCompleted += RunWorkerCancelCompleted;
            this.backgroundWorker.RunWorkerAsync();
            this.screenshotTimer.Enabled = false;
        }

        private void RunWorkerCancelCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.backgroundWorker.Dispose();
        }

        private void RunWorkerCompleted(object sender, EventArgs eventArgs)
        {
            // VideoReady is raised even if CaptureVideo failed, because that failure is reported
            // through InvokeError instead.
            this.VideoFinished = true;
            this.backgroundWorker.Dispose();
        }

        private void CreateVideoAsync(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.videoCreator.CaptureVideo();
            }
            catch (Exception exception)
            {
                this.InvokeError(new ScreenRecorderErrorEventArgs(exception));
            }           
        }

        private void CancelVideoAsync(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.videoCreator.CancelVideo();
            }
            catch (Exception exception)
            {
                this.InvokeError(new ScreenRecorderErrorEventArgs(exception));
            }
        }

        public void PauseVideo()
        {
            this.screenshotTimer.Enabled = false;
            this.recordingPause = true;
        }

        #endregion

        /// <summary>
        /// Only the mouse timer is released; the screenshot timer keeps its handler.
        /// </summary>
        public void Dispose()
        {
            if (this.mouseHooks == null) return;

            this.mouseHooks.Dispose();
            this.mouseHooks = null;
        }
    }
}
