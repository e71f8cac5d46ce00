/*
 * Turns the incoming phantom call state message into typed, read-only values. The constructor
 * splits the payload into DataItems and reads eight positional fields in a fixed order. It passes
 * a default value to each getter, and the properties then expose the parsed values. Only the state
 * itself can be changed after construction.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.CallControl
{
    /// <summary>
    /// The attribute binds this type to the AcdPhantomCallState message id.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.AcdPhantomCallState)]
    public class AcdPhantomCallState : PowerMessage
    {
        private PhantomCallStateInfo phantomCallStateInfo;
        private readonly int consultedAgentid;
        private readonly string consultedAgentName;
        private readonly int consultedGroupId;
        private readonly string consultedGroupName;
        private readonly string consultedNumber;
        private readonly int waitingPosition;
        private readonly int waitingTime;

        public AcdPhantomCallState(PowerHeader header, string data) : base(header)
        {
            // Fields 0 to 7 fix the wire layout: state, agent id, agent name, group id, group
            // name, number, waiting position, waiting time. Changing the order breaks parsing.
            var dataItems = new DataItems(data, 0);
            // The integer is cast to the enum without a range check, so an unknown number becomes
            // an undefined enum value rather than an error.
            this.phantomCallStateInfo = (PhantomCallStateInfo)dataItems[0].GetInt(5);
            this.consultedAgentid = dataItems[1].GetInt(0);
            this.consultedAgentName = dataItems[2].GetString(string.Empty);
            this.consultedGroupId = dataItems[3].GetInt(0);
            this.consultedGroupName = dataItems[4].GetString(string.Empty);
            this.consultedNumber = dataItems[5].GetString(string.Empty);
            // The waiting position defaults to 1 while the other numeric fields default to 0.
            this.waitingPosition = dataItems[6].GetInt(1);
            this.waitingTime = dataItems[7].GetInt(0);
        }

        public PhantomCallStateInfo PhantomCallStateInfo
        {
            get
            {
                return this.phantomCallStateInfo;
            }

            set
            {
                this.phantomCallStateInfo = value;
            }
        }

        public int ConsultedAgentid
        {
            get
            {
                return this.consultedAgentid;
            }
        }

        public string ConsultedAgentName
        {
            get
            {
                return this.consultedAgentName;
            }
        }

        public int ConsultedGroupId
        {
            get
            {
                return this.consultedGroupId;
            }
        }

        public string ConsultedGroupName
        {
            get
            {
                return this.consultedGroupName;
            }
        }

        public string ConsultedNumber
        {
            get
            {
                return this.consultedNumber;
            }
        }

        public int WaitingPosition
        {
            get
            {
                return this.waitingPosition;
            }
        }

        public int WaitingTime
        {
            get
            {
                return this.waitingTime;
            }
        }
    }
}
