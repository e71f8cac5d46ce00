/*
 * Parses a remote-control power message into its target agent id, connection name, command and
 * parameter. The constructor reads all four fields from the message body at once and exposes them
 * as read-only properties. GetLogAbleData builds its log line from these parsed properties and
 * ignores the data argument.
 */
namespace AgentClient.Core.Common
{
    using System.Diagnostics.CodeAnalysis;

    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Review.")]
    [PowerMessage(MessageId = PowerMessageId.C2CRemoteControl)]
    public class RemoteControl : PowerMessage, IRemoteInfo
    {
        public RemoteControl(PowerHeader header, string data)
            : base(header)
        {
            // The body is split into positional items, and the four reads below depend on this
            // exact order.
            var dataItems = new DataItems(data, 0, false);

            RemoteAgentId = dataItems[0].GetInt();
            OwnConnectionName = dataItems[1].GetString();
            // The integer is cast without a range check, so an unknown value becomes an unnamed
            // RemoteCommand.
            Command = (RemoteCommand)dataItems[2].GetInt();
            Parameter = dataItems[3].GetString();
        }

        public RemoteCommand Command { get; private set; }

        public string Parameter { get; private set; }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Information should be sended")]
        internal override string GetLogAbleData(string data)
        {
            return string.Format("RemoteControl: RemoteAgentId={0}, OwnConnectionName={1}, Command={2}, Parameter={3}", RemoteAgentId, OwnConnectionName, Command, Parameter);
        }

        public int RemoteAgentId { get; private set; }

        public string OwnConnectionName { get; private set; }
    }
}
