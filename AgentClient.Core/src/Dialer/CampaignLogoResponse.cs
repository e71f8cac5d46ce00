using AgentClient.Core.Communication;
using AgentClient.CrossCutting;
using System;
using System.Drawing;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Die Response beinhaltet das Logo der aktuellen Kampagne.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.CampaignLogoResponse)]
    public class CampaignLogoResponse :
    PowerMessage
    {
        /// <summary>
        /// Privates Feld für die CampaignLogo-Eigenschaft
        /// </summary>
        private readonly Bitmap campaignLogo;
        /// <summary>
        /// Privates Feld für die TimeStampLogo-Eigenschaft
        /// </summary>
        private readonly DateTime timeStampLogo;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="CampaignLogoResponse"/> Klasse.
        /// </summary>
        /// <param name="header">Nachrichtenkopf mit Länge und Messagekennung</param>
        /// <param name="data">Nachrichteninhalt der Serverantwortnachricht</param>
        public CampaignLogoResponse(PowerHeader header, string data)
            : base(header)
        {
            DataItems set = new DataItems(data, 0, false);

            // The image bytes arrive as a string and are turned back into bytes with
            // GlobalConstantValues.Encoding. The sender must use the same encoding for the bytes
            // to come back unchanged.
            campaignLogo = ByteArrayToBitmap(GlobalConstantValues.Encoding.GetBytes(set[0].GetString(string.Empty)));
            // Field 1 is the logo timestamp, read with DateTime.MinValue as its GetDateTime
            // argument.
            timeStampLogo = set[1].GetDateTime(DateTime.MinValue);
        }


        /// <summary>
        /// Ruft Timestamp des Logos ab.
        /// </summary>
        /// <value>Timestamp des Logos ab.</value>
        public DateTime TimeStampLogo
        {
            get
            {
                return timeStampLogo;
            }
        }

        /// <summary>
        /// konvertiert bytes => Bitmap
        /// </summary>
        /// <param name="bytes">Die zu Konvertierenden Bytes</param>
        /// <returns>Bytes als Bitmap</returns>
        private Bitmap ByteArrayToBitmap(byte[] bytes)
        {
            ImageConverter converter = new ImageConverter();
            Image image = (Image)converter.ConvertFrom(bytes);
            // Copying into a new Bitmap gives an image that does not depend on the stream the
            // converter read from. A null conversion result leaves the logo null.
            return image != null ? new Bitmap(image) : null;
        }



        /// <summary>
        /// Ruft das Campaignlogo als Bitmap ab.
        /// </summary>
        /// <value>Ein Bitmap objekt, beinhaltet das Logo.</value>
        public Bitmap CampaignLogo
        {
            get { return campaignLogo; }
        }
    }

}
