/*
 * Adds a query whether a given option or link id belongs to the control.
 */
namespace AgentClient.App.Controls.GuidelineControls
{
    internal interface IElementResultCodeControl : IElementResultControl
    {
        bool CheckForElementData(int id);
    }
}
