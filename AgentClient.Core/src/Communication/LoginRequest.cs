/*
 * Builds the text of the login request from the user's LoginData, the init data of the main server
 * and, optionally, that of a blending server. The Data getter assembles four groups with S[1]
 * between groups and S[2] between values; the third group's content depends on Mode, which can be
 * changed before Data is read. Some values are gathered from the running machine: the .NET
 * Framework versions listed in the registry, the Windows version and the presence of two COM
 * classes. GetLogAbleData replaces the request text with a short summary that carries the user
 * name but not the PIN or password.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
    /// <summary>
    /// Represents a generic login request/query.
    /// </summary>
    public class LoginRequest : LoginRequestMessage
    {
        private readonly LoginData loginData;
        private LoginMode loginMode = LoginMode.Human;
        private readonly bool startBlended;
        private readonly IClientInitData initData;
        private readonly IClientInitData blendingInitData;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public LoginRequest(LoginData loginData, bool blended, IClientInitData initData, IClientInitData blendingInitData,
            ushort loginServerInterfaceId)
            : base(PowerMessageId.Login)
        {
            // Only loginData is checked here; initData is dereferenced when Data or UseWs is used.
            if (loginData == null) throw new ArgumentNullException("loginData");
            this.initData = initData;
            this.blendingInitData = blendingInitData;
            base.SessionKeyRequired = false;
            this.loginData = loginData;
            this.startBlended = blended;
            this.Interchangeable = true;
            this.LoginServerInterfaceId = loginServerInterfaceId;
        }

        public ushort LoginServerInterfaceId { get; private set; }

        /// <summary>
        /// Gets the power message data for sending to the AWL server.
        /// </summary>
        public override string Data
        {
            get
            {
                // Group 1 is the customer id. Group 2 holds the user type as a number, user name,
                // PIN and password. Group 3 holds the mode, blended flag, license type and
                // unblock-campaigns flag. Group 4 holds the client version, one environment value,
                // the download config id and the two server address:port pairs with S[3] between
                // them. The environment value is the framework list, then '@' and the OS version,
                // then an optional '@' suffix, with no S[2] between them.
                string request = (OutgoingMessage.Convert(loginData.CustomerId) + S[1] +
                                  loginData.UserType.ToString("d") + S[2] + OutgoingMessage.Convert(GetStringToBase64(loginData.UserName)) +
                                  S[2] + OutgoingMessage.Convert(loginData.Pin) + S[2].ToString() + OutgoingMessage.Convert(GetStringToBase64(loginData.Password)) + S[1] +
                                  loginMode.ToString() + S[2] + OutgoingMessage.Convert(this.startBlended) + S[2]
                                  + loginData.LicenseType + S[2] + OutgoingMessage.Convert(loginData.UnblockCampaigns) + S[1] + loginData.ClientVersion + S[2] + GetFrameworkVersions() + GetWindwosClientVersion() + GetInstalledSpokesVersion()
                                  + S[2] + OutgoingMessage.Convert(initData.ClientDownloadConfigId)
                                  + S[2] + initData.ServerAddress1 + ":" + initData.ServerPort1 + S[3] + initData.ServerAddress2 + ":" + initData.ServerPort2);

                // optional blending server passing
                if (this.blendingInitData != null)
                    request += S[2] + blendingInitData.ServerAddress1 + ":" + blendingInitData.ServerPort1 + S[3] + blendingInitData.ServerAddress2 + ":" + blendingInitData.ServerPort2;

                // When blending init data exists, its two address:port pairs have been appended as
                // a further value of group 4.
                return request;
            }
        }

        private string GetStringToBase64(string value)
        {
            // Above interface 16, user name and password are sent as Base64 of their UTF-8 bytes,
            // so ab becomes YWI=; at 16 or below they go as plain text. The PIN is never encoded
            // here.
            if (LoginServerInterfaceId > 16)
                return System.Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
            return value;
        }

        private static string GetWindwosClientVersion()
        {
            // Gives '@' plus the OS version number, which divides it from the framework list it
            // follows.
            return "@" + Environment.OSVersion.Version;
        }

        private static string GetFrameworkVersions()
        {
            var str = string.Empty;

            try
            {
                // The subkey names of NDP are the installed framework version keys, joined with ";
                // ".
                RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");

                if (ndpKey != null)
                {
                    string[] dotNetVersions = ndpKey.GetSubKeyNames();
                    str = string.Join("; ", dotNetVersions);
                }

                // The v4 Full key adds its Version and Release values; if NDP itself was missing,
                // the text begins with ';'.
                RegistryKey ndp4Key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full");
                if (ndp4Key != null)
                {
                    var netVersion = ndp4Key.GetValue("Version");
                    var netRelease = ndp4Key.GetValue("Release");
                    str = $"{str};{netVersion} ({netRelease})";
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }

            // When neither key could be read, the runtime version is sent with a note that the
            // registry key was not readable.
            if (string.IsNullOrEmpty(str)) return $"{Environment.Version}, LocalMachine RegKey blocked!";

            return str;
        }

        private static string GetInstalledSpokesVersion()
        {
            var str = string.Empty;
            try
            {
                // Looks up two COM class registrations under HKEY_CLASSES_ROOT and compares each
                // default value with a fixed CLSID. A match on the second overwrites the first, so
                // at most one '@' suffix is returned. Any registry error is logged at info level
                // and keeps what was found so far.
                RegistryKey spokes2Registry =
                    Registry.ClassesRoot.OpenSubKey("Plantronics.UC.Common.SessionComManager\\CLSID", false);
                RegistryKey spokes3Registry =
                    Registry.ClassesRoot.OpenSubKey("Plantronics.COMSessionManager\\CLSID", false);
                if (spokes2Registry != null)
                {
                    if (spokes2Registry.GetValue(null) != null)
                    {
                        if (spokes2Registry.GetValue(null).ToString() == "{F9E7AE8D-31E2-4968-BA53-3CC5E5A3100A}")
                        {
                            str = "@Spokes2";
                        }
                    }

                    spokes2Registry.Close();
                }

                if (spokes3Registry != null)
                {
                    if (spokes3Registry.GetValue(null) != null)
                    {
                        if (spokes3Registry.GetValue(null).ToString() == "{750B4A16-1338-4DB0-85BB-C6C89E4CB9AC}")
                        {
                            str = "@Spokes3";
                        }
                    }

                    spokes3Registry.Close();
                }
            }
            catch (Exception)
            {
                Logger.InfoM("Weder Spokes 2 noch Spokes3 installiert.");
            }

            return str;
        }

        /// <summary>
        /// Gets the response power message identifier of this request.
        /// </summary>
        public override PowerMessageId ExpectedResponseId
        {
            get { return PowerMessageId.LoginConfirm; }
        }

        /// <summary>
        /// Read by Data, so a change takes effect on the next Data read.
        /// </summary>
        public override LoginMode Mode
        {
            get { return loginMode; }
            set { loginMode = value; }
        }

        public override bool UseWs {
            // Write-only; sets UseWsConfig on the init data object passed to the constructor,
            // which the caller shares.
            set => initData.UseWsConfig = value;
        }

        internal override string GetLogAbleData(string data)
        {
            // Ignores the data argument; the summary reads the registry again on every call.
            return string.Format("Try login User {0} as {1} Versions={2}", loginData.UserName, loginMode, GetFrameworkVersions() + GetWindwosClientVersion() + GetInstalledSpokesVersion());
        }

        public override string ToString()
        {
            return $"{base.ToString()} Interface={LoginServerInterfaceId}";
        }
    }
}
