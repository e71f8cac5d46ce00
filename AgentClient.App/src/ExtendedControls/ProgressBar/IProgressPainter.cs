using System;
using System.Drawing;

namespace AgentClient.App.ExtendedControls.ProgressBar
{
    /// <summary>
    /// Internal painter for the filled progress part, with no change notification, unlike the
    /// public painters.
    /// </summary>
    internal interface IProgressPainter:IDisposable
    {

        /// <summary>
        /// Paints the progress of the progress bar
        /// </summary>
        /// <param name="box">The area that will be painted, excluding borders and such</param>
        /// <param name="gr">The <see cref="Graphics"/> instance to paint with</param>
        void PaintProgress(Rectangle box, Graphics gr);

        /// <summary>
        /// Perform work when the borders change.
        /// </summary>
        void Resize();


    }
}
