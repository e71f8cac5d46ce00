/*
 * Exception for a call id that could not be found; its Message override builds the text from that
 * id.
 */
using System;

namespace AgentClient.Core.TapiController {
    class AcdCallNotFoundException : Exception {
        private readonly int callId;

        public AcdCallNotFoundException(int callId) {
            this.callId = callId;
        }

        public override string Message {
            get { return $"{nameof(AcdCallNotFoundException)} Id={callId} not found!"; }
        }
    }
}
