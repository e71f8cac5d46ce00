/*
 * Immutable holder of a subject, a message text template and its UmsChannelTemplateStates value.
 * Nothing here fills in or checks the template.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Ums
{
	public class UmsTemplate
	{
		private readonly string subject;
		private readonly string messageTextTemplate;
		private readonly UmsChannelTemplateStates templateState;

		/// <summary>
		/// Stores the subject as it is given, null included.
		/// </summary>
		public UmsTemplate(string subject, string messageTextTemplate, UmsChannelTemplateStates templateState)
		{
			this.subject = subject;
			this.messageTextTemplate = messageTextTemplate;
			this.templateState = templateState;
		}

		/// <summary>
		/// Sets the subject to the empty string, so callers of this constructor never get a null
		/// Subject.
		/// </summary>
		public UmsTemplate(string messageTextTemplate, UmsChannelTemplateStates templateState)
		{
			subject = string.Empty; 
			this.messageTextTemplate = messageTextTemplate;
			this.templateState = templateState;
		} 

		public string Subject
		{
			get { return subject; }
		}

		public string MessageTextTemplate
		{
			get { return messageTextTemplate; }
		}

		public UmsChannelTemplateStates TemplateState
		{
			get { return templateState; }
		}

	}
}
