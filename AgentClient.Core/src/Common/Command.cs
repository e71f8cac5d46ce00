/*
 * Base for agent commands sent as outgoing messages. The data is the agent id read from the
 * delegate when Data is read, then the entry S[CommandSeparator], then the subclass's
 * CommandParameter. Commands are marked interchangeable and get an AsyncResultHandshake only when
 * a callback is given.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Common
{
    public abstract class Command : OutgoingMessage
    {
        private readonly GetId agentId;
        /// <summary>
        /// Subclasses may change which entry of S follows the agent id.
        /// </summary>
        protected int CommandSeparator = 1;

        internal Command(PowerMessageId messageId, GetId agentId, AsyncCallback callback) : base(messageId)
        {
            // With a null callback no handshake is created, exactly as in the second constructor.
            if (callback != null)
                ResultHandshake =
                   new AsyncResultHandshake(callback);
            this.agentId = agentId;
            Interchangeable = true;
        }

        internal Command(PowerMessageId messageId, GetId agentId) : base(messageId)
        {
            this.agentId = agentId;
            Interchangeable = true;
        }

        protected virtual string CommandParameter
        {
            get { return string.Empty; }
        }

        public override string Data
        {
            get
            {
                return string.Concat(agentId.Invoke(),
                    S[CommandSeparator], CommandParameter);
            }
        }

        /// <summary>
        /// Converts each element with ToString and joins the results with the separator, so ',' and
        /// [1, 2, 3] give "1,2,3". A null element throws when ToString is called on it.
        /// </summary>
        public static string Join<T>(char separator, IList<T> list)
        {
            return Join(separator.ToString(), ToStringArray(list));
        }

        private static string Join<T>(string separator, IList<T> list)
        {
            return string.Join(separator, ToStringArray(list));
        }

        public static string[] ToStringArray<T>(IList<T> list)
        {
            string[] stringList = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
                stringList[i] = list[i].ToString();
            return stringList;
        }
    }
}
