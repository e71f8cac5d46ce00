/*
 * Shows a supervisor headset status as a tool-strip label with an image and no text. Setting
 * HeadsetSupervisorImage stores the value and swaps the label's Image by indexing a shared static
 * image array.
 */
using System.Drawing;
using System.Windows.Forms;

using AgentClient.Core.Annotations;
using AgentClient.App.Properties;

namespace AgentClient.App.Controls
{
    using Resources = AgentClient.App.Properties.Resources;

    internal class SupervisorHeadsetToolStripLabel : ToolStripLabel
    {
        private HeadsetSupervisorImage headsetSupervisorImage;

        internal SupervisorHeadsetToolStripLabel()
        {
             HeadsetSupervisorImage = HeadsetSupervisorImage.Grey;
             Text = string.Empty;
             AutoSize = true;
        }

        [UsedImplicitly]
        public HeadsetSupervisorImage HeadsetSupervisorImage
        {
            get { return headsetSupervisorImage; }
            set
            {
                headsetSupervisorImage = value;
                // The enum's integer value is the array index, so the enum order must match the
                // array order; a value outside 0 to 3 throws IndexOutOfRangeException.
                Image = images[(int) value];
            }
        }

        private static readonly Image[] images = new[] {
             Resources.Headset_Led_Red,
             Resources.Headset_Led_Yellow,
             Resources.Headset_Led_Green,
             Resources.Headset_Led_Off
        };
    }
}
