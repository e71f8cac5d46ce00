using AgentClient.Core.Communication;
using System;
using System.Collections.Generic;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    ///  Implementiert eine Antwort auf Attachments-Anfrage vom Server. 
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.AttachmentResponse)]
    public class AttachmentResponse : PowerMessage
    {
        /// <summary>
        /// Liste der empfangenen Attachments.
        /// </summary>
        private readonly List<FileItem> fileItems;

        /// <summary>
        /// Initialisiert eine Instanz der <see cref="AttachmentResponse"/> Klasse.
        /// </summary>
        /// <param name="header">Ein <see cref="PowerHeader"/> Objekt, welches den Header  der Antwort enthält.</param>
        /// <param name="data">Daten im Format einer komprimierte Zeichenkette, die ein oder mehrere 
        /// <see cref="FileItem"/> Objekte enthält.</param>
        public AttachmentResponse(PowerHeader header, string data)
            : base(header)
        {
            // Each top-level entry is one attachment. Its fields are, in order: ID, last update,
            // and the file content as Base64.
            DataItems set = new DataItems(data, 0, false);

            fileItems = new List<FileItem>();

            //für jeden erhaltenen Eintrag held hinzufügen
            foreach (DataItems item in set)
            {
                int id = item[0].GetInt(0);
                // Entries whose ID reads as 0 are skipped, so FileItems can hold fewer items than
                // the server sent.
                if (id == 0)
                {
                    continue;
                }
                DateTime lastUpdate = item[1].GetDateTime(DateTime.MinValue);
                // Invalid Base64 throws FormatException here. That aborts the whole response, not
                // just this entry.
                byte[] fileData = System.Convert.FromBase64String(item[2].GetString());
                FileItem fileItem = new FileItem(id, lastUpdate, fileData);
                fileItems.Add(fileItem);
            }
        }

        /// <summary>
        /// Ruft Details über alle eingegangenen Attachments ab.
        /// </summary>
        /// <value>Ein <see cref="IEnumerable&lt;FileItem&gt;"/>, der alle Details zu den Attachments enthält.</value>
        public IEnumerable<FileItem> FileItems
        {
            get
            {
                return fileItems;
            }
        }

    }

}
