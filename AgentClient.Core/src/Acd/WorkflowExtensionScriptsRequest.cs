/*
 * Builds an outgoing request for a workflow extension script by agent id and script id. The script
 * type enum is mapped back to its MIME string for the payload.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd
{
    public class WorkflowExtensionScriptsRequest : OutgoingMessage
    {
        #region Constructor, Destructor, Deconstructor

        private readonly int getAgentId;
        private readonly int workflowExtensionScriptsId;
        private readonly WorkFlowMimeType workFlowMimeType;

        public WorkflowExtensionScriptsRequest(int getAgentId, int workflowExtensionScriptsId, WorkFlowMimeType workFlowMimeType)
            : base(PowerMessageId.WorkflowExtensionScriptsRequest)
        {
            this.getAgentId = getAgentId;
            this.workflowExtensionScriptsId = workflowExtensionScriptsId;
            this.workFlowMimeType = workFlowMimeType;
        }

        /// <summary>
        /// The payload is the converted agent id, the script id and the MIME string, joined with
        /// S[1].
        /// </summary>
        public override string Data => Convert(getAgentId) + S[1] + 
                                       workflowExtensionScriptsId + S[1] + 
                                       GetMimeType();

        private string GetMimeType()
        {

            // VBScript is the default, so enum values other than the two handled cases also send
            // the VBScript MIME type.
            string mimeType = WorkflowExtensionScript.VBScript_MimeType;
            switch (workFlowMimeType)
            {
                case WorkFlowMimeType.LUA:
                    mimeType = WorkflowExtensionScript.LUA_MimeType;
                    break;

                case WorkFlowMimeType.VBScript:
                    mimeType = WorkflowExtensionScript.VBScript_MimeType;
                    break;
            }
            return mimeType;
        }
        #endregion
    }
}
