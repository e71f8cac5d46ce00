/*
 * Exception for a conference id that cannot be found; its overridden Message formats the id
 * instead of using the base message.
 */
using System;

namespace AgentClient.Core.TapiController {
    public class AcdConferenceNotFoundException : Exception {
        private readonly int conferenceId;

        public AcdConferenceNotFoundException(int conferenceId) {
            this.conferenceId = conferenceId;
        }

        public override string Message {
            get { return $"{nameof(AcdConferenceNotFoundException)} Id={conferenceId} not found!"; }
        }
    }
}
