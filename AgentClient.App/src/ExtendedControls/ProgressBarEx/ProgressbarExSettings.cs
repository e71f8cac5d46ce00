/*
 * Holds the appearance of one progress bar: colours, border flag, the maximum that values are
 * turned into percentages against, the font and its cached height, the bar image and the suffix
 * after the number.
 */
using System.Drawing;

namespace AgentClient.App.ExtendedControls.ProgressBarEx
{
    internal class ProgressbarExSettings
    {
        internal Color BackgroundColor { get; set; }
        internal Color ActiveForeColor { get; set; }
        internal Color PassiveForeColor { get; set; }
        internal Color Border { get; set; }
        internal bool BorderVisible { get; set; }
        internal int MaxValue { get; set; }
        internal Font FontProgressBar { get; set; }
        internal int FontHeightProgressBar { get; set; }
        internal ProgressImage ProgressImage { get; set; }
        internal string TextBehindPercentNumber { get; set; }
    }
}
