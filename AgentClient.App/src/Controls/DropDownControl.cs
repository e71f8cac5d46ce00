/*
 * A user control that lets the user resize it with the mouse. A derived class wires the handlers
 * to its own mouse events. Begin records the cursor position, each move changes the control's size
 * by the cursor delta with signs chosen by the DockStyle field, and end or leave stops. Width and
 * height are changed by setting MinimumSize and MaximumSize to the same value.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// Control for the dropshell
    /// </summary>
    public class DropDownControl : UserControl
    {
        /// <summary>
        /// The side the control is docked to; it chooses the direction of the deltas. Values other
        /// than Bottom, Right, Top and Left leave both deltas at zero.
        /// </summary>
        protected DockStyle DockStyle;
        /// <summary>
        /// Cursor position, in screen coordinates, at the last resize step; a zero X or Y is
        /// treated as no starting point.
        /// </summary>
        private Point lastMouseResizePosition;

        private bool resizeStarted = false;
        private bool firstFocusSet;

        /// <summary>
        /// Not referenced within this class.
        /// </summary>
        protected const int ResizeSize = 18;

        #region WM_NCHITTEST emulation

        protected void HandleResizeBegin(object sender, MouseEventArgs e)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            resizeStarted = true;
            lastMouseResizePosition = Cursor.Position;
        }

        protected void HandleResizeEnd(object sender, MouseEventArgs e)
        {
            Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            resizeStarted = false;
            lastMouseResizePosition = new Point();
        }

        protected void HandleResizeControl(object sender, MouseEventArgs e)
        {
            try
            {
                // Before any resize begins, the first mouse move focuses the control once; later
                // moves outside a resize are ignored.
                if (!resizeStarted)
                {
                    if (firstFocusSet) 
                        return;

                    firstFocusSet = true;

                    Focus();
                    return;
                }

                if (lastMouseResizePosition.X != 0 && lastMouseResizePosition.Y != 0)
                {
                    int deltaX = 0;
                    int deltaY = 0;
                    // Example for Bottom: a move from (100,200) to (110,215) gives deltaX 10 and
                    // deltaY 15. For Top, moving up by 15 gives deltaY +15, so the control grows
                    // as the cursor rises.
                    switch (DockStyle)
                    {
                        case DockStyle.Bottom:
                            deltaX = Cursor.Position.X - lastMouseResizePosition.X;
                            deltaY = Cursor.Position.Y - lastMouseResizePosition.Y;
                            break;
                        case DockStyle.Right:
                        case DockStyle.Top:
                            deltaX = Cursor.Position.X - lastMouseResizePosition.X;
                            deltaY = lastMouseResizePosition.Y - Cursor.Position.Y;
                            break;
                        case DockStyle.Left:
                            deltaX = lastMouseResizePosition.X - Cursor.Position.X;
                            deltaY = lastMouseResizePosition.Y - Cursor.Position.Y;
                            break;
                    }

                    lastMouseResizePosition = Cursor.Position;

                    Rectangle workingArea = Screen.FromPoint(Cursor.Position).WorkingArea;

                    // Example: a working area 1920 wide with width 1900 and deltaX 25 gives 1925,
                    // which reaches the screen width, so deltaX becomes 0 and the width stays the
                    // same.
                    if (workingArea.Width <= this.MinimumSize.Width + deltaX) deltaX = 0;
                    if (workingArea.Height <= this.MinimumSize.Height + deltaY) deltaY = 0;

                    this.SuspendLayout();

                    int width = MinimumSize.Width + deltaX;
                    int height = MinimumSize.Height + deltaY;

                    // Equal minimum and maximum pin the control to exactly this size; a negative
                    // delta shrinks it.
                    MinimumSize = new Size(width, height);
                    MaximumSize = new Size(width, height);

                    this.ResumeLayout(true);
                }
                else
                {
                    // Without a usable starting point, the event's location is stored and no
                    // resize happens on this move.
                    lastMouseResizePosition = e.Location;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Leaving the control ends a resize in progress, just as HandleResizeEnd does.
        /// </summary>
        protected void HandleResizeMouseLeave(object sender, EventArgs e)
        {
            resizeStarted = false;
        }

        #endregion
    }
}
