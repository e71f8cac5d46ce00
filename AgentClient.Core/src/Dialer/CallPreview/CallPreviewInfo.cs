/*
 * Holds an immutable call preview snapshot for one agent: a queue position, to-go counters over
 * several time windows plus a total, and a list of detail rows. The parsing constructor takes all
 * values at once. The parameterless one gives zero counters and no rows, which serves as the
 * starting value before data arrives.
 */
using System.Collections.Generic;

namespace AgentClient.Core.Dialer.CallPreview
{
    public class CallPreviewInfo
    {
        private readonly int agentId;
        private readonly int queuePosition;
        private readonly int toGo1Min;
        private readonly int toGo5Min;
        private readonly int toGo15Min;
        private readonly int toGo30Min;
        private readonly int toGo60Min;
        private readonly int toGoTotal;
        private readonly List<CallPreviewDetail> callPreviewDetails;

        public CallPreviewInfo(
            int agentId,
            int queuePosition,
            int toGo1Min,
            int toGo5Min,
            int toGo15Min,
            int toGo30Min,
            int toGo60Min,
            int toGoTotal,
            IEnumerable<CallPreviewDetail> previewDetails)
        {
            this.agentId = agentId;
            this.toGoTotal = toGoTotal;
            this.toGo60Min = toGo60Min;
            this.toGo30Min = toGo30Min;
            this.toGo15Min = toGo15Min;
            this.toGo5Min = toGo5Min;
            this.toGo1Min = toGo1Min;
            this.queuePosition = queuePosition;
            // Copies the incoming sequence into a private list, so later changes to the caller's
            // collection do not reach this snapshot. The List constructor throws
            // ArgumentNullException if previewDetails is null.
            callPreviewDetails = new List<CallPreviewDetail>(previewDetails);
        }

        /// <summary>
        /// Leaves every counter at 0 but still creates the list, so Details is an empty sequence
        /// and never null.
        /// </summary>
        public CallPreviewInfo()
        {
            callPreviewDetails = new List<CallPreviewDetail>();
        }

        public int AgentId
        {
            get
            {
                return agentId;
            }
        }

        public int QueuePosition
        {
            get
            {
                return queuePosition;
            }
        }

        public int ToGo1Min
        {
            get
            {
                return toGo1Min;
            }
        }

        public int ToGo5Min
        {
            get
            {
                return toGo5Min;
            }
        }

        public int ToGo15Min
        {
            get
            {
                return toGo15Min;
            }
        }

        public int ToGo30Min
        {
            get
            {
                return toGo30Min;
            }
        }

        public int ToGo60Min
        {
            get
            {
                return toGo60Min;
            }
        }

        public int ToGoTotal
        {
            get
            {
                return toGoTotal;
            }
        }

        /// <summary>
        /// Exposes the list only as IEnumerable. The controller copies it with AddRange instead of
        /// keeping this reference.
        /// </summary>
        public IEnumerable<CallPreviewDetail> Details
        {
            get
            {
                return callPreviewDetails;
            }
        }
    }
}
