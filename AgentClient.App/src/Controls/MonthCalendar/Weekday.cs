/*
 * Draws the row of weekday names above the days of a MonthCalendar and reports when the pointer
 * enters that row. The owning calendar supplies the culture's day names, the first day of the
 * week, and the day column width and padding. Rect must be assigned before MouseMove or IsVisible
 * run, because it creates the region they test, and Draw lays the row out within it. Colours,
 * font, format and alignment are fixed in the constructor, except TextColor, whose change repaints
 * the calendar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.Core.Annotations;

namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Summary description for Weekday.
    /// </summary>
    public class Weekday : IDisposable
    {
        #region Vars

        /// <summary>
        /// Set after the first Dispose so later calls return early and do not dispose the font and
        /// region twice.
        /// </summary>
        private bool disposed;

        private readonly MonthCalendar monthCalendar;

        private readonly Color backColor1;
        private readonly Color backColor2;
        private readonly McGradientMode gradientMode;
        private Color textColor;
        private readonly Color borderColor;
        /// <summary>
        /// Used by Draw for the day names and released by Dispose.
        /// </summary>
        internal readonly Font Font;
        private readonly McDayFormat dayFormat;
        private readonly McTextAlign align;
        private Rectangle rect;
        private Region region;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Weekday"/> class.
        /// </summary>
        /// <param name="calendar">The <see cref="MonthCalendar"/> associated with this object.</param>
        public Weekday(MonthCalendar calendar)
        {
            monthCalendar = calendar;
            backColor1 = Color.White;
            backColor2 = Color.White;
            gradientMode = McGradientMode.None;
            // This default matches the DefaultValue attribute on TextColor.
            textColor = Color.FromArgb(0, 84, 227);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            dayFormat = McDayFormat.Short;
            align = McTextAlign.Center;
            borderColor = Color.Black;
        }

        #endregion

        #region Disposable-Pattern-Handling


        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return; 
            if (disposing)
            {
                Font.Dispose();
                region.Dispose();
            }
            disposed = true;         
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #region Properties

        #region Internal Properties

        internal Rectangle Rect
        {
            set
            {
                rect = value;
                // A new region is built from each assigned rectangle, and MouseMove and IsVisible
                // test against it.
                region = new Region(rect);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Indicates wether the name of the day should be displayed using a long or short format.
        /// </summary>
        [Description("Indicates wether the name of the day should be displayed using a long or short format."),
        DefaultValue(typeof(McDayFormat), "Short")]
        internal McDayFormat Format => dayFormat;

        /// <summary>
        /// Color used for text.
        /// </summary>
        [Description("Color used for text."), DefaultValue(typeof(Color), "0,84,227"), UsedImplicitly]
        public Color TextColor
        {
            get
            {
                return textColor;
            }
            set
            {
                // Only a real change triggers a repaint of the owning calendar.
                if (textColor == value) return;

                textColor = value;
                monthCalendar.Invalidate();
            }
        }

        #endregion

        #endregion

        #region Functions

        internal void MouseMove(Point mouseLocation)
        {
            // Marks the weekday row as the calendar's active region when the pointer lies inside
            // it; outside it the active region is left unchanged.
            if (region.IsVisible(mouseLocation)) monthCalendar.ActiveRegion = McCalendarRegion.Weekdays;
        }

        /// <summary>
        /// Format the names of weekdays according their culture.
        /// </summary>
        internal string[] GetWeekDays()
        {
            int j;
            int pDayCount = 0;
            string[] days = new string[7];

            // Load "abbreviated day name strings" or "day name strings" according to requested wekkday format.
            int firstDay = (int)monthCalendar.DateTimeFormat.FirstDayOfWeek;

            // The short format uses the abbreviated names, and any other format uses the full
            // names.
            string[] weekDays = Format == McDayFormat.Short ?
                monthCalendar.DateTimeFormat.AbbreviatedDayNames : monthCalendar.DateTimeFormat.DayNames;

            days.Initialize();

            // Rotates the culture's Sunday-based name array so the first day of the week comes
            // first: with Monday (1) first, this loop copies Monday to Saturday into slots 0 to 5
            // and the next loop puts Sunday into slot 6.
            for (j = firstDay; j < days.Length; j++)
            {
                days[pDayCount] = weekDays[j];
                pDayCount++;
            }

            for (j = 0; j < firstDay; j++)
            {
                days[pDayCount] = weekDays[j];
                pDayCount++;
            }

            return days;
        }

        internal bool IsVisible(Rectangle clip)
        {
            return region.IsVisible(clip);
        }

        internal void Draw(Graphics e)
        {
            Pen pen = new Pen(borderColor, 1);
            StringFormat sf = new StringFormat();
            Rectangle rectDay = new Rectangle();
            string[] days = GetWeekDays();

            Brush bColorBack = new SolidBrush(backColor1);
            Brush bColorFore = new SolidBrush(TextColor);

            sf.LineAlignment = StringAlignment.Center;

            switch (align)
            {
                case McTextAlign.Left:
                    sf.Alignment = StringAlignment.Near;
                    break;
                case McTextAlign.Center:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case McTextAlign.Right:
                    sf.Alignment = StringAlignment.Far;
                    break;
            }

            // Without a gradient the fill spans the calendar's full width starting at x 0, not
            // just the width of rect.
            if (gradientMode == McGradientMode.None)
                e.FillRectangle(bColorBack, 0, rect.Top, monthCalendar.Width, rect.Height);
            else
                MonthCalendar.DrawGradient(e, rect, backColor1, backColor2, gradientMode);

            int dayWidth = (int)monthCalendar.Month.DayWidth;
            int j;

            for (j = 0; j < 7; j++)
            {
                rectDay.Y = rect.Y;
                rectDay.Width = dayWidth;
                rectDay.Height = rect.Height;
                rectDay.X = dayWidth * j + rect.X;
                // Each column starts after j+1 paddings: with dayWidth 25, padding 2 and rect.X 0,
                // column 2 starts at 50 + 6 = 56.
                rectDay.X += (j + 1) * monthCalendar.Month.Padding.Horizontal;

                // The last column takes whatever width remains after six columns and eight
                // paddings, which absorbs the rounding of dayWidth: a 200-pixel rect with dayWidth
                // 25 and padding 2 leaves 200 - 16 - 150 - 1 = 33.
                if (j == 6) rectDay.Width = rect.Width - monthCalendar.Month.Padding.Horizontal * 8 - dayWidth * 6 - 1;

                e.DrawString(days[j], Font, bColorFore, rectDay, sf);
            }

            // Separator under the names, drawn one pixel inside the bottom edge.
            e.DrawLine(pen, rect.X, rect.Bottom - 1, rect.Right, rect.Bottom - 1);

            // The GDI+ brushes and pen created above are released here.
            bColorBack.Dispose();
            bColorFore.Dispose();
            pen.Dispose();
        }
        #endregion
    }
}
