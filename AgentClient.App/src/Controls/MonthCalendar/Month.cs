using System.Drawing;
using System.Windows.Forms;

namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// The day grid of a MonthCalendar: its fonts, background image and cell spacing.
    /// </summary>
    internal class Month
    {
        internal Image BackgroundImage { get; set; }

        internal Font DateFont { get; set; } = new Font("Microsoft Sans Serif", 8.25F);

        internal Font TextFont { get; set; } = new Font("Microsoft Sans Serif", 8.25F);

        internal Padding Padding { get; set; } = new Padding(1);

        /// <summary>
        /// Width of one day column, set by the calendar's layout.
        /// </summary>
        internal float DayWidth { get; set; }

        internal float DayHeight { get; set; }
    }
}
