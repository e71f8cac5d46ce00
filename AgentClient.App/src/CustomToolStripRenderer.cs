using System.Windows.Forms;

namespace AgentClient.App
{
    /// <summary>
    /// The professional look for the tool and menu strips of the forms and controls, drawn
    /// without the strip's border line.
    /// </summary>
    internal class CustomToolStripRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
