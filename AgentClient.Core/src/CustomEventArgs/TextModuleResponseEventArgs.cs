/*
 * Hands one TextModuleResponse to event handlers. The property returns the reference passed to the
 * constructor, so a null argument is returned as null.
 */
using System;
using AgentClient.Core.TextModules;

namespace AgentClient.Core.CustomEventArgs
{
    public class TextModuleResponseEventArgs: EventArgs
    {
        private readonly TextModuleResponse textModuleResponse;

        public TextModuleResponseEventArgs(TextModuleResponse textModuleResponse)
        {
            this.textModuleResponse = textModuleResponse;
        }

        public TextModuleResponse TextModuleResponse
        {
            get
            {
                return textModuleResponse;
            }
        }
    }
}
