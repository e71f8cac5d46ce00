using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Common
{
    /// <summary>
    /// Login requirements for one user type. AssumeInitResponse updates them from the server's init
    /// response.
    /// </summary>
    public abstract class LoginRule
    {
        public string Description { get; protected set; }

        public abstract void AssumeInitResponse(InitResponse response);

        public abstract bool PasswordRequired { get; }

        public abstract bool UsernameRequired { get; }

        public abstract bool PinRequired { get; }

        public abstract bool PinObfuscated { get; }

        public abstract UserType UserType { get; }
    }
}
