using AgentClient.CrossCutting.DllImports;
using AgentClient.CrossCutting.Logger;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ScreenRecording
{
    /// <summary>
    /// Manage the visibility of blocked running windows
    /// </summary>
    public class RunningWindowsAndProcesses
    {
        /// <summary>
        /// WS_VISIBLE style bit, tested against the window style.
        /// </summary>
        private const uint WsVisible = 0x10000000;

        IntPtr thumbnailStrip;
        /// <summary>
        /// The process IDs whose windows are treated as matched: named processes in
        /// CheckRunningWindowsClick, or only this process in GetRunningClientHandles.
        /// </summary>
        List<int> blockedProcessIDs = new List<int>();
        List<IntPtr> hwndTaskbars = new List<IntPtr>();

        readonly ApplicationList applicationList;

        /// <summary>
        /// Creates an instance that uses the given application list
        /// and resets the lists of window handles
        /// </summary>
        /// <param name="applicationList">What applications should be recorded or not</param>
        public RunningWindowsAndProcesses(ApplicationList applicationList)
        {
            // A null list becomes an empty whitelist.
            if (applicationList == null)
            {
                Logger.InfoM("ApplicationList for ScreenRecording is NULL");
                this.applicationList = new ApplicationList(ApplicationList.ApplicationListType.Whitelist, new List<string>());
            }
            else
                this.applicationList = applicationList;

            // The handle lists are static, so creating any instance replaces the lists that every
            // other instance and reader sees.
            handlesToImages = new List<IntPtr>();
            handlesToBlockedImages = new List<IntPtr>();
        }

        /// <summary>
        /// Managed blocked processes that need to be blocked from view
        /// </summary>
        static bool runningBlockedPrograms;

        /// <summary>
        /// Status of blocked programs
        /// </summary>
        public static bool RunningBlockedPrograms { get { return runningBlockedPrograms; } }

        /// <summary>
        /// List of Handles to show
        /// </summary>
        private static List<IntPtr> handlesToImages;

        /// <summary>
        /// List of Handles to show
        /// </summary>
        public static List<IntPtr> HandlesToImages { get { return handlesToImages; } }

        /// <summary>
        /// List of Handles to blocked
        /// </summary>
        static List<IntPtr> handlesToBlockedImages;

        /// <summary>
        /// List of Handles to blocked
        /// </summary>
        public static List<IntPtr> HandlesToBlockedImages { get { return handlesToBlockedImages; } }

        /// <summary>
        /// Hide windows that need to be blocked
        /// </summary>
        /// <param name="objekt">irrelevant only needed for ThreadPool target delegate is null</param>
        internal void CheckRunningWindowsClick(object objekt = null)
        {
            // Designed to run on the thread pool; all errors are logged and never rethrown.
            try
            {
                blockedProcessIDs.Clear();

                foreach (Process t in Process.GetProcesses())
                {
                    // Process names are upper-cased before the lookup, so list entries only match
                    // if they are upper case.
                    if (applicationList.Applications.Contains(t.ProcessName.ToUpperInvariant()))
                    {
                        blockedProcessIDs.Add(t.Id);
                        runningBlockedPrograms = true;
                    }
                }

                if (blockedProcessIDs.Count == 0)
                    runningBlockedPrograms = false;

                GetWindowsInZOrder();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Set during a taskbar scan; stays zero until one runs with matched programs.
        /// </summary>
        static IntPtr hwndThumbnails;
        internal static IntPtr HwndThumbnails { get { return hwndThumbnails; } }

        internal void GetRunningClientSupportHandles()
        {
            try
            {
                GetRunningClientHandles();

                // Replaces the static list with a new filtered copy, so a reference taken before
                // this call still includes the taskbar handles.
                handlesToBlockedImages = HandlesToBlockedImages.Where(current => !hwndTaskbars.Contains(current)).ToList();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        internal void GetRunningClientHandles()
        {
            try
            {
                blockedProcessIDs.Clear();

                blockedProcessIDs.Add(Process.GetCurrentProcess().Id);

                // Always true because this process was just added, so the count check below never
                // changes it.
                runningBlockedPrograms = true;

                if (blockedProcessIDs.Count == 0)
                    runningBlockedPrograms = false;

                GetClientWindowsInZOrder();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Walks the top-level windows from top to bottom, so both lists keep z-order. Minimised
        /// and invisible windows are skipped.
        /// </summary>
        private void GetWindowsInZOrder()
        {
            try
            {
                HandlesToImages.Clear();
                HandlesToBlockedImages.Clear();

                GetTaskbarHandles();

                IntPtr handleToWindow;

                for (handleToWindow = DllImportUser32.GetTopWindow(IntPtr.Zero);
                    handleToWindow != IntPtr.Zero;
                    handleToWindow = DllImportUser32.GetWindow(handleToWindow, (uint)GetWindowCmd.GW_HWNDNEXT)
                    )
                {
                    if (IsVisible(handleToWindow) && DllImportUser32.IsIconic(handleToWindow) == 0)
                    {
                        uint processID;
                        DllImportUser32.GetWindowThreadProcessId(handleToWindow, out processID);

                        if (blockedProcessIDs.Contains((int)processID))
                        {
                            // A matched process under a blacklist is blocked as well as listed,
                            // except the thumbnail strip. Under a whitelist or None it is only
                            // listed.
                            switch (applicationList.ListType)
                            {
                                case ApplicationList.ApplicationListType.Blacklist:
                                    if (handleToWindow == thumbnailStrip)
                                        continue;

                                    HandlesToBlockedImages.Add(handleToWindow);
                                    HandlesToImages.Add(handleToWindow);
                                    continue;
                                case ApplicationList.ApplicationListType.Whitelist:
                                default:
                                    HandlesToImages.Add(handleToWindow);
                                    continue;
                            }
                        }

                        // An unmatched window is blocked under a whitelist. Otherwise it is listed
                        // unless it is the thumbnail strip.
                        switch (applicationList.ListType)
                        {
                            case ApplicationList.ApplicationListType.Whitelist:
                                HandlesToBlockedImages.Add(handleToWindow);
                                HandlesToImages.Add(handleToWindow);
                                continue;
                            default:
                                if (handleToWindow != thumbnailStrip)
                                    HandlesToImages.Add(handleToWindow);
                                continue;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// The inverse view for client capture: windows of this process are shown, every other
        /// visible window is blocked. Unlike the scan above, exceptions escape to the caller.
        /// </summary>
        private void GetClientWindowsInZOrder()
        {
            HandlesToImages.Clear();
            HandlesToBlockedImages.Clear();

            GetTaskbarHandles();

            IntPtr handleToWindow;

            for (handleToWindow = DllImportUser32.GetTopWindow(IntPtr.Zero);
                handleToWindow != IntPtr.Zero;
                handleToWindow = DllImportUser32.GetWindow(handleToWindow, (uint)GetWindowCmd.GW_HWNDNEXT)
                )
            {
                if (IsVisible(handleToWindow) && DllImportUser32.IsIconic(handleToWindow) == 0)
                {
                    uint processID;
                    DllImportUser32.GetWindowThreadProcessId(handleToWindow, out processID);

                    if (blockedProcessIDs.Contains((int)processID))
                        HandlesToImages.Add(handleToWindow);
                    else
                    {
                        HandlesToBlockedImages.Add(handleToWindow);
                        HandlesToImages.Add(handleToWindow);
                    }
                }
            }
        }

        private void GetTaskbarHandles()
        {
            // Without matched programs the taskbar handles and thumbnail handles from the last
            // scan are kept unchanged.
            if (!RunningBlockedPrograms) return;

            hwndTaskbars = new List<IntPtr>();

            IntPtr hwndTaskBar = DllImportUser32.FindWindow("Shell_TrayWnd", null);
            hwndTaskbars.Add(hwndTaskBar);

            IntPtr previousTaskbarHandle = new IntPtr(0);
            // FindWindowEx continues after the previous match, so this collects each
            // secondary-monitor taskbar until it returns zero.
            do
            {
                previousTaskbarHandle =
                    DllImportUser32.FindWindowEx(IntPtr.Zero, previousTaskbarHandle, "Shell_SecondaryTrayWnd", null);
                if (previousTaskbarHandle != IntPtr.Zero)
                    hwndTaskbars.Add(previousTaskbarHandle);
            } while (previousTaskbarHandle != IntPtr.Zero);

            TaskbarButtons.GetWindows(hwndTaskbars);

            hwndThumbnails = DllImportUser32.FindWindow("TaskListOverlayWnd", null);
            thumbnailStrip = DllImportUser32.FindWindow("TaskListThumbnailWnd", null);
        }

        private static bool IsVisible(IntPtr hWnd)
        {
            Windowinfo windowinfo = new Windowinfo();

            // GetWindowInfo requires cbSize to be set before the call.
            windowinfo.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(windowinfo);

            DllImportUser32.GetWindowInfo(hWnd, ref windowinfo);

            return (windowinfo.dwStyle & WsVisible) == WsVisible;
        }
    }
}
