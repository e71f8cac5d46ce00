namespace AgentClient.Core.Common
{
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;

    public class SupervisorLoginRule : LoginRule
	{
		private bool pinObfuscated;
		private AuthenticatenType authenticatenType;

		public SupervisorLoginRule(string description)
		{
			Description = description;
			pinObfuscated = false;
		}

        /// <summary>
        /// Must be called with the init response before the Required properties below reflect the
        /// server's settings.
        /// </summary>
        public override void AssumeInitResponse(InitResponse response)
		{
			pinObfuscated = response.PinObfuscated;
			authenticatenType = response.AuthenticatenType;
		}
				
		public override UserType UserType { get { return UserType.Supervisor; } }

		/// <summary>
		/// UsernameRequired and PinRequired are exact opposites: password authentication asks for a
		/// username, and every other type asks for a pin.
		/// </summary>
		public override bool UsernameRequired { get { return authenticatenType == AuthenticatenType.Password; } }

		public override bool PinRequired { get { return !(authenticatenType == AuthenticatenType.Password); } }

		public override bool PinObfuscated { get { return pinObfuscated; } }

		public override bool PasswordRequired { get { return true; } }

		public override string ToString()
		{
			return Description;
		}
	}
}
