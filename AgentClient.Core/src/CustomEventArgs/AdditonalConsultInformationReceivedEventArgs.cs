/*
 * Holds the sending agent's name, group name and free text of extra consult information. All three
 * are set once in the constructor and exposed read-only, and are stored as passed, so null
 * arguments come back as null.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class AdditonalConsultInformationReceivedEventArgs : EventArgs
    {
        private readonly string fromAgentName;
        private readonly string fromGroupName;
        private readonly string informationTextFromAgent;

        /// <summary>
        /// The order is agent name, group name, then text; all three are strings, so swapping the
        /// first two compiles unnoticed.
        /// </summary>
        public AdditonalConsultInformationReceivedEventArgs(string fromAgentName, string fromGroupName,
                                                            string informationTextFromAgent)
        {
            this.fromAgentName = fromAgentName;
            this.fromGroupName = fromGroupName;
            this.informationTextFromAgent = informationTextFromAgent;
        }

        public string InformationTextFromAgent
        {
            get {
                return informationTextFromAgent;
            }
        }

        public string FromGroupName
        {
            get {
                return fromGroupName;
            }
        }

        public string FromAgentName
        {
            get {
                return fromAgentName;
            }
        }
    }
}
