/*
 * Holds the transit header of a call: its call id, node, pid and FSM value. It implements
 * ITransitInfo by returning itself, so it can be passed wherever an ITransitInfo source is
 * expected.
 */
using AgentClient.Core.Supervisor;

namespace AgentClient.Core.TapiController
{
    public class TransitInfo : ITransitInfo
    {
        public TransitInfo(int callId, int node, int pid, int fsm)
        {
            CallId = callId;
            Node = node;
            Pid = pid;
            Fsm = fsm;
        }

        /// <summary>
        /// For sources that carry no FSM value, such as InfoResponse; Fsm is set to 0.
        /// </summary>
        public TransitInfo(int callId, int node, int pid)
            :this(callId,node,pid,0)
        {
        }

        public int CallId { get; private set; }

        public int Node { get; private set; }

        public int Pid { get; private set; }

        public int Fsm { get; private set; }

        public override string ToString()
        {
            return string.Format("ComcernedId={0}, Node={1}, Pid={2}, FSM={3}", CallId, Node, Pid, Fsm);
        }

        /// <summary>
        /// Implemented explicitly, so the property is reached only through an ITransitInfo
        /// reference.
        /// </summary>
        TransitInfo ITransitInfo.TransitInfo
        {
            get
            { 
                return this; 
            }
        }
    }
}
