namespace AgentClient.Core.Acd.Commands
{
    using System;

    using AgentClient.Core.Acd.Ums;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.CrossCutting.Logger;

    [PowerMessage(MessageId = PowerMessageId.AcdClientCommSendScript)]
    public class CommandScriptStart : PowerMessage
    {
        public int ScriptId { get; private set; }

        /// <summary>
        /// Timestamp of Update. Contains the date of the script, when the last update happended, regardless if the script is currently active or not
        /// </summary>
        public DateTime LastUpdate { get; private set; }

        /// <summary>
        /// The script id defaults to 0. The timestamp field has no default, so how a missing one
        /// reads depends on DataItems.
        /// </summary>
        public CommandScriptStart(PowerHeader header, string data)
            : base(header)
        {
            DataItems dataItems = new DataItems(data, 0, false);
            this.ScriptId = dataItems[0].GetInt(0);
            this.LastUpdate = dataItems[1].GetDateTime();
        }
    }




}
