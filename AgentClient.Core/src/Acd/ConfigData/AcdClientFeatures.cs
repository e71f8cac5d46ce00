/*
 * Holds the ACD client feature settings as a read-only set, fixed at construction. The raw modes
 * and the wrap-up beep period are kept as given, and the boolean "Permitted"/"Active" properties
 * are derived from them on every read rather than stored.
 */
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.ConfigData
{
    public class AcdClientFeatures
    {
        private readonly StandingDataConfiguration standingDataConfiguration;
        private readonly AcdAgentMonitorMode agentMonitorMode;
        private readonly AcdGroupSelectMode selectGroupMode;
        private readonly int beepWrapUpPeriod;
        private readonly bool groupFilterInMonitorActive;

        /// <summary>
        /// Everything starts disabled: a fresh standing-data configuration, both modes Disabled, no
        /// wrap-up beep and no group filter.
        /// </summary>
        public AcdClientFeatures()
        {
            standingDataConfiguration = new StandingDataConfiguration();
            agentMonitorMode = AcdAgentMonitorMode.Disabled;
            selectGroupMode = AcdGroupSelectMode.Disabled;
            beepWrapUpPeriod = 0;
            groupFilterInMonitorActive = false;
        }

        /// <summary>
        /// Values are stored as passed; passing a null configuration makes StandingDataPermitted
        /// and PhoneBookPermitted throw when read.
        /// </summary>
        public AcdClientFeatures(StandingDataConfiguration standingDataConfiguration, AcdAgentMonitorMode agentMonitorMode, AcdGroupSelectMode selectGroupMode, int beepWrapUpPeriod, bool groupFilterInMonitorActive)
        {
            this.standingDataConfiguration = standingDataConfiguration;
            this.agentMonitorMode = agentMonitorMode;
            this.selectGroupMode = selectGroupMode;
            this.beepWrapUpPeriod = beepWrapUpPeriod;
            this.groupFilterInMonitorActive = groupFilterInMonitorActive;
        }

        public StandingDataConfiguration StandingDataConfiguration
        {
            get { return standingDataConfiguration; }
        }

        /// <summary>
        /// Both this and PhoneBookPermitted read the same Visible flag, so they are always equal.
        /// </summary>
        public bool StandingDataPermitted
        {
            get { return standingDataConfiguration.Visible; }
        }

        public bool PhoneBookPermitted
        {
            get { return standingDataConfiguration.Visible; }
        }

        public AcdAgentMonitorMode AgentMonitorMode
        {
            get { return agentMonitorMode; }
        }

        /// <summary>
        /// Any mode other than Disabled counts as permitted.
        /// </summary>
        public bool AgentMonitorPermitted
        {
            get { return agentMonitorMode != AcdAgentMonitorMode.Disabled; }
        }

        public AcdGroupSelectMode SelectGroupMode
        {
            get { return selectGroupMode; }
        }

        public bool GroupSelectionPermitted
        {
            get { return selectGroupMode != AcdGroupSelectMode.Disabled; }
        }

        public int BeepWrapUpPeriod
        {
            get { return beepWrapUpPeriod; }
        }

        /// <summary>
        /// Only a strictly positive period activates the beep, so 0 and negative values both mean
        /// off.
        /// </summary>
        public bool IsBeepWrapUpActive
        {
            get { return beepWrapUpPeriod > 0; }
        }

        public bool GroupFilterInMonitorActive
        {
            get { return groupFilterInMonitorActive; }
        }
    }
}
