using System;

namespace AgentClient.Core.Dialer
{
    using AgentClient.Core.Dialer.ConfigData;

    /// <summary>
    /// Implementiert <see name="OptValueTermComparer">OptValueTermComparer</see>>,
    /// welcher von <see name="ToGoHandler">ToGoHandler</see> benutzt wird, um den Schalter
    /// und dessen zugehörigen Attribute aus der Beschreibung zu haltem
    /// </summary>
    public class OptValueTermComparer
    {
        /// <summary>
        /// Optionsfeld ID oder Dialer-Positionsfeld-ID, die überprüft werden soll
        /// </summary>
        private readonly int positionOrOptFieldId;
        /// <summary>
        /// Ist der Wert, mit dem der vorhandene wert verglichen werden soll
        /// </summary>
        private readonly string compareValue;
        /// <summary>
        /// Ist die Operatior-Bezeichnung, mit der die prüfung gemacht werden soll
        /// </summary>
        private readonly string comparisonOperator;

        /// <summary>
        /// Initialisiert eine Neue Instanz der <see cref="OptValueTermComparer">OptValueTermComparer</see> Klasse.
        /// </summary>
        /// <param name="positionOrOptFieldId">Optional-Feld-Id oder Position Feld-Id</param>
        /// <param name="compareValue">Vergleichswert</param>
        /// <param name="comparisonOperator">Operator</param>
        public OptValueTermComparer(int positionOrOptFieldId, string compareValue, string comparisonOperator)
        {
            this.positionOrOptFieldId = positionOrOptFieldId;
            this.comparisonOperator = comparisonOperator;
            this.compareValue = compareValue;
        }

        /// <summary>
        /// Ruft Status der übereinstimmung ab.
        /// </summary>
        /// <param name="newCallContext">Anruf-Kontext</param>
        /// <returns>
        ///   <c>true</c> wenn der der übereinstimmende Wert der Configuration und Option gefunden wird.
        ///   <c>false</c> wenn dies nicht der Fall ist.
        /// </returns>
        public bool Matched(ToGo.NewCallContext newCallContext)
        {
            // The config and the value are looked up with the same ID. Without a config the result
            // is false whatever the value.
            ToGo.OptDataFieldConfig fieldConfig = newCallContext.GetOptDataFieldConfigs(this.PositionOrOptFieldId, false);
            string optValue = newCallContext.GetOptionalValue(this.PositionOrOptFieldId, false);
            return Matched(fieldConfig, optValue);
        }

        /// <summary>
        /// Gibt den Status der übereinstimmung mit der Übergabe Parameters ab
        /// </summary>
        /// <param name="optValue">Wert zum vergleich</param>
        /// <param name="context">Kontext</param>
        /// <returns>
        ///   <c>true</c> Wenn die Übereinstimmung mit dem optionalen Wert gefunden wird
        ///   <c>false</c> Wenn die Übereinstimmung mit dem optionalen Wert nicht gefunden wird.
        /// </returns>
        public static bool Matched(string optValue, AgentClient.Core.Dialer.ToGo.NewCallDataContext context)
        {
            // Same rules as the instance overload, but the compare value and operator come from
            // context instead of this instance.
            if (context == null) return false;
            // If either side fails to parse as a date, control falls through to the number check
            // and then to the text comparison.
            if (context.IsDateTimeFormat)
            {
                DateTime value1, value2;
                // DateTime.TryParse and double.TryParse use the current culture. Under a German
                // culture, "1,5" parses as 1.5.
                if (DateTime.TryParse(optValue, out value1) && DateTime.TryParse(context.DependantValue, out value2))
                    return Matched(value1, value2, context.ComparisonOperator);
            }
            if (context.IsEuroFormat || context.IsNumberFormat)
            {
                double value1, value2;
                if (double.TryParse(optValue, out value1) && double.TryParse(context.DependantValue, out value2))
                    return Matched(value1, value2, context.ComparisonOperator);
                // Text that does not parse as a number in a number field is still compared, as
                // plain strings.
                return Matched(optValue, context.DependantValue, context.ComparisonOperator);
            }
            return Matched(optValue, context.DependantValue, context.ComparisonOperator);
        }
        /// <summary>
        /// Prüft die übereinstimmung mit den Wert aus fieldConfig, Wert zum Vergleich ist aus dem Konstruktor entnommen
        /// </summary>
        /// <param name="fieldConfig">Die erstwerte der Felder</param>
        /// <param name="optValue">Der Wert gegen welchen geprüft wird</param>
        /// <returns>
        ///   <c>true</c> Werttypentechnisch übereinstimmt mit dem Wert, <c>false</c> Werttypentechnisch nicht übereinstimmt
        /// </returns>
        private bool Matched(DataFieldConfig fieldConfig, string optValue)
        {
            // Dates take precedence over numbers. A field flagged both ways is compared as dates
            // when both values parse.
            if (fieldConfig == null) return false;
            if (fieldConfig.IsDateTimeFormat)
            {
                DateTime value1, value2;
                if (DateTime.TryParse(optValue, out value1) && DateTime.TryParse(CompareValue, out value2))
                    return Matched(value1, value2, ComparisonOperator);
            }
            if (fieldConfig.IsEuroFormat || fieldConfig.IsNumberFormat)
            {
                double value1, value2;
                if (double.TryParse(optValue, out value1) && double.TryParse(CompareValue, out value2))
                    return Matched(value1, value2, ComparisonOperator);
                return Matched(optValue, CompareValue, ComparisonOperator);
            }
            return Matched(optValue, CompareValue, ComparisonOperator);
        }
        /// <summary>
        /// Status mit der Übereinstimmung mit der Übergabe des Opretors
        /// </summary>
        /// <param name="value1">Wert gegen der zu prüfen ist</param>
        /// <param name="value2">Wert zum vergleich gegen welcher geprüft wird</param>
        /// <param name="comparisonOperator">Der Operator der zu vergleich genutzt wird</param>
        /// <returns> de prüfwert
        ///   <c>true</c> Wenn die Übereinstimmung mit dem optionalen Wert gefunden wird
        ///   <c>false</c> Wenn die Übereinstimmung mit dem optionalen Wert nicht gefunden wird.
        /// </returns>
        private static bool Matched(string value1, string value2, string comparisonOperator)
        {
            // The operator must match exactly: "=", "!=", ">" or "<". Anything else, including
            // null or added spaces, yields false.
            switch (comparisonOperator)
            {
                case "=": return value1 == value2;
                case "!=": return value1 != value2;
                // Ordinal comparison goes by character codes, so "10" < "9" and "Z" < "a". Numbers
                // are only ordered by value through the double overload.
                case ">": return String.CompareOrdinal(value1, value2) > 0;
                case "<": return String.CompareOrdinal(value1, value2) < 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gibt den Status der Übereinstimmung 
        /// </summary>
        /// <param name="value1">Wert gegen der zu prüfen ist</param>
        /// <param name="value2">Wert zum vergleich gegen welcher geprüft wird</param>
        /// <param name="comparisonOperator">Der zu verwendene vergleichsoperator</param>
        /// <returns>
        ///   <c>true</c> Wenn der Wert mit dem Wert, der in DateTime format gegen den Operator passt
        ///   <c>false</c> Wenn der Wert mit dem Wert, der in DateTime format gegen den Operator nicht passt
        /// </returns>
        private static bool Matched(DateTime value1, DateTime value2, string comparisonOperator)
        {
            switch (comparisonOperator)
            {
                // DateTime.Equals compares ticks only, so values with the same ticks but a
                // different Kind count as equal.
                case "=": return value1.Equals(value2);
                case "!=": return !value1.Equals(value2);
                case ">": return value1 > value2;
                case "<": return value1 < value2;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Prüft den Status der Übereinstimmung 
        /// </summary>
        /// <param name="value1">Wert gegen der zu prüfen ist</param>
        /// <param name="value2">Wert zum vergleich gegen welcher geprüft wird</param>
        /// <param name="comparisonOperator">Der zu verwendene vergleichsoperator</param>
        /// <returns>
        ///   <c>true</c> das der wert als double nach operator zutrifft
        ///   <c>false</c> das der wert als double nach operator nicht zutrifft.
        /// </returns>
        private static bool Matched(double value1, double value2, string comparisonOperator)
        {
            switch (comparisonOperator)
            {
                // Doubles within 0.0001 of each other count as equal, e.g. 2.00005 equals 2.0. ">"
                // and "<" use no tolerance, so 2.00005 > 2.0 is true as well.
                case "=": return Math.Abs(value1 - value2) < 0.0001;
                case "!=": return Math.Abs(value1 - value2) > 0.0001;
                case ">": return value1 > value2;
                case "<": return value1 < value2;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Ruft Feld-ID oder die Position für den Vergleich ab.
        /// </summary>
        public int PositionOrOptFieldId
        {
            get
            {
                return this.positionOrOptFieldId;
            }
        }
        /// <summary>
        /// Ruft den Wert ab, der mit dem vorhandenen Wert verglichen werden soll
        /// </summary>
        public string CompareValue
        {
            get
            {
                return this.compareValue;
            }
        }

        /// <summary>
        /// Ruft den Operator, der aufg den Opt-Wert angewendet werden soll
        /// </summary>
        public string ComparisonOperator
        {
            get { return this.comparisonOperator; }
        }
    }


}
