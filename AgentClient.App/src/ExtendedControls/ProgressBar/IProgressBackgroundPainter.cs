using System;
using System.Drawing;

namespace AgentClient.App.ExtendedControls.ProgressBar
{
    /// <summary>
    /// A helper for painting the background part of a progress bar
    /// </summary>
    public interface IProgressBackgroundPainter : IDisposable
    {
        /// <summary>
        /// Paints the background of the progress bar
        /// </summary>
        /// <param name="box">The area that will be painted, excluding borders and such</param>
        /// <param name="gr">The <see cref="Graphics"/> instance to paint with</param>
        void PaintBackground(Rectangle box, Graphics gr);
        
        /// <summary>
        /// Perform work when the borders change.
        /// </summary>
        void Resize();
        
        /// <summary>
        /// Raised when a background setting changes, so the owning bar can repaint.
        /// </summary>
        event EventHandler PropertiesChanged;

    }
}
