/*
 * Parses the server's answer to the init request into read-only fields, choosing one of two field
 * layouts by the header's ServerInterfaceId. Interface ids above 0x10 carry an authentication type
 * in field 0 and user-system links in sub-fields of field 8; lower ids carry a username flag in
 * field 0, the web-login flag in field 7 and the message size in field 9. All parsing runs inside
 * one try block, so a failure logs the exception and leaves every field not yet assigned at its
 * default. The arrival time is stored too, and DiffTimeSpan and DiffTimeSpanRoundOnHours compare
 * the server time stamp with it.
 */
using System;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
    /// <summary>
    /// Represents a response for a general (anonymous) request.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.InitResponse)]
    public class InitResponse : PowerMessage, IInitResponse
    {
        private readonly bool usernameRequired;
        private readonly bool pinObfuscated;
        private readonly bool disableCrypting;
        private readonly bool demoRequiredWebLogin;
        private readonly Version serverVersion;
        private readonly string hashClientCheck;
        private readonly string agentServerName;
        private readonly string serverMachineName;
        private readonly DateTime timeStamp;
        private readonly DateTime initTime;
        private readonly int maxMessageSize;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="header">The power message header.</param>
        /// <param name="data">The power message data.</param>
        public InitResponse(PowerHeader header, string data)
            : base(header)
        {
            try
            {
                var dataItems = new DataItems(data);

                // Local clock reading taken on arrival; DiffTimeSpan subtracts it from the
                // server's time stamp.
                initTime = DateTime.Now.ToLocalTime();
                this.ServerInterfaceId = header.ServerInterfaceId;
                Logger.Debug("{0} ServerInterfaceId={1}", Logger.GetMyFullName(), this.ServerInterfaceId);

                // 0x10 is 16, the same threshold above which LoginRequest Base64-encodes user name
                // and password.
                if (header.ServerInterfaceId > 0x10)
                {
                    this.AuthenticatenType = (AuthenticatenType)dataItems[0].GetInt(0);
                    // Every authentication type except PINOnly requires a user name.
                    this.usernameRequired = this.AuthenticatenType != AuthenticatenType.PINOnly;

                    // Version needs at least major.minor; a malformed text throws and, through the
                    // outer catch, leaves all later fields unset.
                    this.serverVersion = new Version(dataItems[1].GetString("0.0.0"));
                    this.pinObfuscated = dataItems[2].GetBool(false);
                    this.timeStamp = dataItems[3].GetDateTime(DateTime.MinValue);
                    this.hashClientCheck = dataItems[4].GetString(string.Empty);
                    this.disableCrypting = dataItems[5].GetBool(false);

                    // Field 6 holds the agent server name and machine name joined by '@'; without
                    // an '@' the [1] index throws, and the remaining fields, including
                    // maxMessageSize, stay at their defaults.
                    var agentServerNames = dataItems[6].GetString().Split('@');
                    this.agentServerName = agentServerNames[0];
                    this.serverMachineName = agentServerNames[1];

                    // Always true in this layout; only the older layout reads it from the message.
                    demoRequiredWebLogin = true;
                    // 256000 is used when the field is missing or not an integer.
                    this.maxMessageSize = dataItems[7].GetInt(256000);
                    UserSystemLink = dataItems[8][0].GetString();
                    // Falls back to the first link only when sub-field 1 is missing; a present but
                    // empty sub-field gives an empty string.
                    UserSystemForgottenLink = dataItems[8][1].GetString(UserSystemLink);

                }
                else
                {
                    // Older layout: no authentication type is read, so AuthenticatenType keeps its
                    // default and both link properties stay null.
                    usernameRequired = dataItems[0].GetBool(false);
                    serverVersion = new Version(dataItems[1].GetString("0.0.0"));
                    pinObfuscated = dataItems[2].GetBool(false);
                    timeStamp = dataItems[3].GetDateTime(DateTime.MinValue);
                    hashClientCheck = dataItems[4].GetString(string.Empty);
                    disableCrypting = dataItems[5].GetBool(false);

                    var agentServerNames = dataItems[6].GetString().Split(new[] { '@' });
                    agentServerName = agentServerNames[0];
                    serverMachineName = agentServerNames[1];

                    // GetValue(out bool) reads only integers, so the text true gives false here;
                    // field 8 is not read in this layout.
                    dataItems[7].GetValue(out demoRequiredWebLogin);
                    maxMessageSize = dataItems[9].GetInt(256000);
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        public TimeSpan DiffTimeSpanRoundOnHours
        {
            get
            {
                var rounded = new TimeSpan();

                // Works on the absolute difference and restores the sign afterwards, so positive
                // and negative offsets round alike.
                long diffSeconds = (long)Math.Abs(DiffTimeSpan.TotalSeconds);
                // Differences up to 30 minutes round to zero. Otherwise whole hours are counted
                // and a remainder over 30 minutes rounds up: 6000 s is 1 h plus 2400 s, so 2 h;
                // -5400 s is 1 h with exactly 1800 s left, which does not round up, so -1 h.
                if (diffSeconds > 30 * 60)
                {
                    //::Rundung auf 1h
                    int diffHours = (int)(diffSeconds / (60 * 60));
                    int diffSeconds2 = (int)(diffSeconds % (60 * 60));
                    if (diffSeconds2 > (30 * 60)) diffHours++;
                    if (DiffTimeSpan.TotalSeconds < 0) diffHours *= -1;
                    rounded = new TimeSpan(diffHours, 0, 0);
                }

                return rounded;
            }
        }

        public TimeSpan DiffTimeSpan
        {
            get { return timeStamp - this.initTime; }
        }

        public DateTime InitTimeStamp
        {
            get { return timeStamp; }
        }

        /// <summary>
        /// Gets the status indication whether a cm username is required or not.
        /// </summary>
        public bool UsernameRequired
        {
            get { return this.usernameRequired; }
        }

        /// <summary>
        /// Gets the server version.
        /// </summary>
        public Version ServerVersion
        {
            get { return serverVersion; }
        }

        /// <summary>
        /// Gets the status indication whether a PIN is obfuscated or not.
        /// </summary>
        public bool PinObfuscated
        {
            get { return pinObfuscated; }
        }

        /// <summary>
        /// Gets the obfuscated client (*.NET-Framework) version check.
        /// </summary>
        public string HashClientCheck
        {
            get { return hashClientCheck; }
        }

        public bool DisableCrypting
        {
            get { return disableCrypting; }
        }

        public string UserSystemLink { get; private set; }
        public string UserSystemForgottenLink { get; private set; }

        /// <summary>
        /// Gets the name of the AGC peer used in L3 domain system.
        /// </summary>
        public string AgentServerName
        {
            get { return this.agentServerName; }
        }

        /// <summary>
        ///  Gets the textname of the AGC machine in levels 1-2.
        /// </summary>
        public string ServerMachineName
        {
            get { return serverMachineName; }
        }

        public bool DemoRequiredWebLogin
        {
            get { return demoRequiredWebLogin; }
        }

        public ushort ServerInterfaceId { get; private set; }

        public AuthenticatenType AuthenticatenType { get; private set; }

        public override string ToString()
        { 
            return string.Format("InitResponse ServerName={0} ({1}), TimeStamp={2}", this.agentServerName,
                this.serverMachineName, this.timeStamp);
        }

        /// <summary>
        /// Both Successful and Accurate are constant true for this response type.
        /// </summary>
        public bool Successful
        {
            get { return true; }
        }

        public bool Accurate
        {
            get { return true; }
        }

        public int MaxMessageSize
        {
            get { return maxMessageSize; }
        }
    }
}
