/*
 * Message for the agent's extended state; one constructor parses it from an incoming numeric
 * value, the other wraps a given state to send.
 */
using System;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting;

namespace AgentClient.Core.Acd.StateChangingMessages
{
    [PowerMessage(MessageId = PowerMessageId.AcdExtendedState)]
    public class ChangeExtendedState : PowerMessage
    {
        private readonly ExtendedState extendedState;

        public ChangeExtendedState(PowerHeader header, string data) : base(header)
        {
            try
            {
                DataItems powerMessageData = new DataItems(data);
                // The number is turned into a state object by ExtendedStateFactory.
                extendedState = ExtendedStateFactory.Create(powerMessageData[0].GetInt());
            }
            catch (Exception ex)
            {
                   // A parse or factory failure is logged and State stays null.
                   CrossCutting.Logger.Logger.ErrorException(ex);
            }
        }
        public ChangeExtendedState(ExtendedState extendedState) : base(PowerMessageId.AcdExtendedState)
        {
            this.extendedState = extendedState;
        }

        public ExtendedState State => extendedState;

        /// <summary>
        /// The time comes from ReceivedTime of the base message.
        /// </summary>
        public DateTime Timestamp => ReceivedTime;
    }
}
