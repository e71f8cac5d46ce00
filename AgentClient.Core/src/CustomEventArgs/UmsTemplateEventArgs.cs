/*
 * Passes a UmsJobTemplates object, set at construction, to event handlers through a read-only
 * property of the same name.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System;

    using AgentClient.Core.Ums;

    public class UmsTemplateEventArgs : EventArgs
	{
		private readonly UmsJobTemplates umsJobTemplates;

		public UmsTemplateEventArgs(UmsJobTemplates umsJobTemplates)
		{
			this.umsJobTemplates = umsJobTemplates;
		}

		public UmsJobTemplates UmsJobTemplates => this.umsJobTemplates;
    }
}
