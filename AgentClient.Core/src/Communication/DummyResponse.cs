/*
 * Placeholder init response with an empty server name and version 0.0.
 */
using System;

namespace AgentClient.Core.Communication
{
	public class DummyResponse : IInitResponse
	{
		public string AgentServerName {
			get { return string.Empty; }
		}

		public Version ServerVersion {
			get { return new Version(); }
		}
	}
}
