/*
 * Entry edit states from None at 0 through Editable and Viewable to Uneditable at 3.
 */
namespace AgentClient.Core.Enums
{
    public enum EntryEditState
    {
        None = 0,
        Editable = 1,
        Viewable = 2,
        Uneditable = 3
    }
}
