/*
 * A DateTimePicker that can show a blank field. Delete switches it to a custom format of a single
 * space, saving the previous Format, and the next real value change restores the custom format
 * string and saved Format. SetValue parses a string with an exact format and blanks the picker if
 * parsing fails. FormatedValue returns the displayed text for the current Format, or empty while
 * blank.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using AgentClient.Core.Annotations;

namespace AgentClient.App.Controls
{
    public class DateTimePickerEx : DateTimePicker
    {
        /// <summary>
        /// Last string passed to SetCustomFormat; it is reapplied on every value change that is not
        /// part of a clear.
        /// </summary>
        private string customFormat;
        /// <summary>
        /// True only while Clear raises its own change notification.
        /// </summary>
        private bool clearing;
        /// <summary>
        /// True while the picker is blanked; savedFormat then holds the Format to restore.
        /// </summary>
        private bool cleared;
        private DateTimePickerFormat savedFormat;

        /// <summary>
        /// The Format is saved only on the first clear, so a second Delete does not save the blank
        /// Custom format over it. The notification goes straight to the base, which bypasses the
        /// restoring override, and Value itself is left unchanged.
        /// </summary>
        private void Clear()
        {
            if (!cleared)
            {
                savedFormat = Format;
                cleared = true;
            }
            CustomFormat = @" ";
            Format = DateTimePickerFormat.Custom;

            clearing = true;
            base.OnValueChanged(EventArgs.Empty);
            clearing = false;
        }

        internal void SetCustomFormat(string formatString)
        {
            customFormat = formatString;
            CustomFormat = formatString;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Delete is consumed here and never reaches the base; other keys behave normally.
            if (e.KeyCode == Keys.Delete)
                Clear();
            else
                base.OnKeyDown(e);
        }

        /// <summary>
        /// A real value change undoes a clear: the custom format string comes back, and the saved
        /// Format returns if the picker was blank.
        /// </summary>
        protected override void OnValueChanged(EventArgs args)
        {
            if (!clearing)
            {
                CustomFormat = customFormat;
                if (cleared)
                {
                    Format = savedFormat;
                    cleared = false;
                }
            }
            base.OnValueChanged(args);
        }

        [UsedImplicitly]
        public new DateTime Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                if (value >= MinDate && value <= MaxDate)
                    base.Value = value;
            }
        }

        /// <summary>
        /// converts string value into given format
        /// </summary>
        /// <param name="value">datestring like 1201 according to format</param>
        /// <param name="format">dateformat like MMdd</param>
        internal void SetValue(string value, string format) {
            try
            {
                var invariantCulcture = CultureInfo.InvariantCulture;
                DateTime date;
                // Example: value "1201" with format "MMdd" parses under the invariant culture; a
                // string that does not match the format blanks the picker.
                if (DateTime.TryParseExact(value, format, invariantCulcture, DateTimeStyles.None, out date))
                {
                    // Setting Value to the date it already holds raises no change, so while blank
                    // the restore is triggered explicitly, or the field would stay empty.
                    if (cleared && date == base.Value) OnValueChanged(EventArgs.Empty);
                    Value = date;
                }
                else Clear();
            }
            catch(Exception exception)
            {
                // A failure is shown to the user in a DevExpress message box rather than thrown.
                DevExpress.XtraEditors.XtraMessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// gets value formatted as set
        /// </summary>
        internal string FormatedValue {
            get
            {
                // Long, Short and Time use the current culture's patterns; Custom uses
                // CustomFormat.
                switch (this.Format) {
                    case DateTimePickerFormat.Long:
                        return this.Value.ToLongDateString();
                    case DateTimePickerFormat.Short:
                        return this.Value.ToShortDateString();
                    case DateTimePickerFormat.Time:
                        return this.Value.ToLongTimeString();
                    case DateTimePickerFormat.Custom:
                        // A single space is the blank marker set by Clear, so it yields an empty
                        // string instead of a formatted date.
                        return this.CustomFormat == " " ? string.Empty : this.Value.ToString(this.CustomFormat);
                    default:
                        return this.Value.ToLongDateString();
                }
            }
        }
    }
}
