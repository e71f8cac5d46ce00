/*
 * Pairs a warning light color with an integer value and defines their sort order; negative values
 * are kept but exposed as 0 and displayed as "--".
 */
using System;
using System.Globalization;
using AgentClient.Core.Annotations;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Common
{
    public class WarningValue : IComparable
    {
        private readonly WarningLightColor lightColor;
        private readonly int value;

        public WarningValue(int value, WarningLightColor lightColor)
        {
            this.value = value;
            this.lightColor = lightColor;
        }

        public WarningLightColor LightColor
        {
            get { return lightColor; }
        }

        public int Value
        {
            get { return value < 0 ? 0 : value; }
        }

        [UsedImplicitly]
        public string DisplayValue
        {
            // Invariant culture keeps the digits free of culture-specific formatting.
            get { return value < 0 ? "--" : value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Higher color enum values sort first, then lower raw values, so -1 precedes 0 though both
        /// read as 0; non-WarningValue arguments give -1.
        /// </summary>
        public int CompareTo(object other)
        {
            WarningValue target = other as WarningValue;
            if (target == null) return -1;
            if (lightColor < target.lightColor) return 1;
            if (lightColor > target.lightColor) return -1;
            if (value < target.value) return -1;
            return value > target.value ? 1 : 0;
        }
    }
}
