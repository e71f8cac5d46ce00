/*
 * Holds the font and bounds of a week-number area; assigning Rect creates a Region from the
 * rectangle, and Dispose releases the font and that region.
 */
namespace AgentClient.App.Controls.MonthCalendar
{
    /// <summary>
    /// Summary description for Weeknumber.
    /// </summary>
    internal class Weeknumber : System.IDisposable
    {
        #region Vars

        /// <summary>
        /// Guards against a second Dispose releasing the font and region again.
        /// </summary>
        private bool disposed;

        private readonly System.Drawing.Font font;

        // Vars for members
        private System.Drawing.Rectangle rect;
        private System.Drawing.Region region;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Weeknumber"/> class.
        /// </summary>
        internal Weeknumber()
        {
            // The font created here is owned by this object and freed in Dispose(true).
            font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F); 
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
                font.Dispose();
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

        internal System.Drawing.Rectangle Rect
        {
            set
            {
                rect = value;
                // Each assignment replaces the region with one built from the new rectangle.
                region = new System.Drawing.Region(rect);
            }
        }
        #endregion
    }
}
