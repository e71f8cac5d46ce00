/*
 * Parses the server's login confirmation into agent, phone-number and session fields, and lets the
 * client switch the active agent number afterwards. The data is a nested record read with two- and
 * three-level indexes; because DataItems returns empty nodes for missing indexes, absent fields
 * mostly fall back to defaults, and any exception is logged and leaves later fields unset. The
 * current agent number starts as the standard number; ChangeAgentNumber and
 * SetAgentNumberExtension change it and raise CompleteNumberChanged. GetLogAbleData returns the
 * message text with the PIN masked for logging.
 */
using System;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
    /// <summary>
    /// Represents a generic login response/reply.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.LoginConfirm)]
    public class LoginConfirm : PowerMessage, ILoginResponse
    {
        #region Attributes, Properties

        /// <summary>
        /// The login result of the server.
        /// </summary>
        private readonly LoginResult loginResult;
        private readonly int agentId;
        private readonly string agentName;
        private readonly bool outDial;
        private readonly AgentNumber standardAgentNumber;
        private readonly bool alternateNumberActive;
        private readonly AgentNumber alternateAgentNumber;
        /// <summary>
        /// Not readonly: holds either standardAgentNumber or alternateAgentNumber and is replaced
        /// by ChangeAgentNumber.
        /// </summary>
        private AgentNumber currentAgentNumber;
        private readonly MonitoringMode monitoringMode;
        private readonly BlendingPartner blendingPartner;
        private readonly bool isTapiAgent;
        private readonly bool isSnomAgent;
        private readonly bool hasAppointment;
        private readonly string serverSessionKey;
        private readonly int tapiControllerCallsCount;
        private readonly int tapiControllerPermLineId;

        private bool dataChannelSupported;

        internal bool DataChannelSupported
        {
            get { return this.dataChannelSupported; }
        }

        /// <summary>
        /// Gets or the perm line id of a working tapi connection.
        /// 0... no (existent) working connection. MSoftCommPV works fine.
        /// </summary>
        public int TapiControllerPermLineId
        {
            get { return this.tapiControllerPermLineId; }
        }

        /// <summary>
        /// Gets the count of established calls.
        /// </summary>
        internal int TapiControllerCallsCount
        {
            get { return this.tapiControllerCallsCount; }
        }

        /// <summary>
        /// Gets the response of the server (successful or reason of rejection).
        /// </summary>
        public LoginResult Result
        {
            get { return this.loginResult; }
        }

        /// <summary>
        /// Gets an own encrypted server session key.
        /// </summary>
        public string ServerSessionKey
        {
            get { return this.serverSessionKey; }
        }

        /// <summary>
        /// Gets the agent name.
        /// </summary>
        public string Name
        {
            get { return agentName; }
        }

        /// <summary>
        /// Gets the outdial feauture enabled status.
        /// </summary>
        public bool OutDial
        {
            get { return this.outDial; }
        }

        [SurpressFieldLog]
        public string LoginPin { get; private set; }

        [SurpressFieldLog]
        public string PwdOldLink { get; private set; }

        /// <summary>
        /// Gets the complete agent number (pswd/complete dnis, standard).
        /// </summary>
        public AgentNumber CurrentAgentNumber
        {
            get { return this.currentAgentNumber; }
        }

        public AgentNumber ChangeAgentNumber()
        {
            // Toggles from the standard number to the alternate, and from anything else back to
            // the standard. When no alternate number is active the alternate is null, so the
            // current number becomes null and IsAgentNumberExtensionRequired reports true.
            this.currentAgentNumber = currentAgentNumber == standardAgentNumber ? AlternateAgentNumber : standardAgentNumber;
            InvokeCompleteNumberChanged();
            return this.currentAgentNumber;
        }

        public event EventHandler<AgentNumberEventArgs> CompleteNumberChanged;

        public void InvokeCompleteNumberChanged()
        {
            try
            {
                // With no subscribers there is nothing to do; exceptions thrown by handlers are
                // logged and swallowed, so the caller's change still stands.
                if (CompleteNumberChanged == null) return;
                var e = new AgentNumberEventArgs(this.currentAgentNumber);
                CompleteNumberChanged(this, e);
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        public void SetAgentNumberExtension(string extension)
        {
            this.currentAgentNumber.Extension = extension;
            // Read after the extension is set, so LastCompleteNumber is taken from the number as
            // it is now.
            this.currentAgentNumber.LastCompleteNumber = this.currentAgentNumber.CompleteNumber;
            InvokeCompleteNumberChanged();
        }

        public bool IsAgentNumberExtensionRequired
        {
            get
            {
                // No current number counts as needing an extension; otherwise only an incomplete
                // number without an extension yet needs one.
                if (currentAgentNumber == null) return true;
                return this.currentAgentNumber.Incomplete && String.IsNullOrEmpty(currentAgentNumber.Extension);
            }
        }

        /// <summary>
        /// Gets whether the GSST alternate number is active or not.
        /// </summary>
        public bool AlternateNumberActive
        {
            get { return this.alternateNumberActive; }
        }

        /// <summary>
        /// Gets the agent identifier.
        /// </summary>
        public int AgentId
        {
            get { return this.agentId; }
        }

        public MonitoringMode MonitoringMode
        {
            get { return this.monitoringMode; }
        }

        public BlendingPartner BlendingPartner
        {
            get { return blendingPartner; }
        }

        public bool IsTapiAgent
        {
            get { return this.isTapiAgent; }
        }

        public bool IsTapiOrSnomAgent
        {
            get { return this.isTapiAgent || this.isSnomAgent; }
        }

        internal bool IsSnomAgent
        {
            get { return this.isSnomAgent; }
        }

        internal bool HasAppointment
        {
            get { return this.hasAppointment; }
        }

        /// <summary>
        /// Gets the terminating status.
        /// </summary>
        public bool Successful
        {
            // Only LoginResult.Success counts; a constructor failure before field 0 was read
            // leaves the enum's default value.
            get { return Result == LoginResult.Success; }
        }

        public AgentNumber AlternateAgentNumber
        {
            get { return this.alternateAgentNumber; }
        }

        public ushort ServerInterfaceId { get; private set; }

        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="header">The power message header.</param>
        /// <param name="data">The power message data.</param>
        public LoginConfirm(PowerHeader header, string data)
            : base(header)
        {
            try
            {
                var dataItems = new DataItems(data);

                ServerInterfaceId = header.ServerInterfaceId;

                // Group 0 holds the result code, group 1 the agent identity, group 2 phone and
                // feature flags, and group 3 session and TAPI data.
                loginResult = (LoginResult)dataItems[0][0].GetInt();

                agentId = dataItems[1][0].GetInt(0);
                agentName = dataItems[1][1].GetString(string.Empty);
                int blendingPartnerId = dataItems[1][2].GetInt(0);
                string name = dataItems[1][3].GetString(string.Empty);
                // Without a non-zero partner id BlendingPartner stays null and the name is
                // discarded.
                if (blendingPartnerId != 0)
                    this.blendingPartner = new BlendingPartner(blendingPartnerId, name);
                PwdOldLink = dataItems[1][4].GetString(string.Empty);
                LoginPin = dataItems[1][5].GetString(string.Empty);

                outDial = dataItems[2][0].GetBool(false);

                // Read first because both the standard and the alternate agent number are built
                // with it; GetBool() here accepts only integers.
                var stationIsExtensionBased = dataItems[2][3].GetBool();

                string lastCompleteNumber = dataItems[2][2].GetString().Trim();

                standardAgentNumber = new AgentNumber(dataItems[2][1].GetString().Trim(), stationIsExtensionBased, (AgentNumberType)dataItems[2][8].GetInt(0));
                // If the server sent no last complete number, the standard number's own complete
                // number is used.
                standardAgentNumber.LastCompleteNumber = string.IsNullOrEmpty(lastCompleteNumber) ? standardAgentNumber.CompleteNumber : lastCompleteNumber;

                this.currentAgentNumber = standardAgentNumber;

                this.monitoringMode = (MonitoringMode)dataItems[2][5].GetInt();
                this.isTapiAgent = dataItems[2][6].GetBool(false);

                this.alternateNumberActive = dataItems[2][9].GetBool(false);

                // Only built when the alternate flag is set; otherwise null, which
                // ChangeAgentNumber can make current.
                this.alternateAgentNumber = this.alternateNumberActive
                    ? new AgentNumber(dataItems[2][10].GetString(string.Empty).Trim(), stationIsExtensionBased, (AgentNumberType)dataItems[2][11].GetInt(0))
                    : null;

                // A missing channel field counts as 1.
                this.SetSupportedChannelTypes((BitwiseChannelType)dataItems[2][12].GetInt(1));

                this.serverSessionKey = dataItems[3][0].GetString();

                this.tapiControllerCallsCount = dataItems[3][1].GetInt(0);
                this.tapiControllerPermLineId = dataItems[3][2].GetInt(0);
                // Read after group 3, so a failure while reading the session key or TAPI values
                // also leaves these at false. The appointment flag is one level deeper, in
                // sub-field 0 of [2][14].
                this.isSnomAgent = dataItems[2][13].GetBool(false);
                this.hasAppointment = dataItems[2][14][0].GetBool(false);

            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Matches exact enum values, not bits: only Data, LiveAndData and LiveDataAndTransfer
        /// enable the data channel, and any other value or combination disables it.
        /// </summary>
        private void SetSupportedChannelTypes(BitwiseChannelType channelTypes)
        {
            switch (channelTypes)
            {
                case BitwiseChannelType.Data:
                case BitwiseChannelType.LiveAndData:
                case BitwiseChannelType.LiveDataAndTransfer:
                    this.dataChannelSupported = true;
                    break;
                default:
                    this.dataChannelSupported = false;
                    break;
            }
        }

        internal override string GetLogAbleData(string data)
        {
            // Parsed as editable so the PIN field can be replaced and the text rebuilt; the
            // message data passed in is not changed.
            var dataItems = new DataItems(data, 0, true);
            // A non-empty PIN field [1][5] is replaced with a fixed marker through the indexer,
            // which rebuilds group 1; the top level must then be rebuilt as well. With no PIN the
            // text is returned as passed in. Rebuilding trims trailing separators, so the masked
            // text may lose trailing empty fields.
            if (dataItems[1][5]?.IsEmpty == false)
            {
                dataItems[1][5] = new DataItems("[PIN]");
                dataItems.RebuildLayerValue();
            }
            return dataItems.LayerValue;
        }

        #endregion
    }
}
