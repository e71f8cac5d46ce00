using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AgentClient.CrossCutting.DllImports;

namespace ScreenRecording
{
    /// <summary>
    /// Where the taskbars (with their buttons) are on screen, so that the screenshots can
    /// pixelate them while hidden programs run.
    /// </summary>
    internal static class TaskbarButtons
    {
        internal static Rectangle[] Rectangles { get; private set; } = new Rectangle[0];

        internal static void GetWindows(List<IntPtr> taskbarHandles)
        {
            Rectangles = taskbarHandles.Where(handle => handle != IntPtr.Zero).Select(GetBounds).ToArray();
        }

        internal static Rectangle GetBounds(IntPtr handle)
        {
            var rect = new Rect();
            DllImportUser32.GetWindowRect(handle, ref rect);
            return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }
    }
}
