/*
 * Turns the data string of a workflow extension scripts reply into a list of script objects, built
 * once in the constructor. Each data item becomes one script, unless its id is 0, and the finished
 * list is read through WorkflowExtensionScripts.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd
{
    /// <summary>
    /// The attribute ties this class to its message id, in the same way as the other PowerMessage
    /// types.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.WorkflowExtensionScriptsResponse)]
    public class WorkflowExtensionScriptsResponse : PowerMessage
    {
        private readonly List<WorkflowExtensionScript> workflowExtensionScripts;
        
        public WorkflowExtensionScriptsResponse(PowerHeader header, string data) : base(header)
        {
            DataItems parameters = new DataItems(data, 0);

            workflowExtensionScripts = new List<WorkflowExtensionScript>();

            // Each item holds id, name, mime type, code and last update in that order; a row with
            // id 0 is skipped.
            foreach (DataItems param in parameters)
            {
                var workflowExtensionScriptsId = param[0].GetInt();
                if (workflowExtensionScriptsId == 0)
                {
                    continue;
                }

                var name = param[1].GetString();
                var mimeType = param[2].GetString();
                var code = param[3].GetString();
                DateTime lastUpdate = param[4].GetDateTime();

                workflowExtensionScripts.Add(new WorkflowExtensionScript(workflowExtensionScriptsId, name, mimeType, code, lastUpdate));
            }
        }

        /// <summary>
        /// The list is handed out as IEnumerable, so callers only read the scripts that the
        /// constructor collected.
        /// </summary>
        public IEnumerable<WorkflowExtensionScript> WorkflowExtensionScripts => workflowExtensionScripts;
    }
}
