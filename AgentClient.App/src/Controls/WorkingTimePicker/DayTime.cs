namespace AgentClient.App.Controls.WorkingTimePicker
{
    using System;

    /// <summary>
    /// Ein Abschnitt eines Tages im Arbeitszeitplan: von Start bis Stop, mit seiner Art
    /// </summary>
    internal class DayTime : IComparable<DayTime>
    {
        /// <summary>
        /// Die Art eines Abschnittes
        /// </summary>
        internal enum Typ
        {
            Allowed,
            Forbidden,
            Limited,
            Marked,
            StaticBlocked,
            DynamicBlocked,
            SingleBlocked
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DayTime"/> class.
        /// </summary>
        /// <param name="day">Der Tag (nur das Datum zählt)</param>
        /// <param name="start">Beginn des Abschnittes</param>
        /// <param name="stop">Ende des Abschnittes</param>
        /// <param name="fieldTyp">Die Art des Abschnittes</param>
        internal DayTime(DateTime day, DateTime start, DateTime stop, Typ fieldTyp)
        {
            this.Day = day.Date;
            this.Start = start;
            this.Stop = stop;
            this.FieldTyp = fieldTyp;
        }

        internal DateTime Day { get; }

        internal DateTime Start { get; set; }

        internal DateTime Stop { get; set; }

        internal Typ FieldTyp { get; set; }

        /// <summary>
        /// Sortiert nach Tag, dann nach Beginn, so dass die Abschnitte eines Tages in Zeitfolge stehen
        /// </summary>
        public int CompareTo(DayTime other)
        {
            int result = this.Day.CompareTo(other.Day);
            return result != 0 ? result : this.Start.CompareTo(other.Start);
        }
    }
}
