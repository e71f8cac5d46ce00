using System;

namespace AgentClient.Core.CustomEventArgs
{
    using AgentClient.Core.Acd;

    /// <summary>
    /// Handels the WorkflowExtensionScriptEventArgs
    /// </summary>
    public class WorkflowExtensionScriptArgs : EventArgs
    {

        #region ========== Constructor ==========
        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public WorkFlowMimeType Type
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        public string Code
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowExtensionScriptArgs" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="code">The code.</param>
        public WorkflowExtensionScriptArgs(WorkFlowMimeType type, string code)
        {
            // Both values are fixed here; the private setters stop handlers from changing them.
            this.Type = type;
            this.Code = code;
        }
        #endregion ========== End Constructor ==========
    }
}
