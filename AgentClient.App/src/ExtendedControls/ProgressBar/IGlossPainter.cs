using System;
using System.Drawing;

namespace AgentClient.App.ExtendedControls.ProgressBar
{
    /// <summary>
    /// A helper for painting the shiny top part of a progress bar
    /// </summary>
    public interface IGlossPainter:IDisposable
    {
        /// <summary>
        /// Paints a shiny glossy overlay
        /// </summary>
        /// <param name="box">The rectangle to paint in</param>
        /// <param name="g">The <see cref="Graphics"/> instance to paint with</param>
        void PaintGloss(Rectangle box, Graphics g);

        /// <summary>
        /// Perform work when the paint space is resized
        /// </summary>
        void Resize();

        /// <summary>
        /// Raised when a gloss setting changes, so the owning bar can repaint.
        /// </summary>
        event EventHandler PropertiesChanged;

    }
}
