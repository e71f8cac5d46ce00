/*
 * Carries a user name and password for a remote admin login; both strings are stored as given,
 * without checks, and exposed read-only. The constructor takes the user name first.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class RemoteAdminLoginEventArgs : EventArgs
    {
        private readonly string userName;
        private readonly string password;

        public RemoteAdminLoginEventArgs(string userName, string password)
        {
            this.userName = userName;
            this.password = password;
        }

        public string Password
        {
            get {
                return password;
            }
        }

        public string UserName
        {
            get {
                return userName;
            }
        }
    }
}
