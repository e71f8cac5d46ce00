/*
 * An immutable description of a workflow extension script: its id, name, MIME type, code and last
 * update. The MIME type constants are shared with the request that fetches scripts.
 */
using System;

namespace AgentClient.Core.Acd
{
    public class WorkflowExtensionScript
    {
        #region Constructor

        public WorkflowExtensionScript (int workflowExtensionScriptsId, string name, string mimeType, string code, DateTime lastUpdate)
        {
            WorkflowExtensionScriptsId = workflowExtensionScriptsId;
            Name = name;
            MimeType = mimeType;
            Code = code;
            LastUpdate = lastUpdate;
        }

        #endregion

        #region MimeType constants

        public const string LUA_MimeType = "application/x-lua";
        public const string VBScript_MimeType = "application/x-vbscript";

        #endregion

        #region Properties

        public int WorkflowExtensionScriptsId { get; private set; }
        public string Name { get; private set; }
        public string MimeType { get; private set; }
        public string Code { get; private set; }
        public DateTime LastUpdate { get; private set; }
        public WorkFlowMimeType WorkFlowType
        {
            get {
                // Only an exact, case-sensitive match with the Lua MIME type gives LUA; any other
                // value, null included, is treated as VBScript.
                if(MimeType == LUA_MimeType)
                    return WorkFlowMimeType.LUA;
                else
                    return WorkFlowMimeType.VBScript;
            }
        }
        #endregion
    }
}
