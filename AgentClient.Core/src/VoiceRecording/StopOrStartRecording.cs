/*
 * Builds the ACD command that starts or stops recording for one theme. The constructors only store
 * their values and log the theme and state. The parameter text is built when CommandParameter is
 * read: either the delete flag or a UMS message id is appended, depending on which constructor was
 * used.
 */
using System.Reflection;
using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.VoiceRecording
{
    internal class StopOrStartRecording : AcdCommand
    {
        readonly int themeId;
        readonly RecodingState state;
        readonly int umsMessageId;
        readonly bool deleteRecording;

        internal StopOrStartRecording(GetId agentId, int themeId, RecodingState state, bool deleteRecording)
            : base(PowerMessageId.AcdStopOrStartRecording, agentId)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            Logger.Debug("{0}.{1} constructed {2} {3}", method.DeclaringType.Name, method.Name, themeId, state);
            this.themeId = themeId;
            this.state = state;
            this.deleteRecording = deleteRecording;
            // Zero here marks the command as having no UMS message id, which makes
            // CommandParameter send the delete flag instead.
            umsMessageId = 0;
        }

        internal StopOrStartRecording(GetId agentId, int themeId, RecodingState state, int umsMessageId, bool deleteRecording)
            : base(PowerMessageId.AcdStopOrStartRecording, agentId)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            // The method name is taken by reflection, so the log line shows the declaring type and
            // the constructor's name.
            Logger.Debug("{0}.{1} constructed {2} {3}", method.DeclaringType.Name, method.Name, themeId, state);
            this.themeId = themeId;
            this.state = state;
            this.umsMessageId = umsMessageId;
            this.deleteRecording = deleteRecording;
        }

        protected override string CommandParameter
        {
            get
            {
                // Example: a state whose numeric value is 2, theme 5 and deleteRecording true
                // gives "2", S[1], "5", S[1], "1".
                if (themeId != 0 && umsMessageId == 0)
                    return string.Format("{0}{1}{2}{1}{3}", state.ToString("d"), PowerMessage.S[1], themeId, deleteRecording ? 1 : 0);
                // With a UMS message id the last field is that id, and deleteRecording is not
                // sent.
                if (themeId != 0 && umsMessageId != 0)
                    return string.Format("{0}{1}{2}{1}{3}", state.ToString("d"), PowerMessage.S[1], themeId, umsMessageId);
                // A theme id of 0 gives an empty parameter, whatever the other values are.
                return string.Empty;
            }
        }
    }
}
