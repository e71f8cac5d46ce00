/*
 * Works out which call-control actions an ACD call offers. Transfer, conference and hold are read
 * from one TAPI call-feature bitmask, bit by bit. The other capabilities are plain settable flags,
 * and inquiry is always offered.
 */
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.TapiCore;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.CallControl
{
    public class AcdCallFeatures : IAcdCallFeatures
    {
        /// <summary>
        /// Each set bit marks a TAPI call feature as available. At the initial zero, the three
        /// mask-based properties all read false.
        /// </summary>
        private LINECALLFEATURE lineCallFeatures = 0;
        
        public bool CallJunking { get; set; }

        public bool MuteFeatured { get; set; }

        public bool UmsFeatured { get; set; }

        public bool VoiceRecording { get; set; }

        public bool Transfering
        {
            get
            {
                return this.IsFeatured(LINECALLFEATURE.REDIRECT);
            }
        }

        public bool Conferencing
        {
            get
            {
                return this.IsFeatured(LINECALLFEATURE.ADDTOCONF);
            }
        }

        public bool PutOnHold
        {
            get
            {
                return this.IsFeatured(LINECALLFEATURE.HOLD);
            }
        }

        public bool Inquiry
        {
            get { return true; }
        }

        /// <summary>
        /// True when the feature's bit is set in the mask. For example, a mask of HOLD|REDIRECT
        /// tested with ADDTOCONF gives 0, so the result is false.
        /// </summary>
        private bool IsFeatured(LINECALLFEATURE feature)
        {
            return (this.lineCallFeatures & feature) != 0;
        }
    }
}
