// Stands in for DevExpress: reads an Outlook holiday file ("[Country] n" headers, then "Name,yyyy/m/d" lines) into holiday dates.
namespace DevExpress.Schedule
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;

    public class HolidayBaseCollection : Collection<DateTime>
    {
    }

    public class OutlookHolidaysLoader
    {
        public HolidayBaseCollection FromFile(string fileName)
        {
            var holidays = new HolidayBaseCollection();
            foreach (string line in File.ReadAllLines(fileName))
            {
                int comma = line.LastIndexOf(',');
                if (comma >= 0 && DateTime.TryParseExact(line.Substring(comma + 1).Trim(), "yyyy/M/d", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                {
                    holidays.Add(date);
                }
            }
            return holidays;
        }
    }
}
