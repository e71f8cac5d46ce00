/*
 * Holds the ACD telephony permission flags for an agent. The internal constructor leaves every
 * flag false, and the public one sets all of them at once. Setters are internal, and two of the
 * flags are visible only inside this assembly.
 */
namespace AgentClient.Core.Acd.ConfigData
{
    public class AcdTelephonyFeatures
    {
        /// <summary>
        /// All flags keep their default of false until assembly code assigns them through the
        /// internal setters.
        /// </summary>
        internal AcdTelephonyFeatures()
        {
        }

        public AcdTelephonyFeatures(
            bool outbound,
            bool picking,
            bool conferencing,
            bool callJunking,
            bool agentCoaching,
            bool numberToNameTranslation,
            bool waitTimeDisplaying,
            bool inquiryPerLineSetupTransfer,
            bool coldTakeOverPermission)
        {
            Outbound = outbound;
            InquiryPerLineSetupTransfer = inquiryPerLineSetupTransfer;
            Picking = picking;
            Conferencing = conferencing;
            CallJunking = callJunking;
            AgentCoaching = agentCoaching;
            NumberToNameTranslation = numberToNameTranslation;
            WaitTimeDisplaying = waitTimeDisplaying;
            ColdTakeOverPermisson = coldTakeOverPermission;
        }

        public bool Outbound { get; internal set; }

        public bool Picking { get; internal set; }

        public bool Conferencing { get; internal set; }

        public bool CallJunking { get; internal set; }

        public bool AgentCoaching { get; internal set; }

        public bool WaitTimeDisplaying { get; internal set; }

        public bool NumberToNameTranslation { get; internal set; }

        /// <summary>
        /// Only assembly code can read this flag and the cold take-over flag.
        /// </summary>
        internal bool InquiryPerLineSetupTransfer { get; set; }

        internal bool ColdTakeOverPermisson { get; set; }
    }
}
