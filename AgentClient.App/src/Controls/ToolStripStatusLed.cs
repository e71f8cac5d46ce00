/*
 * Shows a coloured LED image in a status strip, chosen from a colour and a style. Setting either
 * property stores the new value and calls SetImage, which picks a resource image by switching
 * first on style and then on colour. This class assigns no image until one of the properties
 * changes from its default, grey with the first style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Annotations;
using AgentClient.App.Properties;

namespace AgentClient.App.Controls
{
    using Resources = AgentClient.App.Properties.Resources;

    public class ToolStripStatusLed : ToolStripStatusLabel
    {
        public enum ToolStripStatusLedColors
        {
            Grey,
            Green,
            Yellow,
            Red
        }

        public enum ToolStripStatusLedStyles
        {
            Embedded17P,
            Embedded31P
        }

        private ToolStripStatusLedColors statusColor = ToolStripStatusLedColors.Grey;

        [UsedImplicitly]
        public ToolStripStatusLedColors StatusColor
        {
            get => statusColor;
            set
            {
                // Assigning the current value returns here without reloading the image, so setting
                // Grey at startup leaves Image as it was.
                if (statusColor == value) return;

                statusColor = value;
                SetImage();
            }
        }

        private ToolStripStatusLedStyles ledStyle = ToolStripStatusLedStyles.Embedded17P;

        [UsedImplicitly]
        public ToolStripStatusLedStyles LedStyle
        {
            get => ledStyle;
            set
            {
                // The same early return as for the colour: only a real change reaches SetImage.
                if (ledStyle == value) return;

                ledStyle = value;
                SetImage();
            }
        }

        /// <summary>
        /// Reads both fields, so it must run after the changed field is stored, as both setters do.
        /// </summary>
        private void SetImage()
        {
            // An undefined style matches no case and leaves Image unchanged, whereas an undefined
            // colour throws below.
            switch (ledStyle)
            {
                case ToolStripStatusLedStyles.Embedded17P:
                {
                    switch (statusColor)
                    {
                        case ToolStripStatusLedColors.Grey:
                            Image = Resources.Led_Grey_Embedded_17;
                            break;
                        case ToolStripStatusLedColors.Green:
                            Image = Resources.Led_Green_Embedded_17;
                            break;
                        case ToolStripStatusLedColors.Yellow:
                            Image = Resources.Led_Yellow_Embedded_17;
                            break;
                        case ToolStripStatusLedColors.Red:
                            Image = Resources.Led_Red_Embedded_17;
                            break;
                        default:
                            // Reached only by a colour outside the four named values, such as an
                            // int cast to the enum; Image keeps its previous value.
                            throw new ArgumentOutOfRangeException();
                    }
                    break;
                }
                case ToolStripStatusLedStyles.Embedded31P:
                {
                    switch (statusColor)
                    {
                        case ToolStripStatusLedColors.Grey:
                            Image = Resources.Led_Grey_Embedded_17;
                            break;
                        case ToolStripStatusLedColors.Green:
                            Image = Resources.Led_Green_Embedded_17;
                            break;
                        case ToolStripStatusLedColors.Yellow:
                            Image = Resources.Led_Yellow_Embedded_17;
                            break;
                        case ToolStripStatusLedColors.Red:
                            Image = Resources.Led_Red_Embedded_17;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    break;

                }
            }
        }
    }
}
