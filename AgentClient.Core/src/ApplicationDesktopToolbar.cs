/*
 * Docks a borderless DevExpress form as a Windows shell application bar along one screen edge, and
 * keeps the form's size and position in step with the shell. Setting Edge drives the whole
 * process. It removes any existing registration and registers a fresh callback message. AppbarNew
 * then registers the window, and SizeAppBar computes the strip and negotiates it with the shell
 * through query and set calls scaled to physical pixels. SizeAppBar then moves and resizes the
 * form and notifies the orientation and auto-hide callbacks. Closing or disposing the form removes
 * the bar again.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.DllImports;

using DevExpress.XtraEditors;

using AgentClient.Core;
using System.ComponentModel;
using System.Drawing;

using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core
{
    public class ApplicationDesktopToolbar : IDisposable
    {

        public delegate void OrientationConfigDelegate(bool asDocked);
        public delegate void AutoHideChangedDelegate(bool asAutoHide);

        readonly XtraForm form = null;
        /// <summary>
        /// Optional callbacks. SizeAppBar calls the horizontal one for top or bottom docking and
        /// the vertical one for left or right docking, always with true, and calls the auto-hide
        /// one with false.
        /// </summary>
        readonly OrientationConfigDelegate horizontalConfigDelegate;
        readonly OrientationConfigDelegate verticalConfigDelegate;
        readonly AutoHideChangedDelegate autoHideChangedDelegate;

        /// <summary>
        /// Thickness of the strip in logical pixels. The constructor replaces the initial 100 and
        /// raises any value below 20 to 20.
        /// </summary>
        private readonly int formDockingHeight = 100;
        private readonly int formDockingWidth = 100;

        /// <summary>
        /// Window message id passed to the shell as the bar's callback message. Zero means
        /// registration failed; this is logged but does not stop the bar from being registered.
        /// </summary>
        public uint callbackMessageId = 0;
        /// <summary>
        /// True while the shell has accepted the window as an app bar. It is set from the ABM_NEW
        /// result and cleared on removal.
        /// </summary>
        bool isAppbarMode = false;
        /// <summary>
        /// When set, SizeAppBar first negotiates the unscaled rectangle with the shell before the
        /// scaled negotiation.
        /// </summary>
        private readonly bool IsCitrix;
        private DockEdges edge;
        /// <summary>
        /// Assigning Edge at the end starts the remove, register and size sequence. Example:
        /// dockingHeight 15 becomes 20, while 100 stays 100.
        /// </summary>
        public ApplicationDesktopToolbar(XtraForm form, DockEdges edge, OrientationConfigDelegate horizontalConfigDelegate, OrientationConfigDelegate verticalConfigDelegate, AutoHideChangedDelegate autoHideChangedDelegate, int dockingHeight, int dockingWidth, bool isCitrix)
        {
            this.form = form;
            IsCitrix = isCitrix;

            if (horizontalConfigDelegate != null)
            {
                this.horizontalConfigDelegate = horizontalConfigDelegate;
            }
            if (verticalConfigDelegate != null)
            {
                this.verticalConfigDelegate = verticalConfigDelegate;
            }
            if (autoHideChangedDelegate != null)
            {
                this.autoHideChangedDelegate = autoHideChangedDelegate;
            }

            formDockingHeight = dockingHeight > 20 ? dockingHeight : 20;
            formDockingWidth = dockingWidth > 20 ? dockingWidth : 20;
            form.FormBorderStyle = FormBorderStyle.None;
            Edge = edge;
            // The Closing handler removes the bar and detaches itself, so the shell stops
            // reserving the area once the form closes.
            form.Closing += FormClosing;
            Logger.Debug(Logger.GetMyFullName());
        }

        public void Dispose()
        {
            DisposeCommon(true);
        }
        /// <summary>
        /// Removes the bar from the shell and returns whether ABM_REMOVE reported success. The Edge
        /// setter passes false so the Closing handler stays attached across re-registration.
        /// </summary>
        private bool DisposeCommon(bool disposeFinal)
        {
            bool retVal = AppbarRemove();
            if (disposeFinal)
            {
                form.Closing -= FormClosing;
            }
            return retVal;
        }

        private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DisposeCommon(true);
        }

        /// <summary>
        /// A new GUID string on each call gives a message name used by no earlier registration.
        /// Zero comes back when registration fails.
        /// </summary>
        private static uint RegisterCallbackMessage()
        {
            string message = Guid.NewGuid().ToString();
            return DllImportUser32.RegisterWindowMessage(message);
        }

        /// <summary>
        /// Registers the form with the shell under the current callback message, then sizes the
        /// bar. When the form is already registered it returns early and skips sizing. A failed
        /// registration leaves isAppbarMode false, but SizeAppBar still runs.
        /// </summary>
        private void AppbarNew()
        {
            Logger.Debug(Logger.GetMyFullName());
            try
            {
                if (callbackMessageId == 0)
                    Logger.Error("Dockable Client RegisterCallbackMessage failed");

                if (isAppbarMode)
                    return;
                DllImportShell32.Appbardata appBar = new DllImportShell32.Appbardata();
                appBar.cbSize = (uint)Marshal.SizeOf(appBar);
                appBar.hWnd = form.Handle;
                appBar.uCallbackMessage = callbackMessageId;
                uint retVal = DllImportShell32.SHAppBarMessage((int)DllImportShell32.DllShell32Message.ABM_NEW, ref appBar);
                isAppbarMode = (retVal > 0);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            SizeAppBar();
        }

        /// <summary>
        /// Sends ABM_REMOVE for the form and clears isAppbarMode whatever the shell answers. An
        /// exception is logged and counts as failure.
        /// </summary>
        private bool AppbarRemove()
        {
            uint retVal = 0;
            try

            {
                DllImportShell32.Appbardata appBar = new DllImportShell32.Appbardata();
                appBar.cbSize = (uint)Marshal.SizeOf(appBar);
                appBar.hWnd = form.Handle;
                retVal = DllImportShell32.SHAppBarMessage((uint)DllImportShell32.DllShell32Message.ABM_REMOVE, ref appBar);
                isAppbarMode = false;
                Logger.Debug("{0} retVal={1}", Logger.GetMyFullName(), retVal);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            return retVal != 0;
        }

        /// <summary>
        /// Lets the shell adjust the proposed rectangle for the chosen edge and writes the adjusted
        /// rectangle back into appRect.
        /// </summary>
        private void AppbarQueryPos(ref Rect appRect)
        {
            DllImportShell32.Appbardata appBar = new DllImportShell32.Appbardata();
            appBar.cbSize = (uint)Marshal.SizeOf(appBar);
            appBar.hWnd = form.Handle;
            // The shell edge code is the DockEdges value minus one.
            appBar.uEdge = (uint)edge - 1;
            appBar.rc = appRect;
            DllImportShell32.SHAppBarMessage((uint)DllImportShell32.DllShell32Message.ABM_QUERYPOS, ref appBar);
            appRect = appBar.rc;
        }

        /// <summary>
        /// Reserves the rectangle for the bar; the value the shell leaves in the structure is
        /// written back into appRect.
        /// </summary>
        private void AppbarSetPos(ref Rect appRect)
        {
            DllImportShell32.Appbardata appBar = new DllImportShell32.Appbardata();
            appBar.cbSize = (uint)Marshal.SizeOf(appBar);
            appBar.hWnd = form.Handle;
            appBar.uEdge = (uint)edge - 1;
            appBar.rc = appRect;
            DllImportShell32.SHAppBarMessage((uint)DllImportShell32.DllShell32Message.ABM_SETPOS, ref appBar);
            appRect = appBar.rc;
        }

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        private enum DeviceCap
        {
            HORZRES = 8,
            VERTRES = 10,
            DESKTOPVERTRES = 117,
            DESKTOPHORZRES = 118
        }

        /// <summary>
        /// Returns (vertical, horizontal) factors of physical over logical desktop resolution; for
        /// example, 2160 physical rows against 1440 logical rows gives 1.5. A factor replaces the
        /// default 1 only when it is greater than zero.
        /// </summary>
        private Tuple<float, float> GetWinScale()
        {
            Tuple<float, float> winScale = Tuple.Create<float, float>(1, 1);

            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                IntPtr desktop = g.GetHdc();
                int LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
                int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
                int LogicalScreenWidth = GetDeviceCaps(desktop, (int)DeviceCap.HORZRES);
                int PhysicalScreenWidth = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPHORZRES);

                float ScreenScalingFactorHeight = (float)PhysicalScreenHeight / (float)LogicalScreenHeight;
                float ScreenScalingFactorWidth = (float)PhysicalScreenWidth / (float)LogicalScreenWidth;
                if (ScreenScalingFactorHeight > 0)
                {
                    winScale = Tuple.Create<float, float>(ScreenScalingFactorHeight, winScale.Item2);
                }
                if (ScreenScalingFactorWidth > 0)
                {
                    winScale = Tuple.Create<float, float>(winScale.Item1, ScreenScalingFactorWidth);
                }
            }
            return winScale;
        }
        /// <summary>
        /// Multiplies Top and Bottom by the first factor and Left and Right by the second,
        /// truncating toward zero; for example, Bottom 100 with factor 1.5 becomes 150.
        /// </summary>
        private Rect ScaleRect(Rect rect, Tuple<float, float> factor)
        {
            Rect tmp = rect;
            tmp.Top = (int)(tmp.Top * factor.Item1);
            tmp.Bottom = (int)(tmp.Bottom * factor.Item1);
            tmp.Left = (int)(tmp.Left * factor.Item2);
            tmp.Right = (int)(tmp.Right * factor.Item2);
            return tmp;
        }
        /// <summary>
        /// Moves the form to the logical rectangle and converts that rectangle to physical pixels
        /// for the shell's query and set calls. It then converts the shell's result back with the
        /// reciprocal factors, so the caller gets logical coordinates. Example: with factor 1.5, a
        /// logical Bottom of 100 is sent as 150, and a returned 150 becomes 100 again.
        /// </summary>
        private void SetPosition(ref Rect appRect)
        {
            // Set the Form position
            form.Location = new Point(appRect.Left, appRect.Top);
            Tuple<float, float> winScale = GetWinScale();
            Tuple<float, float> factorYXRev = Tuple.Create<float, float>(1 / winScale.Item1, 1 / winScale.Item2);
            Rect scaledAppReact = ScaleRect(appRect, winScale);
            AppbarQueryPos(ref scaledAppReact);
            AppbarSetPos(ref scaledAppReact);
            appRect = ScaleRect(scaledAppReact, factorYXRev);
        }

        /// <summary>
        /// Builds the proposed strip in logical pixels for the current edge, before any negotiation
        /// with the shell.
        /// </summary>
        private Rect CalcDockbarRectangle()
        {
            Rect appRect = new Rect();

            // Calc the rectangle depending on the edge we try to dock this appbar

            switch (edge)
            {
                case DockEdges.Left:
                case DockEdges.Right:
                    if (edge == DockEdges.Left)
                    {
                        appRect.Left = 0;
                        appRect.Right = formDockingWidth;
                    }
                    else
                    {
                        // Right docking: the strip ends at the primary working area's width. For
                        // example, width 1920 and docking width 100 give Left 1820 and Right 1920.
                        int cxScreen = Screen.PrimaryScreen.WorkingArea.Width;
                        appRect.Left = cxScreen - formDockingWidth;
                        appRect.Right = cxScreen;
                    }
                    appRect.Top = 0;
                    appRect.Bottom = Screen.PrimaryScreen.WorkingArea.Height;

                    // Determine if we can split the rect with another screen
                    foreach (Screen screens in Screen.AllScreens)
                    {
                        // A screen whose working area reaches further out on the docking side
                        // moves the strip onto it and supplies its top and height, so the strip
                        // ends on the outermost screen. For example, a screen with working area
                        // Left -1920 gives a left strip from -1920 to -1920 plus the docking
                        // width.
                        Rectangle workingArea = screens.WorkingArea;
                        if (edge == DockEdges.Left)
                        {
                            if (!(workingArea.Left < appRect.Left))
                                continue;
                            appRect.Left = workingArea.Left;
                            appRect.Right = workingArea.Left + formDockingWidth;
                        }
                        else
                        {
                            if (!(workingArea.Right > appRect.Right))
                                continue;
                            appRect.Left = workingArea.Right - formDockingWidth;
                            appRect.Right = workingArea.Right;
                        }
                        appRect.Top = workingArea.Top;
                        appRect.Bottom = workingArea.Top + workingArea.Height;
                    }
                    break;
                // Top, Bottom and any other edge value give a strip across the full width of the
                // primary working area. Any edge except Top takes the bottom strip.
                default:
                    appRect.Left = 0;
                    appRect.Right = Screen.PrimaryScreen.WorkingArea.Width;

                    // Set the correct top and bottom depending on the edge we try to dock
                    if (edge == DockEdges.Top)
                    {
                        appRect.Top = 0;
                        appRect.Bottom = formDockingHeight;
                    }
                    else
                    {
                        int cyScreen = Screen.PrimaryScreen.WorkingArea.Height;
                        appRect.Top = cyScreen - formDockingHeight;
                        appRect.Bottom = cyScreen;
                    }
                    break;
            }
            return appRect;
        }

        // Calc the appbar area on the screen
        public void SizeAppBar()
        {
            // Computes the strip, negotiates it with the shell, applies it to the form and
            // notifies the callbacks. Any exception is logged, and the form is still shown and
            // activated afterwards.
            try
            {
                Logger.Debug(Logger.GetMyFullName());
                Rect workingRectangle = CalcDockbarRectangle();
                bool asHorizontalAppBar = (edge != DockEdges.Left && edge != DockEdges.Right);

                // Citrix path: an extra unscaled query and set, with pending window messages
                // processed after each, before the scaled negotiation in SetPosition.
                if (IsCitrix)
                {
                    AppbarQueryPos(ref workingRectangle);
                    Application.DoEvents();
                    AppbarSetPos(ref workingRectangle);
                    Application.DoEvents();
                }
                SetPosition(ref workingRectangle);

                // Location and size are assigned only when they differ from the form's current
                // values.
                Point oldLocation = new Point(workingRectangle.Left, workingRectangle.Top);
                if (!form.Location.Equals(oldLocation))
                {
                    form.Location = new Point(workingRectangle.Left, workingRectangle.Top);
                }
                Size newClientSize = new Size(workingRectangle.Right - workingRectangle.Left, workingRectangle.Bottom - workingRectangle.Top);
                if (!form.Size.Equals(newClientSize))
                {
                    form.Size = newClientSize;
                }

                if (asHorizontalAppBar)
                {
                    horizontalConfigDelegate?.Invoke(true);
                }
                else
                {
                    verticalConfigDelegate?.Invoke(true);
                }
                autoHideChangedDelegate?.Invoke(false);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            ActivateForm();
        }

        /// <summary>
        /// Re-enters itself on the form's UI thread when called from another thread, then shows and
        /// activates the form.
        /// </summary>
        private void ActivateForm()
        {
            if (form.InvokeRequired)
            {
                form.Invoke(new Action(ActivateForm));
                return;
            }
            form.Show();
            form.Activate();
        }
        public DockEdges Edge { get => edge;

            set
            {
                // Unregisters first. If ABM_REMOVE reports failure, the setter stops and the edge
                // keeps its old value.
                bool retVal = DisposeCommon(false);
                if (!retVal)
                    return;
                // Each edge assignment registers a fresh callback message id.
                callbackMessageId = RegisterCallbackMessage();
                if (callbackMessageId == 0)
                {
                    Logger.Error("Dockable Client RegisterCallbackMessage failed");
                }
                // When the edge is unchanged, it is set to NotSet and back, ending at the same
                // value. In both branches AppbarNew then re-registers the window and sizes the
                // strip.
                if (value == edge)
                {
                    DockEdges oldEdge = edge;
                    edge = DockEdges.NotSet;
                    edge = oldEdge;
                }
                else
                    edge = value;

                AppbarNew();
            }
        }
    }
}
