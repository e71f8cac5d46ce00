/*
 * Extends result controls with a validity check and a readable format description.
 */
namespace AgentClient.App.Controls.GuidelineControls
{
    interface IElementFormatedResultControl : IElementResultControl
    {
        bool HasValidValue { get; }
        string FormatDescription { get; }
    }
}
