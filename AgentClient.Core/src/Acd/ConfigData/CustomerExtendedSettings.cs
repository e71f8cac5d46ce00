/*
 * Exposes customer-wide extended settings as typed properties over a key/value flag string. The
 * base class parses the data using two message separator characters. Each property looks up one
 * key with a fallback value, and a few properties add validation, inversion or a constant answer.
 * Properties backed by "AcpFlag" keys in the first region are internal, while the client options
 * are public.
 */
using System.Globalization;
using AgentClient.Core.Common;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.ConfigData
{
    public class CustomerExtendedSettings : DynamicFlags
    {
        /// <summary>
        /// Fallback for the non-voice polling interval, also used when the configured value is out
        /// of range.
        /// </summary>
        public const int DefaultNonVoiceRequestInterval = 5;

        /// <summary>
        /// The fourth and third message separator characters are passed to the base parser as
        /// invariant-culture strings.
        /// </summary>
        internal CustomerExtendedSettings(string data) : base(
                                                              data,
                                                              GlobalConstantValues.MessageSeparator[3].ToString(CultureInfo.InvariantCulture),
                                                              GlobalConstantValues.MessageSeparator[2].ToString(CultureInfo.InvariantCulture))
        {
        }

        #region AcpFlag

        /// <summary>
        /// Missing keys give the second GetParameter argument, so every flag here defaults to off
        /// unless the data sets it.
        /// </summary>
        internal bool WindowsLockPauseEnabled
        {
            get { return GetParameter("AcpFlag_ScreenLock_AutoPause", false); }
        }

        internal bool WindowsUnlockPauseEnabled
        {
            get { return GetParameter("AcpFlag_ScreenUnlock_AutoReady", false); }
        }

        /// <summary>
        /// A missing key gives pause code id 0.
        /// </summary>
        internal int WindowsLockPauseCodeId
        {
            get { return GetParameter("AcpFlag_ScreenLock_PausenCode", 0); }
        }

        internal bool SendHangUpNotReadyWhenHangUpWhileRinging
        {
            get { return GetParameter("AcpFlag_HangUpWhileRinging_NotReady", false); }
        }

        internal bool UseNewMessageIdForUmsReady
        {
            get { return GetParameter("AcpFlag_UseNewMessageId_UmsReady", false); }
        }

        internal bool FixTapiDisconnectStateMissing
        {
            get { return GetParameter("AcpFlag_FixTapiDisconnectStateMissing", false); }
        }


        internal bool SaveUserNameInRegistry
        {
            get { return GetParameter("AcpFlag_SaveUserName_InRegistry", false); }
        }


        internal bool GuidelineSaveNotBeforeComplete
        {
            get { return GetParameter("AcpFlag_GuidelineSave_NotBeforeComplete", false); }
        }

        internal bool SetReadyNotBeforeGuidelineSaved
        {
            get { return GetParameter("AcpFlag_SetReady_NotBeforeGuidelineSaved", false); }
        }

        internal bool OpenCtiEnabled
        {
            get { return GetParameter("AcpFlag_OpenCti_Enabled", false); }
        }


        internal bool OpenCtiHttpsEnabled
        {
            get { return GetParameter("AcpFlag_OpenCtiHttps_Enabled", false); }
        }


        internal bool AgentMonitorNumberDisabled
        {
            get { return GetParameter("AcpFlag_AgentMonitorNumber_Disabled", false); }
        }

        internal bool AbleToAnswerCallIfTapiControllerAvailable
        {
            get { return GetParameter("AcpFlag_AbleToAnswerCall_IfTapiControllerAvailable", false); }
        }


        internal bool NotShowBreakReasonInAgentMonitor
        {
            get { return GetParameter("AcpFlag_NotShowBreakReason_InAgentMonitor", false); }
        }

        internal bool VbScriptAvailable
        {
            get { return GetParameter("AcpFlag_VBScriptAvailable", false); }
        }

        internal bool MustFillInTanForSupportMail
        {
            get { return GetParameter("AcpFlag_MustFillInTanForSupportMail", false); }
        }

        internal bool OnlyOneCallReasonForCall
        {
            get { return GetParameter("AcpFlag_OnlyOneCallReasonForCall", false); }
        }

        internal bool UseGroupFilterFromLayout
        {
            get { return GetParameter("AcpFlag_UseGroupFilterFromLayout", false); }
        }

        internal bool DisableUmsCancel
        {
            get { return GetParameter("AcpFlag_DisableUmsCancel", false); }
        }

        internal bool AcpFlagEnableSocketApi
        {
            get { return GetParameter("AcpFlag_Enable_SocketAPI", false); }
        }

        /// <summary>
        /// The property name keeps the key's own spelling.
        /// </summary>
        internal bool AcpFlag_OpenChatInExternalBrowser
        {
            get { return GetParameter("AcpFlag_OpenChatInExternalBrowser", false); }
        }

        #endregion

        #region Client

        /// <summary>
        /// Integer client options fall back to 0 when the key is absent.
        /// </summary>
        public int PipeState
        {
            get { return GetParameter("ClientIPCType", 0); }
        }

        public int PipeCode
        {
            get { return GetParameter("ClientIPCPausenGrund", 0); }
        }

        public bool DefaultQuickDialTarget
        {
            get { return GetParameter("ClientDefaultQuickDialTarget", false); }
        }

        public bool DockBarWaitingField
        {
            get { return GetParameter("ClientDockBarWaitingField", false); }
        }

        public bool DockBarStyleOption
        {
            get { return GetParameter("ClientDockBarStyleOption", false); }
        }

        public bool ShowCallinAgentName
        {
            get { return GetParameter("ClientShowCallinAgentName", false); }
        }

        /// <summary>
        /// A configured value below 1 is logged and replaced by the default: 0 or -3 become 5,
        /// while 2 stays 2; an absent key also gives 5.
        /// </summary>
        public int NonVoiceRequestInterval
        {
            get
            {
                int nonVoiceRequestInterval = GetParameter("ClientNonVoiceRequestInterval", DefaultNonVoiceRequestInterval);
                if (nonVoiceRequestInterval < 1)
                {
                    Logger.Error("{0}: Value to small: {1}. Using: {2}",
                                 Logger.GetMyFullName(),
                                 nonVoiceRequestInterval,
                                 DefaultNonVoiceRequestInterval);
                    nonVoiceRequestInterval = DefaultNonVoiceRequestInterval;
                }

                return nonVoiceRequestInterval;
            }
        }

        /// <summary>
        /// Unlike most flags, this one defaults to true when the key is absent.
        /// </summary>
        public bool UseDotNetBrowserInBrowserWindow
        {
            get
            {
                var useDotNetBrowser = GetParameter("ClientUseDotNetBrowser", true);

                return useDotNetBrowser;
            }
        }

        /// <summary>
        /// Always false, independent of the data.
        /// </summary>
        public bool ClientDemoMode
        {
            get { return false; }
        }

        public bool ClientHistoryWithoutContact
        {
            get { return GetParameter("ClientHistoryWithoutContact", false); }
        }

        public bool EnableEMSTo
        {
            get { return GetParameter("ClientEmsAllowExternalAddress", false); }
        }

        /// <summary>
        /// Reads the "ClientEmsAllowBCC" key despite the CC in its name.
        /// </summary>
        public bool EnableEMSCC
        {
            get { return GetParameter("ClientEmsAllowBCC", false); }
        }

        public bool EnableInterimReplies
        {
            get { return GetParameter("ClientEmsInterimReplies", false); }
        }

        public bool NonVoiceMailHistoryEditable
        {
            get { return GetParameter("ClientNonVoiceMailHistoryEditable", false); }
        }

        public bool EmsShowFromMailaddrInFwd
        {
            get { return GetParameter("ClientEmsShowFromMailaddrInFwd", false); }
        }

        /// <summary>
        /// Defaults to 10 when no buffer size is configured.
        /// </summary>
        public int OpenCTIBufferSize
        {
            get { return GetParameter("AcpFlag_OpenCTI_Buffer", 10); }
        }

        public bool AgentMonitorStateDisabled
        {
            get { return GetParameter("AcpFlag_AgentMonitorStateDisabled", false); }
        }

        /// <summary>
        /// Inverts the stop flag, so an absent key means updates are possible.
        /// </summary>
        public bool UpdatePossible
        {
            get { return !GetParameter("ClientUpdateStop", false); }
        }

        public bool VoIPRecordingPossible
        {
            get { return GetParameter("ClientVoIPRecordingPossible", false); }
        }

        public bool ExternalForwardPossible
        {
            get { return GetParameter("ClientNonVoiceRedirectionToAnyone", false); }
        }

        public bool EMSContactBookAllow
        {
            get { return GetParameter("ClientNonVoiceRedirectionToContact", false); }
        }

        public string EMSSendToBCC
        {
            // Returns an empty string when no address is configured.
            get { return GetParameter("ClientEMSSendToBCC", string.Empty); }
        }

        /// <summary>
        /// Always true, independent of the data.
        /// </summary>
        public bool ManualGroupsChange
        {
            get { return true; }
        }

        public bool UseLyncIntegration
        {
            get { return GetParameter("ClientUseLyncIntegration", false); }
        }

        #endregion
    }
}
