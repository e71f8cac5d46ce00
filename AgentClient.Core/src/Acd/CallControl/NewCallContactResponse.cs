/*
 * Splits the response's data string into items, turning the first item into standing data entries
 * keyed by int and reading the second item as clipboard text.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.CallControl 
{
    [PowerMessage(MessageId = PowerMessageId.NewCallContactResponse)]
    public class NewCallContactResponse : PowerMessage {
        public NewCallContactResponse(PowerHeader header, String data)
            : base(header) {
               //Data items are:
               //Standing data entrys       
               //Clip-Board Text
            var dataitems = new DataItems(data, 0, false);
            // The entries come from item 0 and the clipboard text from item 1, so this reads the
            // positions in that order.
            Entrys = StandingDataEntryFactory.CreateDictionary(dataitems[0]);            
            ClipBoardText=dataitems[1].GetString();
        }
        /// <summary>
        /// Both properties have private setters and are set only in this constructor.
        /// </summary>
        public Dictionary<int,StandingDataEntry> Entrys { get; private set; }
        public String ClipBoardText { get; private set; }

    }
}
