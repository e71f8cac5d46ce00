namespace AgentClient.App
{
    /// <summary>
    /// Used by ProgressBarComponent to draw formatted text under the Bar
    /// </summary>
    internal class PercentBarValue
    {
        private readonly float value;
        private readonly string format;

        /// <summary>
        /// Always formatted with "N2", two decimals under the current culture: 12.345f gives
        /// "12.35" (or "12,35").
        /// </summary>
        internal PercentBarValue(float value)
        {
            this.value = value;
            format = "N2";
        }

        internal float GetValue()
        {
            return value;
        }

        public override string ToString()
        {
            return (value.ToString(format));
        }
    }
}
