/*
 * Outgoing request for text module content by id. Its Data is the agent id, then S[1], then the
 * ids joined by S[2].
 */
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AgentClient.Core.TextModules
{
    public class TextModuleRequest : OutgoingMessage
    {
        #region Fields
        private readonly int getAgentId;
        private readonly List<int> updateList; 
        #endregion

        #region Construction

        public TextModuleRequest(int getAgentId, List<int> updateList) : base(PowerMessageId.TextModuleRequest)
        {
            this.getAgentId = getAgentId;
            this.updateList = updateList;
        }

        #endregion

        #region Properties

        public override string Data
        {
            get
            {
                return Convert(getAgentId)
                    + S[1] + GetTextModuleIds();
            }
        }

        #endregion
        #region Methods

        private string GetTextModuleIds()
        {
            string textModuleIds = string.Empty;

            // Example: ids [5, 7] build "5"+S[2]+"7"+S[2], and the final Remove drops exactly one
            // character. An empty list makes Remove(-1) throw ArgumentOutOfRangeException.
            foreach (int id in updateList)
            {
                textModuleIds = textModuleIds + id + S[2];
            }
            //remove last S[2]   
            textModuleIds = textModuleIds.Remove(textModuleIds.Length - 1);
            return textModuleIds;

        } 
        #endregion
    }
}
