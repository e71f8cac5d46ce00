/*
 * Flattens a two-level call reason into one immutable record, with the parent as the knot and the
 * child as the leaf. For each side the source ItemId, Name and Description are copied to Id, Code
 * and Name, so Name becomes Code and Description becomes Name. A null side is stored as Id -1 with
 * an empty code and name.
 */
using AgentClient.Core.Acd.ConfigData;

namespace AgentClient.Core.Acd
{
    public class TreeCallReason
    {
        private readonly int knotId;
        private readonly string knotCode;
        private readonly string knotName;
        private readonly int leafId;
        private readonly string leafCode;
        private readonly string leafName;
        /// <summary>
        /// Both arguments may be null independently; for example, a parent without a child gives a
        /// filled knot and LeafId -1.
        /// </summary>
        public TreeCallReason(CallReason parent, CallReason children)
        {
            if (parent != null)
            {
                knotId = parent.ItemId;
                knotCode = parent.Name;
                knotName = parent.Description;
            }
            else
            {
                knotId = -1;
                knotCode = string.Empty;
                knotName = string.Empty;
            }

            if (children != null)
            {
                leafId = children.ItemId;
                leafCode = children.Name;
                leafName = children.Description;
            }
            else
            {
                leafId = -1;
                leafCode = string.Empty;
                leafName = string.Empty;
            }
        }

        public string KnotName
        {
            get { return knotName; }
        }

        public string LeafName
        {
            get { return leafName; }
        }

        public string LeafCode
        {
            get { return leafCode; }
        }

        public int LeafId
        {
            get { return leafId; }
        }

        public string KnotCode
        {
            get { return knotCode; }
        }

        public int KnotId
        {
            get { return knotId; }
        }
    }
}
