// Stands in for DevExpress: how an editor or column formats its value for display.
using System;

namespace DevExpress.Utils;

public class FormatInfo
{
    public FormatType FormatType { get; set; }

    public string FormatString { get; set; } = string.Empty;

    public IFormatProvider Format { get; set; }

    public string GetDisplayText(object value)
    {
        if (value == null || value is DBNull)
        {
            return string.Empty;
        }

        if (this.FormatType == FormatType.None || string.IsNullOrEmpty(this.FormatString) || !(value is IFormattable formattable))
        {
            return Convert.ToString(value);
        }

        string format = this.FormatString;
        return format.Contains("{") ? string.Format(this.Format, format, value) : formattable.ToString(format, this.Format);
    }
}
