/*
 * Encodes and decodes a pipe message of four integers separated by semicolons: kid, agent id,
 * service and state. Parsing accepts exactly four non-empty fields and sets IsValid. Equality and
 * hashing cover all five values.
 */
using System;

namespace AgentClient.Core
{
    public class PipeMessage
    {
        private const string div = ";";
        private int kid = 0;
        private int agentId = 0;
        private ActiveService currentService = ActiveService.unknown;
        private ActiveState currentState = ActiveState.unknown;

        public PipeMessage(string message)
        {
            // Empty fields are dropped, so "5;;12;2;1" still yields four parts. Example:
            // "5;12;2;1" gives kid 5, agent id 12, service (ActiveService)2 and state
            // (ActiveState)1. A field that is not a number becomes 0 without making the message
            // invalid.
            string[] data = message.Split(new string[] { div }, StringSplitOptions.RemoveEmptyEntries);
            if (data.Length == 4)
            {
                int.TryParse(data[0], out kid);
                int.TryParse(data[1], out agentId);
                int dNr = 0;
                int.TryParse(data[2], out dNr);
                currentService = (ActiveService)dNr;
                dNr = 0;
                int.TryParse(data[3], out dNr);
                currentState = (ActiveState)dNr;
                IsValid = true;
            }
            else
            {
                IsValid = false;
            }
        }
        /// <summary>
        /// IsValid stays false here, so such an instance never equals a parsed valid message with
        /// the same fields.
        /// </summary>
        public PipeMessage(int kid, int agentId, ActiveService service, ActiveState state)
        {
            this.kid = kid;
            this.agentId = agentId;
            this.currentService = service;
            this.currentState = state;
        }
        public int KId
        {
            get { return kid; }
        }
        public int AgentId
        {
            get { return agentId; }
        }
        public ActiveService CurrentService
        {
            get { return currentService; }
        }
        public ActiveState CurrentState
        {
            get { return currentState; }
        }
        public bool IsValid { get; private set; }
        /// <summary>
        /// Writes the fields in the order the parsing constructor reads them, for example
        /// "5;12;2;1".
        /// </summary>
        public string GetMessage()
        {
            return KId + div + AgentId + div + (int)CurrentService + div + (int)CurrentState;

        }

        public override bool Equals(object obj)
        {
            PipeMessage x = obj as PipeMessage;
            if (x != null)
                return x.IsValid == IsValid
                    && x.KId == KId
                    && x.AgentId == AgentId
                    && x.CurrentService == CurrentService
                    && x.CurrentState == CurrentState;
            return false;
        }

        /// <summary>
        /// Combines the same values that Equals compares, starting from 97 and multiplying by 113
        /// at each step. Under C#'s default unchecked context, overflow wraps.
        /// </summary>
        public override int GetHashCode()
        {

            int hash = 97;

            hash = 113 * hash + this.IsValid.GetHashCode();

            hash = 113 * hash + this.KId.GetHashCode();
            hash = 113 * hash + this.AgentId.GetHashCode();
            hash = 113 * hash + this.CurrentService.GetHashCode();
            hash = 113 * hash + this.CurrentState.GetHashCode();

            return hash;


        }
    }
}
