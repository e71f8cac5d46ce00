using System.Drawing;
using AgentClient.App.ExtendedControls.ProgressBarEx;

namespace AgentClient.App.DataGridViewExtensions
{
    /// <summary>
    /// A progress bar cell in the plain look of the progress bar control, in the grid's font.
    /// </summary>
    internal class DataGridViewPercentBarCell : DataGridViewProgressBarCell
    {
        protected override ProgressbarExSettings CreateSettings()
        {
            Font font = DataGridView.Font;
            return new ProgressbarExSettings
            {
                BackgroundColor = Color.Gray,
                Border = Color.Black,
                BorderVisible = true,
                PassiveForeColor = Color.Black,
                ActiveForeColor = Color.White,
                FontProgressBar = font,
                FontHeightProgressBar = font.Height,
                ProgressImage = ProgressImage.Blue,
                TextBehindPercentNumber = "%"
            };
        }
    }
}
