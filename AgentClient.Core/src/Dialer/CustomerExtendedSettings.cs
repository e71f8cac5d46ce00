/*
 * Wraps a server settings string in DynamicFlags, split with the fourth and third message
 * separators, and reads typed client options by key with defaults of 0 or false.
 */
using AgentClient.Core.Common;
using AgentClient.CrossCutting;
using System.Globalization;

namespace AgentClient.Core.Dialer
{
    internal class CustomerExtendedSettings : DynamicFlags
    {
        internal CustomerExtendedSettings(string data)
            : base(data, 
                  GlobalConstantValues.MessageSeparator[3].ToString(CultureInfo.InvariantCulture), 
                  GlobalConstantValues.MessageSeparator[2].ToString(CultureInfo.InvariantCulture))
        {
        }

        public int PipeState { get { return GetParameter("ClientIPCType", 0); } }
        public int PipeCode { get { return GetParameter("ClientIPCPausenGrund", 0); } }
        public bool TanEnable { get { return GetParameter("ClientTanEnable", false); } }
        /// <summary>
        /// Inverted flag: update is possible unless ClientUpdateStop is set, so a missing key means
        /// updates are allowed.
        /// </summary>
        public bool UpdatePossible { get { return !GetParameter("ClientUpdateStop", false); } }
        public bool VoIPRecordingPossible { get { return GetParameter("ClientVoIPRecordingPossible", false); } }
        public bool SaveUserName_InRegistry { get { return GetParameter("ClientSaveUserName_InRegistry", false); } }

    }
}
