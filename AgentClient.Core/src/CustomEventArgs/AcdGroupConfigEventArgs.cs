using System;
using AgentClient.Core.Acd.ConfigData;

namespace AgentClient.Core.CustomEventArgs
{
   
    public class AcdGroupConfigEventArgs : EventArgs
    {

        #region ========== Constructor ==========
        private readonly GroupConfig config;

        /// <summary>
        /// Initializes a new instance of the <see cref="AcdGroupConfigEventArgs" /> class.
        /// </summary>
        /// <param name="config">The config.</param>
        public AcdGroupConfigEventArgs(GroupConfig config)
        {
            this.config = config;
        }

        /// <summary>
        /// Gets the config.
        /// </summary>
        /// <value>
        /// The config.
        /// </value>
        public GroupConfig Config
        {
            get
            {
                return this.config;
            }
        }
        #endregion ========== End Constructor ==========
    }
}
