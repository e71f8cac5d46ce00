using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using AgentClient.Core.Dialer.Result;

namespace AgentClient.Core.Communication
{
    /// <summary>
    /// Wrap-up request. Group 0 holds the finish flag, group 1 holds result code, comment, tree
    /// result, duration, service info and the automatic-wrap-up value, and group 2 lists the ToGo
    /// ids.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.CompleteNewCallByHttpRequest)]
    public class WrapUpByHttpRequest : PowerMessage
    {
      
        private readonly bool finish;
        private readonly CustomResultCode result;
        private readonly string resultComment;
        private readonly string treeResult;
        private readonly int dauer;
        private readonly int serviceInfo;
        private readonly int automaticWrapUp;

        private readonly List<int> toGoIds;
        
        public WrapUpByHttpRequest(PowerHeader header, string data)
            : base(header)
        {
            var dataItems = new DataItems(data, 0, false);

            // Each field falls back to the given default (false, empty string or 0) when its item
            // cannot be read as that type.
            finish = dataItems[0].GetBool(false);
          
            result = new CustomResultCode(dataItems[1][0].GetString(string.Empty),string.Empty,null,null,false);
            
            resultComment = dataItems[1][1].GetString(String.Empty);
            treeResult = dataItems[1][2].GetString(String.Empty);
            dauer = dataItems[1][3].GetInt(0);
            serviceInfo = dataItems[1][4].GetInt(0);
            automaticWrapUp = dataItems[1][5].GetInt(0);

            toGoIds = new List<Int32>();
            foreach (DataItems toGoId in dataItems[2])
            {
                // Empty entries are skipped, so the list may be shorter than group 2; a present
                // but non-numeric entry is still added as 0.
                if (toGoId.IsEmpty) continue;
                toGoIds.Add(toGoId.GetInt(0));
            }
            
        }

        public int AutomaticWrapUp
        {
            get { return automaticWrapUp; }
        }

        public int ServiceInfo
        {
            get { return serviceInfo; }
        }

        public int Dauer
        {
            get { return dauer; }
        }

        public string TreeResult
        {
            get { return treeResult; }
        }

        public string ResultComment
        {
            get { return resultComment; }
        }

        public CustomResultCode Result
        {
            get { return result; }
        }

        public bool Finish
        {
            get { return finish; }
        }

        /// <summary>
        /// Returns the internal list itself, so callers' changes affect this message.
        /// </summary>
        public List<int> ToGoIds
        {
            get { return toGoIds; }
        }
    }
}
