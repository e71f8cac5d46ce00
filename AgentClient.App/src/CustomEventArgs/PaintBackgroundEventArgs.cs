/*
 * Carries the Graphics surface and grid bounds for a background-paint event, plus a settable
 * Handled flag; the constructor is internal, so only this assembly can create one.
 */
using System;
using System.Drawing;

namespace AgentClient.App.CustomEventArgs
{
    public class PaintBackgroundEventArgs: EventArgs
    {
        private readonly Graphics graphics;
        private readonly Rectangle gridBounds;
        internal PaintBackgroundEventArgs(Graphics graphics, Rectangle gridBounds)
        {
            this.graphics = graphics;
            this.gridBounds = gridBounds;
        }


        internal Rectangle GridBounds
        {
            get { return gridBounds; }
        }

        internal Graphics Graphics
        {
            get { return graphics; }
        }

        internal bool Handled { get; set; }
    }
}
