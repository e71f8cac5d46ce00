using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using AgentClient.CrossCutting.DllImports;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core
{
    /// <summary>
    ///     Contains helper methods to read/write from/to the Clipboard
    /// </summary>
    public static class ClipboardHelper
    {
        /// <summary>
        /// Windows message ids for clipboard-viewer chain notifications (WM_DRAWCLIPBOARD,
        /// WM_CHANGECBCHAIN, WM_DESTROY).
        /// </summary>
        public const int WmDrawclipboard = 776;
        public const int WmChangecbchain = 781;
        public const int WmDestroy = 2;

        #region Write

        /// <summary>
        ///     Set clipboard content to the text value. Empty values are ignored (Framework does not allow empty values - throws
        ///     ArgumentNullException for empty string)
        /// </summary>
        /// <param name="text"></param>
        /// <param name="retryTimes">Hwo many times retry. Each retry would be previously delayed with retryDelay</param>
        /// <param name="retryDelay">Delay time, in ms. Applied after each failed attempt</param>
        public static void SetText(string text, int retryTimes = 3, int retryDelay = 500)
        {
            // The clipboard can be held open by another process, so access is retried. Once there
            // have been retryTimes failures, the last exception is rethrown; a retryTimes of 0 or
            // 1 still allows one attempt.
            int counter = 0;
            while (true)
            {
                try
                {
                    // Null or empty text leaves the clipboard unchanged and returns without error.
                    if (!string.IsNullOrEmpty(text))
                    {
                        Clipboard.SetText(text);
                    }

                    break;
                }
                catch (Exception)
                {
                    counter++;
                    // The sleep comes before the limit check, so the final failure still waits
                    // retryDelay ms before rethrowing.
                    Thread.Sleep(retryDelay);
                    if (counter >= retryTimes)
                    {
                        throw;
                    }
                }
            }
        }

        #endregion

        #region Read

        /// <summary>
        ///     Retrieves clipboards content
        /// </summary>
        /// <returns>Clipboard data object</returns>
        /// <param name="retryTimes">How many times to retry. Delays between the retries - retryDelay</param>
        /// <param name="retryDelay">Delay, in ms.</param>
        public static IDataObject GetDataObject(int retryTimes, int retryDelay)
        {
            int counter = 0;
            while (true)
            {
                try
                {
                    return Clipboard.GetDataObject();
                }
                catch (Exception)
                {
                    counter++;
                    Thread.Sleep(retryDelay);
                    if (counter >= retryTimes)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the text from the Clipboard.
        /// </summary>
        /// <param name="retryTimes">How many times to retry. Delays between the retries - retryDelay</param>
        /// <param name="retryDelay">Delay, in ms.</param>
        /// <returns>Text from Clipboard or null</returns>
        public static string GetText(int retryTimes, int retryDelay)
        {
            var counter = 0;
            while (true)
            {
                try
                {
                    return Clipboard.GetText();
                }
                catch (Exception)
                {
                    counter++;
                    Thread.Sleep(retryDelay);
                    if (counter >= retryTimes)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the clipboard owner
        /// </summary>
        /// <returns>Owner process instance or null</returns>
        public static Process GetClipboardProcessOwner()
        {
            // On any failure, such as having no owner window or the process having exited, the
            // error is logged and null is returned.
            uint processId;
            try
            {
                var hWnd = DllImportUser32.GetClipboardOwner();
                DllImportUser32.GetWindowThreadProcessId(hWnd, out processId);
                return Process.GetProcessById((int)processId);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
                return null;
            }
        }
        #endregion


        /// <summary>
        /// get list of running processes with windows
        /// </summary>
        /// <returns></returns>
        public static List<string> GetRunningProcessesList()
        {
            // Lists module names of processes that have a main window. Reading MainModule can
            // throw for processes this one may not inspect, and that exception is not caught here.
            Process[] processes = Process.GetProcesses();
            var list = new List<string>();
            foreach (var p in processes)
            {
                if (p == null || p.HandleCount == 0)
                {
                    continue;
                }

                if (p.MainWindowHandle == IntPtr.Zero)
                {
                    continue;
                }
                list.Add(p.MainModule.ModuleName);
            }
            return list;
        }
    }
}
