/*
 * Holds the data sent at login: customer id, PIN, user name, password, login rule, license type
 * and a campaign-unblock flag, plus a client version string taken from an assembly version. The
 * constructors differ in where the version comes from. The one-argument form uses the calling
 * assembly, and the others use the entry assembly with a fixed placeholder when there is none.
 * OutLookdata uses the assembly that declares the runtime type. Most setters are private, so the
 * values are set only by a constructor, OutLookdata or Copy, and UserType and ToString read
 * through LoginRule.
 */
using System;
using System.Reflection;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
    public class LoginData
    {
        /// <summary>
        /// Only sets the customer id and version; the strings stay empty. Copy relies on this and
        /// then overwrites the fields directly.
        /// </summary>
        public LoginData(int customerId)
        {
            var assembly = Assembly.GetCallingAssembly();
            clientVersion = assembly.GetName().Version.ToString();
            CustomerId = customerId;
        }

        private string pin = string.Empty;

        private string userName = string.Empty;
        private string password = string.Empty;
        private int customerId;
        private LoginRule loginRule;
        private string clientVersion;
        private LicenseType licenseType;

        /// <summary>
        /// Readonly, so it can only be set in a constructor, and only the seven-argument
        /// constructor sets it; it is false otherwise.
        /// </summary>
        private readonly bool unblockCampaigns;

        public LoginData(int customerId, string userName, string password, LoginRule loginRule)
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            clientVersion = assembly != null ? assembly.GetName().Version.ToString() : "UNKOWN";
            CustomerId = customerId;
            UserName = userName;
            Password = password;
            LoginRule = loginRule;
            // This constructor has no license parameter and always uses Normal.
            licenseType = Enums.LicenseType.Normal;

        }

        public LoginData(int customerId, string pin, string userName, string password, LoginRule loginRule, LicenseType licenseType, bool unblockCampaigns)
        {
            // Any exception is logged by stack trace and swallowed, so the object still exists
            // with only the fields assigned before the failure.
            try
            {
                Assembly assembly = Assembly.GetEntryAssembly();
                if (assembly != null)
                {
                    clientVersion = assembly.GetName().Version.ToString();
                }
                else
                {
                    Logger.WarnM("cannot read client version: assembly is null");
                    clientVersion = "UNKOWN";
                }

                CustomerId = customerId;
                Pin = pin;
                UserName = userName;
                Password = password;
                LoginRule = loginRule;
                this.licenseType = licenseType;
                this.unblockCampaigns = unblockCampaigns;
            }
            catch (Exception e)
            {
                Logger.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Overwrites every field except unblockCampaigns on an existing instance. A failure is
        /// logged, and the fields assigned before it keep their new values.
        /// </summary>
        public void OutLookdata(int customerId, string pin, string userName, string password, LoginRule loginRule, LicenseType licenseType)
        {
            try
            {
                clientVersion = Assembly.GetAssembly(GetType()).GetName().Version.ToString();
                CustomerId = customerId;
                Pin = pin;
                UserName = userName;
                Password = password;
                LoginRule = loginRule;
                this.licenseType = licenseType;
            }
            catch (Exception e)
            {
                Logger.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Unlike the other setters, this one can be called from inside the assembly and from
        /// derived types.
        /// </summary>
        public string Pin { get { return pin; } protected internal set { pin = value; } }
        public string UserName { get { return userName; } private set { userName = value; } }
        public string Password { get { return password; } private set { password = value; } }
        /// <summary>
        /// Not stored; read from the current login rule each time.
        /// </summary>
        public UserType UserType { get { return LoginRule.UserType; } }
        public LoginRule LoginRule { get { return loginRule; } private set { loginRule = value; } }
        public int CustomerId { get { return customerId; } private set { customerId = value; } }
        public string ClientVersion { get { return clientVersion; } }
        /// <summary>
        /// Exposes the enum as its integer value.
        /// </summary>
        public int LicenseType { get { return (int)licenseType; } }
        public bool UnblockCampaigns { get { return unblockCampaigns; } }

        public override string ToString()
        {
            return string.Format("LoginData: CustomerId={0}, UserName={1}, UserType={2}",
                customerId, userName, LoginRule.UserType);
        }

        /// <summary>
        /// The version set by the one-argument constructor is replaced with this instance's
        /// version, so a copy differs from the original only in customerId.
        /// </summary>
        public LoginData Copy(int customerId)
        {
            LoginData newData = new LoginData(customerId);
            newData.customerId = customerId;
            newData.pin = this.pin;
            newData.userName = this.userName;
            newData.password = this.password;
            newData.loginRule = this.loginRule;
            newData.clientVersion = this.clientVersion;
            newData.licenseType = this.licenseType;
            return newData;
        }
    }
}
