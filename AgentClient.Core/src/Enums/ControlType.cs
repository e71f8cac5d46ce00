/*
 * Form field control kinds numbered 0 to 8, covering text boxes, dropdowns, captions, formulas,
 * attachments and text modules.
 */
namespace AgentClient.Core.Enums
{
    public enum ControlType
    {
        Textbox = 0,
        DropDownList = 1,
        Caption = 2,
        InternalField = 3,
        DependantDropDownList = 4,
        FormulaField = 5,
        AttachmentField = 6,
        Selection = 7,
        TextModule = 8
    }
}
