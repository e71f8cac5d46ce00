using System;
using System.Drawing;

namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Formatting of one day in a MonthCalendar: its background, text color and boldness.
    /// </summary>
    internal class DateItem
    {
        internal DateTime Date { get; set; }

        internal Color BackColor1 { get; set; } = Color.Empty;

        internal Color DateColor { get; set; } = Color.Empty;

        internal bool BoldedDate { get; set; }
    }
}
