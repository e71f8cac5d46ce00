using System.Drawing;

namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// The title line of a MonthCalendar: month and year between the buttons that change them.
    /// </summary>
    internal class Header
    {
        internal Font Font { get; set; } = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);

        internal Color TextColor { get; set; } = Color.White;

        internal Color BackColor { get; set; } = Color.FromArgb(0, 84, 227);
    }
}
