/*
 * Page element kinds; InfoText is 0 and the rest count up to Paragraph at 6.
 */
namespace AgentClient.Core.Enums;

public enum PageElementTypes
{
    InfoText = 0,
    TextBox,
    ComboBox,
    CheckBox,
    RadioButton,
    LinkList,
    Paragraph,
}
