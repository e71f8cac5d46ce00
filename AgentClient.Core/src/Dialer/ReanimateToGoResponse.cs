using AgentClient.Core.Communication;
using System.Collections.Generic;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Serverabwort mit den Wiedereinzuleitende To-Go Datensätzen
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.ReanimateToGoResponse)]
    public class ReanimateToGoResponse : PowerMessage
    {
        /// <summary>
        /// Privates Feld für die ToGo-List Eigenschaft
        /// </summary>
        private readonly List<int> toGoList;

        /// <summary>
        /// Initialisiert eine Instanz der <see cref="ReanimateToGoResponse"/> Klasse.
        /// </summary>
        /// <param name="header">Ein <see cref="PowerHeader"/> Objekt, welches den Header mit der Länge 
        /// und der Kennung der Serveranwortnachricht enthält.</param>
        /// <param name="data">Ein <see cref="string"/>, dass die gezippte listen der Rufziele enthält, 
        /// die wiedervorlage gelegt werden sollen.</param>
        public ReanimateToGoResponse(PowerHeader header, string data)
            : base(header)
        {
            DataItems set = new DataItems(data, 0, false);

            toGoList = new List<int>();

            // All IDs sit inside the first top-level entry. Any further top-level entries are
            // ignored.
            foreach (DataItems item in set[0])
            {
                int toGoId = item.GetInt();
                // Zero and negative IDs are dropped. The remaining IDs keep their order, and
                // duplicates are kept.
                if (toGoId > 0)
                    toGoList.Add(toGoId);
            }
        }

        /// <summary>
        /// To-Go Ids, die erneut eingeleitet werden sollen
        /// </summary>
        public List<int> ToGoList
        {
            get
            {
                return toGoList;
            }
        }
    }

}
