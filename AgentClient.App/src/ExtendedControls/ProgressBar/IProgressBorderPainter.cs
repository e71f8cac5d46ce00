using System;
using System.Drawing;

namespace AgentClient.App.ExtendedControls.ProgressBar
{
    /// <summary>
    /// A helper for painting progress bar borders
    /// </summary>
    public interface IProgressBorderPainter : IDisposable
    {
        /// <summary>
        /// Paints a border around the progress bar
        /// </summary>
        /// <param name="box">The entire space available for painting</param>
        /// <param name="gr">The <see cref="Graphics"/> instance to paint with</param>
        void PaintBorder(Rectangle box, Graphics gr);

        /// <summary>
        /// Perform work when a border is resized
        /// </summary>
        void Resize();

        /// <summary>
        /// Thickness of the border in pixels, which the other painters' boxes exclude.
        /// </summary>
        int BorderWidth { get; }
        /// <summary>
        /// Raised when a border setting changes, so the owning bar can recompute its layout and
        /// repaint.
        /// </summary>
        event EventHandler PropertiesChanged;

    }
}
