using System.ComponentModel;
using System.Windows.Forms;

namespace AgentClient.App.ExtendedControls
{
    /// <summary>
    /// Table layout panel that paints double-buffered, so docked displays that change many
    /// cells at once do not flicker; it joins the container it is given.
    /// </summary>
    internal class ExtendedTableLayoutPanel : TableLayoutPanel
    {
        public ExtendedTableLayoutPanel()
        {
            DoubleBuffered = true;
        }

        public ExtendedTableLayoutPanel(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>Double buffering, settable by the docks that hold the panel.</summary>
        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }
    }
}
