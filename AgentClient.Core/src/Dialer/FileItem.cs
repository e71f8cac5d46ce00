using System;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Implementiert einen Anhang-Objekt, welche von der <see cref="AttachmentResponse"/> verwendet wird.
    /// </summary>
    public class FileItem
    {
        /// <summary>
        /// Ruft die Anhang-ID ab.
        /// </summary>
        /// <value>Ein <see cref="int"/>, für die Datei im Datenbank.</value>
        public int AttachmentId { get; private set; }

        /// <summary>
        /// Ruft den letztes Update des Anhangs ab, um die Aktualität zu prüfen.
        /// </summary>
        /// <value>Ein <see cref="DateTime"/> Objekt, dass Datum und Uhrzeit der letzten Änderung am Attachments angibt.</value>
        private DateTime LastUpdate { get; set; }

        /// <summary>
        /// Ruft die Daten der Datei als Bytes-Array ab.
        /// </summary>
        /// <value>Ein <see cref="byte"/>-Array unbekannter Größe, dass die Daten der Datei repräsentiert.</value>
        public byte[] FileData { get; private set; }

        /// <summary>
        /// Initialisiert eine Instanz der <see cref="FileItem"/> Klasse.
        /// </summary>
        /// <param name="attachmentId">Ein <see cref="int"/>, für die Datei im Datenbank.</param>
        /// <param name="lastUpdate">Ein <see cref="DateTime"/>-Objekt, welches das Datum und die Zeit der letzten Änderung am Attachment enthält.</param>
        /// <param name="fileData">Ein <see cref="byte"/>-Array unbekannter Länge, welches die Dateidaten repräsentiert.</param>
        public FileItem(int attachmentId, DateTime lastUpdate, byte[] fileData)
        {
            // Values are stored as passed. FileData is the caller's array, not a copy, so later
            // changes to that array show through this item.
            AttachmentId = attachmentId;
            LastUpdate = lastUpdate;
            FileData = fileData;
        }

    }

}
