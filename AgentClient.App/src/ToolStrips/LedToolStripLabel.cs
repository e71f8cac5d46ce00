/*
 * A tool strip label that shows a signal light whose image comes from SignalLight.GetImage for the
 * current style and colour. Each setter stores its value and rebuilds the image at once, so the
 * label always shows the latest pair.
 */
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Annotations;

namespace AgentClient.App.ToolStrips
{
    public class LedToolStripLabel : ToolStripLabel
    {
        private SignalLightStyle lightStyle;
        private SignalLightColor lightColor;

        /// <summary>
        /// Starts as a grey Normal32 light and builds its image immediately, so the label has an
        /// image before any property is set.
        /// </summary>
        public LedToolStripLabel()
        {
            lightColor=SignalLightColor.Grey;
            lightStyle = SignalLightStyle.Normal32;
            SetImage();

        }

        private void SetImage()
        {
            Image = SignalLight.GetImage(lightStyle, lightColor);
        }

        [UsedImplicitly]
        public SignalLightColor LightColor
        {
            get { return lightColor; }
            set { lightColor = value; SetImage();  }
        }

        [UsedImplicitly]
        public SignalLightStyle LightStyle
        {
            get { return lightStyle; }
            set { lightStyle = value; SetImage();  }
        }
    }
}
