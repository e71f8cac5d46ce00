/*
 * Builds an ordered collection of call reasons from data-item rows, indexed by id and by code.
 * Enumeration follows the original row order, while lookups go through the dictionaries.
 */
using System.Collections;
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.ConfigData
{
    public class CallReasonCollection : IEnumerable<CallReason>
    {
        private readonly List<CallReason> callReasons;
        private readonly Dictionary<int, CallReason> callReasonsById;
        private readonly Dictionary<string, CallReason> callReasonsByCode;

        private CallReasonCollection()
        {
            callReasons = new List<CallReason>();
            callReasonsById = new Dictionary<int, CallReason>();
            callReasonsByCode = new Dictionary<string, CallReason>();
        }

        /// <summary>
        /// Empty rows are skipped. When two rows share an id or code, the later one replaces the
        /// earlier in that dictionary, but both stay in the list and are enumerated.
        /// </summary>
        public CallReasonCollection(IEnumerable<DataItems> dataItems)
            : this()
        {
            foreach (var callReasonDataItems in dataItems)
            {
                if (callReasonDataItems.IsEmpty)
                {
                    continue;
                }
                var callReason = new CallReason(callReasonDataItems);
                callReasons.Add(callReason);
                callReasonsById[callReason.ItemId] = callReason;
                callReasonsByCode[callReason.Name] = callReason;
            }
        }

        /// <summary>
        /// An unknown id yields null instead of throwing, because the TryGetValue result is ignored
        /// and the out value stays default.
        /// </summary>
        public CallReason this[int id]
        {
            get
            {
                CallReason callReason;
                callReasonsById.TryGetValue(id, out callReason);
                return callReason;
            }
        }

        #region IEnumerable<CallReason> Members

        public IEnumerator<CallReason> GetEnumerator()
        {
            foreach (var callReason in callReasons)
                yield return callReason;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }

}
