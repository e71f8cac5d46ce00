/*
 * Carries an agent number to event handlers as three values, the complete number, the extension
 * and an incomplete flag, all read once from an AgentNumber.
 */
using System;
using AgentClient.Core.Communication;

namespace AgentClient.Core.CustomEventArgs
{
    public class AgentNumberEventArgs : EventArgs
    {
        private readonly string completeNumber;
        private readonly string extension;
        private readonly bool incomplete;

        /// <summary>
        /// All three values are read here, so a null agentNumber throws at construction, and later
        /// changes to the source object's properties do not reach handlers.
        /// </summary>
        public AgentNumberEventArgs(AgentNumber agentNumber)
        {
            this.completeNumber = agentNumber.CompleteNumber;
            this.extension = agentNumber.Extension;
            this.incomplete = agentNumber.Incomplete;
        }

        public bool Incomplete
        {
            get
            {
                return this.incomplete;
            }
        }

        public string Extension
        {
            get
            {
                return this.extension;
            }
        }

        public string CompleteNumber
        {
            get
            {
                return this.completeNumber;
            }
        }
    }
}
