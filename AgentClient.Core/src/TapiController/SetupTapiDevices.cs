/*
 * Parses the controller's list of TAPI lines to set up. Each sub-item of the message becomes one
 * LineSetupInfo.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.TapiController
{
    [PowerMessage(MessageId = PowerMessageId.ControllerSetupTapiDevices)]
    public class SetupTapiDevices : PowerMessage
    {
        private readonly List<LineSetupInfo> lineSetupInfos;

        public SetupTapiDevices(PowerHeader header, string data) : base(header)
        {
            lineSetupInfos = new List<LineSetupInfo>();
            DataItems items = new DataItems(data);
            // A sub-item that fails to parse is logged and skipped, so one bad entry does not stop
            // the others from loading; the result may therefore hold fewer entries than the
            // message.
            foreach (DataItems item in items)
            {
                try
                {
                    lineSetupInfos.Add(new LineSetupInfo(item));
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
        }

        public IEnumerable<LineSetupInfo> LineSetupInfos
        {
            get { return lineSetupInfos; }
        }
    }
}
