namespace AgentClient.Core.Acd.ConfigData
{
    using System.Collections.Generic;

    using AgentClient.Core.Common;

    /// <summary>
    /// Holds the call reasons of a group and whether they are in use; a reason is looked up by id
    /// or by its code.
    /// </summary>
    public class CallReasonCustody : Custody<CallReason>
    {
        public CallReasonCustody(IEnumerable<CallReason> callReasons, bool enabled) : base(callReasons)
        {
            this.Enabled = enabled;
        }

        public bool Enabled { get; private set; }

        /// <summary>
        /// Null for an unknown code.
        /// </summary>
        public new CallReason this[string code] => base[code];

        public new CallReason this[int id] => base[id];
    }
}
