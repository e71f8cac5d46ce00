using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Timers;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core
{
    /// <summary>
    /// Every five minutes, logs a warning when private memory or the GDI/USER handle counts of this
    /// process exceed their thresholds, and appends these figures whenever the log is saved.
    /// </summary>
    public class ResourcesMonitor : IDisposable
    {
        // static settings

        // when to trigger the warning event (upper threshold) [Byte]
        private const long MaxMemoryThreshold = 1024 * 1024 * 500;

        /// <summary>
        /// Applies to both the GDI count and the USER count, each checked on its own.
        /// </summary>
        private const uint MaxObjectThreshold = 1000;

        // how often to check resources (in milliseconds)
        private const int CheckInterval = 1000 * 60 * 5;


        // GetGuiResources message flag: get occupied GDI objects
        private static readonly uint GR_GDIOBJECTS = 0;
        // GetGuiResources message flag: get occupied USER objects
        private static readonly uint GR_USEROBJECTS = 1;

        // signature for DLL GDI resource check functionality
        [DllImport("user32.dll")]
        private static extern uint GetGuiResources(IntPtr hProcess, uint uiFlag);


        private Timer timer;

        public event EventHandler<StringEventArgs> ResourceWarningOccured;

        public ResourcesMonitor()
        {
            ResourceWarningOccured += ResourceWarningHandler;

            // Interval is 300000 ms (five minutes); the first check runs one interval after
            // construction.
            timer = new Timer(CheckInterval);
            timer.Start();
            timer.Elapsed += ElapsedHandler;

            Logger.SavingLog += HandleLogSaving;
        }

        public void Dispose()
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Elapsed -= ElapsedHandler;
                timer.Dispose();
                timer = null;
            }

            ResourceWarningOccured -= ResourceWarningHandler;

            Logger.SavingLog -= HandleLogSaving;
        }

        public static long GetPrivateMemoryUsage()
        {
            try
            {
                // bytes
                return Process.GetCurrentProcess().PrivateMemorySize64;
            }
            catch (PlatformNotSupportedException e)
            {
                Logger.ErrorException(e);
                return 0;
            }
        }

        public static uint GetObjectsUsage(uint flag)
        {
            // GetGuiResources returns 0 on failure, so a failure never triggers a warning; where
            // user32 has no GetGuiResources (Mono), the count is 0 as well.
            try
            {
                return GetGuiResources(Process.GetCurrentProcess().Handle, flag);
            }
            catch (TypeLoadException)
            {
                return 0;
            }
        }


        // check all resource relevant facts and compare to relevant targets
        private void CheckResources()
        {
            // check private memory and compare to target
            HandleMaxThreshold("private memory", GetPrivateMemoryUsage(), MaxMemoryThreshold);


            // check gdi objects and compare to target
            HandleMaxThreshold("gdi object count", GetObjectsUsage(GR_GDIOBJECTS), MaxObjectThreshold);

            // check user objects and compare to target
            HandleMaxThreshold("user object count", GetObjectsUsage(GR_USEROBJECTS), MaxObjectThreshold);
        }


        // compare current value with target value
        // -> handle miss
        private void HandleMaxThreshold(string triggerName, long currentValue, long targetValue)
        {
            // Only a value strictly above the target raises a warning; a value equal to the target
            // does not.
            if (currentValue <= targetValue) return;

            var message = "Threshold for '" + triggerName + "' reached! " + currentValue + " > " + targetValue;

            if (ResourceWarningOccured != null)
                ResourceWarningOccured(this, new StringEventArgs(message));
        }


        // handles timer event
        private void ElapsedHandler(object sender, ElapsedEventArgs args)
        {
            // Stopping the timer during the check keeps a slow check from overlapping the next
            // tick. After Dispose the timer is null and any late tick does nothing.
            if (timer != null)
            {
                timer.Stop();
                CheckResources();
                timer.Start();
            }
        }


        // handles ResourceWarningOccured event
        private void ResourceWarningHandler(object sender, StringEventArgs content)
        {
            Logger.WarnM(content.StringValue);
            
        }

        // handles log save event
        private static void HandleLogSaving(object sender, EventArgs args)
        {
            // used memory
            const long B2MB = 1024 * 1024;
            // convert bytes to mega bytes for better readability
            var memory = GetPrivateMemoryUsage() / B2MB;

            // get count of allocated gdi objects
            var gdiObjCount = GetObjectsUsage(GR_GDIOBJECTS);

            // get count of allocated user objects
            var userObjCount = GetObjectsUsage(GR_USEROBJECTS);


            Logger.InfoM("Memory:{0}MB, GDI objects:{1}, user objects:{2}",
                            memory, gdiObjCount, userObjCount);
        }
    }
}
