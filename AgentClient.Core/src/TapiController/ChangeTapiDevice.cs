/*
 * Incoming power message whose data is split into items and turned into a new LineSetupInfo,
 * exposed read-only; the header goes to the base.
 */
#region using directives

using AgentClient.Core.Communication;

#endregion using directives

namespace AgentClient.Core.TapiController {
    [PowerMessage(MessageId = PowerMessageId.ControllerChangeTapiDevice)]
    public class ChangeTapiDevice: PowerMessage {
        private readonly LineSetupInfo lineSetupInfo;

        public ChangeTapiDevice(PowerHeader header, string data) : base(header) {
            DataItems items = new DataItems(data);
            lineSetupInfo =new LineSetupInfo(items);
        }

        public LineSetupInfo LineSetupInfo {
            get { return lineSetupInfo; }
        }
    }
}
