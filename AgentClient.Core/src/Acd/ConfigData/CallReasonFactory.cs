namespace AgentClient.Core.Acd.ConfigData
{
    using System.Collections.Generic;
    using System.Linq;

    using AgentClient.Core.Communication;

    public static class CallReasonFactory
    {
        /// <summary>
        /// Builds the call reasons of a group from server rows, skipping empty rows.
        /// </summary>
        public static CallReasonCustody CreateCustody(IEnumerable<DataItems> dataItems, bool enabled)
        {
            return new CallReasonCustody(dataItems.Where(item => !item.IsEmpty).Select(item => new CallReason(item)), enabled);
        }
    }
}
