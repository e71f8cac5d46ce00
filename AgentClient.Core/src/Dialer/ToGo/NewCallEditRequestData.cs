/*
 * Holds the values an EditToGoRequest sends; every property stays settable after construction.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo {
    public class NewCallEditRequestData {

        public NewCallEditRequestData(int toGoId, int campaignId, bool editable, Service service) {
            ToGoId = toGoId;
            CampaignId = campaignId;
            Editable = editable;
            Service = service;
        }
        
        public int ToGoId { get; set; }

        public bool Editable { get; set; }

        public int CampaignId { get; set; }

        /// <summary>
        /// PhoneNumber is not a constructor argument, so it stays null until set, and string.Concat
        /// in NewCallEditRequest then writes it as empty.
        /// </summary>
        public string PhoneNumber { get; set; }

        public Service Service { get; set; }
    }
}
