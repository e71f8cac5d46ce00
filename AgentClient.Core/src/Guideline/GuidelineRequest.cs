namespace AgentClient.Core.Guideline
{
    using System;
    using System.Globalization;
    using Common;
    using Communication;

    /// <summary>
    /// Request a Guideline
    /// </summary>
    public class GuidelineRequest : Command
    {
        /// <summary>
        /// The Guideline-Id
        /// </summary>
        private readonly int guideLineId;

        /// <summary>
        /// Construct an instance
        /// </summary>
        /// <param name="agentId"></param>
        /// <param name="guideLineId"></param>
        /// <param name="callback"></param>
        public GuidelineRequest(GetId agentId, int guideLineId, AsyncCallback callback)
            : base(PowerMessageId.GuidelineRequest, agentId, callback)
        {
            this.guideLineId = guideLineId;
        }

        /// <summary>
        /// The Guideline-Id
        /// </summary>
        protected override string CommandParameter
        {
            get { return guideLineId.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Interchange-able property
        /// </summary>
        public override string InterchangeableKey
        {
            // The guideline id is added to the key, so requests for different guidelines get
            // different keys.
            get { return base.InterchangeableKey + "#" + CommandParameter; }
        }
    }
}
