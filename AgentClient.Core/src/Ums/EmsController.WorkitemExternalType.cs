/*
 * Nests a four-value enum in the partial EmsController class.
 */
namespace AgentClient.Core.Ums {
    public partial class EmsController : AgentClient.Core.Acd.Ums.UmsInboundController, System.IDisposable {
        public enum WorkitemExternalType {
            /// <summary>
            /// Inline is zero, so it is the enum's default.
            /// </summary>
            Inline,
            Attachment,
            Image,
            File
        }
    }
}
