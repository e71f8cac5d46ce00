using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;
using AgentClient.CrossCutting.DllImports;
using System.Collections.Generic;

namespace ScreenRecording
{
    public class MouseHooks : IDisposable
    {
        /// <summary>
        /// Both handlers run on every tick. The move handler records the position that the click
        /// handler then tests, but the two may run on different pool threads.
        /// </summary>
        internal MouseHooks(int mouseScanIntervall)
        {
            _mausspur = new List<Point>();

            _mouseTimer = new Timer();
            _mouseTimer.Elapsed += RegisterMouseMove;
            _mouseTimer.Elapsed += RegisterMouseClick;
            _mouseTimer.Interval = mouseScanIntervall;
            _mouseTimer.Enabled = true;
        }

        /// <summary>
        /// Dispose is idempotent because the timer is set to null after the first call.
        /// </summary>
        ~MouseHooks()
        {
            Dispose();
        }

        Timer _mouseTimer;
        readonly List<Point> _mausspur;
        /// <summary>
        /// Grows by one point per tick without any limit and is never cleared here; it is written
        /// from timer threads.
        /// </summary>
        internal List<Point> Mausspur
        {
            get { return this._mausspur; }
        }

        int _mousePositionX, _mousePositionY;
        IntPtr _foregroundWindowHandle;

        /// <summary>
        /// Static, so every instance shares it, and handlers from several instances overwrite each
        /// other.
        /// </summary>
        static Rect _foregroundWindowRect;

        Rect _thumbnailWindowRect;
        internal bool MovingWindow
        {
            get { return this._movingWindow; }
            private set { this._movingWindow = value; }
        }
        bool _movingWindow;

        bool _mouseOverTooltip;

        internal bool MouseOverTooltip
        {
            get { return this._mouseOverTooltip; }
            private set { this._mouseOverTooltip = value; }
        }

        private void RegisterMouseClick(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            _foregroundWindowHandle = DllImportUser32.GetForegroundWindow();
            _foregroundWindowRect = new Rect();
            DllImportUser32.GetWindowRect(_foregroundWindowHandle, ref _foregroundWindowRect);
            DllImportUser32.ReleaseDC(_foregroundWindowHandle, _foregroundWindowHandle);

            // A cursor within the top 30 pixels of the foreground window counts as dragging its
            // title bar. The move handler uses 40, so the two handlers can disagree on the same
            // tick.
            if (this._mousePositionX >= _foregroundWindowRect.Left && this._mousePositionX <= _foregroundWindowRect.Right)
            {
                if (this._mousePositionY >= _foregroundWindowRect.Top && this._mousePositionY <= _foregroundWindowRect.Top + 30)
                {
                    MovingWindow = true;
                    return;
                }
                MovingWindow = false;
                return;
            }
            MovingWindow = false;
        }

        private void RegisterMouseMove(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            this._mousePositionX = Cursor.Position.X;
            this._mousePositionY = Cursor.Position.Y;

            this.Mausspur.Add(new Point(_mousePositionX, _mousePositionY));

            _foregroundWindowHandle = DllImportUser32.GetForegroundWindow();
            _foregroundWindowRect = new Rect();
            DllImportUser32.GetWindowRect(_foregroundWindowHandle, ref _foregroundWindowRect);
            DllImportUser32.ReleaseDC(_foregroundWindowHandle, _foregroundWindowHandle);

            // Read only while a thumbnail overlay exists; otherwise the last rectangle is kept,
            // but the tooltip flag is cleared just below.
            if ((int)RunningWindowsAndProcesses.HwndThumbnails != 0)
                DllImportUser32.GetWindowRect(RunningWindowsAndProcesses.HwndThumbnails, ref _thumbnailWindowRect);

            if ((int)RunningWindowsAndProcesses.HwndThumbnails == 0)
                this.MouseOverTooltip = false;

            if (_mousePositionX >= _foregroundWindowRect.Left && _mousePositionX <= _foregroundWindowRect.Right)
            {
                if (_mousePositionY >= _foregroundWindowRect.Top && _mousePositionY <= _foregroundWindowRect.Top + 40)
                    MovingWindow = true;
                else
                    MovingWindow = false;
            }
            else
                MovingWindow = false;

            // Outside the overlay's horizontal span the tooltip flag keeps its previous value.
            if ((_mousePositionX < _thumbnailWindowRect.Left) || (_mousePositionX > _thumbnailWindowRect.Right))
                return;

            (_mousePositionY < _thumbnailWindowRect.Top || _mousePositionY > _thumbnailWindowRect.Bottom ? (Action)(() => this.MouseOverTooltip = false) : () => this.MouseOverTooltip = true)();
        }

        public void Dispose()
        {
            if (_mouseTimer == null) return;

            _mouseTimer.Dispose();
            _mouseTimer = null;
        }
    }
}
