/*
 * Keeps four recall offsets, each divided by 60 when stored. GetValue picks one by system result
 * code.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer
{
    public class RecallOffsets
    {
        private readonly int busy;
        private readonly int noAnswer;
        private readonly int other;
        private readonly int voiceBox;

        public RecallOffsets(int busyOffset, int noAnswerOffset, int otherOffset, int voiceBoxOffset)
        {
            // Integer division truncates toward zero: 150 gives 2, 59 gives 0, -90 gives -1.
            this.busy = busyOffset/60;
            this.noAnswer = noAnswerOffset/60;
            this.other = otherOffset/60;
            this.voiceBox = voiceBoxOffset/60;
        }

        public int GetValue(SystemResultCodeValue systemResultCode)
        {
            switch (systemResultCode)
            {
                case SystemResultCodeValue.ConnectVoiceBox:
                    return voiceBox;
                case SystemResultCodeValue.NoConnectBusy:
                    return busy;
                case SystemResultCodeValue.NoConnectNoAnswer:
                    return noAnswer;
                case SystemResultCodeValue.NoConnectOther:
                    return other;
                default:
                    // Any result code other than the four listed maps to 0.
                    return 0;
            }
        }
    }
}
