using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    /// <summary>
    /// Reports an outbound error together with agent counts taken at that moment; nothing checks
    /// that the counts are non-negative or that they add up.
    /// </summary>
    public class DetailOutboundErrorEventArgs : EventArgs
    {
        #region ========== Constructor ==========
        private readonly AcdOutboundType acdOutboundType;
        private readonly int agentsLoggedIn;
        /// <summary>
        /// In pause, busy and in wrap-up are separate counts; nothing here ties them to
        /// AgentsLoggedIn, so a consumer should not assume they sum to it.
        /// </summary>
        private readonly int agentsInPause;
        private readonly int agentsBusy;
        private readonly int agentsInWrapUp;

        /// <summary>
        /// Initializes a new instance of the <see cref="DetailOutboundErrorEventArgs" /> class.
        /// </summary>
        /// <param name="acdOutboundType">Type of the acd outbound.</param>
        /// <param name="agentsLoggedIn">The agents logged in.</param>
        /// <param name="agentsInPause">The agents in pause.</param>
        /// <param name="agentsBusy">The agents busy.</param>
        /// <param name="agentsInWrapUp">The agents in wrap up.</param>
        public DetailOutboundErrorEventArgs(AcdOutboundType acdOutboundType, int agentsLoggedIn,
            int agentsInPause, int agentsBusy, int agentsInWrapUp)
        {
            this.acdOutboundType = acdOutboundType;
            this.agentsLoggedIn = agentsLoggedIn;
            // The fields are assigned in a different order from the parameter list, so any change
            // here must match by name, not by position.
            this.agentsInWrapUp = agentsInWrapUp;
            this.agentsBusy = agentsBusy;
            this.agentsInPause = agentsInPause;
        }

        /// <summary>
        /// Gets the type of the acd outbound.
        /// </summary>
        /// <value>
        /// The type of the acd outbound.
        /// </value>
        public AcdOutboundType AcdOutboundType
        {
            get
            {
                return this.acdOutboundType;
            }
        }

        /// <summary>
        /// Gets the agents in wrap up.
        /// </summary>
        /// <value>
        /// The agents in wrap up.
        /// </value>
        public int AgentsInWrapUp
        {
            get
            {
                return this.agentsInWrapUp;
            }
        }

        /// <summary>
        /// Gets the agents busy.
        /// </summary>
        /// <value>
        /// The agents busy.
        /// </value>
        public int AgentsBusy
        {
            get
            {
                return this.agentsBusy;
            }
        }

        /// <summary>
        /// Gets the agents in pause.
        /// </summary>
        /// <value>
        /// The agents in pause.
        /// </value>
        public int AgentsInPause
        {
            get
            {
                return this.agentsInPause;
            }
        }

        /// <summary>
        /// Gets the agents logged in.
        /// </summary>
        /// <value>
        /// The agents logged in.
        /// </value>
        public int AgentsLoggedIn
        {
            get
            {
                return this.agentsLoggedIn;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
