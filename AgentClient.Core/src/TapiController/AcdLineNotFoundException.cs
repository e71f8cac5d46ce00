/*
 * Exception for a line device id that cannot be resolved; the id is formatted into the overridden
 * Message.
 */
using System;

namespace AgentClient.Core.TapiController {
    public class AcdLineNotFoundException : Exception {
        private readonly int lineDeviceId;

        public AcdLineNotFoundException(int lineDeviceId) {
            this.lineDeviceId = lineDeviceId;
        }

        public override string Message {
            get { return $"{nameof(AcdLineNotFoundException)} Id={lineDeviceId} not found!"; }
        }
    }
}
